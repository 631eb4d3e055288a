/*
 * Tracks one soldier's hit points, turns explosions and other damage into hit-point loss, and runs
 * the death sequence. In catapult games, setDirectHit or setDoDamage raise a flag that the next
 * Update turns into a damage amount and an ApplyDamage call; other callers use ApplyDamage
 * directly. ApplyDamage lowers hit points and updates scores and spawner counters. On the first
 * lethal hit it starts the waiting coroutine, which hands the body to RagdoLLinstantiatorNEW.Die
 * and, unless isEnemyHeli is set, destroys the soldier. OnGUI keeps a separately instantiated
 * health bar in step with the hit-point fraction, and static fields such as the ragdoll array are
 * shared by all soldiers.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
[RequireComponent(typeof(Rigidbody))]
public class SoldierDamageController: MonoBehaviour {
    /// <summary>
    /// Current hit points; Start sets them to maxhitpoint, ApplyDamage lowers them with truncation,
    /// and OnGUI clamps negatives to 0.
    /// </summary>
    public int hitPoints;
    public float detonationDelay = 3;
    public ArrowScript arrowScript;
    public explosion explos;
    public Transform explosion;
    /// <summary>
    /// Starting health from WeaponDetails.enemiesHealth(); setHitPoints restores it and the
    /// health-bar fraction divides by it.
    /// </summary>
    private int maxhitpoint ;
    /// <summary>
    /// Set true by the death coroutine for non-heli soldiers; while it is set, Update zeroes the
    /// radius of the SphereCollider on headt.
    /// </summary>
    public bool iss;
    

	public Vector3 playerDir;
	public Transform player;
    public static bool isalive = true;
	/// <summary>
	/// Static and shared by all soldiers: a non-heli death sets it false, and the death coroutine
	/// sets it true again after destroying the soldier.
	/// </summary>
	public static bool dead = true;
	/// <summary>
	/// Static request flag; in catapult games the first soldier whose Update runs turns it into
	/// SoldierGenerator.hitSoldier and clears it.
	/// </summary>
	public static bool fireBack = false;
	public GameObject deadReplacement;
	/// <summary>
	/// Shared by all soldiers. It holds the ragdolls spawned so far, is indexed by
	/// deathcount and is sized by length.
	/// </summary>
	public static GameObject[] ragdoll;
   	/// <summary>
   	/// Capacity used whenever ragdoll is allocated; ApplyDamage resets it to 1 before calling clean
   	/// once deathcount reaches it.
   	/// </summary>
   	public static int length = 1;
	/// <summary>
	/// Guards the death branch of ApplyDamage; it is only cleared for non-heli soldiers.
	/// </summary>
	public   bool alive = true;
	public static bool stat ;
	public Transform headt;
	public bool ekvariable ;
	/// <summary>
	/// Makes the HUD kill count rise at most once per soldier.
	/// </summary>
	private bool checkk = true;
	public  bool show;
	/// <summary>
	/// Number of positive-damage hits taken while alive; coins are awarded only when the killing
	/// hit is the first such hit.
	/// </summary>
	public int count;
	/// <summary>
	/// Static count of ragdolls stored through setReference, which is also the next free index in
	/// ragdoll.
	/// </summary>
	public static int deathcount;
	public static bool deaddestroy;
    /// <summary>
    /// Set when a single hit exceeds 500 damage, never in catapult games, and passed on to
    /// RagdoLLinstantiatorNEW.Die.
    /// </summary>
    public bool head = false;
    /*********sound**********/
    public AudioSource hitsource;
    public AudioClip[] hitsounds;
    public AudioClip[] deathsounds;
    /*********health bar **********/
	public Transform healthbar;
	public GameObject redbar;
	public GameObject greenbar;
	public GameObject blackbar;
    public Texture2D health_green;
    public Texture2D health_black;

    public bool isEnemyHeli = false;
    VSoldierAiTiming soldierAnimator;

    /// <summary>
    /// 2 on screens wider than 1024 or taller than 768, otherwise 1.
    /// </summary>
    public float scalefactor = 0;

    /********* health bar  ***************/
    public float _barX;
    public float _barY;
    public float _healthValueMultiplier;
    public float _barWidth;
    public GameObject _healthBarObj;
    public HealthBarForOthers _barRef;
    /********** end health bar ************/


    public ArrowOnScreen arrowOnScreen;

    //catapult game 
    public float explodeDamage = 0;
    /// <summary>
    /// Damage worked out for the current explosion in Update.
    /// </summary>
    public float damage = 0;
    public bool doDamage =false;
    public bool directHit = false;
    public float distance = 0;
    /// <summary>
    /// Splash radius; Start sets 3, but every splash evaluation in Update overwrites it with 4.5.
    /// </summary>
    float range = 0;
    CatapultTriggerEnter catapultTriggerEnter;
    //catapult
    public bool isGroupHitInOverlap = false;
    public float xGroupId = 0;
    SoldierGenerator generator;
    SoldierWalk walk;

    /// <summary>
    /// Looks up objects by the names "soldierGenerator" and "hide idle2", so the GetComponent and
    /// transform calls throw if either object is missing.
    /// </summary>
    public virtual void Start () {
        isGroupHitInOverlap = false;
        doDamage = false;
        directHit = false;
        GameObject temp = GameObject.Find("soldierGenerator") as GameObject;
        generator = temp.GetComponent(typeof(SoldierGenerator)) as SoldierGenerator;
        walk = GetComponent(typeof(SoldierWalk)) as SoldierWalk;
        maxhitpoint = WeaponDetails.enemiesHealth();
        hitPoints = maxhitpoint;
        soldierAnimator = GetComponent(typeof(VSoldierAiTiming)) as VSoldierAiTiming;

        /******** health bar *********/
        _healthBarObj = Instantiate(Resources.Load("HealthBarForOthers")) as GameObject;
        _barRef = _healthBarObj.GetComponent(typeof(HealthBarForOthers)) as HealthBarForOthers;
        HUD.instance._listOfBars.Add(_healthBarObj);
        /******** end health bar *************/
        head = false;
        if (Screen.width > 1024 || Screen.height > 768)
            scalefactor = 2;
        else
            scalefactor = 1;

        player = GameObject.Find("hide idle2").transform;


        ekvariable = false;
        show = false;

        // headt is only looked up on lower devices; elsewhere it keeps its assigned value, which
        // Update relies on once iss is set.
        if (SceneLoader.isLowerDevice)
            headt = player.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Neck/Bip01 Head").transform;
        // With the catapult weapon, the launcher's damage is taken now; Update also fills it in
        // lazily while it is still 0.
        if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.CATAPULT)
        {
            explodeDamage = CatapultLauncher.damage;
            range = 3;
        }
        

    }

    /// <summary>
    /// In catapult games, consumes the flags set by setDirectHit and setDoDamage; otherwise reacts
    /// to ArrowScript.machineFire.
    /// </summary>
    public virtual void Update() {
        if (iss && !isEnemyHeli)
        {
            SphereCollider headR = headt.GetComponent(typeof(SphereCollider)) as SphereCollider;
            headR.radius = 0;
        }
        if (PlayGameType.singlePlayGameType == SinglePlayGameType.CATAPULT)
        {
            if (fireBack)
            {
                SoldierGenerator.hitSoldier = true;
                fireBack = false;
            }
            // directHit takes priority over doDamage: a direct hit applies full damage and clears
            // both flags in the same frame.
            if (directHit)
            {
                if (explodeDamage == 0)
                    explodeDamage = CatapultLauncher.damage;

                damage = explodeDamage;
                directHit = false;
                // The push direction is mostly upward (0.8) with a small part (0.2) pointing away
                // from the explosion, and it is passed with factor 3.
                Vector3 temp1 = (0.2f * (transform.position - global::explosion.pos).normalized + 0.8f * Vector3.up);
                float temp2 = 3;
                ApplyDamage(damage, temp1, (int)temp2);
                SoldierGenerator.xTargetGroup = (GetComponent(typeof(SoldierWalk)) as SoldierWalk).group_id;
                doDamage = false;
            }
            else if (doDamage)
            {
                if (explodeDamage == 0)
                    explodeDamage = CatapultLauncher.damage;

                // The splash amount depends only on the straight-line distance from the shared
                // explosion position.
                distance = Vector3.Distance(global::explosion.pos, transform.position);
                range = 4.5f;
                if (distance <= 1)
                {
                    damage = explodeDamage;
                    SoldierGenerator.xTargetGroup = (GetComponent(typeof(SoldierWalk)) as SoldierWalk).group_id;
                }
                if (PlayGameType.singlePlayGameType == SinglePlayGameType.CATAPULT)
                {
                    // Falloff with range 4.5: within 5*4.5/9 = 2.5 units damage is full, from 2.5
                    // to 4.5 it is half, and beyond 4.5 it is none; for example, explodeDamage 100
                    // at distance 3 gives 50.
                    if (distance <= 5 * range / 9f)
                    {
                        damage = explodeDamage;
                        SoldierGenerator.xTargetGroup = (GetComponent(typeof(SoldierWalk)) as SoldierWalk).group_id;
                    }
                    if (distance > 5 * range / 9f && distance <= (range))
                    {
                        damage = explodeDamage / 2;
                        SoldierGenerator.xTargetGroup = (transform.root.gameObject.GetComponent(typeof(SoldierWalk)) as SoldierWalk).group_id;
                    }

                    if (distance > range)
                    {
                        damage = 0;
                    }
                }
                else
                {
                    damage = (range - distance) / (range - 1) * explodeDamage;
                }

                // Clamps the damage so a negative value never adds hit points.
                if (damage < 0)
                    damage = 0;

                doDamage = false;
                Vector3 temp1 = (0.2f * (transform.position - global::explosion.pos).normalized + 0.8f * Vector3.up);
                float temp2 = 3;
                // Zero damage skips ApplyDamage, so soldiers out of range keep their hit count and
                // hit state.
                if (damage > 0)
                    ApplyDamage(damage, temp1, (int)temp2);
            }
        }
        else if (ArrowScript.machineFire)
        {
            // A hit point within 7 units counts as a nearby hit; waiting() then clears the static
            // flag at once, so soldiers updated later in the same frame no longer see it.
            if (Vector3.Distance(ArrowScript.hit.point, transform.position) < 7)
                SoldierGenerator.hitSoldier = true;
            waiting();
        }
    }

    /// <summary>
    /// This synchronous overload only clears the shared machine-fire flag; the death coroutine of
    /// the same name is a separate method.
    /// </summary>
    public virtual void waiting()
    {
        ArrowScript.machineFire = false;


    }



  
    /// <summary>
    /// Forwards a damagePar, truncating its factor to int.
    /// </summary>
    public virtual void ApplyDamage(damagePar myDam) {

        ApplyDamage(myDam.damage, myDam.dir, (int)myDam.factor);


    }

    public virtual void getHealth(float damage)
    {


    }

    /// <summary>
    /// Sets the shared ragdoll capacity, which takes effect the next time ragdoll is allocated.
    /// </summary>
    public virtual void setlength(int i) {
        length = i;


    }

    /// <summary>
    /// Resets the soldier to full health; the dam argument is not used.
    /// </summary>
    public virtual void setHitPoints(float dam)
    {
        hitPoints = maxhitpoint;


    }



    /// <summary>
    /// Lowers hit points, flags the soldier as hit for animation and for the spawner, and on the
    /// first lethal hit updates scores and starts the death coroutine.
    /// </summary>
    public virtual void ApplyDamage(float damage, Vector3 dir, int factor) {

        if (damage > 500)
        {
            head = true;
        }
        if (PlayGameType.singlePlayGameType == SinglePlayGameType.CATAPULT)
            head = false;

        // Once hitPoints is 0 or less, later hits cause no further loss and no hit reaction.
        if (hitPoints > 0)
        {
            if (damage > 0)
                count = count + 1;

            soldierAnimator.is_hit = true;
            GetComponent<SoldierWalk>().soldierStartAgain = false;
            SoldierGenerator.hitSoldier = true;
            isGroupHitInOverlap = true;
            // The cast truncates toward zero: 100 hit points minus 99.5 damage gives 0, which
            // counts as a kill below.
            hitPoints = (int)(hitPoints - damage);
        }
        if ((float)hitPoints <= (float)0 && alive)
        {
            // walk.once ensures generator.crossedSoldier rises only once per soldier.
            if (walk.once)
            {
                walk.once = false;
                generator.crossedSoldier++;
            }
            // Coins are given only for a one-hit kill; for example, a first hit of 150 against 100
            // hit points leaves count at 1.
            if (count == 1)
                ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.SOLDIER, GlobalScript.episode, GlobalScript.level, 0);
            SoldierGenerator.totalKilledSoldiersInTheScene++;
            SoldierGenerator.soldierCount++;
            ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.SOLDIER);

            soldierAnimator.died = true;
            arrowOnScreen.show_pointer = false;
            // When the shared ragdoll array is full (deathcount has reached length), the stored
            // ragdolls are destroyed and the array is reallocated with one slot.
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
    /// Swaps the soldier for a deadReplacement copy posed like it and wearing its Mesh material;
    /// the soldier is removed at once and the copy after 3 seconds.
    /// </summary>
    public virtual void Detonate() {
        Vector3 body_dir = (transform.position - player.position).normalized;

        GameObject dead_body = (GameObject)Instantiate(deadReplacement, transform.position, transform.rotation);
        CopyTransformsRecurse(transform, dead_body.gameObject.transform) ;
        dead_body.transform.Find("Mesh").GetComponent<Renderer>().material = gameObject.transform.Find("Mesh").GetComponent<Renderer>().material;
        // Destroy takes effect at the end of the frame, so transform.position can still be read on
        // the next lines.
        Destroy(gameObject);


        Destroy(dead_body.gameObject, 3);
        dead_body.transform.position = transform.position;

    }



    /// <summary>
    /// This death coroutine enables gravity, counts the kill in the HUD once, hands off to
    /// RagdoLLinstantiatorNEW.Die and waits about one frame; non-heli soldiers are then destroyed.
    /// </summary>
    public virtual IEnumerator waiting(Vector3 dir, int fac) {
		GetComponent<Rigidbody>().useGravity = true;
        if (!isEnemyHeli)
        {
            if (checkk)
            {

                HUD.deadCountHUD++;
                HUD.instance.UpdateKillsInsinglePlayer();
                checkk = false;
            }
            // While iss is set, Update zeroes the head collider radius until the soldier is
            // destroyed.
            iss = true;
        }

        ((RagdoLLinstantiatorNEW)transform.GetComponent(typeof(RagdoLLinstantiatorNEW))).Die(dir, fac, head, isEnemyHeli);

        // Waits for the previous frame's duration, roughly one frame, between Die and destruction.
        yield return new WaitForSeconds(Time.deltaTime);

        if (!isEnemyHeli)
        {
            iss = false;
            dead = true;
            Destroy(gameObject);
        }
    }
        


    /// <summary>
    /// Keeps this soldier's health-bar object in step: hidden during reload outside catapult games,
    /// shown with the hit-point fraction when allowed, hidden otherwise, and destroyed at zero hit
    /// points.
    /// </summary>
    public virtual void OnGUI()
    {

        if (hitPoints <= 0)
            hitPoints = 0;
        if (HUD.reloadStarted && PlayGameType.singlePlayGameType != SinglePlayGameType.CATAPULT)
        {
            _healthBarObj.SetActive(false);
            return;
        }

        /********** health bar ***********/

        _barRef._barPosition = healthbar;
        /******** end health bar ***********/

        if (hitPoints != 0)
            if (ekvariable && stat && !GameOverScript.gameOver && !rotatespine.died || SoldierGenerator.show_healthbar && !GameOverScript.gameOver)
            {
                // This block runs when hitPoints is nonzero and either ekvariable, stat, no game
                // over and not rotatespine.died all hold, or SoldierGenerator.show_healthbar is
                // set without game over, because && binds tighter than ||; while Game_Pause is
                // set, the bar keeps its last state.
                if (!FirstAnimatorScript.Game_Pause)
                {
                    // Parsing the string converts the int hit points to float; for example, 40 of
                    // 100 gives a fill of 0.4.
                    _healthValueMultiplier = System.Single.Parse(hitPoints.ToString()) / maxhitpoint;
                    _healthBarObj.SetActive(true);
                    _barRef._barValueMul = _healthValueMultiplier;
                }


            }
            else {
                // Otherwise the display flags are reset and the bar is hidden.
                ekvariable = false;

                show = false;

                _healthBarObj.SetActive(false);

            }
        else
        {
            // At zero hit points the bar object is destroyed rather than hidden.
            Destroy(_healthBarObj);
        }
    }

    // Copy the positions and rotations in src's hierarchy onto the matching
    // transforms in dst, src and dst should have the same hierarchy
    public virtual void CopyTransformsRecurse(Transform src, Transform dst){
        // Enables gravity on any Rigidbody found on each visited destination transform.
        Rigidbody rrr = dst.GetComponent<Rigidbody>();
        if (rrr != null)
            rrr.useGravity = true;
       
        dst.position = src.position;
        dst.rotation = src.rotation;
        
        // Children of dst with no same-named child in src are left unchanged, along with their
        // subtrees.
        foreach(Transform child in dst) {
          // Match the transform with the same name - simple but error prone
          Transform curSrc = src.Find(child.name);
          if(curSrc)
            CopyTransformsRecurse(curSrc, child);
        }
    }

    /// <summary>
    /// Stores a ragdoll at index deathcount and advances it. The array is allocated with length
    /// slots on first use, so deathcount must stay below length; ApplyDamage calls clean once it
    /// reaches length.
    /// </summary>
    public virtual void setReference(GameObject obj) {
        if (ragdoll == null)
            ragdoll = new GameObject[length];
        ragdoll[deathcount++] = obj;


    }

    public virtual void SoundOfHit() {

        // The integer Random.Range excludes its upper bound, so any clip can be picked; hitsounds
        // must not be empty.
        hitsource.clip = hitsounds[Random.Range(0, hitsounds.Length)];
        // A clip that is already playing is not restarted, and playback also depends on
        // SettingsLanlerio.isSound.
        if (!hitsource.isPlaying)
        {
            if (SettingsLanlerio.isSound)
                hitsource.Play();
        }

    }

	/// <summary>
	/// Hides the bar when the soldier goes away; the bar object itself is not destroyed here.
	/// </summary>
	public virtual void OnDestroy()
    {
        if (_healthBarObj != null)
            _healthBarObj.SetActive(false);
	}

	/// <summary>
	/// Drops the old array and allocates a fresh one of the current length; the stored objects
	/// themselves are not destroyed here.
	/// </summary>
	public virtual void initialize() { 
		ragdoll = null;
		ragdoll = new GameObject[length];
	}
	
	public virtual void clean() {
		// This local copy of deathcount shadows the static length and keeps the loop bound fixed
		// while deathcount counts down to zero.
		int length = deathcount;
		if (!object.ReferenceEquals(ragdoll , null)){
			for (int i = 0; i < length ; i++){
				Destroy(ragdoll[i]);
				deathcount--;
			}
		}
		// When ragdoll was non-null, deathcount is back to 0 here, so the fresh array is filled
		// from index 0.
		initialize();
	}

    /// <summary>
    /// The flag is read by the next catapult Update, which applies full explodeDamage regardless of
    /// distance.
    /// </summary>
    public virtual void setDirectHit()
    {
        directHit = true;
    }
    /// <summary>
    /// The flag is read by the next catapult Update, which scales the damage by distance from the
    /// explosion.
    /// </summary>
    public virtual void setDoDamage()
    {
        doDamage = true;

    }

}
