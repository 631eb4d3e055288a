using UnityEngine;

/// <summary>An enemy's health bar: it stands over _barPosition and fills to _barValueMul (0 to 1).</summary>
public class HealthBarForOthers : MonoBehaviour
{
	public Transform _barPosition;
	public float _barValueMul = 1f;
	public float _barBG_Height = 10f;
}
