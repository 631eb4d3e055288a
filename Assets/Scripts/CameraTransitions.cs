using UnityEngine;

/// <summary>
/// The intro camera's transition; startTheGame is raised once the game may start.
/// </summary>
public partial class CameraTransitions : MonoBehaviour
{
	public static bool startTheGame = false;
}
