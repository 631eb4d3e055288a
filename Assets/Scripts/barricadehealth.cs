using UnityEngine;

/// <summary>A barricade the player breaks with shots: each hit takes a quarter of it, and the last one removes it.</summary>
public class barricadehealth : MonoBehaviour
{
	public int health = 4;

	public void decreasehealth()
	{
		health--;
		if (health <= 0)
			Destroy(gameObject);
	}
}
