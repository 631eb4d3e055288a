/*
 * Shows images one at a time under a full-screen black overlay, or a full-screen not-available
 * message. playimages fades the overlay out, waits, fades it back in and advances the index, while
 * changeRect pans the image sideways; OnGUI draws from that shared state each frame.
 */
using UnityEngine;
using System.Collections;

public class PlayVideo : MonoBehaviour {
	
	bool showCompatibleMessage = false;
	Texture background;
	
	GUISkin skin;
	// Use this for initialization
	void Start () {
		StartCoroutine (showVideo());
	}
	
	IEnumerator showVideo () {
		yield return 0;
		yield return 0;
	}
	
	bool isRunning = false;
	Rect imgRect;
	Texture[] images; 
	public TextAsset[] imagesbytes;
	
	public Texture black;
	public AudioSource audioSource; 
	
	int index = 0;
	float alpha = 1;
	void OnGUI ()
	{
		if(isRunning)
		{
			GUI.color = new Color(1, 1, 1, 1);
			GUI.DrawTexture (imgRect, images[index]);
			
			GUI.color = new Color(1, 1, 1, alpha);
			GUI.DrawTexture (new Rect(0, 0, Screen.width, Screen.height), black);
			
		}
		
		
		
		if(showCompatibleMessage == true)
		{
			if(background == null || skin == null)
			{
				// Loaded only on the first frame the message shows, from a folder chosen by the
				// device suffix.
				background = Resources.Load("Menu"+SceneLoader.DEVICEFACTOR+"/Background_loading", typeof(Texture)) as Texture; 
				skin = Resources.Load("inputskin"+SceneLoader.DEVICEFACTOR, typeof(GUISkin)) as GUISkin;
			}
			
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), background);
			
			GUI.Label (new Rect(Screen.width/2, 0, Screen.width/2, Screen.height), "We are extremely sorry.\nThis game is not available\nfor this device.", skin.customStyles[0]); 
			
		}
	}
	
	IEnumerator playimages ()
	{
		// Random.Range with ints excludes 20, so this gives 0 or 1, which picks the pan direction.
		StartCoroutine(changeRect(Random.Range(0, 20)%2));
		while(alpha > 0)
		{
			alpha -= Time.deltaTime;
			yield return 0;
		}
		
		yield return new WaitForSeconds(3.3f);
		while(alpha < 1)
		{
			alpha += Time.deltaTime;
			yield return 0;
		}
		
		// Each image starts a fresh copy of this coroutine; after the last image, isRunning goes
		// false and OnGUI stops drawing.
		index ++;
		if(index < images.Length)
		{
			StartCoroutine(playimages());
		}
		else
		{
			isRunning = false;
		}
	}
	
	
	IEnumerator changeRect (int dir)
	{
		
		float diff = Screen.width*.1f;
		
		
		
		bool running = true;
		imgRect.x = -dir*diff;
		
		float startX = imgRect.x;
		float duration = Random.Range(4.5f, 5f);
		
		float startTime = Time.time;
		while(running)
		{
			// With Screen.width 800, diff is 80: dir 0 pans x from 0 to -80, and dir 1 pans it
			// from -80 to 0.
			imgRect.x = Mathf.Lerp(startX, (dir-1)*diff, (Time.time-startTime)/duration);
			if(Time.time-startTime > duration)
			{
				running = false;
			}
			yield return 0;
		}
	}
}
