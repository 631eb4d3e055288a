/*
 * Tracks one knight's hit points and turns spear blasts, direct hits and calls from other scripts
 * into hit-point loss, the knight's death and the quest result screen. Start resets shared static
 * flags, reads the starting health, finds sibling controllers and creates a health bar that it
 * registers with the HUD. Update polls static flags set elsewhere each frame and starts the
 * ApplyDamage coroutine. That coroutine lowers hitPoints, runs the death bookkeeping once and
 * decides win or lose. OnGUI reads hitPoints to size, show or hide the bar, and OnDestroy hides
 * the bar.
 */
using UnityEngine;
using System.Collections;

/*
This script is used to apply damage. OnGUI is used to set up the health bar.
 */
[System.Serializable]
[RequireComponent(typeof(Rigidbody))]
public class KnightDamageReceiver : MonoBehaviour{
	
	private Controller controller;
	public  bool isEnemyHeli=false; //use this to check whether the prefab has been reated for helicopter or not
	bool onlyForOnce=false;
	public float scalefactor;
	private KnightAnimController knightAnimController;
	private HorseAnimController horseAnimController;
	private KnightHorseGenerator KHGenerator;
	public int heartshots;
	public AudioSource hitsource;
	public AudioClip[] hitsounds;
    public float _barX;
    public float _barY;
    public float _healthValueMultiplier;
    public float _barWidth;
    public GameObject _healthBarObj;
	public HealthBarForOthers _barRef;
	public Transform knight;
	public float explodeDamage;
	public float damageX;
	/// <summary>
	/// Static, so every receiver reads the same flag in its own Update during one frame.
	/// clearDoDamage clears it at the end of that frame, which lets one blast reach every knight
	/// once.
	/// </summary>
	public static new bool doDamage=false;
	public bool directHit=false;
	public float distance; 
	private float range;
	private CatapultTriggerEnter catapultTriggerEnter;
	public explosion explos;
	public float hitPoints;
	public bool check=false;
	public float detonationDelay = 3.0f;
	public Transform explosion;
	public float maxhitpoint;
	public ArrowScript arrowScript;
	public Vector3 playerDir ;
	public Transform player;
	public bool head =false;
	public bool iss=false;
	public Transform headt;
	public bool ekvariable = false;
	public bool show = false;
	public SpearExplosion spearExplosion;
	
	public static int deathcount = 0; 
	public static bool isalive = true;
	public static bool dead = true;
	public bool alive = true;
	public static bool stat;
	public static bool knightDead = false;
	public static bool deaddestroy = false;
	public static bool fireBack = false;
	public static Vector3 hitPosition;
	public AudioClip[] deathsounds;
	public Transform healthbar;
	private bool checkk=true;
	public GameObject redbar;
	public GameObject greenbar;
	public GameObject blackbar;
	public static int length = 1;

	public Texture2D health_green;
	public Texture2D health_black;
	

 	
 	// Use this for initialization
 	public void Start (){
 		doDamage=false;
 	 	directHit=false;
		explodeDamage= SpearLauncher.damage;
 		// A screen of 1280x720 is wider than 1024, so it gets 2; only screens at or under 1024x768
 		// get 1.
 		if(Screen.width>1024 || Screen.height>768)
 			scalefactor = 2;
 		else
 			scalefactor = 1;
		
 		
		hitPoints = WeaponDetails.enemiesHealth();
 		// maxhitpoint keeps the starting value so OnGUI can draw the bar as the fraction
 		// hitPoints/maxhitpoint.
 		maxhitpoint = hitPoints;
		
 		knightDead = false;
 		fireBack = false;
 		onlyForOnce = false;
		
		knightAnimController = (KnightAnimController) this.GetComponentInChildren(typeof(KnightAnimController));
		horseAnimController  = (HorseAnimController) this.GetComponent(typeof(HorseAnimController));
		
		controller=(Controller)this.transform.GetComponent(typeof(Controller));
		// The bar is a separate object added to the HUD's list; OnDestroy only deactivates it, so
		// it stays in that list.
		_healthBarObj = Instantiate(Resources.Load("HealthBarForOthers"))as GameObject;
		_barRef = _healthBarObj.GetComponent(typeof(HealthBarForOthers)) as HealthBarForOthers;
        HUD.instance._listOfBars.Add(_healthBarObj);        
		head = false;
		player = GameObject.Find("hide idle2").transform;
		ekvariable = false;
		show =false;
		KHGenerator = (KnightHorseGenerator) GameObject.Find("KnightLevelController").GetComponent(typeof(KnightHorseGenerator));
		
		// headt is only looked up on lower devices, and Update's iss branch reads it.
		if(SceneLoader.isLowerDevice)
			headt =  player.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Neck/Bip01 Head").transform;
 	}
	
