/*
 * Records the object's start position; while down is false, each frame reparents it to hand at
 * that world position with a fixed local rotation.
 */
using UnityEngine;

public class positiongun : MonoBehaviour {

public Transform spine;
public Transform hand;
private Vector3 posinhand,posinspine,rotinhand,rotinspine;
private bool down=true;


	// Use this for initialization
	void Start () {
	
	down = true;
	posinhand = transform.position;
	rotinhand = transform.rotation.eulerAngles;
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	    if (down)
	    {
	    }
	    else {transform.parent = hand; transform.position = posinhand;transform.localRotation = Quaternion.Euler(14f,246f,176f); }
	}
}
