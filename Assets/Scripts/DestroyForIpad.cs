using UnityEngine;

public class DestroyForIpad : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Any device type other than Native destroys this object.
		if (SceneLoader.Device_Type != DeviceResolutionType.Native)
		{
			Destroy(this.gameObject);
		}

    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
