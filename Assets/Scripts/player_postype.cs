using UnityEngine;

/// <summary>
/// Only carries the to_hide flag; the callbacks are empty.
/// </summary>
public class player_postype : MonoBehaviour {

 	public bool to_hide;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
