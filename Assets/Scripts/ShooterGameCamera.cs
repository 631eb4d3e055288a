using UnityEngine;

/// <summary>
/// The player's camera rig: look sensitivity, the low-health effects and sounds, and whether the
/// tutorial hides the crosshair.
/// </summary>
public class ShooterGameCamera : MonoBehaviour
{
	public static ShooterGameCamera _this;
	public static float tangleH;
	public bool forTut, iPadG, OnetimeHealthSound;
	public float sensi = 1f;
	public SoundController soundScript;
	public Behaviour effectScript, motionScript;

	void Awake()
	{
		_this = this;
	}

	/// <summary>Set when the dead player is brought back; the death camera (CameraOnDie) gives the view back.</summary>
	public static bool respawn;
}
