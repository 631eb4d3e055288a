using UnityEngine;

/// <summary>
/// The end of a single-player mission. The mission sets gameOver and win, then resultScreen, and this
/// opens the result screen with the mission's earnings and starts the next mission's count from zero.
/// </summary>
public class GameOverScript : MonoBehaviour
{
	public static bool gameOver, win, resultScreen, gameStart;

	void Update()
	{
		if (!resultScreen)
			return;
		resultScreen = false;
		WonSinglePlayer.PrintScore(win, ScoreSinglePlayer.Experience, ScoreSinglePlayer.Medals, ScoreSinglePlayer.MissionCoins, Time.timeSinceLevelLoad, ScoreSinglePlayer.Coins, ScoreSinglePlayer.AccuracyCoins);
		ScoreSinglePlayer.Coins = ScoreSinglePlayer.MissionCoins = ScoreSinglePlayer.AccuracyCoins = ScoreSinglePlayer.Experience = ScoreSinglePlayer.Medals = 0;
	}
}
