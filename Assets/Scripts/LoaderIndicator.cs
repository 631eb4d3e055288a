using UnityEngine;

/// <summary>
/// The busy spinner shown over the screen while the game waits on the server. One at a time;
/// instance is the one up.
/// </summary>
public class LoaderIndicator : MonoBehaviour
{
	public static LoaderIndicator instance;

	UISprite spinner;

	/// <summary>Shows the spinner, drawn at the given depth, unless one is up already.</summary>
	public static void ShowLoader(int depth)
	{
		if (instance)
			return;
		GameObject loader = Instantiate(Resources.Load("LoaderIndicator")) as GameObject;
		instance = loader.GetComponent<LoaderIndicator>();
		instance.spinner = loader.GetComponentInChildren<UIToolkit>().addSprite("Loader.png", 0, 0, depth);
		instance.spinner.positionCenter();
	}

	public static void HideLoader()
	{
		if (!instance)
			return;
		Destroy(instance.gameObject);
		instance = null;
	}

	void Update()
	{
		// Turns in real time, so it keeps turning while the game is paused.
		spinner.eulerAngles = new Vector3(0f, 0f, spinner.eulerAngles.z - 360f * Time.unscaledDeltaTime);
	}
}
