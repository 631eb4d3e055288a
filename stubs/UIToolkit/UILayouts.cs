// Stand-in for the UIToolkit UI kit (Prime31): the layout containers. A container places the
// elements added to it in a row (horizontal) or a column (vertical) with a spacing between them, and
// is their parent; its size is the content's size, or the size set. The scrollable ones also keep
// the page they show; the host makes no drags, so they scroll only when the code asks.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public abstract class UIAbstractContainer : UIObject
{
	public int spacing;
	protected readonly List<UIObject> items = new List<UIObject>();
	protected readonly bool horizontal;
	float fixedWidth = -1f, fixedHeight = -1f;
	bool updating;

	protected UIAbstractContainer(int spacing, bool horizontal)
	{
		this.spacing = spacing;
		this.horizontal = horizontal;
	}

	public override float width { get { return fixedWidth >= 0f ? fixedWidth : contentWidth; } }
	public override float height { get { return fixedHeight >= 0f ? fixedHeight : contentHeight; } }

	float contentWidth
	{
		get { return horizontal ? items.Sum(i => i.width) + spacing * Mathf.Max(0, items.Count - 1) : (items.Count == 0 ? 0f : items.Max(i => i.width)); }
	}

	float contentHeight
	{
		get { return horizontal ? (items.Count == 0 ? 0f : items.Max(i => i.height)) : items.Sum(i => i.height) + spacing * Mathf.Max(0, items.Count - 1); }
	}

	public void setSize(float width, float height)
	{
		fixedWidth = width;
		fixedHeight = height;
	}

	public void matchSizeToContentSize()
	{
		fixedWidth = fixedHeight = -1f;
	}

	public void addChild(params UIObject[] children)
	{
		foreach (UIObject child in children)
		{
			items.Add(child);
			child.parentUIObject = this;
		}
		if (!updating)
			refreshPosition();
	}

	/// <summary>Takes the child out of the layout; it stays where it is.</summary>
	public void removeChild(UIObject child, bool updateLayout)
	{
		items.Remove(child);
		if (child.parentUIObject == this)
			child.parentUIObject = null;
		if (updateLayout && !updating)
			refreshPosition();
	}

	public void beginUpdates()
	{
		updating = true;
	}

	public void endUpdates()
	{
		updating = false;
		refreshPosition();
	}

	public override void refreshPosition()
	{
		float offset = 0f;
		foreach (UIObject item in items)
		{
			item.localPosition = horizontal ? new Vector3(offset, 0f, item.localPosition.z) : new Vector3(0f, -offset, item.localPosition.z);
			offset += (horizontal ? item.width : item.height) + spacing;
		}
	}
}

public class UIHorizontalLayout : UIAbstractContainer
{
	public UIHorizontalLayout(int spacing) : base(spacing, true)
	{
	}
}

public class UIVerticalLayout : UIAbstractContainer
{
	public UIVerticalLayout(int spacing) : base(spacing, false)
	{
	}
}

/// <summary>A container that scrolls its content by pages of pageWidth.</summary>
public abstract class UIAbstractTouchableContainer : UIAbstractContainer
{
	public event Action<UIAbstractTouchableContainer> onScrollEnded;
	public float pageWidth;
	public bool pagingEnabled;
	public bool _myIsDragging;
	int page;

	protected UIAbstractTouchableContainer(UIToolkit manager, int spacing, bool horizontal) : base(spacing, horizontal)
	{
		this.manager = manager;
	}

	public int getCurrentPage()
	{
		return page;
	}

	public void scrollToPage(int page, bool animated, float duration, bool fromCode)
	{
		this.page = page;
	}

	/// <summary>Ends a drag the player was making; none is made here.</summary>
	public void setDraggingFocefuly()
	{
		_myIsDragging = false;
	}

	public void transformChanged()
	{
		refreshPosition();
	}
}

public class UIScrollableHorizontalLayout : UIAbstractTouchableContainer
{
	public UIScrollableHorizontalLayout(UIToolkit manager, int spacing) : base(manager, spacing, true)
	{
	}
}

public class UIScrollableVerticalLayout : UIAbstractTouchableContainer
{
	public bool allowTouchBeganWhenMovedOver;

	public UIScrollableVerticalLayout(UIToolkit manager, int spacing) : base(manager, spacing, false)
	{
	}

	/// <summary>Takes every child out of the layout.</summary>
	public void Clear()
	{
		foreach (UIObject child in items.ToList())
			removeChild(child, false);
	}

	/// <summary>Scrolls the content to the offset; the host makes no drags, so the content stays in place.</summary>
	public void scrollTo(int newTop, bool animated)
	{
	}

	/// <summary>Raised while the player drags the content; the host makes no drags.</summary>
	public event Action<UIAbstractTouchableContainer> onScrollMoved;
}

/// <summary>A horizontal scroller whose pages wrap around; the arena screens only name it.</summary>
public class UICircularScrollableHorizontalLayout : UIScrollableHorizontalLayout
{
	public UICircularScrollableHorizontalLayout(UIToolkit manager, int spacing) : base(manager, spacing)
	{
	}
}
