using UnityEngine;

/// <summary>An elephant soldier's animation: self_hit plays the hit reaction.</summary>
public class SoldierAnimController : MonoBehaviour
{
	public bool self_hit;
}
