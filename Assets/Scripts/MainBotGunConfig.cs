/// <summary>
/// The opponent bot's loadout, picked by GlobalScript.SetGunConfig near the player's own.
/// </summary>
public static class MainBotGunConfig
{
	public static float Accuracy_AR, fire_rate_AR, clip_size_AR, damage_AR, clamp_AR, range_AR;
	public static string Name_AR;
	public static int ArmorIndex;
	public static float Damage_Sq, Health_Sq, Health_Arm;
	public static string Name_Sq, Name_Arm;
}
