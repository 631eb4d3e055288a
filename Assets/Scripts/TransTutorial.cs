/*
 * Hides one GameObject and shows another when transitionStarted runs; Start and Update do nothing.
 */
using UnityEngine;

public class TransTutorial : MonoBehaviour {

	public GameObject previousStartingAnim;
	public GameObject nextMainScene;
	public GameObject camera;
	void Start () {
	
	}
	
	void Update () {
	
	}

	void transitionStarted()
	{
		previousStartingAnim.SetActive (false);
		nextMainScene.SetActive (true);
	}
}
