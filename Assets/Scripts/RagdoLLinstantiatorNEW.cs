using UnityEngine;

/// <summary>
/// Puts a falling body in place of a killed enemy and hands it to the enemy's receiver
/// (setReference), which keeps the bodies of its class and their count.
/// </summary>
public class RagdoLLinstantiatorNEW : MonoBehaviour
{
	/// <summary>The body takes the enemy's pose and is pushed along dir, twice as hard after a head shot.</summary>
	public void Die(Vector3 dir, int factor, bool head, bool isEnemyHeli)
	{
		// The ragdoll art is not here: the body is a blank object of its own.
		GameObject body = new GameObject(name + " ragdoll");
		body.AddComponent<Rigidbody>();
		body.AddComponent<RagdollForce>().force(transform, dir * factor * (head ? 2 : 1));
		if (!isEnemyHeli)
			SendMessage("setReference", body, SendMessageOptions.DontRequireReceiver);
	}
}
