/*
 * On Start, hides this object for the BASIC game type in AutumnMuddyL1 mode at single-play levels
 * 9, 21, 25, 31 or 34.
 */
using UnityEngine;

public class DisableObjectsT1E4 : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

        // Outside that game type, mode and those levels, the object's active state is left
        // untouched rather than forced on.
        if (BIOMenu.gameType == GameType.BASIC && PlayGameType.singlePlayGameType == SinglePlayGameType.AutumnMuddyL1)
        {

            if (PlayGameType.singlePlayGameTypeLevel == 9 || PlayGameType.singlePlayGameTypeLevel == 21
                    || PlayGameType.singlePlayGameTypeLevel == 25 || PlayGameType.singlePlayGameTypeLevel == 31
                    || PlayGameType.singlePlayGameTypeLevel == 34)
            {

                    this.gameObject.SetActive(false);
            }
        }
    }
}
