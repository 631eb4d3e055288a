// SKELETON: being written (BowSystem, SpearSystem, CatapultSystem go in files of their own).
public class BowSystem : StoreItemProperties
{
	public static void WeaponContainer() { }
	public static float GetUpgradedDamage(string bow, int level) { return 0; }
	public static float GetSquadEnemyDamage(string squad, int level) { return 0; }
	public static float GetSquadEnemyHealth(string squad, int level) { return 0; }
	public static float GetArmorOpponent(string armour, int level) { return 0; }
}
public class SpearSystem : StoreItemProperties { public static void WeaponContainer() { } }
public class CatapultSystem : StoreItemProperties { public static void WeaponContainer() { } }
