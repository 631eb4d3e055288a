/*
 * Spins the object about its own position around dir, which defaults to its up axis when left as
 * zero.
 */
using UnityEngine;

public class RotateObjects : MonoBehaviour {
	public float starttime;
	public float rotationspeed = 30;
	public Vector3 dir = Vector3.zero;
	public Vector3 repeatAngle = Vector3.zero;

	// Use this for initialization
	void Start () {
		if(dir == Vector3.zero)
		{
			dir = transform.up;
		}
		starttime = Time.realtimeSinceStartup;
	}

	// Update is called once per frame
	void Update () {
		if(dir == Vector3.zero)
		{
			transform.RotateAround(transform.position,dir,(Time.realtimeSinceStartup - starttime)*rotationspeed);
		}
		else
		{
			transform.RotateAround(transform.position,dir,(Time.realtimeSinceStartup - starttime)*rotationspeed);

		}
		// The mark is reset every frame, so each turn equals real time since the last frame times
		// speed. For example, 0.5 s at speed 30 gives 15 degrees, even when timeScale is zero.
		starttime = Time.realtimeSinceStartup;

	}
}
