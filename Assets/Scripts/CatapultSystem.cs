using System.Collections.Generic;

/// <summary>The player's catapults and the recommendation for the level to play.</summary>
public class CatapultSystem : StoreItemProperties
{
	public static WeaponRecomDetails weaponDetails = new WeaponRecomDetails();
	static List<int> playerCatapults = new List<int>();

	public static void WeaponContainer()
	{
		fillPurchasedItems(CATAPULT, playerCatapults);
	}

	public static void CatapultController()
	{
		weaponDetails = recommendWeapon(CATAPULT, playerCatapults, GlobalScript.selectionGridCatapultInt, SinglePlayWeapon.Catapult);
	}
}
