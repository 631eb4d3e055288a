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

	public void PlayShake() {
		StopAllCoroutines ();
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
			
			// World x and y are replaced outright, so the camera jumps around the world origin and
			// only z is kept.
			Camera.main.transform.position = new Vector3(x, y, originalCamPos.z);
			
			yield return null;				
		}
		
		Camera.main.transform.position = originalCamPos;
	}
}
