using UnityEngine;

/// <summary>The player's spine, bent toward the aim; died is raised when the player falls.</summary>
public class rotatespine : MonoBehaviour
{
	public static bool died;
}
