/*
 * Keeps an enemy's health and turns explosion events into damage. Other code sets fireBack,
 * directHit or doDamage, and the next Update acts on them. fireBack alerts the
 * HorseCartSoldierAITiming, directHit deals full explodeDamage, and doDamage scales it by distance
 * from the static explosion.pos. ApplyDamage marks the AI as hit and lowers hitPoints. On the
 * first drop to zero it scores the kill and starts waiting, which calls RagdoLLinstantiatorNEW.Die
 * and then destroys the object. All instances share the ragdoll array, deathcount, length and
 * dead.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(Rigidbody))]
public class DamageReceiverHorseSoldier : MonoBehaviour
{
	public int hitPoints;

	public float detonationDelay;

	public Transform explosion;

	public float maxhitpoint;

	public bool fireBack;

	public explosion explos;

	public bool iss;

	public Vector3 playerDir;

	public Transform player;

	public GameObject deadReplacement;

	[NonSerialized]
	public static GameObject[] ragdoll;

	public bool alive;

	[NonSerialized]
	public static bool stat;

	public Transform headt;

	public bool ekvariable;

	private bool checkk;

	public bool show;

	[NonSerialized]
	public static int deathcount;

	[NonSerialized]
	public static bool deaddestroy;

	public bool head;

	public AudioSource hitsource;

	public AudioClip[] hitsounds;

	public AudioClip[] deathsounds;

	public Transform healthbar;

	public GameObject redbar;

	public GameObject greenbar;

	public GameObject blackbar;

	public bool isEnemyHeli;

	public HorseCartSoldierAITiming soldierAI;

	public float explodeDamage;

	public float damage;

	public bool doDamage;

	public bool directHit;

	public float distance;

	private float range;

	private CatapultTriggerEnter catapultTriggerEnter;

	public DamageReceiverHorseSoldier()
	{
		detonationDelay = 3;
		maxhitpoint = 300f;
		alive = true;
		checkk = true;
	}

	[NonSerialized]
	public static bool isalive = true;

	/// <summary>
	/// False while a non-heli death is in progress, true again after waiting ends.
	/// </summary>
	[NonSerialized]
	public static bool dead = true;

	/// <summary>
	/// Size for new ragdoll arrays; ApplyDamage sets it back to 1 when the array is full.
	/// </summary>
	[NonSerialized]
	public static int length = 1;

	public virtual void Start()
	{
		doDamage = false;
		directHit = false;
		// Update and ApplyDamage set flags on this component, so it must sit on the same object.
		soldierAI = (HorseCartSoldierAITiming)((Component)((Component)this).transform).GetComponent(typeof(HorseCartSoldierAITiming));
		maxhitpoint = WeaponDetails.enemiesHealth();
		hitPoints = (int)maxhitpoint;
		head = false;
		player = GameObject.Find("hide idle2").transform;
		ekvariable = false;
		show = false;
		fireBack = false;
		if (SceneLoader.isLowerDevice)
		{
			headt = ((Component)player.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Neck/Bip01 Head")).transform;
		}
		if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult)
		{
			explodeDamage = CatapultLauncher.damage;
			range = 3f;
		}
		// For other weapons explodeDamage stays at its default. range set here does not reach the
		// splash formula, because Update sets it to 2 first.
		if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.SpearLauncher)
		{
			explodeDamage = SpearLauncher.damage;
			range = 3f;
		}
	}

	public virtual void Update()
	{
		if (fireBack)
		{
			// In the tutorial only explosions within 7 units alert the AI; otherwise any fireBack
			// does.
			if (GlobalScript.isTutorial)
			{
				if (Vector3.Distance(global::explosion.pos, ((Component)this).transform.position) < 7f)
				{
					soldierAI.self_hit = true;
				}
			}
			else
			{
				soldierAI.self_hit = true;
			}
			fireBack = false;
		}
		if (directHit)
		{
			if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult)
			{
				// Only a zero explodeDamage is refreshed from the launcher, so a value already set
				// is kept.
				if (explodeDamage == 0)
				{
					explodeDamage = CatapultLauncher.damage;
				}
			}
			else if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.SpearLauncher && explodeDamage == 0)
			{
				explodeDamage = SpearLauncher.damage;
			}
			damage = explodeDamage;
			directHit = false;
			// Unit vector from the explosion to this object, handed through ApplyDamage to Die.
			Vector3 dir = (((Component)this).transform.position - global::explosion.pos).normalized;
			float factor = 2.2f;
			// factor 2.2 becomes 2 after the int cast.
			ApplyDamage(damage, dir, (int)factor);
			doDamage = false;
		}
		else if (doDamage)
		{
			if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult)
			{
				if (explodeDamage == 0)
				{
					explodeDamage = CatapultLauncher.damage;
				}
			}
			else if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.SpearLauncher && explodeDamage == 0)
			{
				explodeDamage = SpearLauncher.damage;
			}
			distance = Vector3.Distance(global::explosion.pos, ((Component)this).transform.position);
			range = 2f;
			// Full damage within 1 unit, then (2 - distance) / 2 of explodeDamage. At 1.5 units a
			// quarter applies, just past 1 unit it drops to about half, and at 2 units or more it
			// is 0.
			damage = ((!(distance > 1f)) ? explodeDamage : ((range - distance) / range * explodeDamage));
			// Negative results beyond 2 units become 0, so ApplyDamage is not called.
			damage = ((!(damage >= 0f)) ? 0 : damage);
			doDamage = false;
			Vector3 dir2 = (((Component)this).transform.position - global::explosion.pos).normalized;
			float factor = 2.2f;
			if (damage > 0f)
			{
				ApplyDamage(damage, dir2, (int)factor);
			}
		}
		// Checked after the damage branches, so the head collider shrinks in the same frame that a
		// death inside this Update sets iss.
		if (iss && !isEnemyHeli)
		{
			SphereCollider sphereCollider = ((Component)headt).GetComponent(typeof(SphereCollider)) as SphereCollider;
			sphereCollider.radius = 0f;
		}
	}

	public virtual void ApplyDamage(damagePar myDam)
	{
		ApplyDamage(myDam.damage, myDam.dir, (int)myDam.factor);
	}

	public virtual void setlength(int i)
	{
		length = i;
	}

	public virtual void setHitPoints(float dam)
	{
		// Resets health to full, truncating maxhitpoint to int.
		hitPoints = (int)maxhitpoint;
	}

	public virtual void ApplyDamage(float damage, Vector3 dir, int factor)
	{
		// Hits above 500 set head for good, and Die receives it.
		if (damage > 500f)
		{
			head = true;
		}
		if (hitPoints > 0)
		{
			// Both AI flags are set only while health remains, so hits after it is spent leave the
			// AI alone.
			soldierAI.is_hit = true;
			soldierAI.self_hit = true;
			// The float subtraction is truncated: 300 - 50.5 gives 249.
			hitPoints = (int)(hitPoints - damage);
		}
		// For non-heli enemies alive is cleared below, so this block runs once; for isEnemyHeli it
		// can run on each later hit.
		if ((float)hitPoints <= 0f && alive)
		{
			ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.Cavalry);
			// Runs once deathcount has reached length. With length 1, the second death destroys
			// the first stored ragdoll and leaves one empty slot.
			if (deathcount > length - 1 && !isEnemyHeli)
			{
				length = 1;
				clean();
			}
			StartCoroutine(waiting(dir, factor));
			if (!isEnemyHeli)
			{
				dead = false;
				alive = false;
			}
		}
	}

	/// <summary>
	/// Replaces this object with deadReplacement in the same pose and Mesh material, and destroys
	/// that copy after 3 seconds.
	/// </summary>
	public virtual void Detonate()
	{
		Vector3 dir = (((Component)this).transform.position - player.position).normalized;
		GameObject gameObject = (GameObject)Instantiate(deadReplacement, ((Component)this).transform.position, ((Component)this).transform.rotation);
		CopyTransformsRecurse(((Component)this).transform, gameObject.gameObject.transform);
		((Component)gameObject.transform.Find("Mesh")).GetComponent<Renderer>().material = ((Component)((Component)this).gameObject.transform.Find("Mesh")).GetComponent<Renderer>().material;
		UnityEngine.Object.Destroy(((Component)this).gameObject);
		UnityEngine.Object.Destroy(gameObject.gameObject, 3f);
		gameObject.transform.position = ((Component)this).transform.position;
	}

	public virtual IEnumerator waiting(Vector3 dir, int fac)
	{
		((Component)this).GetComponent<Rigidbody>().useGravity = true;
		if (!isEnemyHeli)
		{
			iss = true;
		}
		((RagdoLLinstantiatorNEW)((Component)((Component)this).transform).GetComponent(typeof(RagdoLLinstantiatorNEW))).Die(dir, fac, head, isEnemyHeli);
		// Pauses about one frame's time before the non-heli object is destroyed; iss stays true
		// until then.
		yield return new WaitForSeconds(Time.deltaTime);
		if (!isEnemyHeli)
		{
			iss = false;
			dead = true;
			UnityEngine.Object.Destroy(((Component)this).gameObject);
		}
	}

	/// <summary>
	/// Matches each child of dst to the same-named direct child of src and recurses, copying world
	/// position and rotation at every matched level and turning gravity on for any Rigidbody found.
	/// </summary>
	public virtual void CopyTransformsRecurse(Transform src, Transform dst)
	{
		Rigidbody component = ((Component)dst).GetComponent<Rigidbody>();
		if (component != null)
		{
			component.useGravity = true;
		}
		dst.position = src.position;
		dst.rotation = src.rotation;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(dst);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is Transform))
			{
				current = RuntimeServices.Coerce(current, typeof(Transform));
			}
			Transform transform = (Transform)current;
			Transform transform2 = src.Find(transform.name);
			UnityRuntimeServices.Update(enumerator, transform);
			if ((bool)transform2)
			{
				CopyTransformsRecurse(transform2, transform);
				UnityRuntimeServices.Update(enumerator, transform);
			}
		}
	}

	public virtual void setReference(GameObject obj)
	{
		// Created on demand with the current length.
		if (RuntimeServices.op_Equality((Array)ragdoll, (Array)null))
		{
			ragdoll = new GameObject[length];
		}
		// This writes at the class's deathcount and then increments it. It overflows if deathcount
		// reaches ragdoll.Length.
		ragdoll[deathcount++] = obj;
	}

	public virtual void SoundOfHit()
	{
		// Picks a random clip with an exclusive upper bound; an empty hitsounds array would make
		// this index fail.
		hitsource.clip = hitsounds[UnityEngine.Random.Range(0, hitsounds.Length)];
		if (!hitsource.isPlaying && SettingsLanlerio.isSound)
		{
			hitsource.Play();
		}
	}

	public virtual void initialize()
	{
		// Allocates a fresh empty array of length slots without destroying what the old one held.
		ragdoll = null;
		ragdoll = new GameObject[length];
	}

	public virtual void clean()
	{
		// Saved before the loop because each pass decrements deathcount, which reaches 0 when the
		// array is present.
		int num = deathcount;
		if (!RuntimeServices.EqualityOperator(ragdoll, null))
		{
			for (int i = 0; i < num; i++)
			{
				UnityEngine.Object.Destroy(ragdoll[i]);
				deathcount--;
			}
		}
		initialize();
	}
}
