using UnityEngine;

/// <summary>
/// The intro camera's transition; startTheGame is raised once the game may start.
/// </summary>
public partial class CameraTransitions : MonoBehaviour
{
	public static bool startTheGame = false;
	public bool isRunning;

	/// <summary>Each mission's demo camera wakes with the game not yet started: the last mission's START is over.</summary>
	void Awake()
	{
		startTheGame = false;
	}

	/// <summary>START's change from the briefing's demo camera to the game: a second's fade, then the
	/// game starts and the demo camera goes out.</summary>
	public void ChangeColor()
	{
		StartCoroutine(fadeToGame());
	}

	System.Collections.IEnumerator fadeToGame()
	{
		yield return new WaitForSeconds(1f);
		isRunning = false;
		startTheGame = true;
		FirstHUDScreen.gamestarted = true;
		gameObject.SetActive(false);
	}
}
