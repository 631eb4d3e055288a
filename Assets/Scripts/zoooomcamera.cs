/*
 * Drives scope zoom on the main camera each frame from static flags shared with the HUD. Update
 * first decides whether zoom is active, then either narrows the field of view, hides some culling
 * layers and lowers look sensitivity, or undoes all three while widening back to maxfov. In game
 * types Six and Seven a second camera found by name can render layer 9 during zoom, and it copies
 * the main field of view.
 */
using UnityEngine;

public class zoooomcamera : MonoBehaviour
{
	/// <summary>
	/// Recomputed near the top of every Update as whether zoom is active; static, so every instance
	/// shares it.
	/// </summary>
	public static bool isclicked;

	public Transform trans;

	private GameObject obj;

	public AudioClip gunsound;

	public Transform sniperzoom;

	public Transform assaultzoom;

	private AudioSource gunsoun;

	/// <summary>
	/// Zoom request; whenever it differs from HUD.zoomenabled, the HUD flag is forced off.
	/// </summary>
	public static bool iszoomclicked;

	public static bool isZoomed;

	/// <summary>
	/// Reset to 3 in Start whatever the Inspector holds; used as the per-frame unzoom step and as
	/// the margin in the sniper floor test.
	/// </summary>
	public int zoomSpeed = 3;

	/// <summary>
	/// Resting field of view that unzoom returns to.
	/// </summary>
	public int maxfov = 20;

	[HideInInspector]
	public float minFovForAssault = 18f;

	[HideInInspector]
	public float minFovForSniper = 7f;

	public Camera camera;

	/// <summary>
	/// Look sensitivity is set through this: 0.3 while zoomed, 1 otherwise.
	/// </summary>
	private ShooterGameCamera sgc;

	public Camera divineCam;

