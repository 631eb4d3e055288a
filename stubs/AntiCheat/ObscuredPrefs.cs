// Stand-in for the Anti-Cheat Toolkit's ObscuredPrefs: only named by an alias (IAPManager.cs), so one
// placeholder type.
public static class ObscuredPrefs
{
}
