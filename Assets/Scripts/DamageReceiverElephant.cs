using UnityEngine;

/// <summary>An elephant of the elephant levels; every blast raises doDamage for all of them.</summary>
public class DamageReceiverElephant : MonoBehaviour
{
	public static bool doDamage;
}
