using UnityEngine;

/// <summary>The spear launcher weapon: its blast's damage is the equipped spear's.</summary>
public class SpearLauncher : MonoBehaviour
{
	public static float damage;

	void Start()
	{
		damage = gunconfiguration.Damage_Sp;
	}
}
