/// <summary>
/// The player's equipped loadout, filled by GlobalScript.SetGunConfig from the store items.
/// </summary>
public static class gunconfiguration
{
	public static float FirePower_Bow, ReloadTime_Bow, QuiverSize_Bow, VisionTime_Bow;
	public static string Name_Bow;
	public static float Damage_Sp, FireRate_Sp, Accuracy_Sp;
	public static string Name_Sp;
	public static float Damage_Cat, FireRate_Cat, Accuracy_Cat;
	public static string Name_Cat;
	public static float Health_Arm;
	public static string Name_Arm;
	public static float Damage_Sq, Health_Sq;
	public static string Name_Sq;
	public static bool noZoom;
}
