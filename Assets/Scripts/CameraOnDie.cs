using UnityEngine;

/// <summary>After the player dies, assign pulls the camera back and up over the body.</summary>
public class CameraOnDie : MonoBehaviour
{
	Vector3 target;
	bool assigned;

	public void assign()
	{
		target = transform.position + Vector3.up * 3f - transform.forward * 5f;
		assigned = true;
	}

	void LateUpdate()
	{
		if (assigned)
			transform.position = Vector3.MoveTowards(transform.position, target, 5f * Time.deltaTime);
	}
}
