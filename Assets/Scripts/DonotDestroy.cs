/*
 * Keeps its object alive across scene loads from its first frame.
 */
using UnityEngine;

public class DonotDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
        DontDestroyOnLoad(gameObject);
	}
}
