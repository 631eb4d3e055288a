/// <summary>The multiplayer match's earnings so far: experience for head shots and combos, and the player's deaths.</summary>
public static class ScoreMultiplayer
{
	public enum ExperienceFactor { HEAD_SHOTS, THREE_COMBO }

	public static int Experience, totalDeaths;

	public static void ExperienceCalculate(ExperienceFactor factor)
	{
		Experience += factor == ExperienceFactor.HEAD_SHOTS ? 10 : 5;
	}
}
