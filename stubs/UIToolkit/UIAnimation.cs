// Stand-in for the UIToolkit UI kit (Prime31): UIAnimation, one running change of an element's
// value (position, scale, rotation or alpha) over a duration with an easing. The element's toolkit
// advances it each frame in real time (it runs while the game is paused, as the kit's do) and
// raises onComplete at the end; a stopped animation ends where it is, without onComplete.
using System;
using UnityEngine;

public class UIAnimation
{
	public event Action onComplete;

	readonly float duration;
	readonly Vector3 start;
	Vector3 target;
	readonly Func<float, float> ease;
	readonly Action<Vector3> apply;
	float elapsed;
	bool stopped;

	internal UIAnimation(float duration, Vector3 start, Vector3 target, Func<float, float> ease, Action<Vector3> apply)
	{
		this.duration = duration;
		this.start = start;
		this.target = target;
		this.ease = ease;
		this.apply = apply;
		apply(start);
	}

	public void stop()
	{
		stopped = true;
	}

	public void setTarget(Vector3 target)
	{
		this.target = target;
	}

	/// <summary>Advances by dt seconds; true once finished or stopped (onComplete is raised when it finishes).</summary>
	internal bool advance(float dt)
	{
		if (stopped)
			return true;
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