	private void Start()
	{
		this.zoomSpeed = 3;
		this.camera = Camera.main;
		// Requires the main camera to have a parent carrying ShooterGameCamera.
		this.sgc = Camera.main.transform.parent.gameObject.GetComponent<ShooterGameCamera>();
		if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSix || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSeven)
		{
			this.divineCam = GameObject.Find("DivineCam").GetComponent<Camera>();
		}
		zoooomcamera.isclicked = false;
		// Overrides the field default of 7: the sniper floor becomes 5 on phones and 14 elsewhere.
		if (SceneLoader.isPhone)
		{
			this.minFovForSniper = 5f;
		}
		else
		{
			this.minFovForSniper = 14f;
		}
	}

	private void Update()
	{
		if (zoooomcamera.iszoomclicked != HUD.zoomenabled)
		{
			HUD.zoomenabled = false;
		}
		if (HUD.zoomenabled && zoooomcamera.iszoomclicked && (BIOMenu.gameType == GameType.MultiPlayer || FirstHUDScreen.gamestarted))
		{
			zoooomcamera.isclicked = true;
			if ((PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSix || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSeven) && FirstHUDScreen.gamestarted && HUD.divineEnabled && !GameOverScript.gameOver)
			{
				// -513 is ~512: hides layer 9 on the main camera while the divine camera, moved to
				// this object's pose, renders.
				this.camera.cullingMask &= -513;
				this.divineCam.gameObject.SetActive(true);
				this.divineCam.transform.position = base.transform.position;
				this.divineCam.transform.eulerAngles = base.transform.eulerAngles;
			}
			else if (GameOverScript.gameOver || ((PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSix || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSeven) && FirstHUDScreen.gamestarted && !HUD.divineEnabled))
			{
				this.camera.cullingMask |= 512;
				// divineCam is null outside types Six and Seven, which can still reach here
				// through gameOver.
				if (this.divineCam != null)
				{
					this.divineCam.gameObject.SetActive(false);
				}
			}
		}
		else
		{
			zoooomcamera.isclicked = false;
		}
		// isclicked was just derived from iszoomclicked, so this is true exactly when zoom is
		// active.
		if (zoooomcamera.isclicked && zoooomcamera.iszoomclicked)
		{
			zoooomcamera.isZoomed = true;
			// Clears layers 8, 13 and 28, then bit 31 via int.MaxValue.
			this.camera.cullingMask &= -257;
			this.camera.cullingMask &= -8193;
			this.camera.cullingMask &= -268435457;
			this.camera.cullingMask &= 2147483647;
			this.sniperzoom.gameObject.SetActive(zoooomcamera.isclicked);
			this.assaultzoom.gameObject.SetActive(HUD.divineEnabled);
			this.sgc.sensi = 0.3f;
			// The test keeps zoomSpeed (3) in reserve: on a phone, with floor 5, a FOV of 8.5
			// still shrinks at 70 degrees per second, but once it is 8 or less it snaps straight
			// to 5.
			if (this.camera.fieldOfView - this.zoomSpeed > this.minFovForSniper)
			{
				this.camera.fieldOfView -= Time.deltaTime * 70f;
			}
			else
			{
				this.camera.fieldOfView = this.minFovForSniper;
			}
		}
		else if (zoooomcamera.isclicked && zoooomcamera.iszoomclicked)
		{
			zoooomcamera.isZoomed = true;
			if (!gunconfiguration.noZoom)
			{
				this.camera.cullingMask &= -257;
				this.camera.cullingMask &= -8193;
				this.camera.cullingMask &= -268435457;
				this.camera.cullingMask &= 2147483647;
				this.sgc.sensi = 0.5f;
				if (this.camera.fieldOfView > this.minFovForAssault)
				{
					this.camera.fieldOfView -= Time.deltaTime * 40f;
				}
				else
				{
					this.camera.fieldOfView = this.minFovForAssault;
				}
			}
			else
			{
				this.sgc.sensi = 0.6f;
				if (this.camera.fieldOfView > this.minFovForAssault)
				{
					this.camera.fieldOfView -= Time.deltaTime * 40f;
				}
				else
				{
					this.camera.fieldOfView = this.minFovForAssault;
				}
			}
		}
		else if (!zoooomcamera.isclicked)
		{
			zoooomcamera.isZoomed = false;
			HUD.instance.divineButtonPressedEffect(HUD.divineButton, false);
			this.sniperzoom.gameObject.SetActive(zoooomcamera.isclicked);
			this.assaultzoom.gameObject.SetActive(zoooomcamera.isclicked);
			// In the demo the mask is left alone; otherwise layers 10 and 8 are shown again and
			// 13, 28 and 31 stay hidden.
			if (!GlobalScript.isStartDemo)
			{
				this.camera.cullingMask |= 1024;
				this.camera.cullingMask |= 256;
				this.camera.cullingMask &= -8193;
				this.camera.cullingMask &= -268435457;
				this.camera.cullingMask &= 2147483647;
			}
			this.sgc.sensi = 1f;
			if (!gunconfiguration.noZoom)
			{
				// Steps by zoomSpeed per frame, not per second, and clamps: from 7 with maxfov 20
				// it goes 10, 13, 16, 19, 20.
				if (this.camera.fieldOfView < (float)this.maxfov)
				{
					this.camera.fieldOfView += (float)this.zoomSpeed;
					if (this.camera.fieldOfView > (float)this.maxfov)
					{
						this.camera.fieldOfView = (float)this.maxfov;
					}
				}
				else if (this.camera.fieldOfView > (float)this.maxfov)
				{
					this.camera.fieldOfView -= (float)this.zoomSpeed;
					if (this.camera.fieldOfView < (float)this.maxfov)
					{
						this.camera.fieldOfView = (float)this.maxfov;
					}
				}
			}
			else if (this.camera.fieldOfView < (float)this.maxfov)
			{
				// With noZoom set, the return instead runs at 70 degrees per second.
				this.camera.fieldOfView += Time.deltaTime * 70f;
				if (this.camera.fieldOfView > (float)this.maxfov)
				{
					this.camera.fieldOfView = (float)this.maxfov;
				}
			}
			else if (this.camera.fieldOfView > (float)this.maxfov)
			{
				this.camera.fieldOfView -= Time.deltaTime * 70f;
				if (this.camera.fieldOfView < (float)this.maxfov)
				{
					this.camera.fieldOfView = (float)this.maxfov;
				}
			}
		}
		if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSix || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSeven)
		{
			if (FirstHUDScreen.gamestarted)
			{
				// Keeps both cameras at the same zoom.
				this.divineCam.fieldOfView = this.camera.fieldOfView;
			}
		}
	}
}
