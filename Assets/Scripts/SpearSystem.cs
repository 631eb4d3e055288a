using System.Collections.Generic;

/// <summary>The player's spears and the recommendation for the level to play.</summary>
public class SpearSystem : StoreItemProperties
{
	public static WeaponRecomDetails weaponDetails = new WeaponRecomDetails();
	static List<int> playerSpears = new List<int>();

	public static void WeaponContainer()
	{
		fillPurchasedItems(SPEAR, playerSpears);
	}

	public static void SpearController()
	{
		weaponDetails = recommendWeapon(SPEAR, playerSpears, GlobalScript.selectionGridSpearInt, SinglePlayWeapon.Spear);
	}
}
