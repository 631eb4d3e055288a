/*
 * At start, faces a spine bone found by its full scene path. Each frame it then moves straight
 * toward that bone's current position at 15 units per second.
 */
using UnityEngine;

public class bullet_script : MonoBehaviour
{
    public Transform player;
    Transform bullet;
	
    // Use this for initialization
    public virtual void Start()
    {
        bullet = transform;
        player = (Transform) GameObject.Find("hide idle2/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2").GetComponent(typeof(Transform));
		transform.LookAt(player);
    }
    // Update is called once per frame
    public virtual void Update()
    {
        bullet.position = Vector3.MoveTowards(transform.position, player.position, 15 * Time.deltaTime);


		
    }
}
