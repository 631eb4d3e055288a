/*
 * Once camedown is set, flies the helicopter through the waypoints in order at 10 units per
 * second, then marks reached and enables the rope animator.
 */
using UnityEngine;

public class helicopter : MonoBehaviour
{
    public GameObject[] waypoints;
    int x;
    int y;
    int z;
    public bool reached;
    public bool camedown = false;

	// Use this for initialization
	void Start ()
	{
	    y = 0;
		x=  waypoints.Length;
        z = waypoints.Length;
	}
	
	// Update is called once per frame
	void Update ()
	{
	    if (!camedown)
                return;
	    // We move this gameobject toward the target.
	    Vector3 diff = waypoints[y].transform.position - transform.position;
	    float dist = diff.magnitude;
	    // Within 0.1 units of a waypoint it targets the next one; at the last one it keeps
	    // enabling the rope animator every frame.
	    if (dist > 0.1f)
	    {
	       
	        transform.position = Vector3.MoveTowards(transform.position,waypoints[y].transform.position, Time.deltaTime * 10f);
	        
	    }
	    else if(y < z-1)
	    {
	      y++;
	    }
	    else
	    {
	    	reached = true;
	    	Animator hiu =transform.Find("ropeanimator/rrope_only").GetComponent<Animator>();
	    	bool bai = hiu.enabled = true;
	    	Debug.Log(bai);
	    }
	   
	}
}