	public void OnDestroy()
	{
		if (_healthBarObj != null)
		{
		 _healthBarObj.SetActive(false);
		}
	}
 	
 	// Update is called once per frame
 	public void Update (){
  		// Update checks in order: a direct hit first, then the shared blast flag, and the
  		// machine-fire check only when neither is set.
  		if(iss&&!isEnemyHeli)
 		{
 			SphereCollider cc= headt.GetComponent(typeof(SphereCollider)) as SphereCollider;	
 			cc.radius=0;
 		}
 		
		if(directHit)
		{
			if(explodeDamage==0)
				explodeDamage = SpearLauncher.damage;
			range=3.0f;
		 	// A direct hit deals the full explodeDamage whatever the distance.
		 	damageX= explodeDamage;
			directHit=false;
			Vector3 direction = (knight.position - global::explosion.pos).normalized;
			float factor = 2.2f;
			 // The factor 2.2 becomes 2 when cast to int.
			 StartCoroutine (ApplyDamage(damageX, direction, (int)factor));
			 StartCoroutine (clearDoDamage());
			}
		else if(!directHit && doDamage)
		{  
		    if(explodeDamage==0)
				explodeDamage = SpearLauncher.damage;
		    range=2.0f;
			distance= Vector3.Distance(global::explosion.pos,knight.position);
			// Blast falloff: full damage within 1 unit, then linear over range 2. With
			// explodeDamage 100, distance 1.5 gives (2-1.5)/2*100 = 25. Just past 1 unit the
			// damage drops to about half, and beyond 2 units it is negative, clamped to 0, so no
			// coroutine starts.
			if(distance<=1)
				damageX= explodeDamage;
			else
				damageX = ((range-distance)/range )* explodeDamage;
			
			if(damageX<0)
				damageX=0;  
			StartCoroutine (clearDoDamage());
			Vector3 direction = (knight.position - global::explosion.pos).normalized;
			float factor = 2.2f;
			if(damageX>0)
 				 StartCoroutine (ApplyDamage (damageX, direction, (int)factor));
		}
		
		else if ((ArrowScript.machineFire) && (Vector3.Distance (ArrowScript.hit.point, transform.position) < 3)) {

				// A machine hit within 3 units marks the horse hit, and waiting clears the static
				// flag, so the first receiver whose Update sees it takes it.
				controller.hitHorse = true;
				check = controller.hitHorse;
				waiting ();
		}
 	}
	private IEnumerator clearDoDamage (){
		// Waiting for the end of the frame lets every other receiver's Update read doDamage before
		// it is cleared.
		yield return new WaitForEndOfFrame();
		doDamage = false;
	}
	public void waiting (){
			ArrowScript.machineFire = false;
	}

	
 	//you can apply damage to an object by calling ApplyDamage on the object
 	public void ApplyDamage (damagePar myDam) {
		// Unpacks damagePar into the coroutine; the float factor is truncated to an int.
		StartCoroutine (ApplyDamage (myDam.damage, myDam.dir, (int)myDam.factor));
 		
	}
	
	
	public void getHealth (float damage){
	}
	
