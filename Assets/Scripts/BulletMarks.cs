using UnityEngine;

/// <summary>A shot's mark on what it hit: it sticks to the object and fades after ten seconds.</summary>
public class BulletMarks : MonoBehaviour
{
	public void GenerateDecal(HitType type, GameObject hitObject)
	{
		transform.parent = hitObject.transform;
		Destroy(gameObject, 10f);
	}
}
