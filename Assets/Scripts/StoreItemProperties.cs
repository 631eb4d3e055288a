using System.Collections;
using UnityEngine;

// SKELETON: being written.
public class StoreItemProperties : MonoBehaviour
{
	public static string[] statsSjson = { "FirePower", "ReloadTime", "QuiverSize", "VisionTime", "Health" };
	public static Hashtable getItemProperties(int category, int item) { return new Hashtable(); }
	public static Hashtable getItemProperties(string item, string[] stats) { return new Hashtable(); }
}
