/*
 * Moves a GameShip object along BoatGenerator's waypoint list with no player input. Each frame
 * Update first sweeps a roll value. It then either destroys the object or calls UpdateInfo, which
 * turns the bearing to the next waypoint into a throttle and turn input. While
 * BoatT14Controller.startAgain is true, Update eases speed and steering toward that input and
 * moves the transform. Start must run first because it caches the transform, the GameShip stats
 * and the controller that Update and UpdateInfo read.
 */
using UnityEngine;

[RequireComponent(typeof(GameShip))]
public class BoatT14Movement : MonoBehaviour
{
	private Vector3 position_vector;
	private int shipMovement;

	public AudioSource[] ads;
	private Vector3 current_corner;
	public Vector3 next_corner;

	private BoatT14Controller boatController;
	public int count;
	public int totalWayPoints;
	public float timer;
    
	public Vector2 mInput = Vector2.zero;
	public Vector2 input { get { return mInput; } set { mInput = value; }}
    public Vector2 mSensitivity = new Vector2(20f, 1f);
    public float volume = 0.3f;
    public float factor = 1.5f;
    public float volumeFactor = 0.7f;
    
    public float mSpeed;
    private float mSteering;
    private float mTargetSpeed;
    private float mTargetSteering;
    private float sailingSpeed;

    private Vector3 lastSavedPosition;

    private Transform mTrans;
    private GameShip mStats;

    public float speed { get { return mSpeed; } }
    public float steering { get { return mSteering; } }

    /// <summary>
    /// Checks trans and then each parent in turn, and returns the first BoatT14Movement found; it
    /// returns null if the root is passed without a match.
    /// </summary>
    static public BoatT14Movement Find (Transform trans)
    {
        for (; trans != null; trans = trans.parent)
        {
            BoatT14Movement mov = trans.GetComponent<BoatT14Movement> ();
            if (mov != null)
                return mov;
        }
        return null;
    }

    void Start()
    {
		min = -5;
		max = 5;
		movingFactor = 1f;
		count = 0;
        mTrans = transform;
        mStats = GetComponent<GameShip>();
        lastSavedPosition = mTrans.localPosition;
		totalWayPoints = BoatGenerator.totalNumberOfWayPoints;
		boatController = GetComponent < BoatT14Controller > ();
    }

	private float t = 0;
	private int min;
	private int max;
	public float movingFactor;


	void Update ()
	{
		// t rises by 0.5 per second, so each sweep takes about 2 seconds; at t = 0.5 the roll is
		// 0. When t passes 1, min and max swap and t restarts, so the roll swings back and forth
		// between -5 and 5 degrees.
		movingFactor = Mathf.Lerp (min, max, t);
		t += 0.5f * Time.deltaTime;
		if (t > 1.0f) {
			int temp = max;
			max = min;
			min = temp;
			t = 0.0f;
		}

		// UpdateInfo reads wayPointContainer[count + 1], so it is only called while count is below
		// totalWayPoints - 1. At that index the object is destroyed instead, but the rest of this
		// Update still runs.
		if (count == totalWayPoints - 1) {
			Destroy (this.gameObject);
		} else {
			UpdateInfo ();
		}


		if (boatController.startAgain) {
			float delta = Time.deltaTime;
			
			// Both targets decay toward zero each frame, and target speed decays faster while
			// steering; the input added next must keep pushing to hold them up. With mInput.y = 1
			// and sensitivity 1, target speed gains delta each frame and is clamped to [-1, 1].
			mTargetSpeed = Mathf.Lerp (mTargetSpeed, 0f, delta * (0.5f + Mathf.Abs (mTargetSteering)));
			mTargetSteering = Mathf.Lerp (mTargetSteering, 0f, delta * 3f);
			
			mTargetSpeed = Mathf.Clamp (mTargetSpeed + delta * mSensitivity.y * mInput.y, -1f, 1f);
			mSpeed = Mathf.Lerp (mSpeed, mTargetSpeed, Mathf.Clamp01 (delta * 5f));
			
			mTargetSteering = Mathf.Clamp (mTargetSteering + delta * mSensitivity.x * mInput.x * 1, -1f, 1f);
			mSteering = Mathf.Lerp (mSteering, mTargetSteering, delta * 5f);
			
			// Yaw this frame is mSteering * delta * turningSpeed degrees, and the step along the
			// new heading is mSpeed * delta * movementSpeed. Local y is pinned at -14.4.
			mTrans.localRotation = mTrans.localRotation * Quaternion.Euler (0f, mSteering * delta * mStats.turningSpeed, 0f);
			position_vector = mTrans.localPosition + mTrans.localRotation * Vector3.forward * (mSpeed * delta * mStats.movementSpeed);
			mTrans.localPosition = new Vector3 (position_vector.x, -14.4f, position_vector.z);
			
			// && binds tighter than ||, so roll is applied only while not turning; during a turn
			// the z angle keeps its last value.
			if (mInput.x == 0 && mInput.y == 1 || mInput.x == 0 && mInput.y == 0)
				transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, transform.localEulerAngles.y, movingFactor);
		}
	}

	private void UpdateInfo ()
	{
		// Until startAgain is set, the input is held at zero and no waypoint is read.
		if (!boatController.startAgain) {
			mInput.x = 0;
			mInput.y = 0;
			return;
		}
		current_corner = transform.position;
		next_corner = BoatGenerator.wayPointContainer [count + 1];
		
		// count advances within 5 units of the waypoint; the new target is read on the next call.
		if (Vector3.Distance (transform.position, next_corner) < 5.0f)
			count++;


		Vector3 dir_not_normalized = next_corner - current_corner;
		Vector3 cross = Vector3.Cross (dir_not_normalized, transform.forward);
		
		float angle = Vector3.Angle (transform.forward, dir_not_normalized);
		
		// The sign of this dot product gives the side of the target: negative turns with x = 1,
		// otherwise x = -1. Vector3.Angle never exceeds 180, so only the 10-degree test matters; a
		// target 30 degrees off gives a turn, one 5 degrees off goes straight. Throttle is always
		// 1.
		float dotProduct = Vector3.Dot (cross, transform.up);
		
		if (dotProduct < 0) {
			if (angle <= 180 && angle >= 10) {
				mInput.y = 1;
				mInput.x = 1;
			}
			else {
				mInput.y = 1;
				mInput.x = 0;
			}
		} else {
			if (angle <= 180 && angle >= 10) {
				mInput.y = 1;
				mInput.x = -1;
			}
			else {
				mInput.y = 1;
				mInput.x = 0;
			}
		}
	}

	public float GetSailingSpeed ()
	{
		return sailingSpeed;
	}

	public float GetPlayerCurrentSpeed ()
	{
		return mSpeed;
	}

	void OnCollisionEnter (Collision collision)
	{  
	}
	
	void OnCollisionExit (Collision collision)
	{  
	}

	void OnTriggerEnter (Collider other)
	{  
	}

	bool collisionDone;
}
