/// <summary>One of the player's Facebook friends, as the friends screens list them.</summary>
public class FacebookMyFriend
{
}
