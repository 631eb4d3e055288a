using UnityEngine;

/// <summary>A guard on an enemy boat (tag blood, or boat_guard on its colliders). Every guard returns fire after a blast (fireBack) at hitPosition.</summary>
public class DamageReceiverBoatGuard : DamageReceiverBase
{
	public static bool fireBack;
	public static Vector3 hitPosition;
}
