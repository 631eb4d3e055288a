using UnityEngine;

public class CollisionDetection : MonoBehaviour 
{

	GameObject sandParticle;
	GameObject go;
	// Use this for initialization
	void Start () 
	{
		// Loaded once; the result is null if the resource is missing.
		sandParticle = Resources.Load ("sandParticleStartScene") as GameObject;
	}
	
	void OnTriggerEnter(Collider obj)
	{
		// Spawns a burst wherever the entering collider is, tilted 20° about X.
		go = (GameObject)Instantiate(sandParticle,obj.transform.position,Quaternion.Euler(new Vector3(20,0,0)));
	}
	// Update is called once per frame
	void Update () 
	{
	
	}
}
