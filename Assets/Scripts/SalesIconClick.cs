using UnityEngine;

/// <summary>The sale offer's screen; instance is set while it is up.</summary>
public class SalesIconClick : MonoBehaviour
{
	public static SalesIconClick instance;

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
