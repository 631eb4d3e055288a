using UnityEngine;
using System.Collections;
// This script must be attached to the root object of a ragdolled character

public class DamageControl : MonoBehaviour 
{

    //Photon

    public int actorNr;



    //IMPORTANT, attach an AudioSource component to the same object if you want sound.

    GameObject _healthBarObj;
    private float _barX; //set these values to wherever you want the health bar to be on the screen
    private float _barY;

    public float _healthValueMultiplier;

    private float _barWidth;

    public Transform healthbar;

    public float hitPoints;
    public float maxhitpoint;
    public bool respawned;
    public AudioSource hitsource;
    public AudioClip[] hitsounds;


    public Texture2D health_green;
    public Texture2D health_black;

    void Start()
    {
        _healthBarObj = GameObject.Find("HealthBar");
        respawned = false;
    }

    void Update()
    {
        if(maxhitpoint == 0)
        {
            if (HUD.instance != null)
            {
                maxhitpoint = HUD.MaxHealthValueOpponent;
                hitPoints = maxhitpoint;
            }
        }

        if(respawned)
        {
            hitPoints = maxhitpoint;
            respawned = false;
        }
    }

    public void SetActorNr(int actorNr)
    {
        this.actorNr = actorNr;
    }



    public void SetDamage()// put a impact script on the arrow with his function
    {
        if (usePhoton.instance != null)
        {
           
            usePhoton.instance.DownLifeGranade(actorNr);
        }

        transform.GetComponent<RemoteAiControl>().is_hit = true;

        StartCoroutine(SoundOfHit());
    }



    public void ApplyDamage(float damage)// put a impact script on the arrow with his function
    {
       // makes the Enemy invinsible
        if(GlobalScript.isAIBot)
        {
            return;
        }

        if (transform.root.tag == "Player")
        {
            GetComponent<DamageReciever1>().ApplyDamage(damage);// makes player lose health
        }
    
    }



    void OnGUI()
    {
        if (transform.gameObject.tag == "Player")
            return;

        if (rotatespine.died)
        {
            HealthBarRect.instance.hideAll(true);
        }

        if (WonMultiPlayer.gameOverMulti || HUD.totalTimeLeft < 0)
        {
            _healthBarObj.SetActive(false);    
            return;
        }



        if (transform.GetComponent<RemoteAiControl>().dievar)// if true then hide healthbar else show
        {
            _healthValueMultiplier = 0f;
           
            HealthBarRect.instance._barValueMul = _healthValueMultiplier;

            HealthBarRect.instance.hideAll(true);

            Debug.Log("<color=yellow>Deactivated</color>");

            _healthBarObj.SetActive(false);
            return;
        }


        _healthBarObj.SetActive(true);


        float barDisplay = Screen.width / 1024f;

        //Get screen coordinates of the target

        Vector3 healthBarPosition = Camera.main.WorldToScreenPoint(healthbar.position);

        //if behind the camera, don't draw

        if (healthBarPosition.z < 0 || healthBarPosition.z > 200)
            return;
        

        Vector2 coordinatesOfGUI = GUIUtility.ScreenToGUIPoint(new Vector2(healthBarPosition.x, healthBarPosition.y));

        if (!FirstAnimatorScript.Game_Pause)
        {

            _barX = coordinatesOfGUI.x - health_black.width / 2; //set these values to wherever you want the health bar to be on the screen
            _barY = Screen.height - coordinatesOfGUI.y - Screen.height / 40 - health_green.height / 2;
            _healthValueMultiplier = hitPoints / maxhitpoint;


            _barWidth = health_black.width;

            if (!HUD.reloadStarted && GlobalScript.gameStartedMulti)
            {
                HealthBarRect.instance.hideAll(false);
            }

                HealthBarRect.instance._barBG_X = _barX;
                HealthBarRect.instance._barBG_Y = _barY;

                HealthBarRect.instance._barValueMul = _healthValueMultiplier;
                              

        }
    }

    IEnumerator SoundOfHit()
    {
        yield return null;

		if (SettingsLanlerio.isSound && SceneLoader.Instance.splash ==null ) {
            hitsource.clip = hitsounds[UnityEngine.Random.Range(0, hitsounds.Length)];
            if (!hitsource.isPlaying) {
                    hitsource.Play();
            }
        }
    }

}
