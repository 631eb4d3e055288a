using UnityEngine;

/// <summary>A cart of the horse-cart missions as the blast sees it: every blast raises doDamage for all of them.</summary>
public class HorseCartDamageReceiver : MonoBehaviour
{
	public static bool doDamage;
}
