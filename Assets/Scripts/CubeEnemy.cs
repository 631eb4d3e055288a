using UnityEngine;

public class CubeEnemy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// The cube moves forward on frames 0–499 of every 1000 and back on 500–999. Its speed
		// follows the frame rate.
		if (Time.frameCount %1000<500)
		{
			transform.Translate(transform.forward * 0.2f, Space.World);
		}
		else{
			transform.Translate(transform.forward * -0.2f, Space.World);
		}
	}
}
