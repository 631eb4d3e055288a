/*
 * Spawns one copy of hideidle2 at world position (5, 0, 5) on start.
 */
using UnityEngine;

public class instant2 : MonoBehaviour {
    public Transform hideidle2;
	// Use this for initialization
	void Start () {
        Instantiate(hideidle2,new Vector3(5f,0f,5f),Quaternion.identity);	
	}
	
}
