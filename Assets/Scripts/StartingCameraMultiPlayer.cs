/*
 * Flies a separate camera from a view aimed at the enemy to the main camera's rig pose as a
 * multiplayer intro. Update first finds the enemy and the main camera's parent on separate frames
 * and captures the start pose. While startCameraAnimation is set, it advances a 0–1 timer that
 * drives position, rotation and field of view. When the timer nears 1, it starts the match through
 * HUD and destroys itself.
 */
using System;
using System.Collections;
using UnityEngine;

public class StartingCameraMultiPlayer : MonoBehaviour
{
	public bool startCameraAnimation;

	public static StartingCameraMultiPlayer instance;

	public Camera cam;

	public Transform enemyTranform;

	private Vector3 initialPosition;

	private Quaternion initialRotation;

	private Transform cameraTranform;

	private float animationTimer;

	public bool remotePlayer;

	private bool once = true;

	public float smoothening = 2f;

	private float time = 5f;

	private void Start()
	{
		Camera.main.GetComponent<Camera>().cullingMask = 0;
		StartingCameraMultiPlayer.instance = this;
		UnityEngine.Object.Instantiate(Resources.Load("InfoScreenMultiplayer"));
	}

	private void Update()
	{
		// Each lookup branch returns, so the frame that finds a target does no animation.
		if (this.enemyTranform == null && GlobalScript.isAIBot)
		{
			this.enemyTranform = GameObject.Find("hide idle2Enemy").transform;
			base.transform.LookAt(this.enemyTranform);
			this.initialPosition = base.transform.position;
			this.initialRotation = base.transform.rotation;
			return;
		}
		else if (this.cameraTranform == null)
		{
			this.cameraTranform = Camera.main.transform.parent.transform;
			return;
		}
		else if (this.enemyTranform == null && !GlobalScript.isAIBot && this.remotePlayer && !WonMultiPlayer.playerLeft)
		{
			this.enemyTranform = GameObject.FindGameObjectWithTag("bloodenemy").transform;
			base.transform.LookAt(this.enemyTranform);
			this.initialPosition = base.transform.position;
			this.initialRotation = base.transform.rotation;
			Debug.Log("enemyTranform " + this.enemyTranform);
			return;
		}
		else if (this.enemyTranform != null && !GlobalScript.isAIBot)
		{
			base.transform.LookAt(this.enemyTranform);
			// The start pose is captured only once, so later LookAt calls don't move the Lerp
			// origin.
			if (this.once)
			{
				this.initialPosition = base.transform.position;
				this.initialRotation = base.transform.rotation;
				this.once = false;
			}
		}
		HUD.zoom.hidden = true;
		HUD.moveright.hidden = true;
		if (this.startCameraAnimation)
		{
			if (this.animationTimer > 0.2f)
			{
				if (this.smoothening > 1f)
				{
					this.smoothening -= 2f * Time.deltaTime;
				}
				else
				{
					this.smoothening = 1f;
				}
			}
			// Example: with smoothening 2 and time 5, the timer advances 0.4 per second. Past 0.2,
			// smoothening decays by 2 per second down to 1, which slows the timer to 0.2 per
			// second.
			this.animationTimer += this.smoothening * Time.deltaTime / this.time;
			if (this.animationTimer > 1f)
			{
				this.animationTimer = 1f;
			}
			this.startAnimation();
			if (this.animationTimer > 0.35f && HealthBarRect.instance != null)
			{
				HealthBarRect.instance.gameObject.SetActive(false);
			}
		}
	}

	private void startAnimation()
	{
		base.transform.position = Vector3.Lerp(this.initialPosition, this.cameraTranform.position, this.animationTimer);
		Vector3 vector = this.cameraTranform.position - base.transform.position;
		base.transform.rotation = Quaternion.Slerp(this.initialRotation, this.cameraTranform.rotation, this.animationTimer);
		this.cam.fieldOfView = Mathf.Lerp(30f, Camera.main.fieldOfView, this.animationTimer);
		// The clamp lets the timer reach 1, so it passes 0.99. Clearing startCameraAnimation keeps
		// the coroutine from starting twice.
		if (this.animationTimer >= 0.99f)
		{
			Camera.main.GetComponent<Camera>().cullingMask = 0;
			GlobalScript.isStartDemo = false;
			base.StartCoroutine(this.DelayBeforeGameStart());
			this.startCameraAnimation = false;
		}
	}

	private IEnumerator DelayBeforeGameStart()
	{
		// Waits one frame before starting the match and destroying this object.
		yield return 0;
		HUD.instance.StartMultiplayer();
		UnityEngine.Object.Destroy(base.gameObject);
		yield break;
	}
}
