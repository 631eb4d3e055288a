using UnityEngine;

/// <summary>The positions a level's player platform offers.</summary>
public class playertype : MonoBehaviour
{
	public properties_play[] position_features;
}
