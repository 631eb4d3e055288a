using UnityEngine;

/// <summary>
/// The tutorial's horseman (the supervisor) on horseInTut's horse: he dismounts when the horse stops.
/// </summary>
public class HorseManInTut : MonoBehaviour
{
	Animator anim;
	int dismount = Animator.StringToHash("dismount");

	void Start()
	{
		anim = GetComponent<Animator>();
	}

	public void dismountfn(bool value)
	{
		anim.SetBool(dismount, value);
	}
}
