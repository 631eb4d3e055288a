/*
 * Picks a legacy Animation clip from the speed that get_speed_remote_ai measures. At 0.2 or below
 * it plays StandingAim once; above 2.3 it cross-fades to RunAim; in between it cross-fades to
 * WalkAim. Each choice is skipped when AIRemote's fire and CombatMode are both true.
 */
using UnityEngine;

public class animation_control_remote_ai: MonoBehaviour
{
	public AIRemote bot_speed_object;
	public get_speed_remote_ai get_speed_object;
	bool once;
	public GameObject getting_spine;

	void Start ()
	{
		bot_speed_object = GetComponent <AIRemote>();
		get_speed_object = GetComponent <get_speed_remote_ai>();
		getting_spine = GameObject.Find (gameObject.name + "Bip01/Bip01 Pelvis/Bip01 Spine");		
		once = true;
	}
	
	void Update ()
	{
		// If AIRemote was missing at Start, it is fetched again and this frame is skipped.
		if (bot_speed_object == null) {
			bot_speed_object = GetComponent <AIRemote>();
			return;
		}

		// Mathf.Sign gives ±1, and sin(2t) changes sign every π/2 seconds, so the spine rocks at
		// 40 degrees per second one way and then the other.
		float sinSign = Mathf.Sign(Mathf.Sin(Time.time*2)*3);

		if (get_speed_object.bot_speed <= 0.2f) {
			if(!bot_speed_object.fire ||!bot_speed_object.CombatMode)
			{
				if(once)
				{
					GetComponent < Animation > ().Play("StandingAim");
					// Slower gives a faster clip: speed 0.1 plays at 0.9, clamped to [0.7, 1].
					// once stops replays until the bot moves again.
					GetComponent < Animation > ()["StandingAim"].speed = Mathf.Clamp(1-get_speed_object.bot_speed, 0.7f, 1);
					once = false;
				}
				getting_spine.transform.Rotate(Vector3.right * Time.deltaTime*sinSign*40, Space.Self);
			}
		}
		if(get_speed_object.bot_speed > 0.2f && get_speed_object.bot_speed <= 2.3f)
		{
			if(!bot_speed_object.fire ||!bot_speed_object.CombatMode)
			{
				GetComponent < Animation > ().CrossFade("WalkAim",0.5f);
				// Clip speed is bot_speed - 1 clamped to [1, 3]: 1.5 gives 1, and 2.3 gives 1.3.
				GetComponent < Animation > ()["WalkAim"].speed = Mathf.Clamp(get_speed_object.bot_speed-1f, 1, 3);
				once = true;
			}
		}
		else if(get_speed_object.bot_speed > 2.3f)
		{
			if(!bot_speed_object.fire ||!bot_speed_object.CombatMode)
			{
				GetComponent < Animation > ().CrossFade("RunAim",0.5f);
				once = true;
			}
		}


	}
}