	public void setlength (int i){
	// length is static, so this sets it for every receiver.
	length = i;
	}
	
	
	public void setHitPoints (float dam){
		hitPoints = maxhitpoint;
	}
	
 	// el1 : damage, el2: Direction, el3 : factor
 	public IEnumerator ApplyDamage (float damage, Vector3 dir, int factor){
		
		// Damage only lands while hitPoints is above 0; later hits fall straight through to the
		// death block, which alive guards.
		if(hitPoints > 0){
			
			if(damage>0)
 				SoundOfHit();
 			
			// onlyForOnce turns true after the first hit of any size, so this kill coin is granted
			// only when the first hit is lethal. For example, 100 hit points and a 100 damage hit.
			if(hitPoints <= damage && (onlyForOnce==false))
			{
				ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.Kill_Enemy,GlobalScript.episode, GlobalScript.level,0.0f);
			}
			
			// A zero hit still counts as the first hit but does not flag the horse.
			if(damage!=0)
			{
			controller.hitHorse=true;
			controller.dont_run=true;
			}
			check=controller.hitHorse;
 			hitPoints = hitPoints - damage;
			onlyForOnce = true;
		}
		
 		// alive is cleared at the start of this block, before any result-screen wait, so it is
 		// what keeps the death bookkeeping to one run per knight.
 		if (hitPoints <= 0 && alive == true) {
 			alive = false;
			if(KHGenerator!=null)
			{
				// The generator's enemy count bounds the loop over controller.soldier, and each
				// live soldier is stopped from starting again.
				for(int i=0 ; i<KHGenerator.no_of_enemies ; i++)
					{
						if(controller.soldier[i]!=null)
							(controller.soldier[i].GetComponent(typeof(KnightSoldierWalk)) as KnightSoldierWalk).soldierStartAgain = false;
					}
 			}
 			
 			knightDead = true; 
			(transform.GetComponent(typeof(Controller)) as Controller).knightdead_cs = true;
 			horseAnimController.horseman_dead  = true;
			Destroy(horseAnimController.arrowOnScreen._targetArrowObj);
			horseAnimController.arrowOnScreen.enabled=false;
 			knightAnimController.horseman_dead = true;
			
			//increment the counter for total number of knights in a per episode.
			
			KnightHorseGenerator.totalKilledKnightsInTheScene += 1;
			KnightHorseGenerator.currentKnights -= 1;
			ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.Kill_Enemy);
			// checkk keeps the HUD kill count to one increase per receiver. In power and easy
			// modes every kill counts; in quest modes only a lung or heart shot counts, and the
			// lung flag is checked first.
			if(checkk)
			{
					if (PlayGameType.singlePlayGameType == SinglePlayGameType.KnightBowAndArrowPowerMode || PlayGameType.singlePlayGameType == SinglePlayGameType.AttackEasyMode) {
							HUD.deadCountHUD++;
							HUD.instance.UpdateKillsInsinglePlayer();
						checkk=false;
							
				
		
					}
			}

			if(PlayGameType.singlePlayGameType == SinglePlayGameType.QuestMode || PlayGameType.singlePlayGameType == SinglePlayGameType.QuestDamageMode)
 			{
				if(BowFireScript.isLungShot)
				{
					KnightHorseGenerator.lungCount += 1;
					if(checkk)
					{
						HUD.deadCountHUD++;
						HUD.instance.UpdateKillsInsinglePlayer();
						checkk=false;
					}
				}
				else if(BowFireScript.isHeartShot)
				{
					KnightHorseGenerator.heartCount += 1;
					if(checkk)
					{
						HUD.deadCountHUD++;
						HUD.instance.UpdateKillsInsinglePlayer();
						checkk=false;
					}
				}
				
			}
			
