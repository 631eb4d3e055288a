/*
 * Tracks an enemy's health and turns explosion hits into damage. Other code sets directHit or
 * doDamage, and the next Update turns that into an ApplyDamage call: full explodeDamage for a
 * direct hit, or a linear falloff from the static explosion.pos for splash. When hit points first
 * reach zero, ApplyDamage awards experience, may clear older ragdolls, and starts waiting, which
 * calls RagdoLLinstantiatorNEW.Die and then destroys this object. Every instance of this class
 * shares the ragdoll array, deathcount, length and dead; setReference fills the array and clean
 * empties it.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class DamageReceiverElephantSoldier : MonoBehaviour
{
	public int hitPoints;

	public float detonationDelay;

	public Transform explosion;

	public float maxhitpoint;

	public bool iss;

	public Vector3 playerDir;

	public Transform player;

	public GameObject deadReplacement;

	/// <summary>
	/// Shared by all instances; holds up to length ragdoll objects, filled by setReference and
	/// emptied by clean.
	/// </summary>
	[NonSerialized]
	public static GameObject[] ragdoll;

	public bool alive;

	[NonSerialized]
	public static bool stat;

	public Transform headt;

	public bool ekvariable;

	private bool checkk;

	public bool show;

	/// <summary>
	/// Number of filled ragdoll slots, which is also the next index setReference writes to.
	/// </summary>
	[NonSerialized]
	public static int deathcount;

	[NonSerialized]
	public static bool deaddestroy;

	public bool head;

	public AudioSource hitsource;

	public AudioClip[] hitsounds;

	public AudioClip[] deathsounds;

	public GameObject redbar;

	public GameObject greenbar;

	public GameObject blackbar;

	public bool isEnemyHeli;

	private KnightAnimController knightAnimController;

	public float damage;

	public bool doDamage;

	public bool directHit;

	public float distance;

	private float range;

	public explosion explos;

	public float explodeDamage;

	private CatapultTriggerEnter catapultTriggerEnter;

	public Texture2D health_green;

	public Texture2D health_black;

	public DamageReceiverElephantSoldier()
	{
		detonationDelay = 3;
		maxhitpoint = 300f;
		alive = true;
		checkk = true;
	}

	[NonSerialized]
	public static bool isalive = true;

	/// <summary>
	/// Set false when a non-heli death starts and back to true once waiting finishes.
	/// </summary>
	[NonSerialized]
	public static bool dead = true;

	/// <summary>
	/// Size used whenever the ragdoll array is allocated; ApplyDamage resets it to 1 before calling
	/// clean.
	/// </summary>
	[NonSerialized]
	public static int length = 1;

	public virtual void Start()
	{
		doDamage = false;
		directHit = false;
		// Replaces the constructor's 300 with the health chosen by WeaponDetails, so hitPoints
		// starts full.
		maxhitpoint = WeaponDetails.enemiesHealth();
		hitPoints = (int)maxhitpoint;
		knightAnimController = (KnightAnimController)((Component)this).GetComponentInChildren(typeof(KnightAnimController));
		head = false;
		player = GameObject.Find("hide idle2").transform;
		ekvariable = false;
		show = false;
		if (SceneLoader.isLowerDevice)
		{
			// On lower devices headt is the head bone found by its full path under player; Update
			// later zeroes its SphereCollider radius.
			headt = ((Component)player.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Neck/Bip01 Head")).transform;
		}
		if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult)
		{
			explodeDamage = CatapultLauncher.damage;
			// range is the distance at which splash damage falls to zero: 3 for the catapult,
			// otherwise 5.
			range = 3f;
		}
		else
		{
			range = 5f;
		}
	}

	public virtual void Update()
	{
		// While iss is set, from the start of waiting until its end, the head collider radius is
		// forced to 0 each frame.
		if (iss && !isEnemyHeli)
		{
			SphereCollider sphereCollider = ((Component)headt).GetComponent(typeof(SphereCollider)) as SphereCollider;
			sphereCollider.radius = 0f;
		}
		if (directHit)
		{
			// A zero explodeDamage means Start saw another weapon, so it is read again from the
			// current launcher.
			if (explodeDamage == 0)
			{
				if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult)
				{
					explodeDamage = CatapultLauncher.damage;
					range = 3f;
				}
				if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.SpearLauncher)
				{
					explodeDamage = SpearLauncher.damage;
					range = 3f;
				}
			}
			damage = explodeDamage;
			directHit = false;
			// Unit vector from the explosion to this object, passed through ApplyDamage to Die.
			Vector3 dir = (((Component)this).transform.position - global::explosion.pos).normalized;
			float factor = 2.2f;
			// 2.2 truncates to 2 when cast to int.
			ApplyDamage(damage, dir, (int)factor);
			doDamage = false;
		}
		else if (doDamage)
		{
			if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult)
			{
				explodeDamage = CatapultLauncher.damage;
				range = 3f;
			}
			if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.SpearLauncher)
			{
				explodeDamage = SpearLauncher.damage;
				range = 3f;
			}
			distance = Vector3.Distance(global::explosion.pos, ((Component)this).transform.position);
			// Full damage within 1 unit, then linear falloff to 0 at range. With range 3 at
			// distance 2 this is (3-2)/(3-1) = 0.5 of explodeDamage; with range 5 at distance 3 it
			// is (5-3)/(5-1) = 0.5.
			damage = ((!(distance > 1f)) ? explodeDamage : ((range - distance) / (range - 1f) * explodeDamage));
			// Past range the formula goes negative, so it is clamped to 0 and the call below is
			// skipped.
			damage = ((!(damage >= 0f)) ? 0 : damage);
			Vector3 dir2 = (((Component)this).transform.position - global::explosion.pos).normalized;
			float factor = 2.2f;
			if (damage > 0f)
			{
				ApplyDamage(damage, dir2, (int)factor);
			}
			doDamage = false;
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
		// Restores full health by truncating maxhitpoint to int.
		hitPoints = (int)maxhitpoint;
	}

	public virtual void ApplyDamage(float damage, Vector3 dir, int factor)
	{
		// Damage over 500 sets head, which stays set for this instance and is handed to Die.
		if (damage > 500f)
		{
			head = true;
		}
		if (hitPoints > 0)
		{
			((SoldierAnimController)((Component)((Component)this).transform).GetComponent(typeof(SoldierAnimController))).self_hit = true;
			// Damage is subtracted as a float and truncated: 300 - 100.7 gives 199.
			hitPoints = (int)(hitPoints - damage);
		}
		// Clearing alive below is what keeps a non-heli soldier from running this block twice; for
		// isEnemyHeli alive stays true.
		if ((float)hitPoints <= 0f && alive)
		{
			ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.Cavalry);
			// True once deathcount reaches length, meaning the shared array is full. For example,
			// with length 1 and one stored ragdoll, clean destroys it and reallocates one empty
			// slot.
			if (deathcount > length - 1 && !isEnemyHeli)
			{
				length = 1;
				clean();
			}
			// StartCoroutine runs waiting up to its first yield at once, so iss is already true
			// when this returns.
			StartCoroutine(waiting(dir, factor));
			if (!isEnemyHeli)
			{
				dead = false;
				alive = false;
			}
		}
	}

	/// <summary>
	/// Swaps this object for deadReplacement posed like it and using the same Mesh material, then
	/// removes the replacement after 3 seconds.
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
		// Waits about one frame before destroying the object, so the Update that zeroes the head
		// collider sees iss set.
		yield return new WaitForSeconds(Time.deltaTime);
		if (!isEnemyHeli)
		{
			iss = false;
			dead = true;
			UnityEngine.Object.Destroy(((Component)this).gameObject);
		}
	}

	/// <summary>
	/// Copies world position and rotation from src to dst, then recurses into each child of dst
	/// that has a same-named direct child under src; unmatched children keep their pose. Each
	/// visited Rigidbody gets gravity enabled.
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
		// Allocated on first use, sized by the current length.
		if (RuntimeServices.op_Equality((Array)ragdoll, (Array)null))
		{
			ragdoll = new GameObject[length];
		}
		// The slot is the class's deathcount, incremented after use. It must stay below
		// ragdoll.Length, which the clean() call in ApplyDamage keeps.
		ragdoll[deathcount++] = obj;
	}

	public virtual void SoundOfHit()
	{
		// Integer Random.Range excludes the upper bound, so any clip can be picked; hitsounds must
		// hold at least one clip.
		hitsource.clip = hitsounds[UnityEngine.Random.Range(0, hitsounds.Length)];
		if (!hitsource.isPlaying && SettingsLanlerio.isSound)
		{
			hitsource.Play();
		}
	}

	public virtual void initialize()
	{
		// Only replaces the array; the old entries are not destroyed here, which clean does before
		// calling this.
		ragdoll = null;
		ragdoll = new GameObject[length];
	}

	public virtual void clean()
	{
		// Copied because the loop decrements deathcount; when the array exists, deathcount ends at
		// 0.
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
