/*
 * Stores the object's speed in bot_speed each frame as distance moved over elapsed Time.time;
 * animation_control_remote_ai reads it to pick a clip.
 */
using UnityEngine;

public class get_speed_remote_ai: MonoBehaviour
{
	private float cur_time;
	private Vector3 cur_pos;
	public float bot_speed;
	private float delta_time;
	private float last_time;
	private Vector3 last_pos;

	void Start ()
	{

	}
	
	void Update ()
	{
		cur_pos = transform.position;
		cur_time = Time.time;
		speed_bot();

	}

	void speed_bot()
	{
		delta_time = cur_time - last_time;
		// Moving 0.5 units over 0.25 seconds gives 2. The first reading uses the origin and time
		// zero as the previous sample.
		bot_speed = Vector3.Magnitude(last_pos - cur_pos ) / delta_time;
		last_time = cur_time;
		last_pos = cur_pos;
	}
}
