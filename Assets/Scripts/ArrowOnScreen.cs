using UnityEngine;

/// <summary>
/// The red arrow over an enemy: Start makes its RedTargetArrow and lists it on the HUD beside the
/// enemy's health bar; it shows while show_pointer is set.
/// </summary>
public class ArrowOnScreen : MonoBehaviour
{
	public GameObject _targetArrowObj;
	public bool show_pointer = true;

	void Start()
	{
		_targetArrowObj = Instantiate(Resources.Load("RedTargetArrow")) as GameObject;
		_targetArrowObj.GetComponent<RedTargetArrow>()._arrowPosition = transform;
		HUD.instance._listOfArrows.Add(_targetArrowObj);
	}

	void Update()
	{
		if (_targetArrowObj != null)
			_targetArrowObj.SetActive(show_pointer);
	}
}
