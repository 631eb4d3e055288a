/*
 * Hides this object when GlobalScript.level is 12 or 86 and sets it active for every other level.
 */
using UnityEngine;

public class DisableObjectsT1E3 : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        if (GlobalScript.level == 12 || GlobalScript.level == 86)
            this.gameObject.SetActive(false);
        else
            this.gameObject.SetActive(true);
    }
}
