using UnityEngine;
using System.Collections;

//  Controlls the movement of the Starting Animation Horse
//  Moves the horse to different points with that different camera angles
public class StartingHorseController : MonoBehaviour {

	Animator anim;												// Refrence of Animator Attached to the horse
	public AnimatorStateInfo currentBaseState;					// Refernce of Animtor State bein playing on horse
	int runningState = Animator.StringToHash ("Base Layer.running");		// Horse Running state ref
	int idealState = Animator.StringToHash ("Base Layer.ideal");			// Horse Ideal State ref
	int ideal = Animator.StringToHash ("ideal");							// Animator Ideal Boolean

	int i;														// Counter
	public static Vector3[] waypoints;								// Stores Waypoints to move between
	GameObject waypoints_parent;								// Reference to Parent containning waypoints
	Vector3 dis;												// Distance between current position and waypoints
	bool done;													
	public static Vector3 finalPosition;							// Final Stop Position Refernce
	public Camera[] arrayOfCameras; 							// Refernce of All Cameras, and swicthes after the given points
	public GameObject brownEffectImage;							// Refenrce of Raw Image Doing Brown Effect starting
	public StartingHorseManController refHorseMan;					// Refernce of the Horseman Controller
	public MeshRenderer skyBoxRenderer;							// Skyboxrenderer reference
	public Material newSkyBoxMat;								// New Skybox material reference
	public GameObject lensFlare;								// Lens flare game Object
	
	public AudioSource horseRunSoundSource;
	public bool isfirstTimeLoaded = false;
	public NotificationScreenScript buttonRef;

	public Canvas canvas;

	/// <summary>
	/// Waypoint children must be named waypoint1 to waypointN, where N is the child count. A gap or
	/// a misnamed child makes Find return null and Start throws.
	/// </summary>
	void Start () {
		done = false;
		anim = GetComponent<Animator> ();
		i = 0;
		waypoints_parent = GameObject.Find ("waypoints");
		int a = waypoints_parent.transform.childCount;
		waypoints = new Vector3[a];
		for (int ab = 0; ab < a; ab++) {
			// Array slot ab holds child "waypoint" + (ab + 1), so slot 0 is waypoint1.
			waypoints [ab] = waypoints_parent.transform.Find ("waypoint" + (ab + 1)).transform.position;
		}
		finalPosition = GameObject.Find ("Position").transform.position;

		// The skip button is only offered once StartAnim is at least 1. With the default of 0 the
		// intro cannot be skipped.
		if(AppPrefsNew.GetInt("StartAnim",0) >= 1)
		{
			canvas.worldCamera = UI.instance.GetComponentInChildren<Camera>();
			buttonRef.createButton("SKIP",SkipPressed);
		}
	}

	void SkipPressed()
	{
		StartCoroutine("newSceneloading");
	}
	
