using UnityEngine;
using System.Collections;

public class testing : MonoBehaviour {
	// Use this for initialization
	void Start () 
	{
		// The Menu loads 2 scaled seconds after Start. With a time scale of 0 it never loads.
		StartCoroutine (waot ());
	}
	
	IEnumerator waot()
	{
		yield return new WaitForSeconds(2.0f);
		SceneLoader.setParameters (true, SplashType.CINEMASPLASH, FadingStatus.IN, "Menu");
	}
	// Update is called once per frame
	void Update () {
		Debug.Log ("YES BUDDY....");
	}
}
