// Stand-in for the UIToolkit UI kit (Prime31): UI, the kit's root object, one a scene. It holds
// the camera the kit draws with, as a child. Nothing is drawn.
using UnityEngine;

public class UI : MonoBehaviour
{
	public static UI instance;

	void Awake()
	{
		instance = this;
		GameObject uiCamera = new GameObject("UICamera");
		uiCamera.transform.parent = transform;
		uiCamera.AddComponent<Camera>();
	}
}
