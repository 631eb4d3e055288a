/*
 * Hides this object on Start when GlobalScript.level is 81 and otherwise leaves it unchanged.
 */
using UnityEngine;

public class DisableObjForT1E6 : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
       
            if (GlobalScript.level == 81)
                this.gameObject.SetActive(false);
        }
    
}
