using UnityEngine;

public class DisableGrassForLowerDevice : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Low-end devices lose this object. Other devices keep its scene state.
		if(SceneLoader.isLowerEndDevice)
		{
			this.gameObject.SetActive(false);	
		}
	}
}
