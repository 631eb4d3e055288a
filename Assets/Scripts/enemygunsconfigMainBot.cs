using UnityEngine;

/// <summary>The bot opponent's weapon, with the score it made in the match.</summary>
public class enemygunsconfigMainBot : MonoBehaviour
{
	public static int scoreEnemy;
}
