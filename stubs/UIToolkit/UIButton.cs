// Stand-in for the UIToolkit UI kit (Prime31): UIButton, a touchable sprite. Its toolkit raises
// onTouchUpInside when the host presses it (UnityHost.Engine.Press with the button's Name or its
// image file name) while the button is shown.
using System;

public class UIButton : UISprite
{
	public readonly string highlightedFilename;
	public string Name;
	public event Action<UIButton> onTouchUpInside;

	UIButton(UIToolkit manager, string filename, string highlightedFilename, int xPos, int yPos, int depth)
		: base(manager, filename, xPos, yPos, depth)
	{
		this.highlightedFilename = highlightedFilename;
	}

	public static UIButton create(UIToolkit manager, string filename, string highlightedFilename, int xPos, int yPos, int depth = 1)
	{
		var button = new UIButton(manager, filename, highlightedFilename, xPos, yPos, depth);
		manager.addElement(button);
		return button;
	}

	internal void touchUpInside()
	{
		if (onTouchUpInside != null)
			onTouchUpInside(this);
	}
}
