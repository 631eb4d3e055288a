/*
 * At start, puts the object at height 1.5 and 200 units past the player along z. Each frame
 * afterwards it copies the player's x, so it stays level with the player sideways.
 */
using UnityEngine;


public class eo : MonoBehaviour
{
    public Transform player;


    // Use this for initialization
    public virtual void Start()
    {
        player = GameObject.Find("hide idle2").transform;
        Vector3 pos=transform.position;
        pos.y = 1.5f;
        transform.position = pos;

        pos = transform.position;
        pos.z = player.position.z + 200;
        transform.position = pos;
    }

    // Update is called once per frame
    public virtual void Update()
    {
        if (player)
        {
            Vector3 pos = transform.position;
            pos.x = player.position.x;
            transform.position = pos;
        }
    }
}
