using UnityEngine;
using System.Collections;

/// <summary>
/// Shakes the main camera's local x and y for duration seconds, then restores the saved local
/// position. Ticking shakeIt in the inspector fires one shake.
/// </summary>
public class PeriodicShake : MonoBehaviour
{
	public bool shakeIt=false;
	public float duration = 0.5f;
	public float speed = 3.0f;
	public float magnitude = 0.1f;

	private Vector3 savedCamPos;
	private bool shaking = false;
	
	public void PlayShake()
	{
		if (shaking)
			Camera.main.transform.localPosition = savedCamPos;
		StopAllCoroutines();

		StartCoroutine("Shake");
	}
	
	void Update()
	{
		if(shakeIt)
		{
			shakeIt = false;
			PlayShake();
		}
	}
	
	IEnumerator Shake()
	{
		float elapsed = 0.0f;

		// A random phase makes each shake trace a different path.
		float randomStartX = Random.Range(-1000.0f, 1000.0f);
		float randomStartY = Random.Range(-1000.0f, 1000.0f);
		
		Vector3 originalCamPos = Camera.main.transform.localPosition;
		savedCamPos = originalCamPos;
		shaking = true;
		
		while (elapsed < duration)
		{
			elapsed += Time.deltaTime;
			// The damper stays 1 until 0.75. For example, 0.875 gives 0.5, and 1 or more gives 0.
			float percentComplete = elapsed / duration;

			// We want to reduce the shake from full power to 0 starting three quarters of the way through
			float damper = 1.0f - Mathf.Clamp(4.0f * percentComplete - 3.0f, 0.0f, 1.0f);

			// Calculate the noise parameter starting randomly and going as fast as speed allows
			float x = Mathf.Sin(randomStartX + percentComplete * speed);
			// The phase moves speed radians over the whole shake: 3 radians at the default, just
			// under half a cycle.
			float y = Mathf.Cos(randomStartY + percentComplete * speed);

			// scale noise by magnitude and damper
			x *= magnitude * damper;
			y *= magnitude * damper;
			
			// Offsets replace x and y outright rather than adding to them, so the shake centres on
			// local (0, 0) and only z is kept.
			Camera.main.transform.localPosition = new Vector3(x, y, originalCamPos.z);
			
			yield return null;				
		}
		
		Camera.main.transform.localPosition = originalCamPos;
		shaking = false;
	}
}
