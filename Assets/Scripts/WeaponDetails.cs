using System;

/// <summary>The enemies' strength for the level played, from the level table.</summary>
public static class WeaponDetails
{
	/// <summary>An enemy's hit points: the level's health column (column 6 of ConfigurationLoading).</summary>
	public static int enemiesHealth()
	{
		return Convert.ToInt32(Constant.CSVConfigurationLoading[GlobalScript.level][0][6]);
	}
}
