/// <summary>One chat message as the chat screen lists it: the sender, the text, the sender's legion, and its age.</summary>
public class scrollContent
{
	public LabelInfo name;
	public LabelInfo message;
	public LabelInfo platoonName;
	public int senderUserId;
	public int serial_number;
	public string statusOfMember;
	public float timeOfMsgDay;
	public float timeOfMsgHrs;
	public float timeOfMsgMin;
	public float timeOfMsgSec;
}
