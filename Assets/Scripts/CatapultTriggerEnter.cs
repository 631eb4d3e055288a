using UnityEngine;

/// <summary>
/// The catapult stone's trigger. On its first touch it keeps what it struck in hit and raises
/// collisionDetected for explosion: a soldier is a side hit, a machine, cart, boat, guard or knight a
/// direct one, and the ground neither.
/// </summary>
public class CatapultTriggerEnter : MonoBehaviour
{
	public static Collider hit;
	public bool collisionDetected, directHit, sideHit;
	static readonly string[] directTargets = { "ballista", "barrel", "horseCart", "knighthorse", "p_soldier", "blood", "Boat" };

	void OnTriggerEnter(Collider other)
	{
		if (collisionDetected)
			return;
		hit = other;
		collisionDetected = true;
		string rootTag = other.transform.root.tag;
		if (rootTag == "soldier")
			sideHit = true;
		else if (System.Array.IndexOf(directTargets, other.tag) >= 0 || System.Array.IndexOf(directTargets, rootTag) >= 0)
			directHit = true;
	}
}
