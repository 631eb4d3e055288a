/// <summary>The mode menu's buttons (BIOMenu), kept in their userData as an int.</summary>
public enum ModeItem
{
	SinglePlayer,
	MultiPlayer,
	Facebook
}
