using System.Collections;
using UnityEngine;

/// <summary>
/// Loads scenes behind a splash and a fade, and holds the device profile worked out from the
/// screen and the system: its resolution type and the suffixes of the art made for it.
/// </summary>
public class SceneLoader : MonoBehaviour
{
	static SceneLoader instance;
	public static bool isStoreMenu = false;
	public static float alpha = 0f;
	public static float fadeTime = 0.5f;

	public Object splash;

	public static SceneLoader Instance
	{
		get
		{
			if (!instance)
			{
				GameObject go = new GameObject("SceneLoader");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<SceneLoader>();
			}
			return instance;
		}
	}

	static float Aspect { get { return (float)Mathf.Max(Screen.width, Screen.height) / Mathf.Min(Screen.width, Screen.height); } }
	static int LongSide { get { return Mathf.Max(Screen.width, Screen.height); } }

	public static DeviceResolutionType Device_Type
	{
		get
		{
			if (Aspect < 1.45f)
				return LongSide <= 1024 ? DeviceResolutionType.Ipad : DeviceResolutionType.IpadRetina;
			if (Aspect < 1.6f)
				return DeviceResolutionType.Iphone;
			if (LongSide <= 1136)
				return DeviceResolutionType.IphoneWide;
			return LongSide <= 1334 ? DeviceResolutionType.Iphone6 : DeviceResolutionType.Iphone6p;
		}
	}

	public static string DEVICEFACTOR
	{
		get
		{
			switch (Device_Type)
			{
				case DeviceResolutionType.Ipad: return "_ipad2";
				case DeviceResolutionType.IpadRetina: return "_ipad3";
				case DeviceResolutionType.Iphone: return "_iphone4";
				case DeviceResolutionType.IphoneWide: return "_iphone5";
				case DeviceResolutionType.Iphone6: return "_iphone6";
				default: return "_iphone6p";
			}
		}
	}

	public static bool isIpad2 { get { return Device_Type == DeviceResolutionType.Ipad; } }
	public static bool isPhone { get { return Aspect >= 1.45f; } }
	public static bool isLowerEndDevice { get { return SystemInfo.systemMemorySize <= 1024; } }
	public static bool isLowerDevice { get { return SystemInfo.systemMemorySize <= 2048; } }

	/// <summary>
	/// Shows the splash, fades out and loads the scene: by name, or by build index when the name
	/// is empty.
	/// </summary>
	public static void setParameters(bool showSplash, SplashType splashType, FadingStatus fading, string sceneName, int sceneIndex = -1)
	{
		Instance.StopAllCoroutines();
		Instance.StartCoroutine(Instance.LoadScene(showSplash, splashType, fading, sceneName, sceneIndex));
	}

	IEnumerator LoadScene(bool showSplash, SplashType splashType, FadingStatus fading, string sceneName, int sceneIndex)
	{
		if (showSplash)
		{
			splash = Resources.Load(splashType == SplashType.Splash ? "Splash" : "BackGround", typeof(Texture2D));
		}
		if (fading == FadingStatus.FadeIn)
		{
			for (float t = 0f; t < fadeTime; t += Time.unscaledDeltaTime)
			{
				alpha = t / fadeTime;
				yield return null;
			}
		}
		alpha = 1f;
		if (!string.IsNullOrEmpty(sceneName))
			Application.LoadLevel(sceneName);
		else
			Application.LoadLevel(sceneIndex);
		yield return null;
		splash = null;
		alpha = 0f;
	}
}
