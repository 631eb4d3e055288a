/*
 * On Start, moves every child up one level, to this object's parent or to the scene root, then
 * destroys this object so the children outlive it.
 */
using System.Collections.Generic;
using UnityEngine;

public class DetachChildrenAndDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (transform.parent == null)
			transform.DetachChildren ();
		else
		{
			// Children are first copied into a list, because reparenting them inside a foreach
			// over the transform would change the collection being enumerated.
			List<Transform> childList = new List<Transform>();

			foreach (Transform child in transform) {
				childList.Add(child);
			}
			foreach (Transform child in childList) {
				child.parent = transform.parent;
			}
		}
		Destroy(gameObject);
	}
}
