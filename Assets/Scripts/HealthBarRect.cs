using UnityEngine;

/// <summary>
/// The opponent's health bar over the match view: DamageControl places it over the opponent
/// (_barBG_X, _barBG_Y) and sets the share of health left (_barValueMul); hideAll hides or shows it.
/// It also names the bot opponent (_botName1).
/// </summary>
public class HealthBarRect : MonoBehaviour
{
	public static HealthBarRect instance;
	public string _botName1;
	public float _barBG_X, _barBG_Y, _barValueMul;
	public Texture2D health_green, health_black;
	bool hidden = true;

	void Awake()
	{
		instance = this;
	}

	public void hideAll(bool hide)
	{
		hidden = hide;
	}

	void OnGUI()
	{
		if (hidden || health_black == null || health_green == null)
			return;
		GUI.DrawTexture(new Rect(_barBG_X, _barBG_Y, health_black.width, health_black.height), health_black);
		GUI.DrawTexture(new Rect(_barBG_X, _barBG_Y, health_green.width * _barValueMul, health_green.height), health_green);
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}
}
