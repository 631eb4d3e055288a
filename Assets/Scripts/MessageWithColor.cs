using UnityEngine;

/// <summary>A piece of a popup's message shown in its own colour (a rank name in a reward popup).</summary>
public class MessageWithColor
{
	public string message;
	public Color color;

	public MessageWithColor(string message, Color color)
	{
		this.message = message;
		this.color = color;
	}
}
