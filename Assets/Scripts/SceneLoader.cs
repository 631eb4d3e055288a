using System;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;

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
	public static float fadingSpeed = 1f;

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

	/// <summary>The GUI skins: tablets use the retina tablet skin, phones their own.</summary>
	public static string skinDeviceFactor { get { return isPhone ? DEVICEFACTOR : "_ipad3"; } }

	/// <summary>The suffix of art made for one platform's build ("_tizen1.6"); none here.</summary>
	public static string SUB_DEVICEFACTOR { get { return string.Empty; } }

	public static bool isIpad2 { get { return Device_Type == DeviceResolutionType.Ipad; } }
	public static bool isPhone { get { return Aspect >= 1.45f; } }
	public static bool isIpad { get { return !isPhone; } }
	public static bool isLowerEndDevice { get { return SystemInfo.systemMemorySize <= 1024; } }
	public static bool isLowerDevice { get { return SystemInfo.systemMemorySize <= 2048; } }
	public static bool androidLowerDevice { get { return Application.platform == RuntimePlatform.Android && isLowerEndDevice; } }

	/// <summary>The first item of the category the player does not own yet, or the last item.</summary>
	public int GetNextItemToPurchase(int category)
	{
		int count = StoreItemProperties.itemCount(category);
		for (int i = 0; i < count; i++)
		{
			if (!StoreItemProperties.isPurchased(category, i)) return i;
		}
		return count - 1;
	}

	/// <summary>The highest item of the category the player owns.</summary>
	public int GetMaximumItemPurchased(int category)
	{
		int max = 0;
		for (int i = 0; i < StoreItemProperties.itemCount(category); i++)
		{
			if (StoreItemProperties.isPurchased(category, i)) max = i;
		}
		return max;
	}

	/// <summary>Gems to finish a wait now: one for every started five minutes.</summary>
	public float TimeToGemConversion(int seconds)
	{
		return Mathf.Ceil(Mathf.Max(0, seconds) / 300f);
	}

	/// <summary>Fades the screen over the UI, then hands on to onHidden.</summary>
	public void HideUI(Transform ui, Action onHidden)
	{
		StartCoroutine(Hide(onHidden));
	}

	IEnumerator Hide(Action onHidden)
	{
		yield return Fade();
		alpha = 0f;
		if (onHidden != null) onHidden();
	}

	/// <summary>Shows a message in the middle of the screen for two seconds.</summary>
	public void show_alert(string message, UIToolkit toolkit, UIText font)
	{
		StartCoroutine(Alert(font.addTextInstance(message, Screen.width / 2f, Screen.height / 2f)));
	}

	IEnumerator Alert(UITextInstance alert)
	{
		Debug.Log("alert: " + alert.text);
		yield return new WaitForSeconds(2f);
		alert.hidden = true;
	}

	/// <summary>
	/// Shows the splash, fades out and loads the scene: by name, or by build index when the name
	/// is empty.
	/// </summary>
	public static void setParameters(bool showSplash, SplashType splashType, FadingStatus fading, string sceneName, int sceneIndex = -1)
	{
		Instance.StopAllCoroutines();
		Instance.StartCoroutine(Instance.LoadScene(showSplash, splashType, fading, sceneName, sceneIndex));
	}

	/// <summary>Raises alpha from 0 to 1 over fadeTime, at fadingSpeed.</summary>
	IEnumerator Fade()
	{
		for (float t = 0f; t < fadeTime; t += Time.unscaledDeltaTime * fadingSpeed)
		{
			alpha = t / fadeTime;
			yield return null;
		}
		alpha = 1f;
	}

	IEnumerator LoadScene(bool showSplash, SplashType splashType, FadingStatus fading, string sceneName, int sceneIndex)
	{
		if (showSplash)
		{
			splash = Resources.Load(splashType == SplashType.Splash ? "Splash" : "BackGround", typeof(Texture2D));
		}
		if (fading == FadingStatus.FadeIn)
		{
			yield return Fade();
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
