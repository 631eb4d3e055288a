// Stand-in for the UIToolkit UI kit (Prime31): UISprite, an image from the toolkit's atlas, made by
// UIToolkit.addSprite. The art is blank here, so a sprite has the size set with setSize (else 0).
using UnityEngine;

public class UISprite : UIObject
{
	public readonly string filename;
	float baseWidth, baseHeight;

	internal UISprite(UIToolkit manager, string filename, int xPos, int yPos, int depth)
	{
		this.manager = manager;
		this.filename = filename;
		localPosition = new Vector3(xPos, -yPos, depth);
	}

	public override float width { get { return baseWidth * scale.x; } }
	public override float height { get { return baseHeight * scale.y; } }

	public void setSize(float width, float height)
	{
		baseWidth = width;
		baseHeight = height;
	}
}
