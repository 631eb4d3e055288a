/// <summary>The game server's settings for the client: showvideo ("yes") lets the menus offer rewarded videos.</summary>
public class ServerDataParser
{
	public static string showvideo = string.Empty;
}
