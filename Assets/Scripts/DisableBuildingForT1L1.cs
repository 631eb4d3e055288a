/*
 * Hides this object on Start when GlobalScript.level is 1, 60 or 96.
 */
using UnityEngine;

public class DisableBuildingForT1L1 : MonoBehaviour
{	
	// Use this for initialization
	void Start ()
    { 
		if(GlobalScript.level==1||GlobalScript.level==60||GlobalScript.level==96)  
				this.gameObject.SetActive (false);
	} 
}
