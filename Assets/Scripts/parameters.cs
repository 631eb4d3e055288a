using UnityEngine;

/// <summary>A wave level's enemy position: the levels it serves (level_id), whether it is far, and whether the enemy ducks there.</summary>
public class parameters : MonoBehaviour
{
	public int level_id;
	public bool far, duck;
}
