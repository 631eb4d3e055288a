/*
 * Attaches an effect to the special bullet: it faces away from the bullet, follows it at a fixed
 * offset after movement, and destroys itself once the bullet is gone.
 */
using UnityEngine;

public class rotationeffect : MonoBehaviour {
    public Transform bullet;//stores the special bullet
	void Start ()
	{
	    bullet = GameObject.Find("special_bullet(Clone)").transform;
        transform.LookAt(bullet);
        transform.Rotate(0f,180,0f);
        
	}


    void LateUpdate()
    {
        if (!bullet)
            Destroy(gameObject, 0.0f);
        else
            transform.position = bullet.position + new Vector3(-0.5f, 0.2662f, 0f);

    }
}
