// Stand-in for the UIToolkit UI kit (Prime31): UIObjectAnimationExtensions, the kit's animation calls
// in their static form, handed to the element's own animations.
using System;
using UnityEngine;

public static class UIObjectAnimationExtensions
{
	public static UIAnimation positionFrom(this UIObject target, float duration, Vector3 start, Func<float, float> ease)
	{
		return target.positionFromTo(duration, start, target.position, ease);
	}

	public static UIAnimation alphaTo(UIObject target, float duration, float alpha, Func<float, float> ease)
	{
		return target.alphaTo(duration, alpha, ease);
	}

	public static UIAnimation scaleFromTo(UIObject target, float duration, Vector3 start, Vector3 end, Func<float, float> ease)
	{
		return target.scaleFromTo(duration, start, end, ease);
	}
}
