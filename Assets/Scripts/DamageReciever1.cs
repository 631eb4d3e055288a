/*
 * Holds the local player's health and shield, turns incoming hits into losses, HUD updates, a
 * screen flash and sounds, and runs the death sequence at zero. Start loads health from
 * gunconfiguration.Health_Arm, makes it the maximum and pushes both to the HUD, so it must run
 * before any hit. ApplyDamage drains shield before health and clamps through TakeHealthHit. In a
 * match against another player it also sends the new value through SendHealth. Update fades the
 * flash through timer1, drives the low-health effects, starts the power-up timer and applies
 * elixir refills flagged by HUD.availed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class DamageReciever1 : MonoBehaviour 
{


	public float hitPoints = 100;
	private float hitpointleft;
	
	public float maxhitpoint = 50.0f;
	
	private float detonationDelay = 0.0f;
	public Transform explosion;
    private Transform deadReplacement;
    private Transform shoulder;
	public AudioSource hitsource;
	 public AudioClip[] hitsounds;
	 public AudioSource arrowHitSource;
    public float shieldpoints;
    private static bool onehealth = false;

    
    public GameObject hit;
	public float timer1;
    public float powerUpTime;
    public Texture2D hitwindow;
    public bool hitbool;
    private GUITexture obj;
    public Vector3 deathPos;
	 public ShooterGameCamera ShooterCamera;

    private CameraOnDie cameraOnDie;

    private float damageChange;
    /// <summary>
    /// Counts ApplyDamage calls that are not blocked by the power-up, including calls that arrive
    /// after death.
    /// </summary>
    public static int hitcount;
    /// <summary>
    /// While true, every hit is ignored; Update starts powerUpTimer once per activation, guarded by
    /// once.
    /// </summary>
    public bool power;
    public bool once;

    private FirstAnimatorScript firstAnimScriptRef;
    
    void Start( ) {
        // Clears the shared match-end flags; Update returns early for as long as gameOverMulti is
        // set.
        WonMultiPlayer.gameOverMulti = false;
        WonMultiPlayer.playerLeft = false;
        once = true;
	if (SceneLoader.isLowerDevice) {
			damageChange = 1;
			hitwindow = null;
		} else {
			// Both branches take full damage and differ only in whether the flash texture is
			// loaded.
			damageChange = 1f;
			hitwindow = Resources.Load("hit")as Texture2D;
		}
			hitcount = 0;
        ShooterCamera = Camera.main.transform.parent.gameObject.GetComponent<ShooterGameCamera>();
        cameraOnDie = ShooterCamera.gameObject.GetComponent<CameraOnDie>();

        firstAnimScriptRef = transform.GetComponent<FirstAnimatorScript>();

		hitsource = transform.Find("hitsound").GetComponent<AudioSource>();
        timer1 = 1f;
        hitbool = true;
        onehealth = false;
        // Both branches start the shield empty; SetShield can add shield later.
        if (GlobalScript.currentArmor == -1)
        {
            shieldpoints = 0;
        }
        else
        {
            shieldpoints = 0;
        }

        hitPoints = gunconfiguration.Health_Arm;
        Debug.Log("health player" +hitPoints);

        detonationDelay = 0.0f;
        maxhitpoint = hitPoints;
        HUD.setMaxHealth((int)hitPoints);
        HUD.sethealth(hitPoints);

        if (HUD.instance != null)
        {
            if(BIOMenu.gameType == GameType.SinglePlayer)
            HUD.instance.UpdateHealthinSingleplayer();
            else if(BIOMenu.gameType == GameType.MultiPlayer)
            HUD.instance.UpdateHealthOfPlayerInMulti();
        }
        enemy_ji.killsPlayer = 0;
    }
   
	void Update(){

        // A match end stops everything here, even a pending power-up start. Plain game over
        // returns only after the power-up check below.
        if (WonMultiPlayer.gameOverMulti)
            return;

        if(power && once)
        {
            Debug.Log("coroutine called");
            once = false;

            StartCoroutine("powerUpTimer");
        }
        
        if (GameOverScript.gameOver)
            return;
       

        // Single player only: under 10% of maxhitpoint (e.g. under 15 of 150) the warning sound
        // and camera effects turn on once, guarded by OnetimeHealthSound; back at or above 10%
        // they turn off and music restarts if enabled.
        if (ShooterCamera.iPadG && BIOMenu.gameType == GameType.SinglePlayer)
        {
            if (hitPoints < maxhitpoint * 0.1f)      // 10 % 
            {
                if (!ShooterCamera.OnetimeHealthSound)
                {
                    ShooterCamera.soundScript.StopMusic();
                    ShooterCamera.soundScript.PlaySound(0);
                    ShooterCamera.effectScript.enabled = true;
                    ShooterCamera.motionScript.enabled = true;
                    ShooterCamera.OnetimeHealthSound = true;
                }
            }
            else
            {
                if (ShooterCamera.OnetimeHealthSound)
                {
                    ShooterCamera.OnetimeHealthSound = false;
                    ShooterCamera.effectScript.enabled = false;
                    ShooterCamera.motionScript.enabled = false;
                    ShooterCamera.soundScript.Stop(0);


                    if (SettingsLanlerio.isMusic)
                    {
                        ShooterCamera.soundScript.StartMusic();
                    }


                }
            }

			if (FirstAnimatorScript.dievar) {				
                transform.eulerAngles = new Vector3 (20f, ShooterGameCamera.tangleH, transform.eulerAngles.z);
			}
		
		}

        // ApplyDamage sets timer1 to 0, and it then climbs 0.03 per frame. After 34 frames it
        // passes 1, by which point the flash, drawn with alpha 1 - timer1, has faded out.
        if (!hitbool)
        {
            timer1 += 0.03f;
        }
        if(timer1 > 1)
        hitbool = true;

        // An elixir refills health to maxhitpoint; clearing the flag limits it to one refill per
        // use.
        if (HUD.availed)
        {
            HUD.instance.UpdateHealthinSingleplayerOnElixir();
            SetHealth();

            HUD.availed = false;
        }
		
			
    }



    /// <summary>A hit that reaches health: the hit reaction, then the level's floor and zero.</summary>
    void TakeHealthHit()
    {
        if (!HUD.isgrenade)
        {
            firstAnimScriptRef.is_hit = true;
        }

        //If dropped below zero, set hitPoints to zero

        if (GlobalScript.level == 1 || GlobalScript.level == 2)
        {
            // Clamp with a minimum of 20 lifts any lower value to 20, so on levels 1 and 2 health
            // stops there and the zero check below never fires.
            hitPoints = Mathf.Clamp(hitPoints, 20, hitPoints);
        }


        if (hitPoints <= 0f)
        {
            hitPoints = 0f;

        }
    }

    /// <summary>In a match against a player, sends the new health to the others.</summary>
    void SendHealth()
    {
        // Skipped against AI bots; the value is sent under the key "Hl" in a Photon hashtable.
        if (!GlobalScript.isAIBot && GlobalScript.ismultiplayerEnemy)
        {
            ExitGames.Client.Photon.Hashtable Hp = new ExitGames.Client.Photon.Hashtable();
            Hp.Add("Hl", hitPoints);
            Debug.Log("<color=yellow>sending</color>");
            usePhoton.instance.GameInstance.PlayerLocal.SendHealthInGame(Hp);
        }
    }

    public void ApplyDamage(float damage)// put a impact script on the arrow with his function
    {
        // While powered up the hit is dropped before it is counted.
        if (power)
            return;


         hitcount++;
        Debug.Log("<color=yellow>damage received </color>" + damage);
        
            // When dead or at game over, timer1 = 1 hides the flash and the hit is dropped.
            if (hitPoints <= 0 || GameOverScript.gameOver)      // GameoverScript.gameOver added
        {
                timer1 = 1f;
                return;
        }

            // Shield takes the whole hit when it can; otherwise a shield of at least one whole
            // point absorbs what it has, e.g. shield 20 and a 30 hit cost 10 health. A shield
            // under 1 falls through to the branches below and is left as it is.
            if (shieldpoints - damage * damageChange >= 0)
            {
                shieldpoints -= damage * damageChange;
                firstAnimScriptRef.is_hit = true;
                HUD.setshield(shieldpoints);
            }
            else if ((int)shieldpoints > 0)
            {
                hitPoints -= damage * damageChange - shieldpoints;
                shieldpoints = 0;
                TakeHealthHit();
                HUD.setshield(shieldpoints);
                HUD.sethealth(hitPoints);
                SendHealth();
	        }
            else if(GlobalScript.isTutorial)
            {
                Debug.Log("differenece****" + (hitPoints - damage));
                    if(hitPoints - damage >= maxhitpoint * 0.1f)
                    {
                        if (hitPoints > 10)
                        {
                            hitPoints -= damage * damageChange;
                        }
                        else
                        {
                            hitPoints -= damage * damageChange * 0.5f;
                        }
                    }

				   HUD.sethealth(Mathf.Ceil(hitPoints));
            }
            else
            {
                // At 10 health or less each hit is halved: 8 health and a 6 hit leave 5.
                if (hitPoints > 10)
                {
                    hitPoints -= damage * damageChange;
                }

                else
                {
                    hitPoints -= damage * damageChange * 0.5f;
                }

                TakeHealthHit();

                // Shows health rounded up, e.g. 42.3 as 43.
                HUD.sethealth(Mathf.Ceil(hitPoints));// Ceil function made to round up to the next integer value.

                SendHealth();
            }

            
        
        Debug.Log("<color=yellow>hitpoints left </color>"+hitPoints);

         if (BIOMenu.gameType == GameType.SinglePlayer)
            {
                HUD.instance.UpdateHealthinSingleplayer();
            }
            else if (BIOMenu.gameType == GameType.MultiPlayer)
            {
                HUD.instance.UpdateHealthOfPlayerInMulti();
            }

        // Every hit that reaches this point restarts the flash and plays the impact sound,
        // including hits the shield absorbed.
        timer1 = 0;
        arrowHitSource.Play();
        hitbool = false;
        StartCoroutine("SoundOfHit");

        // Die if object runs out of hitPoints
        if (hitPoints <= 0f){
            rotatespine.died = true;

            transform.eulerAngles = new Vector3(5f, ShooterGameCamera.tangleH, transform.eulerAngles.z);

            ShooterCamera.enabled = false;

            // With the catapult, WaitDie sets the death state one second later, and that path
            // neither counts ScoreMultiplayer.totalDeaths nor calls enemy_ji.WantedPos. Other
            // weapons do all of this at once.
            if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult)
            {
                StartCoroutine("WaitDie");
            }
            else
            {
                ShooterCamera.enabled = false;
                FirstAnimatorScript.dievar = true;      // enabled again
                FirstAnimatorScript.alive = false;      // enabled again

                enemy_ji.deathsPlayer++;
                ScoreMultiplayer.totalDeaths++;


                StartCoroutine("diedelay");
                // deathPos is kept for setPos; the enemy_ji found in the scene is given the camera
                // rig's position.
                deathPos = transform.position;
                enemy_ji frs = (enemy_ji)FindObjectOfType(typeof(enemy_ji));
                frs.WantedPos(Camera.main.transform.parent.transform.position);
                cameraOnDie.enabled = true;
                cameraOnDie.assign();

            }
		}
    }

	IEnumerator reloadscene(){
yield return new WaitForSeconds(5f);

			FirstAnimatorScript.dievar = false;
			}

	void DelayedDetonate(){
		BroadcastMessage("Detonate");
	}

	IEnumerator diedelay(){
yield return new WaitForSeconds(0.4f);
firstAnimScriptRef.enabled = false;
	}
	
	void Detonate (){
		// Destroy takes effect only at the end of the frame, so the steps below still run;
		// unparenting the emitter keeps it from being destroyed with the body.
		Destroy (gameObject);
		
		if (explosion)
			Instantiate (explosion, transform.position, transform.rotation);
		
		// If there is a particle emitter
		ParticleEmitter emitter = GetComponentInChildren<ParticleEmitter>();
		if (emitter)
		{
			// Detach particle emitter from ragdoll
			emitter.emit = false;
			emitter.transform.parent = null;
		}
	}

	IEnumerator SoundOfHit()
	{
        yield return null;

		// One frame later, picks a random hit clip unless sound is off or a splash is showing;
		// Play is skipped while the source is already playing.
		if (SettingsLanlerio.isSound && SceneLoader.Instance.splash ==null) {
            hitsource.clip = hitsounds[UnityEngine.Random.Range(0, hitsounds.Length)];
            if (!hitsource.isPlaying) {
                    hitsource.Play();
            }
        }
    }

    public void SetHealth()
    {
        hitPoints = maxhitpoint;
    }
    public void SetShield()
    {
        // Sets the shield to 25 outright instead of adding to it.
        shieldpoints = 25;
    }
    IEnumerator powerUpTimer()
    {
        Debug.Log("poweruptime " + powerUpTime);
        // After powerUpTime seconds the shield is emptied and power ends; once = true lets the
        // next activation start a new timer.
        yield return new WaitForSeconds(powerUpTime);

        shieldpoints = 0;
        power = false;
        once = true;

    }

    void OnGUI()
    {
        // The flash is hidden while either win screen exists.
        if (hitwindow && WonSinglePlayer.instance == null && WonMultiPlayer.instance == null)
        {
            GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, GUI.color.a * (1f - timer1));
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), hitwindow);
        }
    }
    public void setPos()
    {
        transform.position = deathPos;
    }


    IEnumerator WaitDie()
    {
        yield return new WaitForSeconds(1f);

            FirstAnimatorScript.dievar = true;      // enabled again
            FirstAnimatorScript.alive = false;      // enabled again
            enemy_ji.deathsPlayer++;
            StartCoroutine("diedelay");
            deathPos = transform.position;
            cameraOnDie.enabled = true;
            cameraOnDie.assign();

    }
}
