using UnityEngine;

/// <summary>The bow's last shot as the knights see it: whether it struck a lung or the heart, and the heart shots so far.</summary>
public class BowFireScript : MonoBehaviour
{
	public static bool isLungShot, isHeartShot;
	public static int heartShots;
}
