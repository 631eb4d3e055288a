// Stand-in for the UIToolkit UI kit (Prime31): Easing, the curves its animations take.
using UnityEngine;

public static class Easing
{
	public static class Linear
	{
		public static float easeIn(float t)
		{
			return t;
		}

		public static float easeOut(float t)
		{
			return t;
		}
	}

	public static class Exponential
	{
		public static float easeIn(float t)
		{
			return t <= 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
		}

		public static float easeOut(float t)
		{
			return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
		}
	}
}
