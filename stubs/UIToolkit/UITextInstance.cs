// Stand-in for the UIToolkit UI kit (Prime31): UITextInstance, a piece of text drawn with a UIText
// font, made by UIText.addTextInstance. It keeps its text, colour, alignment and visibility; its
// size is the widest line and the line count in the font's glyph size. No shadow is drawn, so
// _Shadow is null.
using System.Linq;
using UnityEngine;

public class UITextInstance : UIObject
{
	readonly UIText font;
	public string text;
	public UITextAlignMode alignMode;
	public UITextVerticalAlignMode verticalAlignMode;
	public int depth;
	public float textScale = 1f;
	public UITextInstance _Shadow;

	internal UITextInstance(UIToolkit manager, UIText font, string text, Vector3 localPosition, float scale, Color color)
	{
		this.manager = manager;
		this.font = font;
		this.text = text ?? "";
		this.localPosition = localPosition;
		this.scale = new Vector3(scale, scale, 1f);
		this.color = color;
		depth = (int)localPosition.z;
		if (manager)
			manager.addText(this);
	}

	string[] lines { get { return text.Split('\n'); } }

	public override float width { get { return lines.Max(l => l.Length) * font.lineHeight / 2f * scale.x; } }
	public override float height { get { return lines.Length * font.lineHeight * scale.y; } }

	public void clear()
	{
		text = "";
	}

	public void UpdateShadowPosition()
	{
	}

	readonly System.Collections.Generic.Dictionary<int, UISprite> glyphs = new System.Collections.Generic.Dictionary<int, UISprite>();
	string glyphsText;

	/// <summary>The sprite of the character at index, whose colour may be set; made anew when the text changes. The font's art is blank.</summary>
	public UISprite textSpriteAtIndex(int index)
	{
		if (glyphsText != text)
		{
			glyphs.Clear();
			glyphsText = text;
		}
		UISprite glyph;
		if (!glyphs.TryGetValue(index, out glyph))
			glyphs[index] = glyph = new UISprite(manager, text[index].ToString(), 0, 0, depth);
		return glyph;
	}
}
