using UnityEngine;

/// <summary>The daily bonus popup; instance is set while it is open.</summary>
public class DailyBonusScript : MonoBehaviour
{
	public static DailyBonusScript instance;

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
