/*
 * Hides this object only for BASIC, AutumnMuddyL1 and single-play level 13, and sets it active for
 * any other combination.
 */
using UnityEngine;

public class DisableObjectsT1E2 : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
		if(BIOMenu.gameType == GameType.BASIC && PlayGameType.singlePlayGameType==SinglePlayGameType.AutumnMuddyL1
		   && PlayGameType.singlePlayGameTypeLevel == 13 )
		{
			this.gameObject.SetActive(false);			
		}
		else
			this.gameObject.SetActive(true);
	
	}
}
