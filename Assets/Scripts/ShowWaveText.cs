using UnityEngine;

/// <summary>The "wave N" banner of the horse-cart missions: loadTex picks the wave's number, show puts it up for three seconds.</summary>
public class ShowWaveText : MonoBehaviour
{
	public bool show, once;
	public int wave;
	public Texture2D waveTexture;
	float shownFor;

	public void loadTex(int number)
	{
		wave = number;
		waveTexture = Resources.Load("fonts/" + number) as Texture2D;
	}

	void Update()
	{
		if (!show)
			return;
		shownFor += Time.deltaTime;
		if (shownFor > 3f)
		{
			show = false;
			once = true;
			shownFor = 0f;
		}
	}

	void OnGUI()
	{
		if (show && waveTexture != null)
			GUI.DrawTexture(new Rect(Screen.width * 0.5f - waveTexture.width * 0.5f, Screen.height * 0.3f, waveTexture.width, waveTexture.height), waveTexture);
	}
}
