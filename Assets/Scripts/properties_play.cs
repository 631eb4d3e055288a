using UnityEngine;

/// <summary>One of a player platform's positions and its type (3 is where the player starts).</summary>
public class properties_play
{
	public Transform positions;
	public int positiontype;
}
