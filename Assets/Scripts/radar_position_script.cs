/*
 * update_position pulls a point toward radar_parent on the horizontal plane by a scale factor and
 * places it at a fixed height of -350. Start and Update do nothing.
 */
using UnityEngine;

public class radar_position_script : MonoBehaviour {

	// Use this for initialization

	public Transform radar_parent;

	void Start ()
     {
		
	}
	
	// Update is called once per frame
	void Update ()
     {

    }

    private Vector3 update_position(Vector3 pos, float scale)
    {
        float y = -350.0f;
        Vector3 local_pos = new Vector3(radar_parent.position.x, pos.y, radar_parent.position.z);
        Vector3 direction_vector = local_pos - pos;
        // Multiplying normalized by magnitude gives back direction_vector, so this equals
        // direction_vector * scale. For example, with the parent at x=0, z=0, pos (10,5,0) and
        // scale 0.1, final_pos is (1,5,0) and the method returns (1,-350,0).
        Vector3 scaled_vector = direction_vector.normalized * direction_vector.magnitude * scale;
        Vector3 final_pos = local_pos;
        final_pos -= scaled_vector;
        Debug.Log("final_pos=" + final_pos);
        Vector3 pos_proj = new Vector3(final_pos.x, y, final_pos.z);

        return pos_proj;
    }
    
}
