// Stand-in for the UIToolkit UI kit (Prime31): UIText, a bitmap font of a toolkit that makes text
// instances. The font files are not here: a glyph is taken as half the font's size wide and the
// size as the number in the font's name (the game's fonts are named so: "Days_24"), else 24.
using System.Text.RegularExpressions;
using UnityEngine;

public class UIText
{
	readonly UIToolkit manager;
	internal readonly float lineHeight;
	public float letterGapControl = 1f;
	public UITextLineWrapMode wrapMode;
	public float lineWrapWidth;

	public UIText(UIToolkit manager, string fontName, string textureName)
	{
		this.manager = manager;
		Match size = Regex.Match(fontName ?? "", @"(\d+)\D*$");
		lineHeight = size.Success ? float.Parse(size.Groups[1].Value) : 24f;
	}

	public UITextInstance addTextInstance(string text, float xPos = 0f, float yPos = 0f, float scale = 1f, int depth = 1)
	{
		return addTextInstance(text, xPos, yPos, scale, depth, Color.white);
	}

	public UITextInstance addTextInstance(string text, float xPos, float yPos, float scale, int depth, Color color)
	{
		return new UITextInstance(manager, this, text, new Vector3(xPos, -yPos, depth), scale, color);
	}

	public UITextInstance addTextInstance(string text, float xPos, float yPos, float scale, UITextAlignMode alignMode, Color color)
	{
		return addTextInstance(text, xPos, yPos, scale, 1, color, alignMode, UITextVerticalAlignMode.Top);
	}

	public UITextInstance addTextInstance(string text, float xPos, float yPos, float scale, int depth, Color color, UITextAlignMode alignMode, UITextVerticalAlignMode verticalAlignMode)
	{
		UITextInstance instance = addTextInstance(text, xPos, yPos, scale, depth, color);
		instance.alignMode = alignMode;
		instance.verticalAlignMode = verticalAlignMode;
		return instance;
	}
}
