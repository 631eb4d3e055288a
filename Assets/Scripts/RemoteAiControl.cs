using UnityEngine;

/// <summary>The remote opponent's state as its hits and death leave it.</summary>
public class RemoteAiControl : MonoBehaviour
{
	public bool is_hit, dievar;
}
