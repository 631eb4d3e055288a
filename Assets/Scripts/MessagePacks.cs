/// <summary>
/// Plain data holders for award, request, text and broadcast messages, Facebook gifts and
/// friend-list entries, plus status codes for game-center and Facebook data checks; several of them
/// carry float height and width fields.
/// </summary>
public struct award
{
	public string name;

	/// <summary>
	/// Held as text, not as a number.
	/// </summary>
	public string quantity;

	public string description;

	public string serial_number;

	public string platoonSymbol;

	public string rankName;

	public string platoon_name;

	public float height;

	public float width;
}

public struct messageType
{
	public string type;
}

public struct requestMessage
{
	public string name;

	public string label;

	public string serial_number;

	public string platoonSymbol;

	public string rankName;

	public string legionId;

	public string platoon_name;

	public float height;

	public float width;
}

public struct textMessage
{
	public string name;

	public string label;

	public string platoonSymbol;

	public string rankName;

	public string platoon_name;

	/// <summary>
	/// Separate sizes for the name and the platoon name, alongside the overall height and width.
	/// </summary>
	public float nameH;

	public float nameW;

	public float Platoon_nameH;

	public float platoon_nameW;

	public float height;

	public float width;
}

public enum gameCenterStatus
{
	/// <summary>
	/// Starts at 1, so the default value 0 matches no named status.
	/// </summary>
	kGCSame = 1,
	kGCDifferent,
	kGCNew,
	knone
}

internal enum fbDataError
{
	/// <summary>
	/// Starting at -1 shifts the rest, making kNewEntry 0 and the default.
	/// </summary>
	kDataNotParsed = -1,
	kNewEntry,
	kAllGreen,
	kAnotherFBId,
	kExistingFBId
}

public struct broadcastMessage
{
	public UnityEngine.Texture image;

	public string target;

	public string description;
}

public struct FBGift
{
	public string senderName;

	public string senderId;

	public int amount;

	public string type;

	public int timestamp;

	public string serialNo;

	public string giftType;
}

public struct FriendNode
{
	public string facebookID;

	public string facebookName;

	public int index;

	public bool selected;
}
