using UnityEngine;

using FairyGUI;

public class ResetSquadTransform : MonoBehaviour
{
    Vector3 initialPosition;
    Quaternion initialRotation;

    // Start is called before the first frame update
    void Start()
    {
        // Local values are captured, so they are relative to the parent at Start.
        initialPosition = transform.localPosition;
        initialRotation = transform.localRotation;
    }

    // Update is called once per frame
    void Update()
    {
    }
    void OnEnable()
    {
    }
}
