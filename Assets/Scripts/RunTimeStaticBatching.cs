/*
 * Runs once, on the first frame whose count is a multiple of ten, and statically batches every
 * mesh renderer under this object.
 */
using UnityEngine;

public class RunTimeStaticBatching : MonoBehaviour {
	MeshRenderer[] objects;
	public GameObject[] obj;
	bool possible = false;
	bool firsttime = true;

	void Start () {

	}

	void Update () {

		if(!possible && firsttime)
		{
			if(Time.frameCount%10 == 0)
			{
				possible = true;
				// Clearing firsttime stops the combine from running again.
				firsttime = false;
			}

		}

		if(possible)
		{
			objects = gameObject.GetComponentsInChildren<MeshRenderer>();
			obj = new GameObject[objects.Length];

			for(int i=0 ; i<objects.Length;i++)
			{
				obj[i] = objects[i].gameObject;
			}
			StaticBatchingUtility.Combine(obj,gameObject);
			possible = false;
		}
	}
}