			if((PlayGameType.singlePlayGameType == SinglePlayGameType.QuestMode || PlayGameType.singlePlayGameType == SinglePlayGameType.QuestDamageMode))
 			{
				if(KnightHorseGenerator.currentKnights == 0)//All the horesemen are dead. Level Completed
 				{
					// Quest win needs every knight killed by a lung shot, or every one by a heart
					// shot. Three knights with 2 lung and 1 heart kills fall to the lose branch.
					if(KnightHorseGenerator.totalKnightsInTheScene == KnightHorseGenerator.lungCount)
					{
						GameOverScript.win = true;
						// Being a coroutine, the wait delays only the result screen; the game
						// keeps running meanwhile.
						yield return new WaitForSeconds(3.0f);
 						GameOverScript.gameOver = true;
 						GameOverScript.resultScreen = true;
						heartshots = BowFireScript.heartShots;
						ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.ResultScreenEnds);	
						ScoreSinglePlayer.MedalCalculate(GlobalScript.level, GlobalScript.episode,0);
						//Reset parameters meant for temp coin calculation
				 		ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.This_Will_Reset,GlobalScript.episode, GlobalScript.level,0.0f);
						//coin calculation according to accuracy in result screen
 						ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.LevelCompletedAccuracy,GlobalScript.episode, GlobalScript.level,GlobalScript.accuracyEnd);

					}
					else if(KnightHorseGenerator.totalKnightsInTheScene == KnightHorseGenerator.heartCount)
					{
						GameOverScript.win = true;
						yield return new WaitForSeconds(3.0f);
 						GameOverScript.gameOver = true;
 						GameOverScript.resultScreen = true;
						heartshots = BowFireScript.heartShots;
						ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.ResultScreenEnds);	
						ScoreSinglePlayer.MedalCalculate(GlobalScript.level, GlobalScript.episode,0);
						//Reset parameters meant for temp coin calculation
				 		ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.This_Will_Reset,GlobalScript.episode, GlobalScript.level,0.0f);
						//coin calculation according to accuracy in result screen
 						ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.LevelCompletedAccuracy,GlobalScript.episode, GlobalScript.level,GlobalScript.accuracyEnd);
					}
					else
					{
						GameOverScript.win = false;
						// A loss waits 2 seconds instead of 3 and awards campaign-lose experience
						// without medals or coins.
						yield return new WaitForSeconds(2.0f);
 						GameOverScript.gameOver = true;
 						GameOverScript.resultScreen = true;
						//Do not medal calculate
						ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.CampaignLose);	
						
					}
				}
			}
 			alive = false;
						yield break;
		}
 		
	}
 	

	public void SoundOfHit()
	{
		// Random.Range with ints excludes the upper bound, so any clip in the array can be picked.
		// A clip already playing is not cut off.
		hitsource.clip = hitsounds[Random.Range (0,hitsounds.Length)];
		
		if(!hitsource.isPlaying && SettingsLanlerio.isSound )
				hitsource.Play();
		
	}


 	public void OnGUI (){
		
		
		
		// Clamping to 0 keeps the bar fraction from going negative and sends a dead knight to the
		// hide branch.
		if (hitPoints <= 0)
			hitPoints = 0;

		if(HUD.reloadStarted)
			_healthBarObj.SetActive(false);
		else
		{
		_barRef._barPosition = healthbar;
 		if(hitPoints != 0 && horseAnimController.health_show)
		{
			// The bar appears only after this horse or a soldier was hit, or when ekvariable and
			// the static stat are both set. Otherwise those display flags are reset.
			if(((ekvariable == true && stat == true) || (Controller.hitSoldier || controller.hitHorse) ) && !HUD.reloadStarted)
			{
					if(!FirstAnimatorScript.Game_Pause)
					{
						// For example, 40 of 100 hit points gives 0.4. While paused the bar keeps
						// its last value.
						_healthValueMultiplier = float.Parse(hitPoints.ToString())/maxhitpoint;
							_healthBarObj.SetActive(true);
							_barRef._barValueMul = _healthValueMultiplier;
					}
					
			}
			else
			{		ekvariable = false;
					show = false;
					_healthBarObj.SetActive(false);
			}

		}
			else
			{
				_healthBarObj.SetActive(false);
			}
		}
	}
}
