using UnityEngine;

/// <summary>
/// On the "SoundAnima" object: holds the audio source that is muted while an ad plays.
/// </summary>
public class LoadingSound : MonoBehaviour
{
	public AudioSource ads;
}
