using UnityEngine;

/// <summary>
/// One store category's showcase on the menu's turntable: its item models are its children, and it
/// shows the one the store points at (currentItem) where the showcase stands.
/// </summary>
public class StoreItemShowCase : MonoBehaviour
{
	int current;

	public int totalItems
	{
		get { return transform.childCount; }
	}

	public int currentItem
	{
		get { return current; }
		set
		{
			current = value;
			RefreshPosition();
		}
	}

	/// <summary>Shows the current item's model at the showcase's place and hides the others.</summary>
	public void RefreshPosition()
	{
		for (int i = 0; i < totalItems; i++)
		{
			Transform item = transform.GetChild(i);
			item.gameObject.SetActive(i == current);
			if (i == current)
				item.localPosition = Vector3.zero;
		}
	}

	/// <summary>The squad showcase after a switch to it: the current squad in place.</summary>
	public void UpdateSquadPos()
	{
		RefreshPosition();
	}
}
