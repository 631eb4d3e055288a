/*
 * On Start, hides this object when the game type is BASIC, the mode is AutumnMuddyL1 and the
 * single-play level is 5, 10 or 15. In every other case it sets the object active.
 */
using UnityEngine;

public class DisableObjectsT1E1 : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {   
		if(BIOMenu.gameType == GameType.BASIC && PlayGameType.singlePlayGameType==SinglePlayGameType.AutumnMuddyL1)
		{
			if(PlayGameType.singlePlayGameTypeLevel == 5 || PlayGameType.singlePlayGameTypeLevel == 10 
			           || PlayGameType.singlePlayGameTypeLevel == 15)
			{
                    this.gameObject.SetActive(false);
			}
			else
				this.gameObject.SetActive(true);
		}
		else
			this.gameObject.SetActive(true);
	}
}
