using UnityEngine;

/// <summary>
/// The sign-in prompt the arena screen opens for a friend battle (Resources prefab "FacebookUI"): it
/// signs the player in through Facebook, gives the arena screen its touches back and, when it was
/// opened from there, tells it the player signed in (GlobalScript._fbOnArena), which pays the
/// sign-in reward and opens the friends screen.
/// </summary>
public class FacebookUI : MonoBehaviour
{
	void Start()
	{
		FacebookManager.instance.CallFBLoginForPublish(OnLoginComplete);
	}

	void OnLoginComplete()
	{
		BIOMenu.instance._userLoggedIn = FacebookManager.instance.isSessionValid();
		LoaderIndicator.HideLoader();
		MultiArenaSelectionScript arena = MultiArenaSelectionScript.instance;
		if (arena != null)
		{
			arena._toggleTouchesForFB(false);
			if (arena._fbshareHidden && BIOMenu.instance._userLoggedIn)
				GlobalScript._fbOnArena = true;
			arena._fbshareHidden = false;
		}
		Destroy(gameObject);
	}
}
