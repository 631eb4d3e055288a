/// <summary>
/// What a Facebook share posts.
/// </summary>
public class FacebookRequestContent
{
	public string title;
	public string message;
}
