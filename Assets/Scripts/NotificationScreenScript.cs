using System;
using UnityEngine;

// SKELETON: being written.
public class NotificationScreenScript : MonoBehaviour
{
	public static NotificationScreenScript instance;
	public static string playername = "";
	public NotificationScreenTypes notificationType;
	public void infoPopup(string header, string message, Action onContinue) { }
}
