using UnityEngine;

public class loadFirst : MonoBehaviour {


	// Use this for initialization
	void Start ()
	{
	    // Jumps straight to build index 1, so scene order in the build settings matters.
	    Application.LoadLevel(1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
