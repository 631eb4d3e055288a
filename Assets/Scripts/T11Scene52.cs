using UnityEngine;

/// <summary>
/// Deactivates the game object on level 8 of game type eleven.
/// </summary>
public class T11Scene52 : MonoBehaviour {
   
    // Use this for initialization
    void Start () {
        if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEleven && PlayGameType.singlePlayGameTypeLevel == 8) {
           gameObject.SetActive(false);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
