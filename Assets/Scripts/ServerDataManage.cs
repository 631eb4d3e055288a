using UnityEngine;

// SKELETON: being written.
public class ServerDataManage : MonoBehaviour
{
	public static ServerDataManage instance;
	public void SaveDataOnServer(bool getCallbackToo) { }
	public void SaveProfileData() { }
	public void GetUserDataForGameCenter() { }
}
