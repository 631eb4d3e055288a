using UnityEngine;
using System.Collections;

/// <summary>
/// Jitters the main camera's world x and y with fresh random noise each frame, then restores the
/// saved world position.
/// </summary>
public class RandomShake : MonoBehaviour {

	public bool test = false;

	public float duration = 0.5f;
	public float magnitude = 0.1f;

	private bool shaking = false;
	private Vector3 savedCamPos;

	public void PlayShake() {
		StopAllCoroutines ();
		if (shaking) Camera.main.transform.position = savedCamPos;
		StartCoroutine("Shake");
	}

	void Update () {
		if(test) {
			PlayShake();
			test = false;
		}
	}

	IEnumerator Shake() {

		float elapsed = 0.0f;
		
		Vector3 originalCamPos = Camera.main.transform.position;
		savedCamPos = originalCamPos;
		shaking = true;
		
		while (elapsed < duration) {
			
			elapsed += Time.deltaTime;			
			
			// The damper stays 1 until 0.75. For example, 0.875 gives 0.5, and 1 or more gives 0.
			float percentComplete = elapsed / duration;
			
			// We want to reduce the shake from full power to 0 starting three quarters of the way through
			float damper = 1.0f - Mathf.Clamp(4.0f * percentComplete - 3.0f, 0.0f, 1.0f);
			
			// random noise in [-1, 1]
			float x = Random.value * 2.0f - 1.0f;
			float y = Random.value * 2.0f - 1.0f;

			// scale noise by magnitude and damper
			x *= magnitude * damper;
			y *= magnitude * damper;
			
			// World x and y are offset from the saved position, so the camera jitters around it and
			// z is kept.
			Camera.main.transform.position = new Vector3(originalCamPos.x + x, originalCamPos.y + y, originalCamPos.z);
			
			yield return null;				
		}
		
		Camera.main.transform.position = originalCamPos;
		shaking = false;
	}
}
