/*
 * Every 8 seconds fades centerframe_alpha_cam from 0 to 1, switches which of cam and cam_copy is
 * active at full alpha, then fades back to 0 and restarts the timer.
 */
using UnityEngine;
using BayatGames.SaveGameFree.Examples;

public class rotate1 : MonoBehaviour
{
   
   public GameObject cam;
	public GameObject cam_copy;

    public float centerframe_alpha ;
    public float alpha_time ;
    public int fadein1fadeout2 ;
    public float fadespeed = 1f;
	private bool camera_switch ;
	private float centerframe_alpha_cam ;
	private int fadein0fadeout1 ;
	private float alpha_time_cam ;
	private float camera_switch_time;
	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		camera_switch_time += Time.deltaTime;
		if(camera_switch_time >=8  && camera_switch == false)
		{
			camera_switch = true;
		}//camera switch loop code
		
		if(camera_switch)
		{
			alpha_time_cam += Time.deltaTime;
			if(fadein0fadeout1 == 0)
			{
				if(centerframe_alpha_cam == 1f)
				{
					fadein0fadeout1 = 1;
					alpha_time_cam = 0;
					if(cam.active)
					{
						cam.active = false;
						cam_copy.active = true;
					}
					else
					{
						cam_copy.active = false;
						cam.active = true;
					}
				}
				else
				{
					
					// Mathf.Lerp clamps its factor to 1, so the alpha reaches exactly 1 and the
					// equality check above fires; each half of the fade lasts 1 / (2 * fadespeed)
					// seconds, 0.5 s at the default speed.
					centerframe_alpha_cam =  Mathf.Lerp(0f,1f,2f * fadespeed * alpha_time_cam);
				}
			}
			else if(fadein0fadeout1 == 1)
			{
				
				if(centerframe_alpha_cam  == 0f)
				{
					fadein0fadeout1 = 0;
					alpha_time_cam = 0f;
					camera_switch = false;
					camera_switch_time = 0;
				}
				else
				{
					centerframe_alpha_cam =  Mathf.Lerp(1f,0f,2f * fadespeed * alpha_time_cam);
				}	
			}
			
	 	} //camera switch loop code ends
	
	}
}
