// Stand-in for the Ultimate Fracturing plug-in's FracturedChunk: a piece of a fractured object.
// An impact breaks loose the pieces of the same object within its radius (their rigidbodies stop
// being kinematic) and pushes them away from the point. Nothing is drawn.
using UnityEngine;

public class FracturedChunk : MonoBehaviour
{
    public void Impact(Vector3 position, float force, float radius, bool alsoImpactFreeChunks)
    {
        Transform fractured = transform.parent != null ? transform.parent : transform;
        foreach (FracturedChunk chunk in fractured.GetComponentsInChildren<FracturedChunk>())
        {
            if (chunk != this && Vector3.Distance(chunk.transform.position, position) > radius)
                continue;
            Rigidbody body = chunk.GetComponent<Rigidbody>();
            if (body == null)
                body = chunk.gameObject.AddComponent<Rigidbody>();
            body.isKinematic = false;
            body.AddExplosionForce(force, position, radius);
        }
    }
}
