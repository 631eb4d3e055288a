using UnityEngine;

public class DrawGizmo1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Editor marker: a red sphere of radius 0.4 at this object, drawn even when it is not
	/// selected.
	/// </summary>
	void OnDrawGizmos() {
		{
			Gizmos.color = Color.red;
			Gizmos.DrawSphere(transform.position, 0.4f);
		}
	}
}
