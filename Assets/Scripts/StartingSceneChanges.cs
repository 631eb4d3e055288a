/*
 * Disables this object at start when the catapult weapon is chosen.
 */
using UnityEngine;

public class StartingSceneChanges : MonoBehaviour
{
	private void Start()
	{
		if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult)
		{
			base.gameObject.SetActive(false);
		}
	}
}
