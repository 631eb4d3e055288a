using UnityEngine;

/// <summary>
/// The profile screen, the Resources prefab "ShowProfile": it opens the player's personal profile
/// (selected 0) or their legion's (selected 1), keeps the open ones, and closes itself.
/// </summary>
public class muNewProfile : MonoBehaviour
{
	public static GameObject personal;
	public static GameObject platoon;
	public int selected;

	void Start()
	{
		if (selected == 1)
		{
			platoon = (GameObject)Instantiate(Resources.Load("PlatoonProfile"));
			platoon.SendMessage("myPlatoon", SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			personal = (GameObject)Instantiate(Resources.Load("PersonalProfile"));
			personal.SendMessage("load_Mypersonal_data", SendMessageOptions.DontRequireReceiver);
		}
		Destroy(gameObject);
	}
}
