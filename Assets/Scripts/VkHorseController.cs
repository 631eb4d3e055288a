using UnityEngine;

/// <summary>A horse with soldier on its ride: its group, and once until it is counted as crossed.</summary>
public class VkHorseController : MonoBehaviour
{
	public int group_id;
	public bool once = true;
}
