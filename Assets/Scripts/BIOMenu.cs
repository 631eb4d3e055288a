using UnityEngine;

/// <summary>
/// The main menu's shared state: the mode the player picked.
/// </summary>
public class BIOMenu : MonoBehaviour
{
	public static GameType gameType = GameType.SinglePlayer;
}
