/*
 * Hides this object for BASIC and AutumnMuddyL1 at single-play level 24 or 33, and otherwise
 * leaves its state unchanged.
 */
using UnityEngine;

public class DisableObjectsT1E6 : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
		if(BIOMenu.gameType == GameType.BASIC && PlayGameType.singlePlayGameType==SinglePlayGameType.AutumnMuddyL1)
		{
			if(PlayGameType.singlePlayGameTypeLevel == 24 || PlayGameType.singlePlayGameTypeLevel == 33)
			{
                    this.gameObject.SetActive(false);
            }
		}
	}
}
