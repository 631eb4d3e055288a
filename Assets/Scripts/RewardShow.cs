/*
 * Shows a short-lived reward popup. The static Show loads the "RewardShow" prefab from Resources
 * and calls show on the new instance, which builds a spinning glow, icons for the reward type and
 * a count label. Because show runs right after Instantiate, the sprites already exist when Start
 * runs a frame later. Start plays the popup sound and schedules destruction, while Update turns
 * the glow.
 */
using UnityEngine;

public class RewardShow : MonoBehaviour
{
	public UIToolkit buttonToolkit;
	public UIToolkit textToolkit;
	UISprite lightEffect;
	public AudioClip popupsound;
	
	void Start () 
	{
        if (popupsound != null && SceneLoader.alpha <= 0)
        {
            GetComponent<UI>().playSound(popupsound);   
        }
		// Removes the popup two seconds after Start, whatever the reward type.
		Destroy (gameObject,2);
	}

	static public void Show(RewardShowType type ,int count )
	{	
		GameObject popup = Instantiate(Resources.Load("RewardShow")) as GameObject;
		popup.GetComponent<RewardShow>().show(type,count);

	}
	
	public void show(RewardShowType type ,int count  )
	{
		// Kept in a field so Update can rotate it; the count label is also placed using its
		// height.
		lightEffect = buttonToolkit.addSprite("Glow.png",0,0);
		lightEffect.scale = new Vector3(2f,2f,2f);
		lightEffect.centerize();
		lightEffect.positionCenter();
		switch(type)
		{
		case RewardShowType.Grenade:
		{
			UISprite sprite = buttonToolkit.addSprite("Grenade icon.png",0,0);
			sprite.scale = new Vector3(2f,2f,2f);
			sprite.positionCenter();

		}
			break;
		case RewardShowType.Cash:
		{
            // This second glow stays hidden and only serves as the parent of the three cash icons.
            UISprite[] sprite = new UISprite[3];
            UISprite lightEffect2 = buttonToolkit.addSprite("Glow.png", 0, 0);
            lightEffect2.positionCenter();
            lightEffect2.hidden = true;            
            for (int i = 0; i < 3; i++)
            {
                sprite[i] = buttonToolkit.addSprite("Cash icon.png", 0, 0);
                sprite[i].parentUIObject = lightEffect2;
                sprite[i].scale = new Vector3(2f, 2f, 2f);
            }
			sprite[0].positionFromCenter(.04f,-.1f);
			sprite[1].positionFromCenter(.08f,.12f);
			sprite[2].positionFromCenter(-.02f,.05f);
			
		}
			break;
		case RewardShowType.Coin:
		{
			UISprite[] sprite = new UISprite[3];
			UISprite lightEffect2 = buttonToolkit.addSprite("Glow.png",0,0);
			lightEffect2.positionCenter();
			lightEffect2.hidden = true;
			for(int i=0;i<3;i++)
			{
				sprite[i] = buttonToolkit.addSprite("Coins stack.png",0,0);
				sprite[i].parentUIObject = lightEffect2;
				sprite[i].scale = new Vector3(2f,2f,2f);
			}
			sprite[0].positionFromCenter(0,-.1f);
			sprite[2].positionFromCenter(.05f,0);
			sprite[1].positionFromCenter(0f,.1f);
		}
			break;
		}
		UIText text = new UIText(textToolkit,"Go_32","Go_32.png");
		
		// N0 adds group separators and drops decimals, so a count of 1500 shows as "x1,500" in an
		// English culture.
		UITextInstance t = text.addTextInstance("x"+string.Format("{0:N0}",(count)),0,0,2);
		t.positionCenter ();
		// Moves the label down by 30% of the glow's height so it sits below the icons.
		t.localPosition -= Vector3.up*lightEffect.height*.3f;
		
	}
	void Update () {
		if(lightEffect != null)
		{
			lightEffect.eulerAngles += Vector3.forward*90f*Time.deltaTime;
		}
	
	}
}
