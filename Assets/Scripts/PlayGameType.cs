/*
 * Holds game setup choices in static fields that every script shares and that persist across scene
 * loads; the instance methods do nothing.
 */
using UnityEngine;

public class PlayGameType : MonoBehaviour {
	public static SinglePlayWeapon singlePlayWeapon = SinglePlayWeapon.None;
	public static MultiPlayType multiPlayType = MultiPlayType.None;
	public static SinglePlayGameType singlePlayGameType = SinglePlayGameType.TypeOne;
	/// <summary>
	/// Begins at -1, below any zero-based index.
	/// </summary>
	public static int singlePlayGameTypeLevel = -1;
	public static FogType fogType = FogType.None;
	public static EnvironmentType environmentType = EnvironmentType.None;
	public static ProtectionType protectionType = ProtectionType.None;
	public static MultiPlayLevel multiPlayLevel = MultiPlayLevel.None;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
