// Stand-in for the UIToolkit UI kit (Prime31): UI, the kit's root object, one a scene. It holds
// the camera the kit draws with, as a child. Nothing is drawn.
using UnityEngine;

public class UI : MonoBehaviour
{
	public static UI instance;

	void Awake()
	{
		instance = this;
		GameObject uiCamera = new GameObject("UICamera");
		uiCamera.transform.parent = transform;
		uiCamera.AddComponent<Camera>();
	}

	/// <summary>Plays a sound of the kit through an AudioSource of its own.</summary>
	public void playSound(AudioClip clip)
	{
		AudioSource source = GetComponent<AudioSource>() ?? gameObject.AddComponent<AudioSource>();
		source.PlayOneShot(clip);
	}

	/// <summary>The GUI depth the kit's screens draw their IMGUI texts at.</summary>
	public int drawDepth;
}
