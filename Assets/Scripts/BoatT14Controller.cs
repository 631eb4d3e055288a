using UnityEngine;

/// <summary>A T14 boat's state: startAgain lets it sail.</summary>
public class BoatT14Controller : MonoBehaviour
{
	public bool startAgain = true;
}
