/*
 * Runs a spear weapon's firing, hit scoring, quiver reloads and crosshair drawing. Update polls
 * HUD.fireenabled or the Q key to call Fire, and when SpearThrowScript.machinefire is raised it
 * hands SpearThrowScript.hit to FireOneShot. FireOneShot picks a damage receiver by the hit root's
 * tag and by head or body collider, adds multiplier-weighted points and pushes the results to HUD.
 * The static multiplier and totalPoints are reset in Start, raised by hits, capped at 10 in Update
 * and dropped to 1 on misses or when the owner's hitPoints reach zero. bowsLeft falls by one per
 * resolved shot, and Reload refills it once the animator reports reloadcomplete. OnGUI draws from
 * crosschange, alpha and alpha1, which Update and the coroutines animate.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public partial class SpearFireScript : MonoBehaviour
{
	public SpearScript bow;

	public SpearThrowScript arrowScript;

	public FirstAnimatorScript firstAnimScript;

	public PowerUpHit powerUpHit;

	public GunParticles gunParticles;

	public aimchangescript aim;

	public GameObject arrowExplosion;

	public GameObject arrowExplosionInstance;

	/// <summary>
	/// Set to 1 by setWeaponProperties; showHealthHit adds it to nextFireTime after each launch.
	/// </summary>
	public int fireRate;

	/// <summary>
	/// Base value comes from gunconfiguration.Damage_Sp; PowerUpDamage raises it for 60 seconds and
	/// then restores damageBeforePowerHit.
	/// </summary>
	public int damage;

	public float thirdEyeTime;

	/// <summary>
	/// Capacity of bowsLeft; Reload never fills bowsLeft past this.
	/// </summary>
	public int quiverSize;

	public float quiverReloadTime;

	/// <summary>
	/// Reserve that Reload draws on; FireOneShot sets it to 500 when both it and bowsLeft reach
	/// zero.
	/// </summary>
	public int totalBows;

	/// <summary>
	/// Copy of the base damage taken in setWeaponProperties, so a power-up can be undone.
	/// </summary>
	public float damageBeforePowerHit;

	public float damageUnderPowerHit;

	public int bowsLeft;

	/// <summary>
	/// Computed as Max(1, quiverSize * 0.2) truncated: with quiverSize 8 that is (int)1.6 = 1, so
	/// the duck-time reload only starts at zero bows.
	/// </summary>
	public int minimumBowsForReload;

	/// <summary>
	/// OnGUI sets this to 2 in the idle state and to 0 in the show state; waiting2 only shrinks the
	/// crosshair while it is 0.
	/// </summary>
	public int countCir;

	[NonSerialized]
	public static int multiplier;

	[NonSerialized]
	public static int totalPoints;

	/// <summary>
	/// Adds 10 points per level to HD headshots on "bloodenemy" targets, giving 30 at the default
	/// of 3.
	/// </summary>
	public int LevelOfOpponentArmor;

	public LayerMask layerMask;

	public GameObject launchPosition;

	/// <summary>
	/// Unit vector from this transform toward objectInRange. showHealthHit adds it to the linecast
	/// end so the cast reaches one unit past the aim point.
	/// </summary>
	private Vector3 offSet;

	private float nextFireTime;

	/// <summary>
	/// Set while the headshot text holds at full alpha; time1 counts the hold.
	/// </summary>
	private bool wait;

	[NonSerialized]
	private static bool isHeadShot;

	private float time1;

	private bool comboAwarded;

	/// <summary>
	/// Becomes true when the hold ends, switching the headshot alpha from fading in to fading out.
	/// </summary>
	private bool done;

	private float alpha;

	/// <summary>
	/// Upward pixel drift of the headshot labels; it grows only while isHeadShot is set and returns
	/// to 0 afterwards.
	/// </summary>
	private float alpha1;

	private float alpha2;

	/// <summary>
	/// Set when Reload can only add the last partial reserve; while it is true, neither automatic
	/// reload starts.
	/// </summary>
	private bool lessAmtLeft;

	private bool nothingLeft;

	public LayerMask mask;

	public float width;

	public float height;

	public Font days;

	public bool IsHD;

	public GUISkin inputSkin;

	private bool guiskin;

	/// <summary>
	/// Blocks firing and a second reload while a Reload coroutine is pending.
	/// </summary>
	private bool reloading;

	/// <summary>
	/// Counts down each frame; a bullet mark is created only once it is below zero, then it is
	/// reset to 0.02 seconds.
	/// </summary>
	private float timerToCreateDecal;

	private Vector3 objectInRange;

	public Transform shottingParticles;

	public ShotLight shotLight;

	public ExploderObject Exploder;

	private float value;

	public Texture2D crosshair0;

	public Texture2D crosshair1;

	public Texture2D crosshair2;

	public Texture2D crosshair3;

	public Texture2D testingtexture;

	public Texture2D texture2D;

	public Texture2D[] crosshairassault;

	/// <summary>
	/// Crosshair spread factor read by OnGUI. change raises it, each fire lowers it by 0.05 within
	/// 0 to 5, and waiting2 and the idle state pull it back to 0.
	/// </summary>
	private float crosschange;

	/// <summary>
	/// Only increased while it equals zero, so it holds the first active frame's deltaTime and
	/// serves as the lerp rate in waiting2.
	/// </summary>
	private float timer;

	private GameObject dirtanddust;

	[HideInInspector]
	public Vector3 directionfromC;

	[HideInInspector]
	public GameObject spark;

	[HideInInspector]
	public ParticleEmitter capsuleEmitter;

	[HideInInspector]
	public GameObject woodParticle;

	[HideInInspector]
	public GameObject metalParticle;

	[HideInInspector]
	public GameObject concreteParticle;

	[HideInInspector]
	public GameObject sandParticle;

	[HideInInspector]
	public GameObject bloodParticle;

	[HideInInspector]
	public GameObject waterParticle;

	[HideInInspector]
	public GameObject bulletMark;

	[HideInInspector]
	public GameObject bloodeffect1;

	public Texture2D grenCross;

	public bool once;

	public AudioSource explosionAudio;

	public SpearFireScript()
	{
		LevelOfOpponentArmor = 3;
		// 512 is 1 << 9, so the mask selects only layer 9, the layer the hit checks in FireOneShot
		// test for.
		mask = 512;
	}

	/// <summary>
	/// Runs on every enable, so the quiver is refilled to quiverSize each time the weapon is
	/// re-enabled; it also registers this script on the aim script.
	/// </summary>
	public virtual void OnEnable()
	{
		gunParticles = transform.Find("gun_shot").GetComponent("GunParticles") as GunParticles;
		firstAnimScript = FindObjectOfType(typeof(FirstAnimatorScript)) as FirstAnimatorScript;
		powerUpHit = FindObjectOfType(typeof(PowerUpHit)) as PowerUpHit;
		// The skin resource name is "inputskin" followed by SceneLoader.DEVICEFACTOR.
		inputSkin = Resources.Load(RuntimeServices.op_Addition("inputskin", SceneLoader.DEVICEFACTOR)) as GUISkin;
		setWeaponProperties();
		value = 1f;
		if (aim == null)
		{
			aim = FindObjectOfType(typeof(aimchangescript)) as aimchangescript;
		}
		if (aim != null)
		{
			aim.spearFireScript = this;
		}
	}

	public virtual void OnDisable()
	{
		// capsuleEmitter is null on lower devices, hence the check before stopping emission.
		if ((bool)capsuleEmitter)
		{
			capsuleEmitter.emit = false;
		}
	}

	public virtual void Start()
	{
		// Resets the shared static score state, because the statics outlive any single instance.
		totalPoints = 0;
		multiplier = 1;
		HUD.instance.UpdateMultiplierOfPlayer();
		HUD.multiplierPlayer = multiplier;
		// HUD shows the loaded quiver plus the reserve as one count.
		HUD.globalbullets = bowsLeft + totalBows;
		HUD.instance.UpdateArrowAvailable();
		// IsHD gates particle loading here and the explosion, audio and decal effects in
		// FireOneShot; lower devices get no casing emitter.
		if (!SceneLoader.isLowerDevice)
		{
			IsHD = true;
			capsuleEmitter = (ParticleEmitter)transform.Find("chochocho").GetComponent(typeof(ParticleEmitter));
		}
		else
		{
			IsHD = false;
			capsuleEmitter = null;
		}
		days = Resources.Load("Days") as Font;
		crosshairassault = new Texture2D[4];
		// Both branches load the same four textures, crosshair/Line1_ipad2 through Line4_ipad2.
		// OnGUI uses slot 0 as the centre dot and slots 1 to 3 as the bottom, left and right
		// ticks.
		if (Screen.width > 1300)
		{
			for (int i = 0; i < 4; i++)
			{
				int number = i + 1;
				crosshairassault[i] = (Texture2D)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("crosshair/", "Line"), RuntimeServices.op_Addition(RuntimeServices.op_Addition(number, "_"), "ipad2")));
			}
		}
		else
		{
			for (int j = 0; j < 4; j++)
			{
				int number2 = j + 1;
				crosshairassault[j] = (Texture2D)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("crosshair/", "Line"), RuntimeServices.op_Addition(RuntimeServices.op_Addition(number2, "_"), "ipad2")));
			}
		}
		if ((bool)shottingParticles)
		{
			// Swaps the shot particle object for a fresh Bullet_trace instance under the same
			// parent and destroys the old one at once. gunParticles.Start is then run again, and
			// the trace is zeroed onto the parent's origin.
			GameObject trace = UnityEngine.Object.Instantiate(Resources.Load("Bullet_trace"), shottingParticles.transform.position, shottingParticles.transform.rotation) as GameObject;
			trace.transform.parent = shottingParticles.transform.parent;
			UnityEngine.Object.DestroyImmediate(shottingParticles.gameObject);
			shottingParticles = trace.transform;
			gunParticles.Start();
			shottingParticles.transform.localPosition = Vector3.zero;
		}
		if ((bool)shotLight)
		{
			shotLight.gameObject.active = true;
			// A culling mask of 256 is 1 << 8, so the shot light lights only layer 8.
			shotLight.gameObject.GetComponent<Light>().cullingMask = 256;
		}
		// Screen sizes are ints, so this is integer division: a 1366-wide screen gives 136.
		width = Screen.width / 10;
		height = Screen.height / 10;
		if (IsHD)
		{
			woodParticle = Resources.Load("woodParticle") as GameObject;
			metalParticle = Resources.Load("metalParticle") as GameObject;
			concreteParticle = Resources.Load("concreteParticle") as GameObject;
			sandParticle = Resources.Load("sandParticle") as GameObject;
			bloodParticle = Resources.Load("bloodParticle") as GameObject;
			waterParticle = Resources.Load("waterParticle") as GameObject;
			bulletMark = Resources.Load("bulletMark") as GameObject;
		}
		if (Screen.width < 1200)
		{
			texture2D = Resources.Load("dot_ipad2") as Texture2D;
		}
		else
		{
			texture2D = Resources.Load("dot_ipad3") as Texture2D;
		}
		// If no object named Exploder exists, Exploder stays null and the barricade branch in
		// FireOneShot never runs.
		if ((bool)GameObject.Find("Exploder"))
		{
			Exploder = (ExploderObject)GameObject.Find("Exploder").GetComponent(typeof(ExploderObject));
		}
		dirtanddust = Resources.Load("concreteParticle1") as GameObject;
	}

	/// <summary>
	/// Resets the quiver to full as well as the stats, so calling it mid-fight discards the current
	/// bowsLeft.
	/// </summary>
	public virtual void setWeaponProperties()
	{
		fireRate = 1;
		quiverSize = 8;
		damage = (int)gunconfiguration.Damage_Sp;
		thirdEyeTime = 3f;
		quiverReloadTime = 1f;
		damageBeforePowerHit = damage;
		minimumBowsForReload = (int)Mathf.Max(1, (float)quiverSize * 0.2f);
		bowsLeft = quiverSize;
	}

	public virtual void Update()
	{
		// The multiplier is capped at 10. Combo experience is awarded once per combo, until a miss
		// or death resets the multiplier.
		if (multiplier > 9)
		{
			multiplier = 10;
			if (!comboAwarded)
			{
				comboAwarded = true;
				ScoreMultiplayer.ExperienceCalculate(ScoreMultiplayer.ExperienceFactor.THREE_COMBO);
			}
			HUD.multiplierPlayer = multiplier;
			HUD.instance.UpdateMultiplierOfPlayer();
		}
		else
		{
			comboAwarded = false;
		}
		// Reads the owning root's DamageReciever1 every frame; at zero hit points the combo falls
		// back to 1.
		if (((DamageReciever1)transform.root.GetComponent(typeof(DamageReciever1))).hitPoints <= 0)
		{
			multiplier = 1;
			HUD.instance.UpdateMultiplierOfPlayer();
		}
		if (!WonMultiPlayer.gameOverMulti && !GameOverScript.gameOver)
		{
			enemy_ji.Total_score = totalPoints;
			// Consumes the machinefire flag after exactly one FireOneShot, so each raise of the
			// flag resolves one hit.
			if (SpearThrowScript.machinefire)
			{
				FireOneShot(SpearThrowScript.hit);
				SpearThrowScript.machinefire = false;
				HUD.multiplierPlayer = multiplier;
			}
			timerToCreateDecal -= Time.deltaTime;
			if (timer == 0f)
			{
				timer += Time.deltaTime;
			}
			objectInRange = directionfromC;
			offSet = (objectInRange - transform.position).normalized;
			// HUD.fireenabled is cleared as soon as it is read, so one tap fires once, while
			// holding Q fires every frame that no reload is pending.
			if ((HUD.fireenabled || Input.GetKey(KeyCode.Q)) && !reloading)
			{
				HUD.fireenabled = false;
				Debug.Log("<color=red>fireenabled varaibale ckeck</color>");
				Fire();
				crosschange -= 0.05f;
				crosschange = Mathf.Clamp(crosschange, 0f, 5f);
				if ((bool)shotLight)
				{
					shotLight.enabled = true;
				}
				shottingParticles.LookAt(objectInRange);
			}
			else
			{
				// Started on every non-firing frame; each copy waits 0.8 seconds before easing the
				// spread.
				StartCoroutine(waiting2());
				FirstAnimatorScript.fire = false;
				if ((bool)shotLight)
				{
					shotLight.enabled = false;
				}
			}
			// The duck-time reload fires only when the quiver is below the minimum, the player is
			// ducking and no partial final reload has happened.
			if (bowsLeft < minimumBowsForReload && !lessAmtLeft && FirstAnimatorScript.isinduckpos && !reloading)
			{
				reloading = true;
				FirstAnimatorScript.isinduckpos = false;
				StartCoroutine(Reload());
				FirstAnimatorScript.reloadvar = true;
			}
			// The headshot banner fades in at 1 per second, holds for 1 / 1.333 = 0.75 seconds
			// while time1 fills, then fades out in 0.75 seconds. After that, isHeadShot clears and
			// the label colour goes back to red.
			if (isHeadShot)
			{
				if (alpha < 1f && !done)
				{
					alpha += Time.deltaTime;
				}
				else if (!done)
				{
					wait = true;
					alpha = 1f;
				}
				else if (done && alpha > 0f)
				{
					alpha -= Time.deltaTime * 1.3333334f;
				}
				else if (done)
				{
					alpha = 0f;
					done = false;
					isHeadShot = false;
					inputSkin.label.normal.textColor = new Color(1f, 0f, 0f);
				}
				if (wait)
				{
					time1 += Time.deltaTime * 1.3333334f;
					if (time1 > 1f)
					{
						wait = false;
						done = true;
						time1 = 0f;
					}
				}
				// The drift scales with screen height against 768: on a 1536-high screen the
				// labels rise 140 pixels per second.
				alpha1 += Time.deltaTime * 70f * (Screen.height / 768f);
			}
			else
			{
				alpha1 = 0f;
			}
		}
	}

	/// <summary>
	/// Eases crosshair spread back toward zero after 0.8 seconds, but only if countCir is 0 at the
	/// start and has not become 2 by the end. The step is Lerp(crosschange, 0, 4 * timer), so a
	/// 0.016 timer removes 6.4 percent.
	/// </summary>
	public virtual IEnumerator waiting2()
	{
		if (countCir == 0)
		{
			yield return new WaitForSeconds(0.8f);
			if (countCir != 2)
			{
				crosschange = Mathf.Lerp(crosschange, 0f, 4f * timer);
			}
		}
	}

	/// <summary>
	/// After 0.2 seconds, casts from the launch point to one unit past the aim point on layerMask.
	/// The spear's start and end are set on SpearScript, with the end pushed 0.05 behind the hit
	/// surface, and then bow.Fire and the crosshair kick start.
	/// </summary>
	public virtual IEnumerator showHealthHit()
	{
		RaycastHit hit = default(RaycastHit);
		float delta = -0.05f;
		yield return new WaitForSeconds(0.2f);
		Physics.Linecast(launchPosition.transform.position, objectInRange + offSet, out hit, layerMask);
		SpearScript.startPos = launchPosition.transform.position;
		SpearScript.pos = hit.point + hit.normal * delta;
		StartCoroutine(bow.Fire());
		StartCoroutine(change());
		nextFireTime += fireRate;
		yield break;
	}

	/// <summary>
	/// Multiplies damage by 1 + damageIntense: 40 with 0.5 becomes 60. Overlapping boosts compound
	/// on the current value, and the first coroutine to finish restores the base.
	/// </summary>
	public virtual IEnumerator PowerUpDamage(float damageIntense)
	{
		damage = (int)((float)damage + damageIntense * (float)damage);
		yield return new WaitForSeconds(60f);
		damage = (int)damageBeforePowerHit;
		yield break;
	}

	/// <summary>
	/// Hides the reused explosion instance two seconds after it was shown.
	/// </summary>
	public virtual IEnumerator ToggleExplosionActivation()
	{
		yield return new WaitForSeconds(2f);
		arrowExplosionInstance.SetActive(false);
		yield break;
	}

	/// <summary>
	/// Counts one shot fired before resolving the hit. Rigidbody hits are routed by the root tag on
	/// layer 9. Rigidbody-free layer 9 hits are either barricades or misses, and anything else is a
	/// miss; misses reset the combo.
	/// </summary>
	public virtual void FireOneShot(RaycastHit hit)
	{
		HUD.multiplierPlayer = multiplier;
		HUD.globalbullets--;
		HUD.instance.UpdateArrowAvailable();
		enemy_ji.bullets_fired++;
		if ((bool)hit.rigidbody)
		{
			// Power-up pickups are told apart by their root object's name. Cube and Sphere only
			// raise flags on PowerUpHit, Capsule adds 25 percent damage and Cylinder adds 50
			// percent; the pickup is then destroyed.
			if (hit.collider.gameObject.tag == "IsPower")
			{
				if (hit.collider.transform.root.name.Contains("Cube"))
				{
					powerUpHit.isPowerHit1 = true;
				}
				else if (hit.collider.transform.root.name.Contains("Sphere"))
				{
					powerUpHit.isPowerHit2 = true;
				}
				else if (hit.collider.transform.root.name.Contains("Capsule"))
				{
					powerUpHit.isPowerHit3 = true;
					damageUnderPowerHit = 0.25f;
					StartCoroutine(PowerUpDamage(damageUnderPowerHit));
				}
				else if (hit.collider.transform.root.name.Contains("Cylinder"))
				{
					powerUpHit.isPowerHit4 = true;
					damageUnderPowerHit = 0.5f;
					StartCoroutine(PowerUpDamage(damageUnderPowerHit));
				}
				UnityEngine.Object.Destroy(hit.collider.gameObject);
			}
			// Helicopter targets keep their receiver on a child of the hit root, so they use
			// GetComponentInChildren; other targets use the collider's root itself.
			bool isHeli = hit.transform.root.name.Equals("EnemyHeli");
			// On HD devices damage is the weapon value; on lower devices it is random, 20 to 31
			// for the head and 10 to 15 for the body, and body hits there add no score or
			// multiplier.
			if (hit.rigidbody.gameObject.layer == 9 && hit.collider.transform.root.tag == "bloodenemy")
			{
				enemy_ji.bullets_hit++;
				if (IsHD)
				{
					if (hit.collider.name == "Bip01 Head" || hit.collider.name == "mixamorig:Head")
					{
						float headDamage = damage;
						if (isHeli)
						{
							((DamageReceiver12)hit.transform.root.GetComponentInChildren(typeof(DamageReceiver12))).ApplyDamage(headDamage);
						}
						else
						{
							((DamageReceiver12)hit.collider.transform.root.GetComponent(typeof(DamageReceiver12))).ApplyDamage(headDamage);
						}
						guiskin = true;
						isHeadShot = true;
						enemy_ji.headshots++;
						ScoreMultiplayer.ExperienceCalculate(ScoreMultiplayer.ExperienceFactor.HEAD_SHOTS);
						// Headshot score is multiplier * 100 plus the armor bonus: at multiplier 3
						// and armor 3 that is 300 + 30 = 330, after which the multiplier becomes
						// 5.
						totalPoints = totalPoints + RuntimeServices.ToInt(multiplier * 100) + 10 * LevelOfOpponentArmor;
						HUD.scorePlayer = totalPoints;
						HUD.instance.UpdateScoreOfPlayer();
						multiplier += 2;
						HUD.multiplierPlayer = multiplier;
						HUD.instance.UpdateMultiplierOfPlayer();
						// With sniperbaba set, each headshot adds cont_kill * d, so with d of 10
						// and cont_kill going 1, 2, 3 the additions are 10, 20, 30. Otherwise a
						// flat d is added.
						if (FirstAnimatorScript.sniperbaba)
						{
							enemy_ji.cont_kill++;
							enemy_ji.headshots_agg += enemy_ji.cont_kill * enemy_ji.d;
						}
						else
						{
							enemy_ji.headshots_agg += enemy_ji.d;
						}
						StartCoroutine(guiskinoff());
					}
					else
					{
						float bodyDamage = damage;
						if (isHeli)
						{
							((DamageReceiver12)hit.transform.root.GetComponentInChildren(typeof(DamageReceiver12))).ApplyDamage(bodyDamage);
						}
						else
						{
							((DamageReceiver12)hit.collider.transform.root.GetComponent(typeof(DamageReceiver12))).ApplyDamage(bodyDamage);
						}
						// A body hit scores half a headshot's rate: multiplier 4 gives 200 points,
						// and the multiplier then rises by 1.
						totalPoints += RuntimeServices.ToInt(multiplier * 50);
						HUD.scorePlayer = totalPoints;
						HUD.instance.UpdateScoreOfPlayer();
						multiplier++;
						HUD.multiplierPlayer = multiplier;
						HUD.instance.UpdateMultiplierOfPlayer();
					}
				}
				else if (hit.collider.name == "Bip01 Head" || hit.collider.name == "mixamorig:Head")
				{
					float headDamage = UnityEngine.Random.Range(20f, 31f);
					if (isHeli)
					{
						((DamageReceiver12)hit.transform.root.GetComponentInChildren(typeof(DamageReceiver12))).ApplyDamage(headDamage);
					}
					else
					{
						((DamageReceiver12)hit.collider.transform.root.GetComponent(typeof(DamageReceiver12))).ApplyDamage(headDamage);
					}
					guiskin = true;
					isHeadShot = true;
					totalPoints += RuntimeServices.ToInt(multiplier * 100);
					HUD.scorePlayer = totalPoints;
					HUD.instance.UpdateScoreOfPlayer();
					multiplier += 2;
					HUD.multiplierPlayer = multiplier;
					HUD.instance.UpdateMultiplierOfPlayer();
					enemy_ji.headshots++;
					ScoreMultiplayer.ExperienceCalculate(ScoreMultiplayer.ExperienceFactor.HEAD_SHOTS);
					if (FirstAnimatorScript.sniperbaba)
					{
						enemy_ji.cont_kill++;
						enemy_ji.headshots_agg += enemy_ji.cont_kill * enemy_ji.d;
					}
					else
					{
						enemy_ji.headshots_agg += enemy_ji.d;
					}
					StartCoroutine(guiskinoff());
				}
				else
				{
					float bodyDamage = UnityEngine.Random.Range(10f, 15f);
					if (isHeli)
					{
						((DamageReceiver12)hit.transform.root.GetComponentInChildren(typeof(DamageReceiver12))).ApplyDamage(bodyDamage);
					}
					else
					{
						((DamageReceiver12)hit.collider.transform.root.GetComponent(typeof(DamageReceiver12))).ApplyDamage(bodyDamage);
					}
				}
			}
			else if (hit.rigidbody.gameObject.layer == 9 && hit.collider.transform.root.tag == "blood")
			{
				enemy_ji.bullets_hit++;
				if (IsHD)
				{
					if (hit.collider.name == "mixamorig:Head" || hit.collider.name == "Bip01 Head")
					{
						damagePar par = new damagePar((float)damage * 1000f, Camera.main.transform.forward, 1f);
						if (isHeli)
						{
							((DamageReceiver)hit.transform.root.GetComponentInChildren(typeof(DamageReceiver))).ApplyDamage(par);
						}
						else
						{
							((DamageReceiver)hit.collider.transform.root.GetComponent(typeof(DamageReceiver))).ApplyDamage(par);
						}
						guiskin = true;
						isHeadShot = true;
						totalPoints += RuntimeServices.ToInt(multiplier * 50);
						HUD.scorePlayer = totalPoints;
						HUD.instance.UpdateScoreOfPlayer();
						multiplier += 2;
						HUD.multiplierPlayer = multiplier;
						HUD.instance.UpdateMultiplierOfPlayer();
						enemy_ji.headshots++;
						ScoreMultiplayer.ExperienceCalculate(ScoreMultiplayer.ExperienceFactor.HEAD_SHOTS);
						if (BIOMenu.gameType == GameType.STORY_MODE)
						{
							ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.HEADSHOTS_FIRE_HAZARD, GlobalScript.episode, GlobalScript.level, 0f);
						}
						if (FirstAnimatorScript.sniperbaba)
						{
							enemy_ji.cont_kill++;
							enemy_ji.headshots_agg += enemy_ji.cont_kill * enemy_ji.d;
						}
						else
						{
							enemy_ji.headshots_agg += enemy_ji.d;
						}
						StartCoroutine(guiskinoff());
					}
					else
					{
						damagePar par = new damagePar(damage, Camera.main.transform.forward, 1f);
						if (isHeli)
						{
							((DamageReceiver)hit.transform.root.GetComponentInChildren(typeof(DamageReceiver))).ApplyDamage(par);
						}
						else
						{
							((DamageReceiver)hit.collider.transform.root.GetComponent(typeof(DamageReceiver))).ApplyDamage(par);
						}
						// HD body hits on these targets score 25 per multiplier step: multiplier 4
						// gives 100.
						totalPoints += 25 * multiplier;
						HUD.scorePlayer = totalPoints;
						HUD.instance.UpdateScoreOfPlayer();
						multiplier++;
						HUD.multiplierPlayer = multiplier;
						HUD.instance.UpdateMultiplierOfPlayer();
						ScoreMultiplayer.ExperienceCalculate(ScoreMultiplayer.ExperienceFactor.HEAD_SHOTS);
					}
				}
				else if (hit.collider.name == "Bip01 Head" || hit.collider.name == "mixamorig:Head")
				{
					damagePar par = new damagePar(damage * 1000f, Camera.main.transform.forward, 1f);
					if (isHeli)
					{
						((DamageReceiver)hit.transform.root.GetComponentInChildren(typeof(DamageReceiver))).ApplyDamage(par);
					}
					else
					{
						((DamageReceiver)hit.collider.transform.root.GetComponent(typeof(DamageReceiver))).ApplyDamage(par);
					}
					guiskin = true;
					isHeadShot = true;
					totalPoints += RuntimeServices.ToInt(multiplier * 100);
					HUD.scorePlayer = totalPoints;
					HUD.instance.UpdateScoreOfPlayer();
					multiplier += 2;
					HUD.multiplierPlayer = multiplier;
					HUD.instance.UpdateMultiplierOfPlayer();
					ScoreMultiplayer.ExperienceCalculate(ScoreMultiplayer.ExperienceFactor.HEAD_SHOTS);
					enemy_ji.headshots++;
					if (FirstAnimatorScript.sniperbaba)
					{
						enemy_ji.cont_kill++;
						enemy_ji.headshots_agg += enemy_ji.cont_kill * enemy_ji.d;
					}
					else
					{
						enemy_ji.headshots_agg += enemy_ji.d;
					}
					StartCoroutine(guiskinoff());
				}
				else
				{
					damagePar par = new damagePar((float)damage, Camera.main.transform.forward, 1f);
					if (isHeli)
					{
						((DamageReceiver)hit.transform.root.GetComponentInChildren(typeof(DamageReceiver))).ApplyDamage(par);
					}
					else
					{
						((DamageReceiver)hit.collider.transform.root.GetComponent(typeof(DamageReceiver))).ApplyDamage(par);
					}
				}
			}
			else if (hit.rigidbody.gameObject.layer == 9 && hit.collider.transform.root.tag == "knightsoldiers")
			{
				// Knight soldiers take damage only; no hit count, score or multiplier change
				// follows.
				damagePar par = new damagePar((float)damage, Camera.main.transform.forward, 1f);
				((DamageReceiverSoldier)hit.collider.transform.root.GetComponent(typeof(DamageReceiverSoldier))).ApplyDamage(par);
			}
			else if (hit.rigidbody.gameObject.layer == 9 && hit.collider.transform.root.tag == "p_soldier")
			{
				damagePar par = new damagePar((float)damage, Camera.main.transform.forward, 1f);
				((SoldierDamageController)hit.collider.transform.root.GetComponent(typeof(SoldierDamageController))).ApplyDamage(par);
				// p_soldier headshots count and award coins in every game type, not only story
				// mode.
				if (hit.collider.name == "mixamorig:Head" || hit.collider.name == "Bip01 Head")
				{
					enemy_ji.headshots++;
					ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.HEADSHOTS_FIRE_HAZARD, GlobalScript.episode, GlobalScript.level, 0f);
				}
				Debug.Log(RuntimeServices.op_Addition("headshots ", enemy_ji.headshots));
			}
			else if (hit.rigidbody.gameObject.layer == 9 && hit.collider.transform.tag == "boat_guard")
			{
				// Boat guards are matched by the collider's own tag rather than the root's. The
				// push direction keeps the camera's forward x and z but replaces y with 1 to 1.1,
				// giving the body an upward shove.
				value = UnityEngine.Random.Range(1f, 1.1f);
				damagePar par = new damagePar((float)damage, new Vector3(Camera.main.transform.forward.x, value, Camera.main.transform.forward.z), 1f);
				((DamageReceiverBoatGuard)hit.collider.transform.GetComponentInParent(typeof(DamageReceiverBoatGuard))).ApplyDamage(par);
			}
			else if (hit.rigidbody.gameObject.layer == 9 && hit.collider.transform.root.tag == "v_horse")
			{
				damagePar par = new damagePar((float)damage, Camera.main.transform.forward, 1f);
				((VDamageReceiver)hit.collider.transform.root.GetComponent(typeof(VDamageReceiver))).ApplyDamage(par);
			}
			else if (hit.rigidbody.gameObject.layer == 9 && hit.collider.transform.root.tag == "knighthorse")
			{
				// Only a collider tagged mountedknight passes the weapon damage; hits elsewhere on
				// the horse send zero damage through the same receiver.
				damagePar par = new damagePar(hit.collider.transform.tag == "mountedknight" ? damage : 0, Camera.main.transform.forward, 1f);
				((KnightDamageReceiver)hit.collider.transform.root.GetComponent(typeof(KnightDamageReceiver))).ApplyDamage(par);
			}
			else if (hit.rigidbody.gameObject.layer == 9 && hit.collider.transform.root.tag == "horseWithSoldier")
			{
				damagePar par = new damagePar(hit.collider.transform.tag == "mountedknight" ? damage : 0, Camera.main.transform.forward, 1f);
				((VkDamageReceiver)hit.collider.transform.root.GetComponent(typeof(VkDamageReceiver))).ApplyDamage(par);
			}
		}
		else if (hit.collider.gameObject.layer == 9)
		{
			GameObject target = hit.collider.gameObject;
			// Exploder-tagged barricades spawn dust and lose health, then the method returns
			// early. The shot therefore spends no bow, plays no effects and leaves the multiplier
			// unchanged.
			if ((bool)Exploder && target.tag == "Exploder")
			{
				UnityEngine.Object.Instantiate(dirtanddust, hit.point, Quaternion.identity);
				barricadehealth barricadehealth = null;
				barricadehealth = (barricadehealth)target.GetComponent(typeof(barricadehealth));
				if ((bool)barricadehealth)
				{
					barricadehealth.decreasehealth();
				}
				return;
			}
			multiplier = 1;
			HUD.multiplierPlayer = multiplier;
			HUD.instance.UpdateMultiplierOfPlayer();
		}
		else
		{
			multiplier = 1;
			HUD.multiplierPlayer = multiplier;
			HUD.instance.UpdateMultiplierOfPlayer();
		}
		// The explosion object is created on the first HD hit and afterwards moved and
		// re-activated. explosionAudio comes from that first instance.
		if (IsHD)
		{
			HitType type = default(HitType);
			float delta = -0.05f;
			Vector3 position = hit.point + hit.normal * delta;
			if (arrowExplosionInstance == null)
			{
				arrowExplosionInstance = UnityEngine.Object.Instantiate(arrowExplosion, position, Quaternion.identity) as GameObject;
				explosionAudio = (AudioSource)arrowExplosionInstance.GetComponent(typeof(AudioSource));
			}
			else
			{
				arrowExplosionInstance.transform.position = position;
				arrowExplosionInstance.SetActive(true);
			}
			Debug.Log(RuntimeServices.op_Addition("Audio PLAY EXPLOSION ", explosionAudio.clip.name));
			explosionAudio.Play();
			StartCoroutine(ToggleExplosionActivation());
			Debug.Log(RuntimeServices.op_Addition("HIT COLLIDER ", hit.collider.tag));
			// Decals are throttled to one per 0.02 seconds and skipped on water colliders; type is
			// left at its default HitType.
			if (timerToCreateDecal < 0f && hit.collider.tag != "water")
			{
				GameObject mark = UnityEngine.Object.Instantiate(bulletMark, position, Quaternion.FromToRotation(Vector3.forward, -hit.normal)) as GameObject;
				BulletMarks bulletMarks = (BulletMarks)mark.GetComponent("BulletMarks");
				bulletMarks.GenerateDecal(type, hit.collider.gameObject);
				timerToCreateDecal = 0.02f;
			}
		}
		bowsLeft--;
		enabled = true;
		// At zero bows, unless a partial final reload already happened, running is blocked and
		// Reload starts along with the animator's reload flag.
		if (bowsLeft == 0 && !lessAmtLeft)
		{
			FirstAnimatorScript.dontrun = true;
			reloading = true;
			HUD.reloading = true;
			StartCoroutine(Reload());
			FirstAnimatorScript.reloadvar = true;
		}
		// When the quiver and reserve are both empty, the reserve is set to 500 and HUD shows that
		// count.
		if (bowsLeft == 0 && totalBows == 0)
		{
			totalBows = 500;
			HUD.globalbullets = totalBows;
		}
	}

	/// <summary>
	/// Waits quiverReloadTime, then polls every frame until the animator reports reloadcomplete. A
	/// full reserve refills the quiver; a short reserve caps at quiverSize or adds everything. For
	/// example, 0 loaded, 5 in reserve and a quiver of 8 gives 5 bows and sets lessAmtLeft. With no
	/// reserve, bowsLeft is unchanged.
	/// </summary>
	public virtual IEnumerator Reload()
	{
		yield return new WaitForSeconds(quiverReloadTime);
		while (!FirstAnimatorScript.reloadcomplete)
		{
			yield return null;
		}
		HUD.reloading = false;
		if (totalBows > 0 && totalBows >= quiverSize)
		{
			if (bowsLeft > 0)
			{
				bowsLeft = quiverSize;
			}
			else
			{
				bowsLeft = quiverSize;
			}
		}
		else if (totalBows > 0 && totalBows < quiverSize)
		{
			if (bowsLeft + totalBows > quiverSize)
			{
				bowsLeft = quiverSize;
			}
			else
			{
				bowsLeft += totalBows;
				lessAmtLeft = true;
			}
		}
		reloading = false;
		FirstAnimatorScript.dontrun = false;
	}

	/// <summary>
	/// Raises crosschange by 0.25 per step until it reaches at least 1, starting a fresh coroutine
	/// for each step: from 0 that is 0.25, 0.5, 0.75, 1.0. The 0.0005-second wait is shorter than a
	/// frame, so each step lands on the next frame.
	/// </summary>
	public virtual IEnumerator change()
	{
		if (crosschange < 1f)
		{
			yield return new WaitForSeconds(0.0005f);
			crosschange += 0.25f;
			StartCoroutine(change());
		}
		yield break;
	}

	public virtual void OnGUI()
	{
		if (ShooterGameCamera._this.forTut)
		{
			return;
		}

		// Nothing is drawn while paused, after game over or death, or in campaign mode while the
		// camera transition hides the crosshair.
		if (FirstAnimatorScript.Game_Pause || GameOverScript.gameOver || FirstAnimatorScript.dievar || WonMultiPlayer.gameOverMulti || (BIOMenu.gameType == GameType.CAMPAIGN_MODE && !RCameraTransitions.show_crosshair))
		{
			return;
		}

		if (!enemy_ji.dead)
		{
			// Outside the hit reaction, with the textured crosshair enabled, the idle state snaps
			// the spread to 0 and sets countCir to 2; the show state sets countCir to 0.
			if (!FirstAnimatorScript.is_hit1 && aimchangescript.ekaurtexture)
			{
				if (FirstAnimatorScript.isinidlestate)
				{
					crosschange = 0f;
					countCir = 2;
				}
				if (FirstAnimatorScript.isinshowstate)
				{
					countCir = 0;
				}
				if (!HUD.zoomenabled || gunconfiguration.noZoom)
				{
					if (!WonMultiPlayer.gameOverMulti)
					{
						// Sizes are scaled from a 2048 by 1536 reference, so on a 1024 by 768
						// screen every tick draws at half its texture size.
						float scaleX = Screen.width / 2048f;
						float scaleY = Screen.height / 1536f;
						GUI.color = Color.white;
						if ((FirstAnimatorScript.isinidlestate || FirstAnimatorScript.isinshowstate) && FirstAnimatorScript.showdot)
						{
							GUI.DrawTexture(new Rect(Screen.width / 2 - (float)crosshairassault[0].width * scaleX / 2f, Screen.height / 2 - (float)crosshairassault[0].height * scaleY / 2f, (float)crosshairassault[0].width * scaleX, (float)crosshairassault[0].height * scaleY), crosshairassault[0]);
						}
						// The bottom tick's top edge sits h * (1 + crosschange) plus 10 scaled
						// pixels below centre, where h is the scaled tick height.
						GUI.DrawTexture(new Rect(Screen.width / 2 - (float)crosshairassault[1].width * scaleX / 2f, Screen.height / 2 + (float)crosshairassault[1].height * scaleY + crosschange * ((float)crosshairassault[1].height * scaleY) + 10f * scaleY, (float)crosshairassault[1].width * scaleX, (float)crosshairassault[1].height * scaleY), crosshairassault[1]);
						// The left tick's right edge ends (1 + crosschange) widths plus 10 scaled
						// pixels left of centre, mirroring the right tick. At crosschange 1 both
						// gaps are two widths plus 10.
						GUI.DrawTexture(new Rect(Screen.width / 2 - (4f + 2f * crosschange) * (float)crosshairassault[2].width * scaleX / 2f - 10f * scaleX, Screen.height / 2 - (float)crosshairassault[2].height * scaleY / 2f, (float)crosshairassault[2].width * scaleX, (float)crosshairassault[2].height * scaleY), crosshairassault[2]);
						GUI.DrawTexture(new Rect(Screen.width / 2 + (1f + crosschange) * (float)crosshairassault[3].width * scaleX + 10f * scaleX, Screen.height / 2 - (float)crosshairassault[3].height * scaleY / 2f, (float)crosshairassault[3].width * scaleX, (float)crosshairassault[3].height * scaleY), crosshairassault[3]);
					}
				}
			}
			else if (HUD.cross)
			{
				// Fallback crosshair: the dot texture centred at its native pixel size.
				GUI.DrawTexture(new Rect((float)Screen.width * 0.5f - (float)texture2D.width * 0.5f, (float)Screen.height * 0.5f - (float)texture2D.height * 0.5f, texture2D.width, texture2D.height), texture2D);
			}
			if (isHeadShot)
			{
				GUI.skin = inputSkin;
				GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
				inputSkin.font = days;
				// The points label sits at 40 percent of screen height, 0.5 minus offset, and
				// rises by alpha1.
				float offset = 0.1f;
				Color color = GUI.color;
				GUI.color = new Color(1f, 0.69803923f, 0f);
				if (FirstAnimatorScript.sniperbaba)
				{
					GUI.Label(new Rect(0f, (float)Screen.height * (0.5f - offset) - alpha1, Screen.width, 100f), RuntimeServices.op_Addition("+", enemy_ji.cont_kill * enemy_ji.d), inputSkin.customStyles[2]);
				}
				else
				{
					GUI.Label(new Rect(0f, (float)Screen.height * (0.5f - offset) - alpha1, Screen.width, 100f), RuntimeServices.op_Addition("+", enemy_ji.d), inputSkin.customStyles[2]);
				}
				GUI.color = color;
			}
			if (isHeadShot)
			{
				GUI.skin = inputSkin;
				// The label text colour is white while the banner shows; Update sets it back to
				// red when the fade ends.
				inputSkin.label.normal.textColor = new Color(1f, 1f, 1f);
				// The banner is a fifth of the screen tall, and its bottom edge starts at the
				// screen's vertical centre before rising by alpha1.
				float labelHeight = (float)Screen.height / 5f;
				Color color2 = GUI.color;
				GUI.color = Color.white;
				GUI.Label(new Rect(0f, (float)Screen.height / 2f - labelHeight - alpha1, Screen.width, labelHeight), "HEADSHOT", inputSkin.customStyles[2]);
				GUI.color = color2;
			}
			if (lessAmtLeft && nothingLeft)
			{
				if (!enemy_ji.no_ammo)
				{
					GUI.skin = inputSkin;
					GUI.Label(new Rect((float)(Screen.width / 2 - 50), (float)(Screen.height / 2 - 100), 300f, 100f), "OUT OF AMMO");
				}
			}
		}
	}

	/// <summary>
	/// Clears guiskin 1.5 seconds after a headshot.
	/// </summary>
	public virtual IEnumerator guiskinoff()
	{
		yield return new WaitForSeconds(1.5f);
		guiskin = false;
		yield return new WaitForSeconds(1f);
		yield break;
	}
}
