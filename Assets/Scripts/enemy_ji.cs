using UnityEngine;

/// <summary>
/// The battle's director as the revive popups see it: after the player's death, the player either
/// gives up (the death stands) or is brought back.
/// </summary>
public class enemy_ji : MonoBehaviour
{
	/// <summary>Whether the player came back after the last death.</summary>
	public bool revived;

	public void Revive(bool die)
	{
		revived = !die;
	}
}
