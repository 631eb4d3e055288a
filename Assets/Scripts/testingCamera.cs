/*
 * Orbits a camera around the player from mouse input. Each frame, Update adds the Mouse X and
 * Mouse Y axes, each capped at ±1, to yaw and pitch and clamps both to fixed ranges. It then sets
 * the camera's rotation from those angles and places it at the player's position plus camoffset,
 * rotated the same way.
 */
using UnityEngine;

public class testingcamera : MonoBehaviour {
	public Transform player;
	public Transform cam;
	public Transform aimTarget;
	public Vector3 camoffset;
	public Vector3 pivotoffset;
	public Vector3 closecamoffset;
	
	float angleH;
	float angleV;
	
	float minHorizontalAngle;
	float maxHorizontalAngle;
	
	float minVerticalAngle;
	float maxVerticalAngle;
	
	// Use this for initialization
	void Start () {
		// Yaw starts at -90 and stays within -140 to -40, so the camera can swing 50 degrees to
		// either side.
		minHorizontalAngle = -140.0f;
		maxHorizontalAngle = -40.0f;
		
		minVerticalAngle = -20.0f;
		maxVerticalAngle = +20.0f;
		
		cam = this.transform;
		angleH = -90.0f;
		angleV = 00.0f;
	}
	
	// Update is called once per frame
	void Update () {
		
		angleH += Mathf.Clamp (Input.GetAxis ("Mouse X"), -1, 1);
		angleH = Mathf.Clamp (angleH, minHorizontalAngle, maxHorizontalAngle);
		Debug.Log (angleH);
		angleV += Mathf.Clamp (Input.GetAxis ("Mouse Y"), -1, 1);
		angleV = Mathf.Clamp (angleV, minVerticalAngle, maxVerticalAngle);
		Debug.Log (angleV);
		
		float distanceToTarget = (aimTarget.position - cam.position).magnitude;
		
		// Pitch is negated, so angleV = 10 gives an Euler x of -10 and tilts the view upward.
		Quaternion aimRotation = Quaternion.Euler (-angleV, angleH, 0);
		Quaternion camYRotation = Quaternion.Euler (0, angleH, 0);
		cam.rotation = aimRotation;
		
		cam.position = player.position + aimRotation * camoffset;
	}
}
