using UnityEngine;

/// <summary>The about-us screen; instance is set while it is open.</summary>
public class AboutUsScript : MonoBehaviour
{
	public static AboutUsScript instance;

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
