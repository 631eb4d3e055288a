using UnityEngine;

/// <summary>The tutorial's step keeper; instance is set while a tutorial runs.</summary>
public class TutorialSteps : MonoBehaviour
{
	public static TutorialSteps instance;

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}
}
