// Stand-in for the UIToolkit UI kit (Prime31): UIToolkit, the sprite manager a UI is built on, a
// component on the UI's object (in a prefab or added in code). It keeps the sprites and buttons added
// to it; each frame it raises onTouchUpInside of each shown button that the host pressed (by the
// button's Name or image file name, through UnityHost.Engine.TakePress) and advances its elements'
// animations in real time. Nothing is drawn.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityHost;

public class UIToolkit : MonoBehaviour
{
	List<UISprite> elements;
	List<UIAnimation> animations;

	void Awake()
	{
		// Made here, not where declared, so that an instantiated copy does not share its prefab's lists.
		elements = new List<UISprite>();
		animations = new List<UIAnimation>();
	}

	public UISprite addSprite(string filename, int xPos, int yPos, int depth = 1)
	{
		var sprite = new UISprite(this, filename, xPos, yPos, depth);
		addElement(sprite);
		return sprite;
	}

	internal void addElement(UISprite sprite)
	{
		elements.Add(sprite);
	}

	internal void addAnimation(UIAnimation animation)
	{
		animations.Add(animation);
	}

	void Update()
	{
		foreach (UIButton button in elements.OfType<UIButton>().ToList())
			if (!button.hidden && Engine.TakePress(button.Name, button.filename))
				button.touchUpInside();
		foreach (UIAnimation animation in animations.ToList())
			if (animation.advance(Time.unscaledDeltaTime))
				animations.Remove(animation);
	}
}
