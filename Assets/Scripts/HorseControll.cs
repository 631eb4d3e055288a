/*
 * Drives a GameShip object along route 1 of KnightHorseGenerator's waypoints without player input.
 * UpdateInfo turns the bearing to the next waypoint into a throttle and turn input, and Update
 * eases speed and steering toward it. Unlike the boat version, speed and steering are smoothed
 * every frame, and only the move itself waits for Controller.startAgain. Start caches the
 * transform, the stats and the Controller that the other methods read.
 */
using UnityEngine;

[RequireComponent(typeof(GameShip))]
public class HorseControll : MonoBehaviour
{
    private Vector3 position_vector;
    private int shipMovement;

    public AudioSource[] ads;
    private Vector3 current_corner;
    public Vector3 next_corner;

    private Controller boatController;
    public int count;
    public int totalWayPoints;
    public float timer;
    
    public Vector2 mInput = Vector2.zero;
    public Vector2 input { get { return mInput; } set { mInput = value; } }
    public Vector2 mSensitivity = new Vector2(20f, 1f);
    public float volume = 0.3f;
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
    /// Checks trans and then each parent in turn, and returns the first ShipController found, or
    /// null at the root.
    /// </summary>
    static public ShipController Find(Transform trans)
    {
        for (; trans != null; trans = trans.parent)
        {
            ShipController mov = trans.GetComponent<ShipController>();
            if (mov != null)
                return mov;
        }
        return null;
    }

    void Start()
    {
		count = 0;
        mTrans = transform;
        mStats = GetComponent<GameShip>();
        lastSavedPosition = mTrans.localPosition;
		totalWayPoints = KnightHorseGenerator.totalNumberOfWayPoints;
		boatController = GetComponent < Controller > ();
    }

    void Update()
    {
		// UpdateInfo reads index count + 1, so it only runs while count is below totalWayPoints -
		// 1.
		if (count == totalWayPoints - 1) {
			Destroy (this.gameObject);
		} else {
			UpdateInfo ();
		}
		// This smoothing runs even while startAgain is false. UpdateInfo then zeroes the input, so
		// speed and steering decay toward zero while the object stands still.
		float delta = Time.deltaTime;
		
		mTargetSpeed = Mathf.Lerp (mTargetSpeed, 0f, delta * (0.5f + Mathf.Abs (mTargetSteering)));
		mTargetSteering = Mathf.Lerp (mTargetSteering, 0f, delta * 3f);
		
		mTargetSpeed = Mathf.Clamp (mTargetSpeed + delta * mSensitivity.y * mInput.y, -1f, 1f);
		mSpeed = Mathf.Lerp (mSpeed, mTargetSpeed, Mathf.Clamp01 (delta * 5f));
		
		mTargetSteering = Mathf.Clamp (mTargetSteering + delta * mSensitivity.x * mInput.x * 1, -1f, 1f);
		mSteering = Mathf.Lerp (mSteering, mTargetSteering, delta * 5f);
		if (boatController.startAgain) 
		{
			mTrans.localRotation = mTrans.localRotation * Quaternion.Euler (0f, mSteering * delta * mStats.turningSpeed, 0f);
			position_vector = mTrans.localPosition + mTrans.localRotation * Vector3.forward * (mSpeed * delta * mStats.movementSpeed);
			// Local y is pinned at 0 after each move.
			mTrans.localPosition = new Vector3 (position_vector.x, 0, position_vector.z);
		}
    }

	private void UpdateInfo ()
	{
		if (!boatController.startAgain) {
			mInput.x = 0;
			mInput.y = 0;
			return;
		}

		current_corner = transform.position;
		// Only the route at index 1 of wayPointContainer is followed.
		next_corner = KnightHorseGenerator.wayPointContainer[1][count+1];
		
		// Within 5 units, count moves on, and the next waypoint is used from the next call.
		if (Vector3.Distance (transform.position, next_corner) < 5.0f) {
			count++;
		}
		Vector3 dirNotNormalized = next_corner - current_corner;
		Vector3 cross = Vector3.Cross (dirNotNormalized, this.transform.forward);
		
		float angle = Vector3.Angle (transform.forward, dirNotNormalized);
		
		float dotProduct = Vector3.Dot (cross, transform.up);
		
		// A negative dot product turns with x = 1, otherwise x = -1. An angle under 10 degrees
		// drives straight, and throttle stays 1.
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
