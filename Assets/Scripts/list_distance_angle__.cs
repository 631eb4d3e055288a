using UnityEngine;

/// <summary>An AI bot's sight; audio_dallelix_dortenex only fetches it.</summary>
public class list_distance_angle__ : MonoBehaviour
{
}
