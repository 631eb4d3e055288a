using UnityEngine;

public class DisableObjects : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	
		// Only the BASIC game type at type-level 1, 12 or 20 hides this object. The check uses
		// singlePlayGameTypeLevel, not GlobalScript.level.
		if(BIOMenu.gameType == GameType.BASIC)
		{
			if(PlayGameType.singlePlayGameTypeLevel == 1 || PlayGameType.singlePlayGameTypeLevel == 12 || PlayGameType.singlePlayGameTypeLevel == 20)
			{
				this.gameObject.SetActive(false);
			}
			else
				this.gameObject.SetActive(true);
		}
		else
			this.gameObject.SetActive(true);


	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
