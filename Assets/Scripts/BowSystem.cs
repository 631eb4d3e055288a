using System.Collections.Generic;

/// <summary>
/// The player's bows and the recommendation for the level to play; also the opponent's stats by
/// upgrade level, read from the same item files.
/// </summary>
public class BowSystem : StoreItemProperties
{
	public static WeaponRecomDetails weaponDetails = new WeaponRecomDetails();
	static List<int> playerBows = new List<int>();

	public static void WeaponContainer()
	{
		fillPurchasedItems(BOW, playerBows);
	}

	public static void BowController()
	{
		weaponDetails = recommendWeapon(BOW, playerBows, GlobalScript.selectionGridBowInt, SinglePlayWeapon.Bow);
	}

	public static float GetUpgradedDamage(string bow, int level)
	{
		return getStatValue(bow, statsSjson[0], level);
	}

	public static float GetSquadEnemyDamage(string squad, int level)
	{
		return getStatValue(squad, statsSjson[0], level);
	}

	public static float GetSquadEnemyHealth(string squad, int level)
	{
		return getStatValue(squad, statsSjson[1], level);
	}

	public static float GetArmorOpponent(string armour, int level)
	{
		return getStatValue(armour, statsSjson[4], level);
	}
}
