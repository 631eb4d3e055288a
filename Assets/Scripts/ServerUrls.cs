using System;

/// <summary>
/// The game server's addresses. The base address is the setting GAME_SERVER_URL (an environment
/// variable, read at each use), so that the server can be pointed at this machine.
/// </summary>
public static class ServerUrls
{
	static string Base
	{
		get { return (Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? "http://127.0.0.1:8080").TrimEnd('/') + "/"; }
	}

	public static string url_SaveUserData { get { return Base + "saveUserData"; } }
	public static string url_GetUserData { get { return Base + "getUserData"; } }
	public static string url_UpdateUserProfile { get { return Base + "updateUserProfile"; } }
	public static string url_CreateLegion { get { return Base + "createLegion"; } }
	public static string url_enableNotification { get { return Base + "enableNotification"; } }
	public static string url_GetServerTime { get { return Base + "getServerTime"; } }
	public static string url_gameCenterVerifySignature { get { return Base + "gameCenterVerifySignature"; } }
	public static string url_GameCenterRequest { get { return Base + "gameCenterRequest"; } }
	public static string url_GetGameCenterCase { get { return Base + "getGameCenterCase"; } }
	public static string url_TimeSinceUpdate { get { return Base + "timeSinceUpdate"; } }
}
