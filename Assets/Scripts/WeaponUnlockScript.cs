using UnityEngine;

/// <summary>The weapon unlock popup; instance is set while it is open.</summary>
public class WeaponUnlockScript : MonoBehaviour
{
	public static WeaponUnlockScript instance;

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
