using UnityEngine;

public class GScript : MonoBehaviour {


	/// <summary>
	/// Static, so the chosen level survives scene loads; 0 means no level chosen.
	/// </summary>
	public static int sceneNumber = 0;

	// Use this for initialization
	void Start () {

		DontDestroyOnLoad (gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
