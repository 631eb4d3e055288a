using UnityEngine;

/// <summary>The multiplayer match's pause menu: instance is set while it is open.</summary>
public class MultiPause : MonoBehaviour
{
	public static MultiPause instance;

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
