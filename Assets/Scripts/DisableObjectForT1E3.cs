/*
 * Sets this object inactive on Start for GlobalScript.level 107 and active for every other level.
 */
using UnityEngine;

public class DisableObjectForT1E3 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		if (GlobalScript.level == 107)
			this.gameObject.SetActive (false);
		else
			this.gameObject.SetActive (true);
	}
}
