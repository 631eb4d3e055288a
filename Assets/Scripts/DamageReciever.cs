/*
 * Tracks the local player's health and armor, turns each hit into shield loss, health loss and a
 * red screen flash, and starts the death sequence at zero. ApplyDamage drains shieldpoints before
 * hitPoints, clamps through TakeHealthHit and pushes values to the HUD. It then starts SoundOfHit,
 * which resets timer1 to 0 after a short delay. Update advances timer1 so OnGUI can fade the
 * flash, runs the low-health camera effects and refills health when HUD.availed is set. Start must
 * run first, since it sets damageChange and finds the camera and the hitsound child.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class DamageReciever : MonoBehaviour {

	public float hitPoints = 100;
	private float hitpointleft;
	
	private float maxhitpoint = 50.0f;
	
	private float detonationDelay = 0.0f;
	public Transform explosion;
    private Transform deadReplacement;
    private Transform shoulder;
    private static bool isalive;
	public AudioSource hitsource;
	 public AudioClip[] hitsounds;
    public float shieldpoints;
    private static bool onehealth;
	
    public GameObject hit;
	public float timer1;
    public Texture2D hitwindow;
    public bool hitbool;
    private GUITexture obj;
    public Vector3 deathPos;
	 public ShooterGameCamera ShooterCamera;
    
    void Start( ) {
		// Lower devices take full damage and get no flash texture; other devices take 83% of each
		// hit, e.g. a 30-point hit costs 24.9.
		if (SceneLoader.isLowerDevice) {
			damageChange = 1f;
			hitwindow = null;
		} else {
			damageChange = 0.83f;
			hitwindow = Resources.Load("hit")as Texture2D;
		}

		 ShooterCamera = Camera.main.GetComponent<ShooterGameCamera>();
		hitsource = transform.Find("hitsound").GetComponent<AudioSource>();
        timer1 = 1f;
        hitbool = true;
        onehealth = false;
        if (GlobalScript.currentArmor == -1)
        {
            shieldpoints = 0;
        }
        else
        {
            shieldpoints = GlobalScript.currentArmorCount;
        }
        hitPoints = 100;
        detonationDelay = 0.0f;
        maxhitpoint = 50.0f;

    }

	void Update(){

        // Outside single player only: under 10 hitPoints (10% of the starting 100) the warning
        // sound and camera effects turn on once, guarded by OnetimeHealthSound; at 10 or more they
        // turn off again and music restarts if enabled.
        if (ShooterCamera.iPadG && BIOMenu.gameType != GameType.SinglePlayer)
        {
            if (hitPoints < 10)      // 10 % 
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

        // The timer climbs 0.03 per frame after a hit, so from 0 it passes 1 after 34 frames and
        // hitbool re-arms; OnGUI uses 1 - timer1 as the flash's alpha.
        if(!hitbool)
        timer1 += 0.03f;

        if(timer1 >1)
        hitbool = true;
		
			if (HUD.availed) {
				setHealth();
				HUD.availed =false;
			}
    }



    private float damageChange;

    /// <summary>A hit that reaches health: the hit reaction, then the level's floor and zero.</summary>
    void TakeHealthHit()
    {
        if (!HUD.isgrenade)
        {
            transform.GetComponent<FirstAnimatorScript>().is_hit = true;
        }
            
        //If dropped below zero, set hitPoints to zero

        if (GlobalScript.level == 1 || GlobalScript.level == 3)
        {
            // Clamp with a minimum of 20 lifts any lower value to 20, so on levels 1 and 3 health
            // stops there and the zero check below never fires.
            hitPoints = Mathf.Clamp(hitPoints, 20, hitPoints);
        }


        if ( hitPoints  <= 0f)
		{
			hitPoints = 0f;
                
		}
    }

    public void ApplyDamage(float damage)
    {
        if (hitPoints <= 0 || GameOverScript.gameOver)      // GameoverScript.gameOver added
            return;

        // Shield takes the whole scaled hit when it can. Otherwise, if it holds at least one whole
        // point, it absorbs what it has and health takes the rest: shield 20 and a scaled hit of
        // 24.9 cost 4.9 health. A shield under 1 is skipped and left as it is.
        if (shieldpoints - damage * damageChange>= 0)
        {
            shieldpoints -= damage*damageChange;
            transform.GetComponent<FirstAnimatorScript>().is_hit = true;
            HUD.setshield(shieldpoints);
        }
        else if ((int)shieldpoints > 0)
        {
                hitPoints -= damage * damageChange - shieldpoints;
                shieldpoints = 0;
                TakeHealthHit();
                HUD.setshield(shieldpoints);
                HUD.sethealth(hitPoints);
        }
        else
        {
            // At 10 health or less each hit is halved: 8 health and a scaled hit of 6 leave 5.
            if (hitPoints > 10)
            {
                hitPoints -= damage*damageChange;
            }

            else
            {
                hitPoints -= damage* damageChange*0.5f;
            }

            TakeHealthHit();
			
            HUD.sethealth(Mathf.Ceil(hitPoints));// Ceil function made to round up to the next integer value.
        }

        StartCoroutine("SoundOfHit");

        // Die if object runs out of hitPoints
        if (hitPoints <= 0f)
		{    
            // Raises the shared died flag, tilts the body, hands the camera over to CameraOnDie,
            // records deathPos for setPos and passes the camera's position to the enemy_ji found
            // in the scene.
            rotatespine.died = true;

            transform.eulerAngles = new Vector3(5f, ShooterGameCamera.tangleH, transform.eulerAngles.z);
			Camera.main.GetComponent<ShooterGameCamera>().enabled = false;
			FirstAnimatorScript.dievar = true;      // enabled again
			FirstAnimatorScript.alive = false;      // enabled again
			StartCoroutine("diedelay");
            deathPos = transform.position;
            enemy_ji frs = (enemy_ji)FindObjectOfType(typeof(enemy_ji));
            frs.WantedPos(Camera.main.transform.position);
            Camera.main.GetComponent<CameraOnDie>().enabled = true;
            Camera.main.GetComponent<CameraOnDie>().assign();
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
GetComponent<FirstAnimatorScript>().enabled = false;
	}
	
	/// <summary>
	/// Destroy takes effect only at the end of the frame, so the steps below still run; unparenting
	/// the emitter keeps it from being destroyed with the body.
	/// </summary>
	void Detonate (){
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
        // Waits 15 times the current frame's deltaTime, which is about 15 frames at a steady rate.
        // Resetting timer1 and hitbool afterwards starts the flash fade.
        yield return new WaitForSeconds(15 * Time.deltaTime);
        hitsource.clip = hitsounds[0];
        if(!hitsource.isPlaying && SettingsLanlerio.isSound)
		hitsource.Play();
        
        hitbool = false;
        timer1 = 0;
	}

    void setHealth()
    {
        hitPoints = 100;
    }
    void OnGUI()
    {
        if (hitwindow)
        {
            GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, GUI.color.a * (1f - timer1));
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), hitwindow);
            

        }
    }
    public void setPos()
    {
        transform.position = deathPos;
    }

}
