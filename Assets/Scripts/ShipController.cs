/*
 * Drives a ship along a chain of waypoints read from BotsGenerator. Each frame, UpdateInfo turns
 * the direction to the next waypoint into a throttle-and-turn input, and Update turns that input
 * into speed, yaw and a forward move. All of this runs only while the attached BoatController's
 * startAgain flag is set. The object destroys itself once count reaches the second-to-last
 * waypoint index. A separate timer makes the hull rock back and forth around its z axis.
 */
using UnityEngine;

[RequireComponent(typeof(GameShip))]
public class ShipController : MonoBehaviour {
    #region Vectors
    private Vector3 position_vector;
    #endregion
    #region Ints
    private int shipMovement;
    #endregion
    #region Audio
    public AudioSource[] ads;
    #endregion

    /*Vector3 for the current corner position
with next corner position*/

    private Vector3 current_corner;
    public Vector3 next_corner;
    private BoatController boatController;
    public int count;
	public int totalWayPoints;
	public float timer;

	#region Input And Sensitivity
	public Vector2 mInput = Vector2.zero;
	public Vector2 mSensitivity = new Vector2(20f, 1f);
	#endregion

	public float mSpeed;

	#region Variables
	private float mSteering, mTargetSpeed, mTargetSteering, sailingSpeed;
    private Vector3 lastSavedPosition;
    private Transform mTrans;
    private GameShip mStats;
    private float t;
    private int min, max;
    public float movingFactor;
    private bool collisionDone;
    #endregion

    #region Audio Volumes and other values
    public float volume = 0.3f;
    public float factor = 1.5f;
    public float volumeFactor = 0.7f;
    #endregion

    #region Accessors
    public Vector2 input { get { return mInput; } set { mInput = value; } }
	public float speed { get { return mSpeed; } }
	public float steering { get { return mSteering; } }
    #endregion

    // This method returns the script attached to this transform or one of its parents.
    static public ShipController Find (Transform trans)
	{
		// Walks up the parent chain from trans and returns the first ShipController it finds, or
		// null at the root.
		for (; trans != null; trans = trans.parent)
		{
			ShipController script = trans.GetComponent<ShipController>();
			if (script != null) return script;
		}
		return null;
	}

    #region Standard Functions
    private void Start()
    {
        min = -5;
        max = 5;
		movingFactor = 1f;
        count = 0;
        mTrans = transform;
        mStats = GetComponent<GameShip>();
        lastSavedPosition = mTrans.localPosition;
        totalWayPoints = BotsGenerator.totalNumberOfWayPoints;
        boatController = GetComponent<BoatController>();
    }

    private void Update()
    {
        // t grows by 0.5 per second, so each sweep takes two seconds; swapping min and max at t >
        // 1 makes movingFactor swing -5→5, then 5→-5, and so on.
        movingFactor = Mathf.Lerp(min, max, t);
        t += 0.5f * Time.deltaTime;
        if (t > 1f)
        {
            int temp = max;
            max = min;
            min = temp;
            t = 0f;
        }
        // Stopping at totalWayPoints - 1 keeps UpdateInfo from reading wayPointContainer[count +
        // 1] past index totalWayPoints - 1.
        if (count == totalWayPoints - 1)
        {
            Destroy(gameObject);
        }
        else
        {
            UpdateInfo();
        }
		if(boatController.startAgain)
		{
			{
				float delta = Time.deltaTime;
				// Speed and steering targets decay toward zero every frame, and speed decays
				// faster while steering is hard.
				mTargetSpeed = Mathf.Lerp(mTargetSpeed, 0f, delta * (0.5f +Mathf.Abs(mTargetSteering)));
				mTargetSteering = Mathf.Lerp(mTargetSteering, 0f, delta * 3f);
				
				// Input nudges the targets within [-1, 1], and the actual speed eases toward its
				// target at a rate of about 5 per second.
				mTargetSpeed = Mathf.Clamp(mTargetSpeed + delta * mSensitivity.y * mInput.y, -1f, 1f);
				mSpeed = Mathf.Lerp(mSpeed, mTargetSpeed, Mathf.Clamp01(delta * 5f));
				
				// -- TARGET STEERING --
				mTargetSteering = Mathf.Clamp(mTargetSteering + delta * mSensitivity.x * mInput.x *1f, -1f, 1f);
				mSteering = Mathf.Lerp(mSteering, mTargetSteering, delta * 5f);				
				// Yaw changes by mSteering × deltaTime × turningSpeed degrees, so positive
				// steering turns clockwise about the local y axis.
				mTrans.localRotation = mTrans.localRotation * Quaternion.Euler(0f, mSteering * delta * mStats.turningSpeed, 0f);

				// -- PIRATE MOVEMENT --
				position_vector = mTrans.localPosition + mTrans.localRotation * Vector3.forward * (mSpeed *delta * mStats.movementSpeed);
				// Height is pinned at -9.5, so the ship never leaves the water plane whatever its
				// pitch.
				mTrans.localPosition = new Vector3(position_vector.x, -9.5f, position_vector.z);

				// && binds tighter than ||, so the roll applies when there is no turn input and
				// the throttle is either full or zero.
				if(mInput.x == 0 && mInput.y == 1 || mInput.x == 0 && mInput.y == 0)
				transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y,movingFactor);
			}
		}
    }

    private void UpdateInfo()
    {
		// While startAgain is false, the inputs are zeroed and no waypoint is read.
		if(!boatController.startAgain)
		{
			mInput.x = 0;
			mInput.y = 0;
			return;

		}

        current_corner = transform.position;
        
		next_corner = BotsGenerator.wayPointContainer[count + 1];
		
        // Arriving within 5 units advances count, but this frame still steers toward the old
        // corner.
        if (Vector3.Distance(transform.position, next_corner) < 5 )
        {
			 count++;
        }

        Vector3 next_direction_vector = next_corner - current_corner;
        // A negative dot of this cross product with up means the target lies to the right. For
        // example, a target 90° to the right gives input (1, 1), while one 20° off gives (0, 1)
        // and the ship goes straight.
        Vector3 perp = Vector3.Cross(next_direction_vector, transform.forward);
        float angle = Vector3.Angle(transform.forward, next_direction_vector);
        float dir = Vector3.Dot(perp, transform.up);
        if (dir < 0.0f)
        {
	            if(angle<=180 && angle>= 30)
	            {
					mInput.y = 1;
					mInput.x = 1;
	            }
	            else
	            {
					mInput.y = 1;
					mInput.x = 0;
	            }
        }

        

        else if (angle<=180 && angle>= 30)
		{
			mInput.y = 1;
			mInput.x = -1;
		}
        else
	       {
				mInput.y = 1;
				mInput.x = 0;
	        }
    }



    public float GetSailingSpeed()
    {
        return sailingSpeed;
    }

    public float GetPlayerCurrentSpeed()
    {
        return mSpeed;
    }

    private void OnCollisionEnter(Collision collision)
    {
    }

    private void OnCollisionExit(Collision collision)
    {
    }

    private void OnTriggerEnter(Collider other)
    {
    }

    #endregion
}
