using System.Collections;
using UnityEngine;

/// <summary>
/// The player's pose: idle or showing the weapon while throwing, a reload that reports when it is
/// done, and the flags for death, hits, pause and aim that the weapon and HUD scripts read.
/// </summary>
public class FirstAnimatorScript : MonoBehaviour
{
	public static bool Game_Pause, dievar, alive = true, dontrun, fire, is_hit1, isinduckpos, isinidlestate = true, isinshowstate, reloadcomplete = true, reloadvar, showdot, sniperbaba, rocketbaba;
	public bool is_hit;
	public float reloadTime = 1f;

	void Update()
	{
		isinshowstate = fire;
		isinidlestate = !fire;
		// A hit from DamageReciever1 plays one hit reaction.
		is_hit1 = is_hit;
		is_hit = false;
		if (reloadvar)
		{
			reloadvar = false;
			StartCoroutine(reload());
		}
	}

	IEnumerator reload()
	{
		reloadcomplete = false;
		yield return new WaitForSeconds(reloadTime);
		reloadcomplete = true;
	}

	/// <summary>Set while a popup over the battle has silenced its sounds.</summary>
	public static bool mute_Audio;
}
