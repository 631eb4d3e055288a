using UnityEngine;

/// <summary>A vessel's (or horse's) handling: how fast it turns and moves.</summary>
public class GameShip : MonoBehaviour
{
	public float turningSpeed = 30f, movementSpeed = 10f;
}
