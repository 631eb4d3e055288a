/*
 * Holds two public GameObject arrays, assigned in the Inspector; the class contains no logic of
 * its own.
 */
using UnityEngine;

public class GetObjectList : MonoBehaviour {
	
	public GameObject[] empty_objects;
	public GameObject[] prefab_objects;
}
