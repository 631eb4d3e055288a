/*
 * Sets the animator's walkForw and speed from three flags that are set elsewhere. start is acted
 * on only in Idle, where it begins walking; idle and rotate are acted on only in WalkForward. Each
 * flag is cleared once used, and one set while in another state waits until then.
 */
using UnityEngine;

public class animation_control: MonoBehaviour
{
	public GameObject getting_spine;
	private AnimatorStateInfo currentAnimatorState;
	int walk_forw = Animator.StringToHash ("Base Layer.WalkForward");
	int horse_idle = Animator.StringToHash ("Base Layer.Idle");
	public bool start;
	public bool idle;
	public bool rotate;
	int h_speed = Animator.StringToHash ("speed");
	int h_walkforw = Animator.StringToHash ("walkForw");
	private bool once;

	private Animator anim;

	void Start ()
	{
		anim = GetComponent < Animator > ();
		getting_spine = GameObject.Find (gameObject.name + "Adam_Horseman/Bip01/Bip01 Pelvis/Bip01 Spine");		
		once = true;
	}
	
	void Update ()
	{
		currentAnimatorState = anim.GetCurrentAnimatorStateInfo (0);
		if(currentAnimatorState.nameHash==horse_idle)
		{
			if (start) {
				start=false;
				anim.SetBool (h_walkforw, true);
			}
		}
		else if(currentAnimatorState.nameHash ==walk_forw)
		{
			if(idle)
			{
				idle=false;
				anim.SetBool (h_walkforw, false);
			}
			// rotate sets speed 1 for one frame; on the next frame it is false, so speed returns
			// to 1.7.
			if(rotate)
			{
				rotate=false;
				anim.SetFloat (h_speed, 1f);
			}
			else if(!rotate)
			{
				anim.SetFloat (h_speed, 1.7f);
			}
		}
	}
}
