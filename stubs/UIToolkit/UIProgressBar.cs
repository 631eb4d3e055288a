// Stand-in for the UIToolkit UI kit (Prime31): UIProgressBar, a sprite filled to a fraction (value,
// 0 to 1) of its width.
using UnityEngine;

public class UIProgressBar : UISprite
{
	public bool resizeTextureOnChange;
	float originalWidth;
	float fill;

	UIProgressBar(UIToolkit manager, string filename, int xPos, int yPos, int depth)
		: base(manager, filename, xPos, yPos, depth)
	{
	}

	public static UIProgressBar create(UIToolkit manager, string filename, int xPos = 0, int yPos = 0, int depth = 1)
	{
		var bar = new UIProgressBar(manager, filename, xPos, yPos, depth);
		manager.addElement(bar);
		return bar;
	}

	/// <summary>The width of the full bar.</summary>
	public void setOriginalWidth(float width)
	{
		originalWidth = width;
	}

	public float value
	{
		get { return fill; }
		set
		{
			fill = Mathf.Clamp01(value);
			if (resizeTextureOnChange)
				setSize(originalWidth * fill, height / scale.y);
		}
	}
}
