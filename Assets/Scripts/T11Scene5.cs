using UnityEngine;

/// <summary>
/// Deactivates the game object on levels 9 and 10 of game type eleven.
/// </summary>
public class T11Scene5 : MonoBehaviour {
   
    public int level = 0;
    // Use this for initialization
    void Start () {
        if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEleven) {
            if(PlayGameType.singlePlayGameTypeLevel == 9 || PlayGameType.singlePlayGameTypeLevel == 10) {
                gameObject.SetActive(false);
            }
        }

    }
	
	// Update is called once per frame
	void Update () {
	
	}
    
}
