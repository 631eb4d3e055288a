/*
 * Keeps 14 camera poses, each a position, Euler rotation and field of view, and puts the camera at
 * pose 0 on Start. Start also publishes the component as a static instance, which OnDestroy
 * clears. moveTo eases the camera toward a chosen pose over a duration in unscaled time. Its
 * overlapping runs coordinate through _currentRunIndex, _running and isRunning, so a newer request
 * stops the tween that is playing and then takes over.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

[System.Serializable]
public class CameraTargetProperties
{
	public Vector3 position;
	public Vector3 rotation;
	public float fov;

	public CameraTargetProperties(Vector3 position, Vector3 rotation, float fov)
	{
		this.position = position;
		this.rotation = rotation;
		this.fov = fov;
	}
}

public class CameraMovements : MonoBehaviour
{
	public static CameraMovements camMovements;

	CameraTargetProperties[] camTargetProps;

	/// <summary>
	/// Sets the array size and the upper bound that moveTo checks indices against.
	/// </summary>
	int count = 14;

	[HideInInspector]
	public int currentIndex;

	/// <summary>
	/// isRunning is true while a tween loop is active; _running is that loop's continue flag, which
	/// a newer request clears. _currentRunIndex is the most recently requested pose and is never
	/// reset, so asking again for the pose last requested does nothing.
	/// </summary>
	bool isRunning = false;
	int _currentRunIndex = -1;
	bool _running = false;

	AudioClip slidesound;
	// Use this for initialization
	void Start()
	{
		camMovements = this;
		camTargetProps = new CameraTargetProperties[count];
		// Poses 0–5 sit at x = 4 facing 90°, and poses 8–13 sit at x = -2.13 facing 270°, in pairs
		// one unit apart in z. Poses 6 and 7 tilt down 15° with a 51° field of view.
		camTargetProps[0] = new CameraTargetProperties(new Vector3(4f, 1.68f, 25f), 
			new Vector3(0f, 90f, 0f), 58f);
		camTargetProps[1] = new CameraTargetProperties(new Vector3(4f, 1.68f, 24f),
			new Vector3(0f, 90f, 0f), 58f);
		camTargetProps[2] = new CameraTargetProperties(new Vector3(4f, 1.68f, 13f),
			new Vector3(0f, 90f, 0f), 58f);
		camTargetProps[3] = new CameraTargetProperties(new Vector3(4f, 1.68f, 12f),
			new Vector3(0f, 90f, 0f), 58f);
		camTargetProps[4] = new CameraTargetProperties(new Vector3(4f, 1.68f, 1.1f),
			new Vector3(0f, 90f, 0f), 58f);
		camTargetProps[5] = new CameraTargetProperties(new Vector3(4f, 1.68f, 0.1f),
			new Vector3(0f, 90f, 0f), 58f);
		//platoon symbol
		camTargetProps[6] = new CameraTargetProperties(new Vector3(0f, 2f, 25f),
			new Vector3(15f, 360f, 0f), 51);
		
		//platoon symbol
		camTargetProps[7] = new CameraTargetProperties(new Vector3(0f, 2f, 25.3f),
			new Vector3(15f, 360f, 0f), 51);
		
		camTargetProps[8] = new CameraTargetProperties(new Vector3(-2.13f, 1.68f, 25f),
			new Vector3(0f, 270f, 0f), 58f);
		camTargetProps[9] = new CameraTargetProperties(new Vector3(-2.13f, 1.68f, 26f),
			new Vector3(0f, 270f, 0f), 58f);
		camTargetProps[10] = new CameraTargetProperties(new Vector3(-2.13f, 1.68f, 13f),
			new Vector3(0f, 270f, 0f), 58f);
		camTargetProps[11] = new CameraTargetProperties(new Vector3(-2.13f, 1.68f, 14f),
			new Vector3(0f, 270f, 0f), 58f);
		camTargetProps[12] = new CameraTargetProperties(new Vector3(-2.13f, 1.68f, 1.1f),
			new Vector3(0f, 270f, 0f), 58f);
		camTargetProps[13] = new CameraTargetProperties(new Vector3(-2.13f, 1.68f, 2.1f),
			new Vector3(0f, 270f, 0f), 58f);
		currentIndex = 0;
		//start at first position
		if(count > 0)
		{
			transform.position = camTargetProps[currentIndex].position;
			transform.eulerAngles = camTargetProps[currentIndex].rotation;
			transform.GetComponent<Camera>().fieldOfView = camTargetProps[currentIndex].fov;
		}
	}

	void OnDestroy()
	{
		camMovements = null;
	}

	// Update is called once per frame
	void Update()
	{
	}

	public void moveCameraTo(int cameraTarget, float duration = 1f)
	{
	}

	public void moveCameraTo(CameraTargets cameraTarget, float duration = 1f)
	{
	}

	/// <summary>
	/// A request waits until the previous loop has exited. If yet another request arrives
	/// meanwhile, it changes _currentRunIndex, and this run then does nothing.
	/// </summary>
	private IEnumerator moveTo(int index, float duration = 1f)
	{
		//kill overlapping runs
		if(_currentRunIndex == index)
			yield break;
		
		_running = false;
		_currentRunIndex = index;
		while(isRunning) yield return 0;
		
		if(index < count && _currentRunIndex == index)
		{
			float starttime = Time.realtimeSinceStartup;
			_running = true;
			isRunning = true;
			Vector3 startPos = transform.position;
			Vector3 startRot = transform.eulerAngles;

			if(slidesound == null)
			{	
				// The clip is loaded once and played through UI.instance, which is looked up in
				// the scene if it is unset.
				slidesound = (AudioClip) Resources.Load("Scrolling weapons in menu",typeof(AudioClip));
			}

			if(slidesound != null)
			{
				if(UI.instance == null)
					UI.instance = FindObjectOfType(typeof(UI)) as UI;
				UI.instance.playSound(slidesound);
			}

			// This keeps the turn short. From pose 0 (y 90) to pose 6 (y 360), start becomes 450,
			// so the camera turns 90° back rather than 270° forward.
			if(camTargetProps[index].rotation.y >= startRot.y + 179 && startRot.y < 180)
			{
				startRot.y += 360;
			}
			float startFov = transform.GetComponent<Camera>().fieldOfView;
			while(_running)
			{
				// Realtime makes the tween ignore Time.timeScale. On the last frame the ratio can
				// pass 1, but Lerp clamps it, so the camera ends exactly on the pose.
				float easetime = Easing.Exponential.easeOut((Time.realtimeSinceStartup - starttime)
					/ duration);
				transform.position = Vector3.Lerp(startPos , camTargetProps[index].position, easetime);
				transform.eulerAngles = Vector3.Lerp(startRot , camTargetProps[index].rotation, easetime);
				transform.GetComponent<Camera>().fieldOfView = 
					Mathf.Lerp(startFov, camTargetProps[index].fov, easetime);

				//figure out end conditions
				if(starttime + duration < Time.realtimeSinceStartup)
				{
					_running = false;
				}
				yield return 0;
			}
			isRunning = false;
		}
		yield return 0;
	}
}
