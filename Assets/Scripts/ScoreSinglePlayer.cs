/// <summary>
/// The single-player mission's earnings so far: coins for one-shot kills and head shots, the mission
/// and accuracy bonuses, experience and medals. The result screen shows and pays them.
/// </summary>
public static class ScoreSinglePlayer
{
	public enum CoinFactor { SOLDIER, ENEMY, Kill_Enemy, HEADSHOTS_FIRE_HAZARD, This_Will_Reset, LevelCompletedAccuracy, MissionBonus, AccuracyBonus }

	public enum ExperienceFactor { SOLDIER, ENEMY, Cavalry, Kill_Enemy, ResultScreenEnds, CampaignLose, Win, Lose }

	public static int Coins, MissionCoins, AccuracyCoins, Experience, Medals;

	/// <summary>accuracy is the share of shots that hit, 0 to 1.</summary>
	public static void CoinCalculate(CoinFactor factor, int episode, int level, float accuracy)
	{
		switch (factor)
		{
			case CoinFactor.SOLDIER: Coins += 5; break;
			case CoinFactor.ENEMY: Coins += 10; break;
			case CoinFactor.Kill_Enemy: Coins += 15; break;
			case CoinFactor.HEADSHOTS_FIRE_HAZARD: Coins += 5; break;
			case CoinFactor.MissionBonus: MissionCoins += 50 + 10 * level; break;
			case CoinFactor.This_Will_Reset: AccuracyCoins = 0; break;
			default: AccuracyCoins += (int)(accuracy * 100); break;
		}
	}

	public static void ExperienceCalculate(ExperienceFactor factor)
	{
		switch (factor)
		{
			case ExperienceFactor.Cavalry: Experience += 15; break;
			case ExperienceFactor.Kill_Enemy: Experience += 20; break;
			case ExperienceFactor.Win:
			case ExperienceFactor.ResultScreenEnds: Experience += 100; break;
			case ExperienceFactor.Lose:
			case ExperienceFactor.CampaignLose: Experience += 20; break;
			default: Experience += 10; break;
		}
	}

	public static void MedalCalculate(int level, int episode, int bonus)
	{
		Medals += 10 + level + bonus;
	}
}
