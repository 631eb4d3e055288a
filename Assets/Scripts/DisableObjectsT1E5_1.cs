/*
 * Hides this object for BASIC and AutumnMuddyL1 at single-play level 14 or 32. In every other case
 * its active state is left unchanged.
 */
using UnityEngine;

public class DisableObjectsT1E5_1 : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

        if (BIOMenu.gameType == GameType.BASIC && PlayGameType.singlePlayGameType == SinglePlayGameType.AutumnMuddyL1)
        {
            if (PlayGameType.singlePlayGameTypeLevel == 14 || PlayGameType.singlePlayGameTypeLevel == 32)
            {
                    this.gameObject.SetActive(false);
            }
        }
    }
}
