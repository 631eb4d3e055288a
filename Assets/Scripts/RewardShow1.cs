/*
 * Shows a reward popup that contains only a spinning glow. Show1 loads the "RewardShoww" prefab,
 * calls show1 on it and returns the object, so the caller can keep a handle during its five-second
 * life.
 */
using UnityEngine;

public class RewardShow1 : MonoBehaviour
{
	public static RewardShow1 instance;
	public UIToolkit buttonToolkit;
	public UIToolkit textToolkit;
	UISprite lightEffect;
	public AudioClip popupsound;
	public bool collectpressed1;
	
	void Start () 
	{
        if (popupsound != null && SceneLoader.alpha <= 0)
        {
            GetComponent<UI>().playSound(popupsound);   
        }

		Destroy (gameObject,5);
	}



	public static GameObject Show1(RewardShowType1 type ,int count )
	{	
		GameObject popup = Instantiate(Resources.Load("RewardShoww")) as GameObject;
		popup.GetComponent<RewardShow1>().show1 (type,count);
		return popup;

	}

	public void show1(RewardShowType1 type ,int count  )
	{
		lightEffect = buttonToolkit.addSprite("Glow.png",0,0,8);
		lightEffect.scale = new Vector3(2f,2f,2f);
		lightEffect.centerize();
		// Places the glow slightly left of center instead of centering it.
		lightEffect.positionFromCenter(-.16f,0);
	}
	void Update () {
		if(lightEffect != null)
		{
			lightEffect.eulerAngles += Vector3.forward*90f*Time.deltaTime;
		}

	}
}
