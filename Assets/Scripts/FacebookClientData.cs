/// <summary>
/// The signed-in Facebook player's own id and name.
/// </summary>
public class FacebookClientData
{
	static FacebookClientData instance;

	public string myFacebookID = string.Empty;
	public string myFacebookName = string.Empty;

	public static FacebookClientData getInstance()
	{
		if (instance == null)
		{
			instance = new FacebookClientData();
		}
		return instance;
	}
}
