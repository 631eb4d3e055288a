using UnityEngine;

using FairyGUI;

public class RagdollForce : MonoBehaviour
{
    Vector3 directionOfHit;
    public GameObject killedPlayer;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// This uses the killedPlayer parameter, not the field of that name.
    /// </summary>
    public void force(Transform killedPlayer, Vector3 dir)
    {
        CopyTransformsRecurse(killedPlayer.transform, transform, dir);
    }

    /// <summary>
    /// Children are matched to src by name; a child with no match is skipped along with its whole
    /// subtree. Every Rigidbody gets the same velocity.
    /// </summary>
    private void CopyTransformsRecurse(Transform src, Transform dst, Vector3 velocity)
    {
        Rigidbody temp = dst.GetComponent<Rigidbody>();
        
        if (temp != null)
        {
            temp.velocity = velocity;
            temp.useGravity = true;
        }

        Debug.Log("inside copyrecursetransform  " + temp);

        // The parent is placed before its children, and world values are set, so each bone ends on
        // its source pose.
        dst.position = src.position;
        dst.rotation = src.rotation;

        foreach (Transform child in dst)
        {
            // Match the transform with the same name
            var curSrc = src.Find(child.name);

            if (curSrc)
            {
                CopyTransformsRecurse(curSrc, child, velocity);
            }
        }
    }
}
