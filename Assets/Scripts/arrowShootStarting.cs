using UnityEngine;
using System.Collections;
using PathologicalGames;
using System;
//	Controlls the Arrow Shooting for StartingAnimation Scene
public class arrowShootStarting : MonoBehaviour
{
	public bool Fire;
	bool hasHit = false;

	public GameObject arrow;					// Refernce to original Arrow Present in the Scene
	public GameObject arrowpoolPrefab;			// Refernce to Prefabs to be instantiated

	float travelledDistance;					// Travell distance of the existng arrow store herer
	Vector3 startPos;							// Start Position Vector
	float totalDistance;						// Total distance Between Start and the end Position
	RaycastHit hit;								// Hit variable for checking the point of HIT
	Vector3 direction;							// Direction Vector for Arrow
	public Vector3 finalPos;					// Final position where arrow is noted to stop
	float speed;								// Speed of Travelling
	public Transform hitPoint;					// Target point the arrow flies to

	public GameObject arrowpool;				// Refernce to Instantiated Arrow
	public GameObject explosion;				// GameObject to be instantiated on Hit
	public GameObject exploInstance;			// Instantiated on hit
	public Transform lookpos;					// Postion of lookpos of Arrow cloned
	public Transform pos;						// Position of Arrow to fire the Raycast
	public Transform initialPos;				// Used while enabling the arrow clone
	public GameObject arrowRayEffect;			// And NOV particle for arroow hit effect
	AudioSource arrowSoundSource;
	public AudioClip arrowShootClip;
	bool done;
	public LayerMask mask;

	public FracturedChunk chunkRaycast;			//for oject that needs to be destroyed
	
	private Vector3 velocity = Vector3.zero;	// Vector3 of velocity
	
	private Vector3 newPos = Vector3.zero;		// New Position for UPdating the position of WindMill clone arrow
	private Vector3 oldPos = Vector3.zero;		// Old.

	Quaternion rot;
	public float ObjectMass = 1f;						// Mass to be added to Arrow
	public float ExplosionForce = 1f;					// Explosive Force of Object
	public float ExplosionRadius = 4f;					// Radius of Explosion
	
	//  Initializes the arrow Object when placed in scene
	void Start () {
		// One clone is made here and then reused by Initialize for the flight.
		arrowpool = Instantiate (arrowpoolPrefab) as GameObject;	// Instantiates agian
		
		lookpos = arrowpool.transform.Find ("lookpos").transform;	// Geta the reference of Arrow lookpos
		pos = arrowpool.transform.Find ("pos").transform;			// Geta the reference of Arrow pos
		initialPos = arrowpool.transform.Find ("InitialPos").transform; // Gets the ref of InitialPos of arrowPool Obj
		
		arrowpool.SetActive (false);					// Deactivates so that whenever requested it can be enabled
	}
	
	//  Updates the postion of Arrow on every frame
	void Update () {
		{
			if (Fire) {
				if (hasHit) {
					waitDestroy();
					return;
				}
				if(done)return;
				// Once the distance travelled passes the distance to the target, the next frame
				// ends the flight, even if no raycast hit occurred.
				travelledDistance = (newPos - startPos).magnitude;
				if(travelledDistance > totalDistance)
				{
					hasHit = true;
				}

				// At 100 units per second, a target 50 units away is reached in about 0.5 s of
				// scaled time.
				newPos +=  (velocity) * (Time.deltaTime);

				Vector3 ray_dir = (newPos - oldPos);
				float ray_dis = ray_dir.magnitude;
				// A zero step gives a NaN direction here, but ray_dir is only used inside the
				// check below.
				ray_dir /= ray_dis;

				if (ray_dis > 0.0f)
				{ 
					Debug.DrawRay(oldPos, ray_dir); 
					
					// The ray reaches 1 unit past this frame's step, and only hits colliders on
					// mask layers.
					if ( Physics.Raycast( oldPos, ray_dir, out hit, ray_dis + 1, mask) )
					{
						newPos = hit.point;
						if (hit.collider) {
							hasHit = true;
							waitDestroy ();
						}
					}
				}
				// oldPos is read before the clone moves, so the next ray starts one step behind
				// newPos.
				oldPos = arrowpool.transform.position;
				arrowpool.transform.position = newPos;
				// The arrow keeps one fixed direction, so its flight is straight with no drop.
				arrowpool.transform.rotation = Quaternion.LookRotation (direction);		// Rotates Wit direction

				arrowpool.GetComponent<Rigidbody>().mass = ObjectMass;
				arrowpool.GetComponent<Rigidbody>().solverIterations = 255;
			}
		}
	}

	/// <summary>
	/// Deactivates after some time
	/// </summary>
	public void waitDestroy()
	{
		// The explosion spawns at hitPoint, not at the raycast point.
		exploInstance = Instantiate (explosion, hitPoint.position, Quaternion.identity) as GameObject;
		Debug.Log ("chunkRaycast  &&&&&&&&" + chunkRaycast);
		if (chunkRaycast)
		{
			Debug.Log ("IMPACT ???????????????  &&&&&&&&");
			chunkRaycast.Impact (hit.collider != null ? hit.point : hitPoint.position, ExplosionForce, ExplosionRadius, true);
		}

		// The coroutine sets time back to 1 before waiting, so the Menu loads 4 s later.
		StartCoroutine("newSceneloading");

		arrowRayEffect.SetActive(false);
		hasHit = false;
		// done is never cleared in this class, so each component fires only one arrow.
		done = true;
		arrowpool.SetActive (false);
	}

	/// <summary>
	/// Initializes the World Arrow and Clones
	/// </summary>
	public void Initialize()					// Initalizing the Clone arrow
	{
		startPos = arrow.transform.position;
		newPos = arrow.transform.position;
		finalPos = hitPoint.position;
		hasHit = false;

		oldPos = newPos;
		speed = 100.0f;	
		// A target whose x is exactly zero makes the arrow fly along this object's forward axis
		// instead.
		if(finalPos.x == 0)
		{
			direction = transform.forward;
		}
		else{
			direction = (finalPos - newPos)/(finalPos - newPos).magnitude;
		}
		velocity = speed * direction;
		// totalDistance is the limit checked each frame in Update.
		totalDistance = (finalPos - newPos).magnitude;
		arrowpool.transform.position = arrow.transform.position;	// setting arrow transform
		arrowpool.transform.rotation = arrow.transform.rotation;	// Same rotation and position to instantiatebut
		arrowpool.SetActive (true);									// Activates the Arrow in Case of BowDraw
		// The held arrow is hidden while the clone takes its place and flies.
		arrow.SetActive(false);										// Sets the old arrow object false
		
		arrowSoundSource = arrowpool.GetComponent<AudioSource>();
		arrowSoundSource.clip = arrowShootClip;
		arrowSoundSource.volume = 0.2f;
		arrowSoundSource.Play();
	}

	IEnumerator newSceneloading()
	{
		Debug.Log ("Under Limit...");
		
		{
			
			Time.timeScale = 1.0f;
			Time.fixedDeltaTime = Time.timeScale * 0.02f;
			
			yield return new WaitForSeconds(4.0f);
			SceneLoader.setParameters (true, SplashType.CINEMASPLASH, FadingStatus.IN, "Menu");
		}
	}
}
