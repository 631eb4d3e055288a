// Stand-in for the UIToolkit UI kit (Prime31): UISprite, an image from the toolkit's atlas, made by
// UIToolkit.addSprite. The art is blank here: a sprite takes the size of its blank atlas frame
// until setSize changes it. setSpriteImage changes the image; destroy takes it off its toolkit.
using UnityEngine;

public class UISprite : UIObject
{
	public string filename { get; private set; }
	public UIUVRect uvFrame;
	public bool clipped;
	float baseWidth, baseHeight;

	internal UISprite(UIToolkit manager, string filename, int xPos, int yPos, int depth)
	{
		this.manager = manager;
		this.filename = filename;
		localPosition = new Vector3(xPos, -yPos, depth);
		Rect frame = manager.textureDetails[filename].frame;
		setSize(frame.width, frame.height);
	}

	public override float width { get { return baseWidth * scale.x; } }
	public override float height { get { return baseHeight * scale.y; } }

	public void setSize(float width, float height)
	{
		baseWidth = width;
		baseHeight = height;
	}

	public void setSpriteImage(string filename)
	{
		this.filename = filename;
	}

	public override void destroy()
	{
		base.destroy();
		manager.removeElement(this);
	}

	/// <summary>Puts the sprite's origin at its centre, so that it turns about it; nothing is drawn, so nothing moves.</summary>
	public void centerize()
	{
	}
}
