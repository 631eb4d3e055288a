using System.Collections;
using UnityEngine;

/// <summary>
/// The thrown spear: Fire flies it from startPos to pos and reports what it struck there through
/// SpearThrowScript, which SpearFireScript turns into damage.
/// </summary>
public class SpearScript : MonoBehaviour
{
	public static Vector3 startPos, pos;
	public float speed = 100f;

	public IEnumerator Fire()
	{
		Vector3 from = startPos, to = pos;
		float flight = Mathf.Max(Vector3.Distance(from, to) / speed, Time.deltaTime);
		for (float t = 0f; t < 1f; t += Time.deltaTime / flight)
		{
			transform.position = Vector3.Lerp(from, to, t);
			yield return null;
		}
		transform.position = to;
		RaycastHit hit;
		// pos lies just inside the surface aimed at, so the line to it crosses what the spear struck.
		if (Physics.Linecast(from, to, out hit))
		{
			SpearThrowScript.hit = hit;
			SpearThrowScript.machinefire = true;
		}
	}
}
