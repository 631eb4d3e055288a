// Stand-in for the UIToolkit UI kit (Prime31): UIElement, the component on an element's scene object
// (UIObject.client) that names the element.
using UnityEngine;

public class UIElement : MonoBehaviour
{
	public UIObject UIObject;
}