	IEnumerator newSceneloading()
	{
		// Offline, any notification that is not ADSLOGIN is replaced, and time is frozen at scale
		// 0. Only CONTINUE, which restarts the game, moves on from here.
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			
			if(NotificationScreenScript.instance)
			{
				if(NotificationScreenScript.instance.notificationType != NotificationScreenTypes.ADSLOGIN )
				{
					Destroy(NotificationScreenScript.instance.gameObject);
				}
			}
			// An ADSLOGIN notice that is already showing is kept, so a second offline notice is
			// not stacked on it.
			if(NotificationScreenScript.instance == null || NotificationScreenScript.instance.notificationType != NotificationScreenTypes.ADSLOGIN)
			{
				GameObject notif  = Instantiate(Resources.Load("Notification")) as GameObject;
				notif.GetComponent<NotificationScreenScript>().notificationType = NotificationScreenTypes.ADSLOGIN;
				Time.timeScale = 0;
				notif.GetComponent<NotificationScreenScript>().infoPopup ("SORRY", "There is a problem in network. Press \"CONTINUE\" to login back or check your internet connection.",
				                                                         delegate {
					GlobalScript.instance.RestartGame();
					Destroy(notif);
				});
			}
		}
		else
		{
			SceneLoader.setParameters (true, SplashType.CINEMASPLASH, FadingStatus.IN, "Menu");
			// Restores normal speed: a time scale of 1 with a 0.02 s physics step, which is 50
			// steps per second.
			Time.timeScale = 1.0f;
			Time.fixedDeltaTime = 1.0f * 0.02f;
		}
		yield return null;
	}

	void Update () {
		// Nothing moves and the slow motion does not start until the splash screen is gone.
		if(SceneLoader.Instance.splash == null)
		{	
			if(!isfirstTimeLoaded)
			{
				// Slow motion for the first leg. The physics step is scaled with time, 0.4 * 0.02
				// = 0.008 s, so physics keeps the same number of steps per second of game time.
				Time.timeScale = 0.4f;
				Time.fixedDeltaTime = Time.timeScale * 0.02f;
				isfirstTimeLoaded = true;
			}
			currentBaseState = anim.GetCurrentAnimatorStateInfo (0);
			// The horse is only moved while the Animator is in the running state.
			if (currentBaseState.nameHash == runningState)
			{
				if (!done) 
				{
					run_to_position ();
				}
				else 
				{
					// After the final position is reached, the ideal bool takes the Animator out
					// of running, which also stops further movement.
					anim.SetBool (ideal, true);
				}
			}
			else if (currentBaseState.nameHash == idealState)
			{
				
			}
		}
	}


	//  Moves the Horse to given points
	void run_to_position () {
		// Speed is 15 units per scaled second. At a time scale of 0.4 that is 6 units per real
		// second.
		if (i < waypoints.Length) {
			dis = waypoints [i] - transform.position;
			transform.LookAt (waypoints [i]);
			transform.position = Vector3.MoveTowards (transform.position, waypoints [i], Time.deltaTime * 15f * 1f);

			// dis is measured before the move, so a waypoint only counts as reached on the frame
			// after MoveTowards lands on it.
			if (dis.magnitude < 0.01) {
				transform.position = waypoints [i];
				i++;
				// Camera cuts happen only on reaching waypoints 1 to 4. arrayOfCameras needs at
				// least 4 entries, and waypoints after the fourth trigger nothing.
				switch(i){
				case 1:		cameraOne ();		break;
				case 2:		cameraTwo ();		break;
				case 3:		cameraThree ();		break;
				case 4:		cameraFour ();		break;
				}
			}
		} else {
			// After the last waypoint the horse heads for finalPosition, and done ends the run.
			dis = finalPosition - transform.position;
			if (dis.magnitude < 0.01) {
				transform.position = finalPosition;
				done = true;
			} else {
				transform.position = Vector3.MoveTowards (transform.position, finalPosition, Time.deltaTime * 15f * 1f);
				transform.LookAt (finalPosition);
			}
		}
	}

	//	Changes the Cameras and container image for brown efffect
	void cameraOne()	{	
		brownEffectImage.SetActive (false);
		// Time speeds up to 0.6, with a physics step of 0.6 * 0.02 = 0.012 s.
		Time.timeScale = 0.6f;
		Time.fixedDeltaTime = Time.timeScale * 0.02f;

		refHorseMan.lookToIdeal (true);
		arrayOfCameras [0].gameObject.SetActive (false);
		arrayOfCameras [1].gameObject.SetActive (true);

		RenderSettings.fogColor = new Color (0.9843137f, 0.9137255f, 0.7607843f, 0.88235295f);
		RenderSettings.fogEndDistance = 3000;
		RenderSettings.fogStartDistance = (float) 0.0;

		lensFlare.SetActive (true);

		skyBoxRenderer.material = newSkyBoxMat;
	}

	//	Changes the Cameras 
	void cameraTwo()	{	
		RenderSettings.fogEndDistance = 1000;
		lensFlare.SetActive (false);
		arrayOfCameras [1].gameObject.SetActive (false);
		arrayOfCameras [2].gameObject.SetActive (true);
	}

	//	Changes the Cameras
	void cameraThree()	{

		arrayOfCameras [2].gameObject.SetActive (false);
		arrayOfCameras [3].gameObject.SetActive (true);
	}

	//	Calls for the conntroller of horseman to start Charging
	void cameraFour(){	
		// Reaching the fourth waypoint starts the horseman's charge, which leads to the shot.
		refHorseMan.idealToCharge (true);
	}
}
