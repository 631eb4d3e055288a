// Stand-in for the UIToolkit UI kit (Prime31): UIButton, a touchable sprite. Its toolkit raises
// onTouchUpInside when the host presses it (UnityHost.Engine.Press with the button's Name, its
// image file name or the text of a label on it) while the button is shown and enabled and the
// toolkit takes touches.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIButton : UISprite, ITouchable
{
	public readonly string highlightedFilename;
	public string Name;
	public event Action<UIButton> onTouchUpInside;
	public AudioClip touchDownSound;
	public bool showScaleAnim;
	public bool highlighted;
	public bool disabled;
	public float scaleFactor = 1f;
	public UIEdgeOffsets normalTouchOffsets, highlightedTouchOffsets;
	public UITextInstance label, textName;

	UIButton(UIToolkit manager, string filename, string highlightedFilename, int xPos, int yPos, int depth)
		: base(manager, filename, xPos, yPos, depth)
	{
		this.highlightedFilename = highlightedFilename;
	}

	public static UIButton create(UIToolkit manager, string filename, string highlightedFilename, int xPos = 0, int yPos = 0, int depth = 1)
	{
		var button = new UIButton(manager, filename, highlightedFilename, xPos, yPos, depth);
		manager.addElement(button);
		return button;
	}

	public bool disable
	{
		get { return disabled; }
		set { disabled = value; }
	}

	public void setName(string name)
	{
		Name = name;
	}

	/// <summary>What the host may press it by: its name, its image, its labels' texts and its icons' images.</summary>
	internal IEnumerable<string> pressNames
	{
		get
		{
			var texts = children.OfType<UITextInstance>().Concat(new[] { label, textName }).Where(t => t != null && !t.hidden).Select(t => t.text);
			var icons = children.OfType<UISprite>().Where(s => !s.hidden).Select(s => s.filename);
			return new[] { Name, filename }.Concat(texts).Concat(icons).Where(n => n != null);
		}
	}

	internal void touchUpInside()
	{
		if (onTouchUpInside != null)
			onTouchUpInside(this);
	}

	/// <summary>The scale the button rests at, which its press animation returns to.</summary>
	public Vector3 buttonScale = Vector3.one;
}

/// <summary>An element of a toolkit that takes touches.</summary>
public interface ITouchable
{
	bool disable { get; set; }
}

/// <summary>Extra touch margins around a button.</summary>
public struct UIEdgeOffsets
{
	public int top, left, bottom, right;

	public UIEdgeOffsets(int offset)
	{
		top = left = bottom = right = offset;
	}

	public UIEdgeOffsets(int top, int left, int bottom, int right)
	{
		this.top = top;
		this.left = left;
		this.bottom = bottom;
		this.right = right;
	}
}
