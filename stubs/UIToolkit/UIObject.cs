// Stand-in for the UIToolkit UI kit (Prime31): UIObject, the base of its sprites, text instances and
// layouts. It keeps the element's state (parent and children, position, scale, rotation, colour,
// hidden, userData) and gives the kit's placement calls relative to the parent element, or to the
// screen without one, and its animations of position, rotation and alpha. Positions are pixels
// from the screen's top left with y negative downward, as in the kit. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIObject
{
	public UIToolkit manager;
	internal UIObject parent;
	internal readonly List<UIObject> children = new List<UIObject>();
	public Vector3 localPosition;
	public Vector3 scale = Vector3.one;
	public Vector3 eulerAngles;
	public Color color = Color.white;
	public object userData;
	public virtual bool hidden { get; set; }
	public virtual float width { get { return 0f; } }
	public virtual float height { get { return 0f; } }

	public UIObject parentUIObject
	{
		get { return parent; }
		set
		{
			if (parent != null)
				parent.children.Remove(this);
			parent = value;
			if (parent != null)
				parent.children.Add(this);
			if (clientObject != null)
				clientObject.transform.SetParent(parent == null ? null : parent.client.transform, false);
		}
	}

	public Vector3 localScale
	{
		get { return scale; }
		set { scale = value; }
	}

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

	/// <summary>Takes the element off the screen for good.</summary>
	public virtual void destroy()
	{
		hidden = true;
		parentUIObject = null;
	}

	/// <summary>Lays the element out again where it has children to place (layouts); nothing else.</summary>
	public virtual void refreshPosition()
	{
	}

	public void positionFromTopLeft(float percentFromTop, float percentFromLeft)
	{
		Vector2 p = parentSize;
		place(percentFromLeft * p.x, percentFromTop * p.y);
	}

	public void positionFromTopRight(float percentFromTop, float percentFromRight)
	{
		Vector2 p = parentSize;
		place(p.x - width - percentFromRight * p.x, percentFromTop * p.y);
	}

	public void positionFromBottomLeft(float percentFromBottom, float percentFromLeft)
	{
		Vector2 p = parentSize;
		place(percentFromLeft * p.x, p.y - height - percentFromBottom * p.y);
	}

	public void positionFromBottomRight(float percentFromBottom, float percentFromRight)
	{
		Vector2 p = parentSize;
		place(p.x - width - percentFromRight * p.x, p.y - height - percentFromBottom * p.y);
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
		positionFromTop(percentFromTop, 0f);
	}

	public void positionFromTop(float percentFromTop, float percentFromLeft)
	{
		Vector2 p = parentSize;
		place((p.x - width) / 2f + percentFromLeft * p.x, percentFromTop * p.y);
	}

	public void positionFromBottom(float percentFromBottom)
	{
		positionFromBottom(percentFromBottom, 0f);
	}

	public void positionFromBottom(float percentFromBottom, float percentFromLeft)
	{
		Vector2 p = parentSize;
		place((p.x - width) / 2f + percentFromLeft * p.x, p.y - height - percentFromBottom * p.y);
	}

	public void positionFromLeft(float percentFromLeft)
	{
		positionFromLeft(0f, percentFromLeft);
	}

	public void positionFromLeft(float percentFromTop, float percentFromLeft)
	{
		Vector2 p = parentSize;
		place(percentFromLeft * p.x, (p.y - height) / 2f + percentFromTop * p.y);
	}

	public void positionFromRight(float percentFromRight)
	{
		positionFromRight(0f, percentFromRight);
	}

	public void positionFromRight(float percentFromTop, float percentFromRight)
	{
		Vector2 p = parentSize;
		place(p.x - width - percentFromRight * p.x, (p.y - height) / 2f + percentFromTop * p.y);
	}

	public UIAnimation scaleTo(float duration, Vector3 target, Func<float, float> ease)
	{
		return scaleFromTo(duration, scale, target, ease);
	}

	public UIAnimation scaleFromTo(float duration, Vector3 start, Vector3 target, Func<float, float> ease)
	{
		return animate(duration, start, target, ease, v => scale = v);
	}

	public UIAnimation positionTo(float duration, Vector3 target, Func<float, float> ease)
	{
		return positionFromTo(duration, position, target, ease);
	}

	public UIAnimation positionFromTo(float duration, Vector3 start, Vector3 target, Func<float, float> ease)
	{
		return animate(duration, start, target, ease, v => position = v);
	}

	public UIAnimation eulerAnglesTo(float duration, Vector3 target, Func<float, float> ease)
	{
		return animate(duration, eulerAngles, target, ease, v => eulerAngles = v);
	}

	public UIAnimation alphaTo(float duration, float target, Func<float, float> ease)
	{
		return alphaFromTo(duration, color.a, target, ease);
	}

	public UIAnimation alphaFromTo(float duration, float start, float target, Func<float, float> ease)
	{
		return animate(duration, new Vector3(start, 0f, 0f), new Vector3(target, 0f, 0f), ease, v => color = new Color(color.r, color.g, color.b, v.x));
	}

	UIAnimation animate(float duration, Vector3 start, Vector3 target, Func<float, float> ease, Action<Vector3> apply)
	{
		var animation = new UIAnimation(duration, start, target, ease, apply);
		manager.addAnimation(animation);
		return animation;
	}

	public void positionFromCenter(float percentFromTop)
	{
		positionFromCenter(percentFromTop, 0f);
	}

	GameObject clientObject;

	/// <summary>
	/// The element's object in the scene, made when first asked for: the objects of its child
	/// elements are its transform's children, each with a UIElement naming its element.
	/// </summary>
	public GameObject client
	{
		get
		{
			if (clientObject == null)
			{
				clientObject = new GameObject("UIElement");
				clientObject.AddComponent<UIElement>().UIObject = this;
			}
			foreach (UIObject child in children)
				child.client.transform.SetParent(clientObject.transform, false);
			return clientObject;
		}
	}

	public UIAnimation scaleFromTo(float duration, Vector3 start, Vector3 target)
	{
		return scaleFromTo(duration, start, target, Easing.Linear.easeIn);
	}

	public void positionFromTopLeft()
	{
		positionFromTopLeft(0f, 0f);
	}
}
