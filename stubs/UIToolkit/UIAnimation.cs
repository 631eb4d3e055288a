// Stand-in for the UIToolkit UI kit (Prime31): UIAnimation, one running change of an element's
// value (scale here) over a duration with an easing. The element's toolkit advances it each frame in
// real time (it runs while the game is paused, as the kit's do) and raises onComplete at the end.
using System;
using UnityEngine;

public class UIAnimation
{
	public event Action onComplete;

	readonly float duration;
	readonly Vector3 start, target;
	readonly Func<float, float> ease;
	readonly Action<Vector3> apply;
	float elapsed;

	internal UIAnimation(float duration, Vector3 start, Vector3 target, Func<float, float> ease, Action<Vector3> apply)
	{
		this.duration = duration;
		this.start = start;
		this.target = target;
		this.ease = ease;
		this.apply = apply;
		apply(start);
	}

	/// <summary>Advances by dt seconds; true once finished (onComplete has then been raised).</summary>
	internal bool advance(float dt)
	{
		elapsed += dt;
		float t = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
		apply(Vector3.Lerp(start, target, ease(t)));
		if (t < 1f)
			return false;
		if (onComplete != null)
			onComplete();
		return true;
	}
}
