/*
 * UI data: label sizing, item lock conditions, purchase button states and camera targets.
 */
using UnityEngine;

public struct LabelInfo
{
	public string Label;

	public float width;

	public float height;

	public string type;

	public Rect rankRect;
}

public enum ItemLockKeys
{
	Level,
	Rank,
	Medals,
	Stars
}

public struct ItemLock
{
	public ItemLockKeys key;

	/// <summary>
	/// Boxed value whose type depends on key.
	/// </summary>
	public object value;
}

public enum ButtonPurchaseStatus
{
	Purchase,
	Equip,
	Equipped,
	Locked
}

public enum CameraTargets
{
	Gun,
	GunUpgrade,
	Sniper,
	SniperUpgrade,
	Launcher,
	LauncherUpgrade,
	AirSupport,
	AirSupportUpgrade,
	Ammunition,
	AmmunitionUpgrade,
	MedicalAid,
	MedicalAidUpgrade,
	Combo,
	ComboUpgrade,
	/// <summary>
	/// Last entry, so its value 14 is the count of real targets.
	/// </summary>
	Total
}
