using UnityEngine;

public class horseInTut : MonoBehaviour {
	Animator anim;												// Refrence of Animator Attached to the horse
	public AnimatorStateInfo currentBaseState;					// Refernce of Animtor State bein playing on horse
	int walkState = Animator.StringToHash ("Base Layer.Walk");		// Horse Running state ref
	int stopState = Animator.StringToHash ("Base Layer.Stop");		// Horse Ideal State ref
	int ideal = Animator.StringToHash ("stop");						// Animator Ideal Boolean
	int rearUpState = Animator.StringToHash("Base Layer.rearup");	// Horse RearUp State Ref 

	int i;														// Counter
	public static Vector3[] waypoints;								// Stores Waypoints to move between
	public GameObject detachingFromParent;						// Supposed to detach Child of Horseman
	GameObject waypoints_parent;								// Reference to Parent containning waypoints
	Vector3 dis;												// Distance between current position and waypoints
	bool done;													
	public static Vector3 finalPosition;							// Final Stop Position Refernce
	public HorseManInTut refhorseman;								// Refernce to tutorial Horseman (Supervisor)
	public CameraTransition refcameraTrans;							// Refernce to Camera Transition covering the eyes
	public bool isDone;												// FInal point reached Bool

	public AudioSource horseSoundSorce;
	public AudioClip[] horseSoundClips;

	bool once = true;

	// Stops playing any sound on Stop state of horse
	// Detaches the HorseMan as the horse stopos (Detached from WithIn)
	void Start () {
		done = false;
		anim = GetComponent<Animator> ();
		i = 0;
		// Children must be named waypoint1 to waypointN, as in the intro horse, or Start throws.
		waypoints_parent = GameObject.Find ("WaypointHorseInTut");
		int a = waypoints_parent.transform.childCount;
		waypoints = new Vector3[a];
		for (int ab = 0; ab < a; ab++) {
			waypoints [ab] = waypoints_parent.transform.Find ("waypoint" + (ab + 1)).transform.position;
		}
		finalPosition = GameObject.Find ("FinalPosHorseTut").transform.position;
	}
	
	void Update () {
		if(SceneLoader.Instance.splash == null)
		{
			currentBaseState = anim.GetCurrentAnimatorStateInfo (0);
			if (currentBaseState.nameHash == walkState)
			{
				if (!done) 
				{
					// The run loop only starts when sound is on and nothing is already playing, so
					// it is never restarted every frame.
					if(SettingsLanlerio.isSound && !horseSoundSorce.isPlaying)
					{
						horseSoundSorce.loop = true;
						horseSoundSorce.clip = horseSoundClips[0];
						horseSoundSorce.Play();
					}
					run_to_position ();
				}
				else 
				{
					anim.SetBool (ideal, true);
				}
			}
			else if (currentBaseState.nameHash == stopState)
			{
				// This runs every frame in Stop, and isDone limits the dismount and detach to one
				// time.
				horseSoundSorce.Stop();
				horseSoundSorce.mute = true;
				
				if(!isDone)
				{	
					refhorseman.dismountfn(true);
					// All children are unparented, so the horseman no longer follows the horse.
					detachingFromParent.transform.DetachChildren();
					isDone = true;
				}
			}else if(currentBaseState.nameHash == rearUpState)
			{
				// once keeps the rear-up sound to a single play, 0.8 scaled seconds after entering
				// the state.
				if(SettingsLanlerio.isSound && once)
				{
					horseSoundSorce.Stop();
					Invoke("PlayRearUpSound",0.8f);
					once = false;
				}
			}
		}
	}


	//  Moves the Horse to given points
	void run_to_position () {
		if (i < waypoints.Length) {
			dis = waypoints [i] - transform.position;
			transform.LookAt (waypoints [i]);
			// Speed is 4 units per scaled second, well below the intro horse's 15.
			transform.position = Vector3.MoveTowards (transform.position, waypoints [i], Time.deltaTime * 4f);

			if (dis.magnitude < 0.01) {
				transform.position = waypoints [i];
				i++;

			}
		} else {
			dis = finalPosition - transform.position;
			if (dis.magnitude < 0.01) {
				transform.position = finalPosition;
				done = true;
			} else {
				transform.position = Vector3.MoveTowards (transform.position, finalPosition, Time.deltaTime * 4f);
				transform.LookAt (finalPosition);
			}
		}
	}

	void PlayRearUpSound()
	{
		horseSoundSorce.loop = false;
		horseSoundSorce.clip = horseSoundClips[1];
		horseSoundSorce.Play();
	}
}
