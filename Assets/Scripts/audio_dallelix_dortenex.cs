/*
 * While this object's AudioSource plays, marks the AI slots in event_handler_ai that hear it. A
 * slot hears it when its player position is within max_hearing_range, is on another layer when
 * audio_layer is set, and its flags allow it; then a_e is set and this object's tag goes into
 * a_p_r. Other slots are reset on a throttled basis. OnEnable clears player_position and a_p_r for
 * all 8 slots.
 */
using UnityEngine;

public class audio_dallelix_dortenex : MonoBehaviour {

	public float max_hearing_range = 50;
	public bool audio_layer = true;
	public float[] bot_dist_from_audio;
	public bool bot_hearing_audio;
	public GameObject audio_player_to_be_passed;
	int k = 809;
	public int i;
	private float secondsthisframe;
	public int a;
	public bool pass;
	float stf;
	list_distance_angle__ vison;


	void Start () {
		vison = GetComponent <list_distance_angle__> ();
		// The length maxPlayers + 2 bounds the slot loop, and j also indexes event_handler_ai's
		// 8-entry arrays.
		bot_dist_from_audio = new float[MultiplayerStart.maxPlayers+2];
	}
	void OnEnable()
	{
		for (i=0; i<8; i++) {
			event_handler_ai.player_position[i]=null; 
			event_handler_ai.a_p_r[i]=null;
		}
	}

	void Update () {
		if (GetComponent<AudioSource> ().isPlaying) {
			Audio();
		}  
	}

	void Audio()
	{

		for (int j = 0; j < bot_dist_from_audio.Length; j++) {
			
			// a records the slot whose tag matches this object: tag "t3" gives a = 2.
			if(this.gameObject.tag=="t"+(j+1))
			{
				a=j;
			}
			if(event_handler_ai.player_position[j]==null) continue;
			
			
			bot_dist_from_audio [j] = Vector3.Distance (event_handler_ai.player_position[j].transform.position, transform.position);

			if(audio_layer)
			{
				pass=event_handler_ai.player_[j].layer!=this.gameObject.layer;
			}
			else
			{
				pass=true;
			}

			if (GetComponent<AudioSource> ().isPlaying && bot_dist_from_audio [j] < max_hearing_range && pass) {
				// A slot hears the sound if its w_e, ch_e or p_e is true, or its c_e is false.
				if(event_handler_ai.w_e[j]||event_handler_ai.ch_e[j]||event_handler_ai.p_e[j]||!event_handler_ai.c_e[j])
				{
					bot_hearing_audio = true;
					event_handler_ai.a_e[j]=true;
					// k keeps the last slot that heard; on reset only that slot's a_p_r is
					// cleared.
					k=j;
					event_handler_ai.a_p_r[j]=this.gameObject.tag; 
					continue;
				}
			}

			// stf grows per slot, not per frame. Until it reaches 0.1, this slot is left as is
			// and the scan moves on to the next slot.
			stf += Time.deltaTime;
			if(stf<0.1f)
				continue;
			stf=0;

			bot_hearing_audio = false;
			if (j == k) {
				event_handler_ai.a_p_r[j]=null; 
				bot_hearing_audio=false;
			}
			event_handler_ai.a_e[j]=false;

		}
	}
}
