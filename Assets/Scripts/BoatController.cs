using UnityEngine;

/// <summary>An enemy boat's state: startAgain lets it sail.</summary>
public class BoatController : MonoBehaviour
{
	public bool startAgain = true;
}
