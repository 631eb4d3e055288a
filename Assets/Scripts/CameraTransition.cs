using UnityEngine;

/// <summary>
/// The tutorial camera's transition that covers the eyes; horseInTut keeps a reference to it.
/// </summary>
public class CameraTransition : MonoBehaviour
{
}
