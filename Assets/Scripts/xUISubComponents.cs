/*
 * Value types for UI sprites and layout: atlas texture info, clipping sides, anchors, measurement
 * precision, vertex indices, and text alignment and wrapping.
 */
using UnityEngine;

public struct UITextureInfo
{
	public UIUVRect uvRect;

	public Rect frame;

	public Rect spriteSourceSize;

	public Vector2 sourceSize;

	public bool trimmed;

	public bool rotated;
}

public enum UIClippingPlane
{
	/// <summary>
	/// None is 0, so an unset clipping plane means no clipping.
	/// </summary>
	None,
	Top,
	Left,
	Bottom,
	Right
}

public enum UIPrecision
{
	Percentage,
	Pixel
}

public enum UIxAnchor
{
	Left,
	Right,
	Center
}

public enum UIyAnchor
{
	Top,
	Bottom,
	Center
}

public struct UIVertexIndex
{
	public int one;

	public int two;

	public int three;

	public int four;
}

public enum UITextAlignMode
{
	Left,
	Center,
	Right
}

public enum UITextLineWrapMode
{
	None,
	AlwaysHyphenate,
	MinimumLength
}

public enum UITextVerticalAlignMode
{
	Top,
	Middle,
	Bottom
}
