using UnityEngine;

/// <summary>The offer popup; instance is set while it is open.</summary>
public class OffersPopUp : MonoBehaviour
{
	public static OffersPopUp instance;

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
