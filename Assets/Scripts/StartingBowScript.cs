using UnityEngine;

/// <summary>
/// The intro horseman's bow: the horseman's controller switches its animator to the take-position
/// and shoot poses.
/// </summary>
public class StartingBowScript : MonoBehaviour
{
	Animator anim;
	int shoot = Animator.StringToHash("shoot");
	int takePos = Animator.StringToHash("takePos");

	void Start()
	{
		anim = GetComponent<Animator>();
	}

	public void changeShootVariable(bool value)
	{
		anim.SetBool(shoot, value);
	}

	public void changeTakePosVariable(bool value)
	{
		anim.SetBool(takePos, value);
	}
}
