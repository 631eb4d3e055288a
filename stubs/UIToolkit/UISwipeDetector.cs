// Stand-in for the UIToolkit UI kit (Prime31): UISwipeDetector, a screen area that reports swipes.
// The host makes no swipes, so onSwipe is never raised.
using System;
using UnityEngine;

public class UISwipeDetector : UIObject
{
	public event Action<UISwipeDetector, SwipeDirection> onSwipe;
	public readonly Rect frame;

	UISwipeDetector(UIToolkit manager, Rect frame)
	{
		this.manager = manager;
		this.frame = frame;
	}

	public static UISwipeDetector create(UIToolkit manager, Rect frame, int depth)
	{
		return new UISwipeDetector(manager, frame);
	}
}
