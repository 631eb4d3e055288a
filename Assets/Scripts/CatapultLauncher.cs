using UnityEngine;

/// <summary>The catapult weapon: its stone's damage is the equipped catapult's.</summary>
public class CatapultLauncher : MonoBehaviour
{
	public static float damage;

	void Start()
	{
		damage = gunconfiguration.Damage_Cat;
	}
}
