using UnityEngine;

/// <summary>The flash of light a shot gives; the weapon switches it on while firing.</summary>
[RequireComponent(typeof(Light))]
public class ShotLight : MonoBehaviour
{
}
