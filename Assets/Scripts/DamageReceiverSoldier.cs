/*
 * Tracks one enemy soldier's health, applies spear, knife, arrow and machine-gun damage, and hands
 * the soldier over to a ragdoll when its hit points run out. Update reads static hit flags and
 * positions set elsewhere (fireBack, doDamage, ArrowScript.hit, explosion.pos), marks this
 * soldier's group as hit, and turns spear explosions into damage with distance falloff. That
 * damage goes through ApplyDamage, which lowers hitPoints, awards coins and experience, and on
 * death starts the waiting coroutine that calls RagdoLLinstantiatorNEW.Die and destroys the
 * soldier. The static ragdoll array, deathcount and length are shared by every soldier, so stored
 * ragdolls can be cleared once the limit is reached. OnGUI draws a floating health bar above the
 * soldier.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
[RequireComponent(typeof(Rigidbody))]
public class DamageReceiverSoldier : MonoBehaviour
{


    // THIS SCRIPT TAKES THE DAMAGE AND TRANSFORMS TO RAGDOLL THE ENEMY AFTER DEATH //

    // Variable Declartion
    /* ========================== public variables ===================================== */
    public ArrowScript arrowScript;

    /// <summary>
    /// Current health, set in Start and reduced by ApplyDamage; it can go below zero until OnGUI
    /// clamps it to 0.
    /// </summary>
    public float hitPoints;
    public float detonationDelay = 3;
    public Transform explosion;
    /// <summary>
    /// Full health captured in Start; OnGUI divides hitPoints by it for the bar width, and
    /// setHitPoints restores it.
    /// </summary>
    public float maxhitpoint;
    public GameObject deadReplacement;																	//The dead version of the soldier that replaces the normal one
    /// <summary>
    /// True only in the short span inside waiting between Die and Destroy; Update zeroes the head
    /// sphere collider radius while it is set.
    /// </summary>
    public bool iss; //`if dead becomes true, it becomes true
    public Vector3 playerDir;
    public Transform player;
    /// <summary>
    /// Cleared on death for non-heli soldiers, so the death branch in ApplyDamage runs only once
    /// for them.
    /// </summary>
    public bool alive = true;// alive true, if not become false after death
    [System.NonSerialized]
    new public static bool stat;// to heli soldier manager
    public Transform headt; // enemy head transform
    /// <summary>
    /// Together with the static stat, lets OnGUI keep drawing the bar; OnGUI resets it and show to
    /// false when either is off while health is non-zero.
    /// </summary>
    public bool ekvariable = false;
    bool checkk = true; // to enemy, to calculate health ones 	
    public bool show = false;
    [System.NonSerialized]
    public static GameObject[] ragdoll;
    // instantiate of ragdoll For deletion
    [System.NonSerialized]
    public static int deathcount;
    [System.NonSerialized]
    public static bool isalive = true;// to player, we had used this for ondeath
    [System.NonSerialized]
    public static bool dead = true;// to garuda soldier, ondestroy
    [System.NonSerialized]
    public static int length = 1;
    // This is the DeathCount limit forRagDolls// if it becomes that value
    // it deletes from the first				
    [System.NonSerialized]
    public static bool deaddestroy;
    /// <summary>
    /// Set when a single hit exceeds 500 damage and passed to Die as the head flag.
    /// </summary>
    public bool head = false;

    /* ========================== sounds  ========================== */

    public AudioSource hitsource;
    public AudioClip[] hitsounds;
    public AudioClip[] deathsounds;

    /* ======================== health bar sprite ================================= */

    public Transform healthbar;
    public GameObject redbar, greenbar, blackbar;
    /* ============== if heliEnemy is there ======================== */
    public bool isEnemyHeli;

    /// <summary>
    /// Set by the first positive hit, so coins are awarded only when that very first hit is already
    /// lethal.
    /// </summary>
    bool onlyForOnce;
    /*=================================================================*/

    public virtual void  Start()
    {
        // doDamage and fireBack are static, so a new soldier's Start clears them for every
        // soldier.
        doDamage = false;
        directHit = false;
        fireBack = false;
        onlyForOnce = false;
        hitPoints = WeaponDetails.enemiesHealth();

        // Must follow the health lookup so the bar starts full.
        maxhitpoint = hitPoints;
        soldier_ai = ((soldier_ai_timing)(this.GetComponent(typeof(soldier_ai_timing))));
        // The scene must hold an object named KnightLevelController with a KnightHorseGenerator;
        // Update writes into its group_hit array.
        KHGenerator = GameObject.Find("KnightLevelController").GetComponent(typeof(KnightHorseGenerator)) as KnightHorseGenerator;// for various battle script
        
        head = false;
        player = GameObject.Find("hide idle2").transform;
        ekvariable = false;
        show = false;
        // headt is looked up under the player only on lower devices; otherwise it keeps its
        // Inspector value.
        if (SceneLoader.isLowerDevice)
            headt = player.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Neck/Bip01 Head").transform;// head position
        range = 3.0f;
    }

    /*============================= FIRE BACK	=====================================*/
    public virtual void  Update()
    {
        SphereCollider sphcol;
        if (iss && !isEnemyHeli)// if dead
        {
            sphcol = headt.GetComponent(typeof(SphereCollider)) as SphereCollider;// deactivate sph collider data

            // Runs every frame while iss is true, shrinking the head collider to nothing.
            sphcol.radius = 0f;
        }
        // for back need this

        if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.KNIFE)
        {
            if (fireBack)
            {
                // for soldier walking if any soldier near me we should hit soldier
                if (Vector3.Distance(DamageReceiverSoldier.hitPosition, this.transform.position) < 3.0f)
                {
                    Controller.hitSoldier = true;
                    KHGenerator.group_hit[((KnightSoldierWalk)this.gameObject.GetComponent(typeof(KnightSoldierWalk))).group_id] = true;
                }
                else if (Vector3.Distance(ArrowScript.hit.point, this.transform.position) < 7.0f)// for ArrowScript
                {
                    ((KnightSoldierWalk)this.gameObject.GetComponent(typeof(KnightSoldierWalk))).longRangeFlag_KSW = true;
                    Controller.hitSoldier = true;
                    KHGenerator.group_hit[((KnightSoldierWalk)this.gameObject.GetComponent(typeof(KnightSoldierWalk))).group_id] = true;
                }
                // A new wait coroutine starts on each frame fireBack stays true; the first to
                // finish after 0.3 s clears the static flags for all soldiers.
                StartCoroutine(wait());
            }
        }
        else if (ArrowScript.machineFire) // for machine gun
        {
            // The machine-gun branch marks the group as hit regardless of distance.
            KHGenerator.group_hit[((KnightSoldierWalk)this.gameObject.GetComponent(typeof(KnightSoldierWalk))).group_id] = true;

            // Within 2 units only hitSoldier is set; between 2 and 7 units the long-range flag is
            // set as well.
            if (Vector3.Distance(ArrowScript.hit.point, this.transform.position) < 2)
            {
                Controller.hitSoldier = true;
            }
            else if (Vector3.Distance(ArrowScript.hit.point, this.transform.position) < 7.0f)// for ArrowScript
            {
                ((KnightSoldierWalk)this.gameObject.GetComponent(typeof(KnightSoldierWalk))).longRangeFlag_KSW = true;
                Controller.hitSoldier = true;
            }
            StartCoroutine(wait());
        }
        /*==========================================================================*/
        // to spear do damage

        if (directHit)// for direct
        {
            explodeDamage = SpearLauncher.damage;
            damage = explodeDamage;
            directHit = false;
            Vector3 explosionDir = (this.transform.position - global::explosion.pos).normalized;
            // The int cast truncates 2.2 to 2 before ApplyDamage receives it.
            float explosionFactor = 2.2f;// for headshoot 
            ApplyDamage(damage, explosionDir, (int)explosionFactor);
            StartCoroutine(clearDoDamage());
        }
        else if (directHit == false && doDamage == true)
        {
            explodeDamage = SpearLauncher.damage;
            range = 2.0f;
            distance = Vector3.Distance(global::explosion.pos, this.transform.position);
            if (distance > 1)
            {
                // Linear falloff between 1 and 2 units: with explodeDamage 100 and distance 1.5,
                // damage is (2 - 1.5) / 1 * 100 = 50; at 2 units or more the result is zero or
                // negative.
                damage = (((range - distance) / (range - 1)) * (explodeDamage));
            }
            else
            {
                damage = explodeDamage;
            }
            // Negative falloff is clamped, and the check below skips ApplyDamage for zero.
            if (damage < 0)
            {
                damage = 0;
            }
            Vector3 explosionDir = (this.transform.position - global::explosion.pos).normalized;
            float explosionFactor = 2.2f;// for headshoot 
            if (damage > 0)
            {
                ApplyDamage(damage, explosionDir, (int)explosionFactor);
            }
            StartCoroutine(clearDoDamage());
        }
    }
    private IEnumerator clearDoDamage()
    {
        yield return new WaitForEndOfFrame();
        // WaitForEndOfFrame resumes after every Update of this frame, so all soldiers read the
        // static doDamage before it is reset.
        doDamage = false;
    }
    public virtual IEnumerator   wait()
    {
        yield return new WaitForSeconds(0.3f);
        ArrowScript.machineFire = false;
        fireBack = false;

    }

    /*==========================================================================*/



    public virtual void  ApplyDamage(damagePar myDam)
    {
        // The factor is truncated to int before the main overload runs.
        ApplyDamage(myDam.damage, myDam.dir, (int)myDam.factor);
    }

    public virtual void  getHealth(float damage)
    {
    }

    public virtual void  setlength(int i)
    {
        length = i;

    }
    public virtual void  setHitPoints(float dam)
    {
        // The argument is ignored; health is simply restored to full.
        hitPoints = maxhitpoint;
    }

    // Called every time the soldier has new damage applied to it
    // This is the actual Function where the soldier takes the damage

    public virtual void  ApplyDamage(float damage, Vector3 dir, int factor)	// here defined Apply Damage for bullet and Rocket
    {
        if (damage > 500)
        {
            head = true;
        }
        if (damage > 0)
        {

            if (hitPoints > 0)
            {
                // Coins are computed when this hit will bring health to zero or below, but only
                // before onlyForOnce has been set.
                if (hitPoints <= damage && !onlyForOnce)
                {
                    // score update needed code
                    ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.ENEMY, GlobalScript.episode, GlobalScript.level, 0);
                }
                onlyForOnce = true;

                soldier_ai.soldier_hit = true;
                // Soldiers with fewer than 2 waypoints, or when KnightHorseGenerator.overlap is
                // set, are told to stop and then walk again.
                if (((KnightSoldierWalk)this.gameObject.GetComponent(typeof(KnightSoldierWalk))).wayPointCount < 2 || KnightHorseGenerator.overlap)
                {
                    StartCoroutine(walkAfter());
                }
                // Health is not clamped here; OnGUI clamps it later.
                hitPoints = hitPoints - damage;
            }
            if (hitPoints <= 0 && alive)
            {
                // With length 1, the first death leaves deathcount at 0 and skips this; once a
                // ragdoll has been stored, the next death finds deathcount 1 > 0 and clears the
                // stored ragdolls before the new one is made in waiting.
                if (deathcount > length - 1 && !isEnemyHeli)
                {

                    length = 1;

                    clean();
                }
                ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.ENEMY);
                StartCoroutine(waiting(dir, factor));
                // Heli enemies keep alive true, so this branch can run again on later hits.
                if (!isEnemyHeli)
                {
                    dead = false;
                    alive = false;
                }
            }


        }

    }

    public virtual IEnumerator   walkAfter()
    {
        // Stops the soldier after 1 s, then sets it walking after another 1 s.
        yield return new WaitForSeconds(1.0f);
        soldier_ai.soldier_stop = true;
        yield return new WaitForSeconds(1.0f);
        soldier_ai.soldier_walk = true;




    }

    // Replaces the soldier with its dead version
    public virtual void  Detonate()
    {
        Vector3 dir = (this.transform.position - player.position).normalized;

        GameObject clone = Instantiate(deadReplacement, this.transform.position, this.transform.rotation) as GameObject;

        // Poses the dead copy like the living soldier by matching child transforms by name.
        CopyTransformsRecurse(this.transform, clone.gameObject.transform);
        clone.transform.Find("Mesh").GetComponent<Renderer>().material = this.gameObject.transform.Find("Mesh").GetComponent<Renderer>().material;
        Destroy(this.gameObject);
        // Unity defers Destroy to the end of the frame, so the next line can still read this
        // object's position; the clone lives 3 s.
        Destroy(clone.gameObject, 3.0f);
        clone.transform.position = this.transform.position;
    }

    public virtual IEnumerator   waiting(Vector3 dir, int fac)// before deestroy ragdoll and activation of ragdoll
    {
        // Turns on gravity before the ragdoll takes over.
        this.GetComponent<Rigidbody>().useGravity = true;

        if (!isEnemyHeli)
            iss = true;
        ((RagdoLLinstantiatorNEW)this.transform.GetComponent(typeof(RagdoLLinstantiatorNEW))).Die(dir, fac, head, isEnemyHeli);
        // Waits about one frame so Die's work runs while iss is still true.
        yield return new WaitForSeconds(Time.deltaTime);
        if (!isEnemyHeli)
        {
            iss = false;
            dead = true;
            Destroy(this.gameObject);
        }

    }

    public virtual void  OnGUI()
    {
        if (hitPoints < 0)
        {
            // Clamped here so the bar width below never goes negative.
            hitPoints = 0;
        }
        Vector3 teamHealth = Camera.main.WorldToScreenPoint(healthbar.position);
        // z below 0 means the point is behind the camera; beyond 200 units the bar is hidden.
        if (teamHealth.z < 0 || teamHealth.z > 200)// it is beyond certain distance ,so hide
            return;


        Vector2 grpPos = GUIUtility.ScreenToGUIPoint(new Vector2(teamHealth.x, teamHealth.y));
        if (show)
        {
            if ( health_green != null )
            GUI.DrawTexture(new Rect(grpPos.x - health_green.width / 2, Screen.height - grpPos.y - Screen.height / 40 - health_green.height / 2, (float)health_green.width * (hitPoints / maxhitpoint), (float)health_green.height), health_green);
            if ( health_black != null )
            GUI.DrawTexture(new Rect(grpPos.x - health_black.width / 2, Screen.height - grpPos.y - Screen.height / 40 - health_black.height / 2, (float) health_black.width, (float) health_black.height), health_black);
        }
        // The else belongs to the inner if, so at zero health nothing is drawn and the flags are
        // left unchanged.
        if (hitPoints != 0)
            if (ekvariable && stat)
            {
                if (!FirstAnimatorScript.Game_Pause)
                {
                    if ( health_green != null )
                    GUI.DrawTexture(new Rect(grpPos.x - health_green.width / 2, Screen.height - grpPos.y - Screen.height / 40 - health_green.height / 2, (float) health_green.width * (hitPoints / maxhitpoint), (float)health_green.height ), health_green);
                    if ( health_black != null )
                    GUI.DrawTexture(new Rect(grpPos.x - health_black.width / 2, Screen.height - grpPos.y - Screen.height / 40 - health_black.height / 2, (float)health_black.width, (float)health_black.height), health_black);
                }
            }
            else
            {
                ekvariable = false;
                show = false;
            }
    }


    public virtual void  CopyTransformsRecurse(Transform src, Transform dst) // used to create doubleRagdoll
    {
        // Gravity is switched on for every rigidbody found along the hierarchy.
        Rigidbody rb = dst.GetComponent<Rigidbody>();
        if (rb != null)
        {
            rb.useGravity = true;
        }

        dst.position = src.position;
        dst.rotation = src.rotation;
        // Walks the destination's children; a child with no same-named source child keeps its own
        // pose.
        foreach (Transform child in dst)
        {
            // Match the transform with the same name
            Transform curSrc = src.Find(child.name);
            if (curSrc)
            {
                CopyTransformsRecurse(curSrc, child);
            }
        }
    }

    public virtual void  setReference(GameObject obj)
    {
        if (ragdoll == null)
        {
            // Lazily sized to the current length; deathcount must stay below length or the write
            // below runs past the array's end.
            ragdoll = new GameObject[length];
        }
        ragdoll[deathcount++] = obj;
    }

    public virtual void  SoundOfHit()
    {
        // The int overload of Random.Range excludes the upper bound, so any clip index is valid;
        // the clip is swapped even when it doesn't play.
        hitsource.clip = hitsounds[Random.Range(0, hitsounds.Length)];
        if (!hitsource.isPlaying && SettingsLanlerio.isSound)
            hitsource.Play();

    }

    public virtual void  initialize()
    {
        ragdoll = null;
        ragdoll = new GameObject[length];
    }

    public virtual void  clean()
    {
        // deathcount is copied because the loop decrements it; afterwards it is back to zero.
        int count = deathcount;
        if (ragdoll != null)
        {
            for (int i = 0; i < count; i++)
            {
                Destroy(ragdoll[i]);
                deathcount--;
            }
        }
        // Reallocates the array at the current length, which ApplyDamage has just set to 1.
        initialize();
    }

    public virtual void  Main()
    {
    }
    /*============================== VARIOUS VARIABLES==================================  */
    private soldier_ai_timing soldier_ai;   /* TO TIME THE WALK OF SOLDIER */
    private Controller controller;          /* TO KNOW THE LOCATION OF REGENARATION POINT */
    public float damage = 0;
    [System.NonSerialized]
    new public static bool doDamage = false;// calculated damage to soldier
    public bool directHit = false;
    public float distance = 0.0f;
    private float range = 0.0f;
    public explosion explos;
    public float explodeDamage = 0.0f;
    private CatapultTriggerEnter catapultTriggerEnter;
    [System.NonSerialized]
    public static Vector3 hitPosition; /* VECTOR3 position USED TO KNOW THE POSITION OF HIT */
    [System.NonSerialized]
    public static bool fireBack;							    /* TO MAKES IT TRUE WHEN WE HIT IT USING KNIFE */
    public KnightHorseGenerator KHGenerator;
    public Texture2D health_green;
    public Texture2D health_black;
    /*=================================================================================== */				
}
