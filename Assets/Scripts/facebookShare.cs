using UnityEngine;

/// <summary>The Facebook share screen; instance is set while it is up.</summary>
public class facebookShare : MonoBehaviour
{
	public static facebookShare instance;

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
