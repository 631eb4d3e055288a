using UnityEngine;

/// <summary>
/// The battle's director as the player's scripts see it: the wave level's shot and kill counters
/// (inherited from enemy_ai_changed, where they are kept) and the player's deaths and respawn point.
/// </summary>
public class enemy_ji : enemy_ai_changed
{
	public static int killsPlayer, deathsPlayer;
	public Vector3 respawnPosition;

	/// <summary>Keeps where the player is to come back after a death.</summary>
	public void WantedPos(Vector3 position)
	{
		respawnPosition = position;
	}

	/// <summary>Whether the player came back after the last death.</summary>
	public bool revived;

	/// <summary>After the player's death, the player either gives up (the death stands) or is brought back:
	/// full health where they fell, the death flags down, and the death camera gives the view back.</summary>
	public void Revive(bool die)
	{
		revived = !die;
		if (die)
			return;
		DamageReciever1 player = FindObjectOfType(typeof(DamageReciever1)) as DamageReciever1;
		player.SetHealth();
		player.setPos();
		player.GetComponent<FirstAnimatorScript>().enabled = true;
		HUD.instance.UpdateHealthinSingleplayerOnElixir();
		FirstAnimatorScript.alive = true;
		FirstAnimatorScript.dievar = rotatespine.died = false;
		ShooterGameCamera.respawn = true;
	}

	/// <summary>The multiplayer match: whether the player won, and the opponent's medals, deaths and score.</summary>
	public static bool winner;
	public static int medalsEnemy, deathsEnemy, Total_score_Enemy;
}
