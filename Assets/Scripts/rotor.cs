/*
 * Spins this object about its local Z axis at 1000 degrees per second.
 */
using UnityEngine;

public class rotor : MonoBehaviour
{

	void Start ()
	{
	}

	void Update ()
	{
	    transform.Rotate(0f,0f,Time.deltaTime*1000);
	}
}
