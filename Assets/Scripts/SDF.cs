/// <summary>The game server's form field names.</summary>
public static class SDF
{
	/// <summary>
	/// Each value is the exact key a field is sent under, so changing a value changes the field
	/// name in every request.
	/// </summary>
	public const string deviceId = "device_id";
	public const string deviceToken = "device_token";
	public const string isAndroid = "is_android";
	public const string gameServicePlayerId = "game_service_player_id";
	public const string gcCaseType = "gc_case_type";
	public const string json = "json";
	public const string serialNumber = "serial_number";
	public const string chatRoomId = "chat_room_id";
	public const string legionId = "legion_id";
	/// <summary>
	/// The leaderboard type goes out under the plain key "type", not one shaped like the constant's
	/// name.
	/// </summary>
	public const string leaderBoardType = "type";
	public const string reportedUserId = "reported_user_id";
	public const string message = "message";
	public const string answer = "answer";
	public const string userId = "user_id";
	public const string name = "name";
}
