/*
 * Hides this object for BASIC and AutumnMuddyL1 at single-play level 22 or 35, and otherwise
 * leaves its state unchanged.
 */
using UnityEngine;

public class DisableObjectsT1E5_2 : MonoBehaviour
{   
	// Use this for initialization
	void Start () {

		if(BIOMenu.gameType == GameType.BASIC && PlayGameType.singlePlayGameType==SinglePlayGameType.AutumnMuddyL1)
		{
			if(PlayGameType.singlePlayGameTypeLevel == 22 || PlayGameType.singlePlayGameTypeLevel == 35)
			{

                    this.gameObject.SetActive(false);
            }
		}
	}
}
