/// <summary>The game server's form field names.</summary>
public static class SDF
{
	public const string deviceId = "device_id";
	public const string deviceToken = "device_token";
	public const string isAndroid = "is_android";
	public const string gameServicePlayerId = "game_service_player_id";
	public const string gcCaseType = "gc_case_type";
	public const string json = "json";
}
