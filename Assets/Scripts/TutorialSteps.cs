using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The first-run tutorial's steps in battle: the lung-shot mission (level 6), the horse-cart hint
/// and the hints on the result screen, each shown in the TutorialPopUps window.
/// </summary>
public class TutorialSteps : MonoBehaviour
{
	public static TutorialSteps instance;
	public bool isReached;
	public bool isSecondGamePlayed;

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}

	/// <summary>The briefing types its objective once this hint is closed.</summary>
	public void LungStep1()
	{
		StartCoroutine(hint("Shoot every knight in the lungs to win this mission.", () => FirstHUDScreen.instance.StartTextanimation()));
	}

	public void CreateTutorialHUDpopUp12()
	{
		StartCoroutine(hint("Stop the horse carts before they get across.", null));
	}

	public void ArrowOnResultScreen()
	{
		StartCoroutine(hint("Tap CONTINUE to go on.", null));
	}

	public void LungStep5()
	{
		StartCoroutine(hint("Aim for the lungs. Tap RETRY to try again.", null));
	}

	/// <summary>The result screen blocks touches for this hint and takes them again once it is closed.</summary>
	public void LungStep6()
	{
		StartCoroutine(hint("Aim for the lungs next time.", () => WonSinglePlayer.instance.EnableTouch()));
	}

	public void removePopup()
	{
		if (TutorialPopUps.instance != null)
			TutorialPopUps.instance.transform.localScale = Vector3.zero;
	}

	IEnumerator hint(string text, Action closed)
	{
		TutorialPopUps.CreateHintpopUpFullForMenu(text);
		while (TutorialPopUps.instance != null && TutorialPopUps.instance.transform.localScale == Vector3.one)
			yield return null;
		if (closed != null)
			closed();
	}
}
