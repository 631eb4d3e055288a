/*
 * Hides this object for BASIC and AutumnMuddyL1 at single-play level 11 or 29. In every other case
 * its active state is left unchanged.
 */
using UnityEngine;

public class DisableObjectsT1E5 : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

        if (BIOMenu.gameType == GameType.BASIC && PlayGameType.singlePlayGameType == SinglePlayGameType.AutumnMuddyL1)
        {
            if (PlayGameType.singlePlayGameTypeLevel == 11 || PlayGameType.singlePlayGameTypeLevel == 29)
            {
                    this.gameObject.SetActive(false);
            }
        }
    }
}
