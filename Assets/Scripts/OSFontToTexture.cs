using UnityEngine;

/// <summary>
/// Draws the social screens' texts in the device's own font: an IMGUI label, and the size of a
/// message wrapped to a width.
/// </summary>
public class OSFontToTexture : MonoBehaviour
{
	public void Label(Rect rect, string text, GUIStyle style)
	{
		GUI.Label(rect, text, style);
	}

	/// <summary>Sets the message's width and height as the style wraps it within width.</summary>
	public void updateWidthHeight(scrollContent content, GUIStyle style, float width)
	{
		Vector2 size = style.CalcSize(new GUIContent(content.message.Label));
		int lines = Mathf.Max(1, Mathf.CeilToInt(size.x / width));
		content.message.width = Mathf.Min(size.x, width);
		content.message.height = lines * size.y;
	}
}
