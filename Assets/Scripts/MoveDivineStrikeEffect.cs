using UnityEngine;

/// <summary>One trail of the divine strike: when shown it falls from startPos to the ground 30 units below in half a second.</summary>
public class MoveDivineStrikeEffect : MonoBehaviour
{
	public Vector3 startPos;

	void OnEnable()
	{
		transform.position = startPos;
	}

	void Update()
	{
		Vector3 end = startPos - Vector3.up * 30f;
		transform.position = Vector3.MoveTowards(transform.position, end, 60f * Time.deltaTime);
		if (transform.position == end)
			gameObject.SetActive(false);
	}
}
