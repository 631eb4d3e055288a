// Stand-in for the UIToolkit UI kit (Prime31): UIObject, the base of its sprites and text instances.
// It keeps the element's state (parent, position, scale, rotation, hidden, userData) and gives the
// kit's placement calls relative to the parent element, or to the screen without one. Positions are
// pixels from the screen's top left with y negative downward, as in the kit. Nothing is drawn.
using System;
using UnityEngine;

public class UIObject
{
	public UIToolkit manager;
	public UIObject parentUIObject;
	public Vector3 localPosition;
	public Vector3 scale = Vector3.one;
	public Vector3 eulerAngles;
	public object userData;
	public virtual bool hidden { get; set; }
	public virtual float width { get { return 0f; } }
	public virtual float height { get { return 0f; } }

	public Vector3 position
	{
		get { return parentUIObject == null ? localPosition : parentUIObject.position + localPosition; }
		set { localPosition = parentUIObject == null ? value : value - parentUIObject.position; }
	}

	Vector2 parentSize
	{
		get { return parentUIObject == null ? new Vector2(Screen.width, Screen.height) : new Vector2(parentUIObject.width, parentUIObject.height); }
	}

	void place(float fromLeft, float fromTop)
	{
		localPosition = new Vector3(fromLeft, -fromTop, localPosition.z);
	}

	public void positionFromTopLeft(float percentFromTop, float percentFromLeft)
	{
		Vector2 p = parentSize;
		place(percentFromLeft * p.x, percentFromTop * p.y);
	}

	public void positionCenter()
	{
		positionFromCenter(0f, 0f);
	}

	public void positionFromCenter(float percentFromTop, float percentFromLeft)
	{
		Vector2 p = parentSize;
		place((p.x - width) / 2f + percentFromLeft * p.x, (p.y - height) / 2f + percentFromTop * p.y);
	}

	public void positionFromTop(float percentFromTop)
	{
		Vector2 p = parentSize;
		place((p.x - width) / 2f, percentFromTop * p.y);
	}

	public void positionFromBottom(float percentFromBottom)
	{
		Vector2 p = parentSize;
		place((p.x - width) / 2f, p.y - height - percentFromBottom * p.y);
	}

	public UIAnimation scaleTo(float duration, Vector3 target, Func<float, float> ease)
	{
		return scaleFromTo(duration, scale, target, ease);
	}

	public UIAnimation scaleFromTo(float duration, Vector3 start, Vector3 target, Func<float, float> ease)
	{
		var animation = new UIAnimation(duration, start, target, ease, v => scale = v);
		manager.addAnimation(animation);
		return animation;
	}
}
