using UnityEngine;

/// <summary>
/// The main menu's shared state: the mode the player picked. Its mode menu is in BIOMenu.Modes.cs.
/// </summary>
public partial class BIOMenu : MonoBehaviour
{
	public static GameType gameType = GameType.SinglePlayer;
}
