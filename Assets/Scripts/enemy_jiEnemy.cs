using UnityEngine;

/// <summary>The opponent's side of the match director: how many times the opponent killed the player.</summary>
public class enemy_jiEnemy : MonoBehaviour
{
	public static int killsOpponent;
}
