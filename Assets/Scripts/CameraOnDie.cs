using UnityEngine;

/// <summary>After the player dies, assign pulls the camera back and up over the body; once the player is
/// brought back (ShooterGameCamera.respawn), it returns and hands the view to the player's camera.</summary>
public class CameraOnDie : MonoBehaviour
{
	Vector3 target, from;
	bool assigned;

	public void assign()
	{
		from = transform.position;
		target = from + Vector3.up * 3f - transform.forward * 5f;
		assigned = true;
	}

	void LateUpdate()
	{
		if (ShooterGameCamera.respawn)
		{
			if (assigned)
				transform.position = from;
			ShooterGameCamera.respawn = assigned = enabled = false;
			GetComponent<ShooterGameCamera>().enabled = true;
		}
		else if (assigned)
			transform.position = Vector3.MoveTowards(transform.position, target, 5f * Time.deltaTime);
	}
}
