using UnityEngine;

/// <summary>
/// The in-level camera's transition; the crosshair shows once it has finished.
/// </summary>
public class RCameraTransitions : MonoBehaviour
{
	public static bool show_crosshair = false;
}
