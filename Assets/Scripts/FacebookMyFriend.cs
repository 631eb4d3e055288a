/// <summary>One of the player's Facebook friends, as the friends screens list them.</summary>
public class FacebookMyFriend
{
	public string id;
	public string name;
	/// <summary>The friend's medals, as text.</summary>
	public string scores;
}
