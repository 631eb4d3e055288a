/*
 * Tracks hit points for a mounted knight and drives its hit and death reactions. Start finds the
 * VkHorseGenerator object and the horse and rider controllers, then creates a showHealth object
 * and a health-bar instance. ApplyDamage records the hit group, plays a hit sound, triggers horse
 * and rider hit animations and lowers hit points. On the first lethal hit it marks the rider dead
 * and updates scores, spawner counters and the HUD kill count, without destroying anything. OnGUI
 * mirrors the hit-point fraction on the bar while horseAnimController.health_show allows it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
[RequireComponent(typeof(Rigidbody))]
public class VkDamageReceiver: MonoBehaviour {
    public int hitPoints;
	/// <summary>
	/// Copied from VkHorseGeneratorLatest.hitHorse during a hit, right after ApplyDamage has set
	/// that flag true.
	/// </summary>
	public bool check;
    public float detonationDelay = 3;
    public ArrowScript arrowScript;
    public Transform explosion;
    private int maxhitpoint ;
    public bool iss;
    

	public Vector3 playerDir;
	public Transform player;
    public static bool isalive = true;
	public static bool dead = true;
   	public static int length = 1;
	/// <summary>
	/// Cleared on the first lethal hit, so the death branch of ApplyDamage runs once.
	/// </summary>
	public   bool alive = true;
	public static bool stat ;
	public Transform headt;
	public bool ekvariable ;
	private bool checkk = true;
	public  bool show;
	public static int deathcount;
	public static bool deaddestroy;
    public bool head = false;
    public GameObject showHealth;
    public AudioClip[] deathsounds;
	public Transform healthbar;
	public GameObject redbar;
	public GameObject greenbar;
	public GameObject blackbar;
    public bool isEnemyHeli = false;
    VkSoldierAnimController knightAnimController;
    VkHorseAnimController horseAnimController;

    public float scalefactor = 0;

    /*********sound**********/
    public AudioSource hitsource;
    public AudioClip[] hitsounds;
    /********* health bar  ***************/
    public float _barX;
    public float _barY;
    public float _healthValueMultiplier;
    public float _barWidth;
    public GameObject _healthBarObj;
    public HealthBarForOthers _barRef;
    /********** end health bar ************/

    public int count = 0;

    VkHorseGeneratorLatest generator;
    VkHorseController walk;
    public Texture2D health_green;
    public Texture2D health_black;

    /// <summary>
    /// Looks up objects by the names "VkHorseGenerator" and "hide idle2", so the calls on them
    /// throw if either object is missing.
    /// </summary>
    public virtual void Start () {
        GameObject temp = GameObject.Find ("VkHorseGenerator") as GameObject;
		generator = temp.GetComponent(typeof(VkHorseGeneratorLatest)) as VkHorseGeneratorLatest;
		walk = GetComponent(typeof(VkHorseController)) as VkHorseController;
        count = 0;
        maxhitpoint = WeaponDetails.enemiesHealth();
        hitPoints = maxhitpoint;
        // The rider controller is taken from a child, while the horse controller sits on this
        // object.
        knightAnimController = GetComponentInChildren(typeof(VkSoldierAnimController)) as VkSoldierAnimController;
        horseAnimController = GetComponent(typeof(VkHorseAnimController)) as VkHorseAnimController;
        // showHealth is placed at and parented to this object, so it follows it.
        showHealth = Instantiate(Resources.Load("showHealth")) as GameObject;
        showHealth.transform.position = gameObject.transform.position;
        showHealth.transform.parent = gameObject.transform;

        /******** health bar *********/
        _healthBarObj = Instantiate(Resources.Load("HealthBarForOthers")) as GameObject;
        _barRef = _healthBarObj.GetComponent(typeof(HealthBarForOthers)) as HealthBarForOthers;
        HUD.instance._listOfBars.Add(_healthBarObj);
        /******** end health bar *************/

        if (Screen.width > 1024 || Screen.height > 768)
			scalefactor = 2;
		else
			scalefactor = 1;
	
        head = false;

        player = GameObject.Find("hide idle2").transform;
        ekvariable = false;
		show = false;
        // headt is only looked up on lower devices; elsewhere it keeps its assigned value, which
        // Update relies on once iss is set.
        if (SceneLoader.isLowerDevice)
            headt = player.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Neck/Bip01 Head").transform;

        }

    public virtual void Update() {
		if (iss && !isEnemyHeli)
        {
			SphereCollider headR = headt.GetComponent(typeof(SphereCollider)) as SphereCollider;
			headR.radius = 0;
        }
       
        // Each receiver starts another waiting coroutine on every frame the flag stays set; the
        // first of those coroutines clears the flag 0.2 seconds later.
        if (ArrowScript.machineFire) { 
            // A hit point within 7 units of this knight counts as a ground hit near it.
            if(Vector3.Distance(ArrowScript.hit.point, transform.position) < 7)
                VkHorseGeneratorLatest.isGroundHit = true;
			StartCoroutine(waiting());
		}
	}
    public virtual IEnumerator waiting(){
		yield return new WaitForSeconds(0.2f);
		ArrowScript.machineFire = false;
	}

    public virtual void ApplyDamage(damagePar myDam) {

        // Forwards a damagePar, truncating its factor to int.
        ApplyDamage(myDam.damage, myDam.dir, (int)myDam.factor);

	}
    public virtual void setlength(int i) {
		length = i;

	}
    /// <summary>
    /// Resets the knight to full health; the dam argument is not used.
    /// </summary>
    public virtual void setHitPoints(float dam) {
		hitPoints = maxhitpoint;

	}

    /// <summary>
    /// Every call, even with zero damage or after death, records the group, plays a hit sound and
    /// sets hitHorse; only the hit-point loss and death handling depend on remaining health.
    /// </summary>
    public virtual void ApplyDamage(float damage, Vector3 dir, int factor) {
		
		VkHorseGeneratorLatest.hitOnGroup = (GetComponent(typeof(VkHorseController)) as VkHorseController).group_id;
        if (damage > 500)
        { 
            head = true;
        }
        SoundOfHit();
		VkHorseGeneratorLatest.hitHorse = true;
		// While health_show is false, OnGUI keeps the bar hidden.
		horseAnimController.health_show = false;
		// The horse reacts only while the rider lives, and the rider's own hit animation also
		// needs positive damage.
		if(!horseAnimController.horseman_dead){
	        horseAnimController.h_hit = true ;
			if(damage > 0)
				knightAnimController.horseman_hit = true ;
        }
		

        if (hitPoints > 0)
        {

            // count rises on every hit while alive, zero damage included, so the one-hit coin
            // needs the killing hit to be the first hit of any kind.
            count = count + 1;

            check = VkHorseGeneratorLatest.hitHorse;
           
           // The cast truncates toward zero: 100 hit points minus 99.5 damage leaves 0, which
           // counts as a kill below.
           hitPoints = (int)(hitPoints - damage);

        }

        if ((float)hitPoints <= (float)0 && alive)
        {
			if (walk.once) {
	            walk.once = false;
	            generator.crossedSoldier++;
	        }
			if(count == 1)
                 ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.SOLDIER, GlobalScript.episode, GlobalScript.level, 0);
            alive = false;
            knightAnimController.horseman_dead = true;
			VkHorseGeneratorLatest.totalKilledKnightsInTheScene++; 
			knightAnimController.died = true;
            ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.SOLDIER);
  			// The HUD kill count is raised here directly, since knights have no death coroutine.
  			HUD.deadCountHUD ++ ;
            HUD.instance.UpdateKillsInsinglePlayer();
        }

    }

    public virtual void SoundOfHit() {
        // The integer Random.Range excludes its upper bound; hitsounds must not be empty.
        hitsource.clip = hitsounds[Random.Range(0, hitsounds.Length)];
        if (!hitsource.isPlaying)
        {
            if (SettingsLanlerio.isSound)
                hitsource.Play();
        }
    }

/// <summary>
/// Any reload hides the bar, and the null check covers a bar that is already destroyed.
/// </summary>
public virtual void OnGUI()
    {
        if (HUD.reloadStarted)
        {
            if (_healthBarObj != null)
                _healthBarObj.SetActive(false);
            return;
        }
        if (hitPoints <= 0) 
			hitPoints = 0;
		/********** health bar ***********/
		
		_barRef._barPosition = healthbar;
		/******** end health bar ***********/

        if (hitPoints !=0)
            if(ekvariable && stat &&  horseAnimController.health_show){
                // The bar is shown only when hitPoints is nonzero and ekvariable, stat and
                // horseAnimController.health_show all hold; during Game_Pause it keeps its last
                // state.
                if (!FirstAnimatorScript.Game_Pause)
                {
			// Parsing the string converts the int hit points to float; for example, 25 of 100
			// gives a fill of 0.25.
			_healthValueMultiplier = System.Single.Parse(hitPoints.ToString())/maxhitpoint;
			_healthBarObj.SetActive(true);
			((HealthBarForOthers)(_healthBarObj.GetComponent(typeof(HealthBarForOthers)))) ._barValueMul = _healthValueMultiplier;
			}

            }
        else{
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
}
