/*
 * Orientation of a slider: horizontal or vertical.
 */
using UnityEngine;

public enum UISliderLayout
{
	Horizontal,
	Vertical
}
