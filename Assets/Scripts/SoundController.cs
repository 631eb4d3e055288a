using UnityEngine;

/// <summary>The battle's music and numbered sound effects.</summary>
public class SoundController : MonoBehaviour
{
	public AudioSource music;
	public AudioSource[] sounds;

	public void StartMusic()
	{
		music.Play();
	}

	public void StopMusic()
	{
		music.Stop();
	}

	public void PlaySound(int i)
	{
		sounds[i].Play();
	}

	public void Stop(int i)
	{
		sounds[i].Stop();
	}

	/// <summary>Stops every sound effect; the music plays on.</summary>
	public void StopSound()
	{
		foreach (AudioSource sound in sounds)
			sound.Stop();
	}
}
