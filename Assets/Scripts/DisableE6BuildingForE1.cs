/*
 * Logs GlobalScript.level on Start and hides this object when the level is one of the listed
 * values. For any other level, the object is left as it is.
 */
using UnityEngine;

public class DisableE6BuildingForE1: MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Debug.Log ("GAME LEVEL1 "+GlobalScript.level);
		// The order of the comparisons makes no difference, and adding a level needs only one more
		// equality term.
		if(GlobalScript.level==3||GlobalScript.level==8||GlobalScript.level==9||GlobalScript.level==6||GlobalScript.level==20||GlobalScript.level==28||GlobalScript.level==34||GlobalScript.level==57
			||GlobalScript.level==62||GlobalScript.level==15||GlobalScript.level==94||GlobalScript.level==112||GlobalScript.level==147
			||GlobalScript.level==93||GlobalScript.level==109||GlobalScript.level==113||GlobalScript.level==132||GlobalScript.level==134
			||GlobalScript.level==156||GlobalScript.level==175||GlobalScript.level==101||GlobalScript.level==141||GlobalScript.level==161||GlobalScript.level==131)
			this.gameObject.SetActive (false);
	}
}
