/// <summary>The multiplayer match's earnings so far: experience for head shots and combos, and the player's deaths.</summary>
public static class ScoreMultiplayer
{
	public enum ExperienceFactor { HEAD_SHOTS, THREE_COMBO }

	public static int Experience, totalDeaths;

	public static void ExperienceCalculate(ExperienceFactor factor)
	{
		Experience += factor == ExperienceFactor.HEAD_SHOTS ? 10 : 5;
	}

	/// <summary>The match's medals, cash and bonus coins, and the stats it adds to the player's.</summary>
	public static int Medals, Coins, winBonusInCoins, accuracyBonusInCoins, killBonusInCoins;
	public static int head_shots, squad_kills, battles, death_Blows;
}
