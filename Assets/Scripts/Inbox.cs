using UnityEngine;

/// <summary>One inbox message: its serial number and type, the part its type fills, and its age.</summary>
public class Inbox
{
	public string serial_number;
	public messageType MessageType;
	public textMessage TextMessage;
	public requestMessage RequestMessage;
	public award tourAward;
	public broadcastMessage BroadcastMessage;
	public Rect rankRect;
	public Rect platoonRect;
	public float timeOfMsgDay;
	public float timeOfMsgHrs;
	public float timeOfMsgMin;
	public float timeOfMsgSec;
}
