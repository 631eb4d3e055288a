using UnityEngine;

/// <summary>
/// The tutorial's hint window: a text and an OK button over the game. It shows while its object's
/// scale is one (callers wait on that) and OK closes it to scale zero.
/// </summary>
[RequireComponent(typeof(UIToolkit))]
public class TutorialPopUps : MonoBehaviour
{
	public static TutorialPopUps instance;
	UISprite window;
	UITextInstance hint;
	UIButton ok;

	void Awake()
	{
		instance = this;
		transform.localScale = Vector3.zero;
		UIToolkit toolkit = GetComponent<UIToolkit>();
		window = toolkit.addSprite("WindowChat.png", 0, 0, 2);
		window.setSize(Screen.width * 0.6f, Screen.height * 0.4f);
		window.positionCenter();
		hint = new UIText(toolkit, "Go_24", "Go_24.png").addTextInstance("", 0, 0);
		hint.parentUIObject = window;
		hint.positionFromTopLeft(0.1f, 0.05f);
		ok = UIButton.create(toolkit, "profile button small.png", "profile button small.png", 0, 0);
		ok.Name = "OK";
		ok.parentUIObject = window;
		ok.positionFromBottom(0.05f);
		ok.onTouchUpInside += b => transform.localScale = Vector3.zero;
		Update();
	}

	/// <summary>Makes the hint window once; it stays closed until a hint is shown.</summary>
	public static void CreateTutPop()
	{
		if (instance == null)
			new GameObject("TutorialPopUps").AddComponent<TutorialPopUps>();
	}

	public static void CreateHintpopUpFullForMenu(string text)
	{
		CreateTutPop();
		instance.hint.text = text;
		instance.transform.localScale = Vector3.one;
		instance.Update();
	}

	void Update()
	{
		bool shown = transform.localScale == Vector3.one;
		window.hidden = !shown;
		hint.hidden = !shown;
		ok.hidden = !shown;
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}

	public static void CreateHintpopUpFullForMenu2(string text)
	{
		CreateHintpopUpFullForMenu(text);
	}
}
