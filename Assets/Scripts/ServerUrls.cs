/*
 * Builds every game server endpoint address from one base plus a fixed path name. The base comes
 * from the GAME_SERVER_URL environment variable, with a local address on port 8080 when it is
 * unset. Each endpoint property builds its address on every access, so nothing is cached and a
 * changed variable takes effect on the next request.
 */
using System;

/// <summary>
/// The game server's addresses. The base address is the setting GAME_SERVER_URL (an environment
/// variable, read at each use), so that the server can be pointed at this machine.
/// </summary>
public static class ServerUrls
{
	static string Base
	{
		// TrimEnd removes all trailing slashes before one is appended, so a base given with no
		// final slash, one, or several yields exactly one slash before the path.
		get { return (Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? "http://127.0.0.1:8080").TrimEnd('/') + "/"; }
	}

	/// <summary>
	/// Each getter builds a new string per call; another endpoint needs only another property of
	/// this form, with its path name after Base.
	/// </summary>
	public static string url_SaveUserData { get { return Base + "saveUserData"; } }
	public static string url_GetUserData { get { return Base + "getUserData"; } }
	public static string url_GetServerData { get { return Base + "getServerData"; } }
	public static string url_UpdateUserProfile { get { return Base + "updateUserProfile"; } }
	public static string url_CreateLegion { get { return Base + "createLegion"; } }
	public static string url_enableNotification { get { return Base + "enableNotification"; } }
	public static string url_GetServerTime { get { return Base + "getServerTime"; } }
	public static string url_gameCenterVerifySignature { get { return Base + "gameCenterVerifySignature"; } }
	public static string url_GameCenterRequest { get { return Base + "gameCenterRequest"; } }
	public static string url_GetGameCenterCase { get { return Base + "getGameCenterCase"; } }
	public static string url_TimeSinceUpdate { get { return Base + "timeSinceUpdate"; } }
	public static string url_GetUserProfile { get { return Base + "getUserProfile"; } }
	public static string url_GetLeaderBoard { get { return Base + "getLeaderBoard"; } }
	public static string url_GetLegionMembers { get { return Base + "getLegionMembers"; } }
	public static string url_SearchLegion { get { return Base + "searchLegion"; } }
	public static string url_JoinLegion { get { return Base + "joinLegion"; } }
	public static string url_GetLegionChat { get { return Base + "getLegionChat"; } }
	public static string url_SetLegionChat { get { return Base + "setLegionChat"; } }
	public static string url_GetGlobalChat { get { return Base + "getGlobalChat"; } }
	public static string url_SetGlobalChat { get { return Base + "setGlobalChat"; } }
	public static string url_ReportUser { get { return Base + "reportUser"; } }
	public static string url_GetInbox { get { return Base + "getInbox"; } }
	public static string url_InboxResponse { get { return Base + "inboxResponse"; } }
	public static string url_LegionJoinResponse { get { return Base + "legionJoinResponse"; } }
	public static string url_LegionRequestResponse { get { return Base + "legionRequestResponse"; } }
}
