using UnityEngine;

/// <summary>Editor marker of a generated level object: a blue sphere of radius 0.4.</summary>
public class drawGizmo : MonoBehaviour
{
	void OnDrawGizmos()
	{
		Gizmos.color = Color.blue;
		Gizmos.DrawSphere(transform.position, 0.4f);
	}
}
