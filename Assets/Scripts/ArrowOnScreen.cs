using UnityEngine;

/// <summary>The red arrow over an enemy (its RedTargetArrow object), shown while show_pointer is set.</summary>
public class ArrowOnScreen : MonoBehaviour
{
	public GameObject _targetArrowObj;
	public bool show_pointer;
}
