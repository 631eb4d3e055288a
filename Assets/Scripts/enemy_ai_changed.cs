/*
 * Runs an enemy wave level: Start reads placement, spawn and waypoint points from the scene and
 * sets the level's wave count and time limit. Update spawns enemies one at a time after random
 * delays, starts the next wave when the kills reach the wave size, and ends the level on
 * completion or on player death. Spawning draws a free placement point allowed for the current
 * level through a shuffled index array and marks it in count until the wave ends. calc turns
 * accuracy, kills, headshots and remaining time into score, coins, cash and a stored best score.
 * OnGUI draws the wave banner that Update slides in and out, and the end screen whose button
 * resets the shared static state and loads scene 0.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using BayatGames.SaveGameFree.Examples;
using UnityEngine.UI;

public class enemy_ai_changed : MonoBehaviour
{
   public GameObject enemy;
   /// <summary>
   /// Number of waves the level runs; Start overwrites the inspector value with GlobalScript.level
   /// + 3.
   /// </summary>
   public int total = 3;
   public static Vector3[] enemypositions;
   /// <summary>
   /// Level tag (level_id) of each placement point; instantiation only uses a point whose tag is in
   /// the current level's allowed set.
   /// </summary>
   public static int[] status_int;
   /// <summary>
   /// Per point far flag; a far point gets the single realenemy16 spawn of a wave instead of a
   /// regular enemy.
   /// </summary>
   public bool[] status_bool;
   /// <summary>
   /// Occupancy per placement point: 1 while an enemy of the current wave holds it, set back to 0
   /// by check when the wave ends.
   /// </summary>
   public int[] count;
   public Font font1;
   public Font font2;
   public Font font3;
   private bool show  = true;
   public static bool [] status_duck;
   /// <summary>
   /// Enemy count for each of the 7 waves, each drawn from 4 to 6 in Start because the int
   /// Random.Range excludes its upper bound.
   /// </summary>
   public static int[] wavenumber;
   
   private bool over = false;
   public static int Total_score = 0;
   public GameObject score_anim;
   public GameObject tuteLanlerio;
   private bool unique = false;
   /// <summary>
   /// Holds up to two digit textures for the wave number drawn on the banner.
   /// </summary>
   private Texture2D[] tex;
   private int baric_cnt = 0;
   private int hang_chk = 0;
   public Texture2D im;
   public Texture2D	transparent;
   private float time_dead = 0f;

   /// <summary>
   /// Spawn position per placement point, filled from the descendants of spawnpts; a chosen point a
   /// spawns its enemy at spawnpt[a].
   /// </summary>
   public static Vector3[] spawnpt;
   private bool level_wait = false;
   /// <summary>
   /// Kills in the current wave; Update compares it with wavenumber[i] to end the wave, then adds
   /// it to killcnt and clears it.
   /// </summary>
   public static int killed_no =0;
   public static bool baric = false;
   /// <summary>
   /// Difficulty step for levels 0 to 4, added together with the level to startingprob after each
   /// wave.
   /// </summary>
   private int[] wave_stage = new int[5]{ 3,4,5,6,7 };
   /// <summary>
   /// Vertical position of the wave banner, moved in Update and read by OnGUI.
   /// </summary>
   private float x;
   
   public static bool test=true, dead = false;

   public static  bool no_ammo = false;
   public static  int bullets_hit, bullets_fired,killcnt = 0,cash=0,coin=0, headshots,headshots_agg = 0;
   public static int score = 0,maxkill=0;
   /// <summary>
   /// i is the current wave index and j the number of enemies spawned so far in that wave.
   /// </summary>
   public static int j,i=0;
   /// <summary>
   /// Seconds since the last spawn, compared with the delay p.
   /// </summary>
   public float time;
     public bool screen = false;

   public static int playerpos =0;

   private  string final_score;
   public Texture2D back;

    /// <summary>
    /// Route point positions of every waypoint group stored back to back; starting_waypoints and
    /// number_of_waypoints give each group's offset and length.
    /// </summary>
    public static Vector3[] waypoint_container;
	public static int[] number_of_waypoints;
	
	public static int[] starting_waypoints;
	
	
	
	/// <summary>
	/// Placement point used by each spawn of the current wave, indexed by j, so check can free
	/// them.
	/// </summary>
	private int[] t;
	
	private bool wait_complete = false;
	
	private bool move = false;
	
	public static bool stop =false;
	
	public static bool inc;
    public int sum1= 0;
    private float time1 = 0f,time3=0f;
   public static int cont_kill =0;
	
	public static int diff;
	
	public static int d;
	
	/// <summary>
	/// Delay in seconds before the next spawn, redrawn from 1 to 3 after each spawn.
	/// </summary>
	public float p;
	/// <summary>
	/// Elapsed level time in seconds, used by calc for the time bonus.
	/// </summary>
	public float time2;

    public static int a;
    public static float endingprob;
    /// <summary>
    /// Number of the rarer enemy prefab for the level, set in instantiation.
    /// </summary>
    private int o;
    private int q;
    public float speed;
    /// <summary>
    /// Permutation of placement point indexes; instantiation shuffles it from the tail, so each
    /// point is drawn at most once until y is reset at the end of a wave.
    /// </summary>
    private int[] ab;
    /// <summary>
    /// Set once a far point has received its realenemy16 in this wave; cleared when the wave ends.
    /// </summary>
    private bool already = false;
   

    public GUISkin skin1, skin2;

    private int b;
    private int c;
    private int e;
    /// <summary>
    /// Level time limit in minutes.
    /// </summary>
    private int th_time;
    private int g;
    /// <summary>
    /// Number of tail slots of ab already drawn in this wave.
    /// </summary>
    private int y;
    private int z;

	// Use this for initialization
	void Start ()
	{
	    // Starts ab as the identity permutation 0 to 53, so at most 54 placement points can be
	    // drawn.
	    ab = new int[54];
	    for (int i = 0; i < 54; i++)
	    {
	        ab[i] = i;
	    }
        t =new int[10];
		e = 300;

        tex=new Texture2D[2];
	    speed= 1.6f;
	    wavenumber = new int[7];
	    for (int i = 0; i < 7; i++)
	    {
	        wavenumber[i] = UnityEngine.Random.Range(4, 7);
	    }

		GameObject allWaypoints =  GameObject.Find("Enemy_positions");
		GameObject sps = GameObject.Find("spawnpts");
		int cou = 0;
		int cou1 = 0;
		int cou2 = 0;
		int cou3 = 0;
		int cou4 = 0;
		
		// GetComponentsInChildren returns the root's own Transform plus all nested descendants, so
		// ts.Length-1 is the number of objects below Enemy_positions; every per point array uses
		// that size.
		Transform[] ts = allWaypoints.GetComponentsInChildren<Transform>();
 	    GameObject[] waypoints = new GameObject[ts.Length-1];
       
		number_of_waypoints = new int[ts.Length-1];

		starting_waypoints = new int[ts.Length-1];
		
		
		for(int i=0; i<ts.Length-1; i++)
		{
		   // Waypoint groups are found by the names waypoint1, waypoint2 and so on, one per
		   // placement point, and sum1 adds up their direct children to size the shared container.
		   waypoints[i] = GameObject.Find("waypoint"+(i+1));
		   sum1 += waypoints[i].transform.childCount;
		}
			   
		
			   
		waypoint_container  = new Vector3[sum1];
		for(int i=0; i<ts.Length-1; i++)
		{
			starting_waypoints[i] = cou4;
			
		 	// The first Transform returned is the group itself and is skipped, so only its
		 	// descendants are stored, starting at the group's offset cou4. For example groups of 3
		 	// and 2 points get offsets 0 and 3, counts 3 and 2, and fill container slots 0 to 4.
		 	foreach (Transform transform in waypoints[i].GetComponentsInChildren<Transform>()) 
		 	{
		  	  
				if (cou3 == 0) 
				{
					cou3 = 1;
				  
				}
				else
				{
				  waypoint_container[cou4+(cou3-1)] = transform.position;
				  cou3 = cou3 + 1;
				}
		   
			 
			}
			number_of_waypoints[i] = cou3 - 1;
			cou4 = cou4 + (cou3 - 1);
			cou3 = 0;
		 }

		
 	    enemypositions  = new Vector3[ts.Length-1];
		status_int = new int[ts.Length-1];
		status_bool = new bool[ts.Length-1];
		status_duck  = new bool[ts.Length-1];
		spawnpt  = new Vector3[ts.Length-1];
		count  = new int[ts.Length-1];
		
		

		// The same root skip applies here: position k is the (k+1)th transform in hierarchy order.
		foreach (Transform transform in allWaypoints.GetComponentsInChildren<Transform>()) 
		{
		   
			if (cou == 0) 
			{
			  cou = 1;
			  
			}
			else
			{
			  enemypositions[cou-1] = transform.position;
			  cou = cou + 1;
			}
		   
			 
		}
		
		// Spawn points are read the same way, so spawnpt[k] pairs with placement point k by
		// hierarchy order alone.
		foreach (Transform transform in sps.GetComponentsInChildren<Transform>()) 
		{
		   
			if (cou1 == 0) 
			{
			  cou1 = 1;
			  
			}
			else
			{
			  spawnpt[cou1-1] = transform.position;
			  cou1 = cou1 + 1;
			}
		   
			 
		}
		

		// Each parameters component supplies a level tag, a far flag and a duck flag, indexed in
		// the order the components are found.
		foreach (parameters myObject in allWaypoints.GetComponentsInChildren<parameters>()) 
		{
		   
				status_int[cou2] =  myObject.level_id;
                status_bool[cou2] = myObject.far;
                status_duck[cou2] = myObject.duck;
                cou2 = cou2 + 1;

		}

	    // q fixes the level for this scene: the number of waves, the time limit and, in
	    // instantiation, the allowed point tags.
	    q = GlobalScript.level;
	    total = q + 3;
        stop = false;
	    // g is points per kill and th_time the limit in minutes; level 1 for example gets 4 waves
	    // and 6 minutes.
	    g = 40;
	    d = 25;
	    th_time = 4 + q*2;
		
        
    }

    // Update is called once per frame



    void Update()
    {
        // Counts the whole level time, banner and end screen time included.
        time2 += Time.deltaTime;

        //start up and down banner
        if (show)
        {
            // Slide in: x grows toward 30% of the screen height minus 100 while speed falls each
            // frame, so the banner slows as it arrives; OnGUI sets move after 5 seconds.
            if (x < (Screen.height * 0.3f - 100) && move == false)
            {
                speed -=  Time.deltaTime * 1.0f;
                x += ((Screen.height * 0.3f) - 100) * Time.deltaTime * speed;
            }
            // Slide out: x moves back up with rising speed until it passes -40 or speed reaches 2,
            // then the banner is hidden and its state reset for the next wave.
            if (move == true && x > -40 && speed < 2.0f)
            {
                x -= ((Screen.height * 0.3f) - 100) * Time.deltaTime * speed;
                speed += Time.deltaTime * 1.0f; ;
            }
            else if (move == true)
            {
                x = -30;
                speed = 1.6f;
                move = false;
                show = false;
            }
        }
        //when the player has died show the end of level banner
		if (rotatespine.died && dead == false)
		{
	        // The end screen starts 5 seconds after the death.
	        time_dead += Time.deltaTime;
	        if (time_dead > 5f)
	        {
                if (maxkill < cont_kill)
                { 
                    maxkill = cont_kill;
                }
                // Kills from the unfinished wave are added to the total before scoring.
                killcnt += killed_no;
                dead = true;
				calc();
				screen = true;
				StartCoroutine( "showscore");
	        }
		}
		//if the wave is finished then start the next wave

	    if (killed_no == wavenumber[i] && !screen)
	    {
	        // A wave ends when its kills equal its size; check runs before i advances so it frees
	        // the finished wave's points, and y = 0 makes every point drawable again.
	        check();
	        y = 0;
	        if (i < wavenumber.Length - 1)
	        {
	            i++;
	        }
	        else
	        {
	            over = true;
	        }
	        killcnt += killed_no;
	        killed_no = 0;
	        // The level ends after total waves or after the last of the 7 wave sizes; otherwise
	        // the banner announces the next wave.
	        if (i >= total || over)
	        {
	            if (maxkill < cont_kill)
	            {
	                maxkill = cont_kill;
	            }
	            calc();
	            screen = true;
	            StartCoroutine("showscore" );
	            stop = true;
                startingprob = 0.02f;
	        }
	        else
	        {
	            show = true;
	        }
	        j = 0;
	        // Raises the chance of the rarer enemy each wave; on level 1 it adds (4 + 1) / 100, so
	        // 0.02 becomes 0.07 after the first wave.
	        startingprob = startingprob + (wave_stage[q] + GlobalScript.level)/ 100.0f;
	        // already is cleared so the next wave may again place one realenemy16.
	        already = false;
		}

	    // Spawns one enemy once the random delay has passed, while the wave still has enemies to
	    // send and no end screen shows; the first spawn waits for p's initial value, 0 unless set
	    // in the inspector.
	    if (time > p && j < wavenumber[i] && !screen)
	    {
	        testing();
            
			j++;
			p = UnityEngine.Random.Range(1.0f,3.0f);
			time = 0f;
	    }
	    // The spawn timer stops once the whole wave has been sent.
	    if (j < wavenumber[i])
	    {
	        time += Time.deltaTime;
	    }
	}

    void instantiation()
    {
        // o is the rare enemy prefab number: 13 for levels 0 and 1, 14 for levels 2 and 3, 15
        // above.
        if (q < 2)
            o = 13;
        else if (q < 4)
            o = 14;
        else
            o = 15;
        // Every case draws points the same way and differs only in the allowed tags: level 0 takes
        // 0, 5, 13, 17; level 1 takes 1, 5, 6, 9 and 13 to 16; level 2 takes 2, 6, 7, 9, 13, 16,
        // 17; level 3 takes 3, 7, 8, 9, 14, 15, 16; level 4 takes 4, 8, 9, 15.
        switch (q)
        {
                    case 0: do
                            {
                                do
                                {
                                    // Partial Fisher-Yates step: a random index below the undrawn
                                    // length is swapped into tail slot Length-1-y and y grows, so
                                    // the candidate is ab[Length-1-(y-1)]. With 54 points and y =
                                    // 0, value is 0 to 53 and the candidate lands in ab[53]. The
                                    // inner loop redraws until the tag fits the level, the outer
                                    // one until the point is free, so a free point with a fitting
                                    // tag must remain among the undrawn slots.
                                    int value = UnityEngine.Random.Range(0, status_int.Length - (y));
                                    int temp =ab[status_int.Length - 1 - (y)];
                                    ab[status_int.Length - 1 - (y)] = ab[value];
                                    ab[value] = temp;
                                    y++;
                                } while (status_int[ab[status_int.Length - 1 - (y - 1)]] != 0
                                         && status_int[ab[status_int.Length - 1 - (y - 1)]] != 5
                                         && status_int[ab[status_int.Length - 1 - (y - 1)]] != 13 &&
                                         status_int[ab[status_int.Length - 1 - (y - 1)]] != 17);
                            } while (count[ab[status_int.Length - 1 - (y - 1)]] != 0);
                            break;
                    case 1: do
                            {
                                do
                                {
                                    int value = UnityEngine.Random.Range(0, status_int.Length - (y));
                                    int temp = ab[status_int.Length - 1 - (y)];
                                    ab[status_int.Length - 1 - (y)] = ab[value];
                                    ab[value] = temp;
                                    y++;
                                } while (status_int[ab[status_int.Length - 1 - (y - 1)]] != 1
                                         && status_int[ab[status_int.Length - 1 - (y - 1)]] != 5
                                         && status_int[ab[status_int.Length - 1 - (y - 1)]] != 6 &&
                                         status_int[ab[status_int.Length - 1 - (y - 1)]] != 9
                                         && status_int[ab[status_int.Length - 1 - (y - 1)]] != 13 &&
                                         status_int[ab[status_int.Length - 1 - (y - 1)]] != 14
                                         && status_int[ab[status_int.Length - 1 - (y - 1)]] != 15 &&
                                         status_int[ab[status_int.Length - 1 - (y - 1)]] != 16);
                            } while (count[ab[status_int.Length - 1 - (y - 1)]] != 0);
                            break;
                    case 2: do
                            {
                                do
                                {
                                    int value = UnityEngine.Random.Range(0, status_int.Length - (y));
                                    int temp = ab[status_int.Length - 1 - (y)];
                                    ab[status_int.Length - 1 - (y)] = ab[value];
                                    ab[value] = temp;
                                    y++;
                                } while (status_int[ab[status_int.Length - 1 - (y - 1)]] != 2
                                         && status_int[ab[status_int.Length - 1 - (y - 1)]] != 6
                                         && status_int[ab[status_int.Length - 1 - (y - 1)]] != 7 &&
                                         status_int[ab[status_int.Length - 1 - (y - 1)]] != 9
                                         && status_int[ab[status_int.Length - 1 - (y - 1)]] != 13 &&
                                         status_int[ab[status_int.Length - 1 - (y - 1)]] != 16
                                         && status_int[ab[status_int.Length - 1 - (y - 1)]] != 17);
                            } while (count[ab[status_int.Length - 1 - (y - 1)]] != 0);
                            break;
                    case 3: do
                            {
                                do
                                {
                                    int value = UnityEngine.Random.Range(0, status_int.Length - (y));
                                    int temp = ab[status_int.Length - 1 - (y)];
                                    ab[status_int.Length - 1 - (y)] = ab[value];
                                    ab[value] = temp;
                                    y++;
                                } while (status_int[ab[status_int.Length - 1 - (y - 1)]] != 3
                                         && status_int[ab[status_int.Length - 1 - (y - 1)]] != 8
                                         && status_int[ab[status_int.Length - 1 - (y - 1)]] != 7 &&
                                         status_int[ab[status_int.Length - 1 - (y - 1)]] != 9
                                         && status_int[ab[status_int.Length - 1 - (y - 1)]] != 14 &&
                                         status_int[ab[status_int.Length - 1 - (y - 1)]] != 15
                                         && status_int[ab[status_int.Length - 1 - (y - 1)]] != 16);
                            } while (count[ab[status_int.Length - 1 - (y - 1)]] != 0);
                            break;
                    case 4: do
                            {
                                do
                                {
                                    int value = UnityEngine.Random.Range(0, status_int.Length - (y));
                                    int temp = ab[status_int.Length - 1 - (y)];
                                    ab[status_int.Length - 1 - (y)] = ab[value];
                                    ab[value] = temp;
                                    y++;
                                } while (status_int[ab[status_int.Length - 1 - (y - 1)]] != 4
                                         && status_int[ab[status_int.Length - 1 - (y - 1)]] != 8
                                         && status_int[ab[status_int.Length - 1 - (y - 1)]] != 9 &&
                                         status_int[ab[status_int.Length - 1 - (y - 1)]] != 15);
                            } while (count[ab[status_int.Length - 1 - (y - 1)]] != 0);
                            break;
                    default: break;
                }

        // a is the chosen point; marking count[a] keeps later spawns of this wave off it.
        a = ab[status_int.Length - 1 - (y - 1)];
        count[a] = 1;
        // A near point gets a regular enemy: the rare prefab o with probability startingprob,
        // otherwise one from 11 up to o-2, since the int Random.Range excludes o-1; with o = 13
        // that is always realenemy11.
        if (status_bool[a] == false)
        {
            float val = UnityEngine.Random.Range(0f, 1f);
            if (val < startingprob)
            {
                enemy = Instantiate(Resources.Load("realenemy" + o), spawnpt[a], Quaternion.identity) as GameObject;
            }
            else
            {
                enemy = Instantiate(Resources.Load("realenemy" + UnityEngine.Random.Range(11, o - 1)), spawnpt[a], Quaternion.identity) as GameObject;
            }
            // Recording the point under j lets check free it when the wave ends.
            t[j] = a;
        }
        else if (!already)
        {
            // A far point takes realenemy16, at most once per wave.
            enemy = Instantiate(Resources.Load("realenemy16"), spawnpt[a], Quaternion.identity) as GameObject;
            already = true;
            t[j] = a;
        }
        else
        {
            // No enemy is placed: j-- cancels the j++ in Update and the point is released, so the
            // wave still sends its full count after the next delay.
            j--;
            count[a] = 0;
        }
    }



    void OnGUI()
	{
        

		if (show)
		{
		
		    // OnGUI runs several times per frame, so its timers advance only on Repaint to count
		    // each frame once; after 5 seconds move starts the slide out in Update.
		    if (Event.current.type == EventType.Repaint)
		        time1 += Time.deltaTime;
		    if (time1 > 5f)
		    {
		        move = true;
		        time1 = 0f;
		    }
            // skin2 is used for the banner unless skin1 is already active, as it is once the end
            // screen has set it.
            if (GUI.skin != skin1)
            {
                GUI.skin = skin2; 
            }
            //banner appear

			GUI.DrawTexture(new Rect(Screen.width*0.5f-((Texture)im).width*0.5f, x , ((Texture)im).width, ((Texture)im).height), im);


			// The wave number i + 1 is drawn from digit textures in Resources/fonts, skipping any
			// that fail to load; below wave 10 one texture is used, otherwise (i+1)%10 and
			// (i+1)/10 load two, so i = 11 loads fonts/2 and fonts/1.
			if(i < 9)
			{
						tex[0] = Resources.Load("fonts/" + (i+1)) as Texture2D; 		
			
						if (tex[0])
						{
							GUI.DrawTexture(new Rect(Screen.width * 0.49f-((Texture)tex[0]).width * 0.5f, x , ((Texture)tex[0]).width, ((Texture)tex[0]).height), tex[0]);
			
						}
			}
			else
			{
			
			            tex[0] = Resources.Load("fonts/" + ((i+1)%10)) as Texture2D; 		
			            tex[1] = Resources.Load("fonts/" + ((i+1)/10)) as Texture2D; 		
			                            if (tex[0])
							            {
							                GUI.DrawTexture(new Rect(Screen.width * 0.49f-((Texture)tex[0]).width * 0.5f, x , ((Texture)tex[0]).width, ((Texture)tex[0]).height), tex[0]);
							
							            }
							            if (tex[1])
							            {
							                GUI.DrawTexture(new Rect(Screen.width * 0.52f-((Texture)tex[1]).width * 0.5f, x , ((Texture)tex[1]).width, ((Texture)tex[1]).height), tex[1]);
							
							            }
			}
			

		} // if ends here

		if(screen && !wait_complete)
		{
		    if (Event.current.type == EventType.Repaint)
		        time3 += Time.deltaTime;
		    // The menu button appears 7 seconds after scoring, counted on Repaint events.
		    if (time3 > 7f)
		    {
		        wait_complete = true;
		        time3 = 0f;
		    }
		}

		if(wait_complete)//wait time eneded
		{
            GUI.skin = skin1;
		    
		    if (dead)
		    {
		       
                    // Static fields keep their values across scene loads, so the button resets the
                    // wave, kill and headshot counters and the player flags by hand; this branch
                    // also clears dead and startingprob.
                    if (GUI.Button(new Rect(Screen.width * 0.39f  , Screen.height * 0.8f , 200, 50), "LEVEL MENU"))
                    {
                        Application.LoadLevel(0);
                        dead = false;
                        startingprob = 0.02f;

                        rotatespine.died = false;
                        FirstAnimatorScript.alive = true;
                       FirstAnimatorScript.dievar = false;
                       
		    	level_wait = true;
		    	
                       no_ammo = false;
                        i = 0;
                        j = 0;
                        q = 0;
                        killcnt = 0;
                        killed_no = 0;
                        headshots = 0;
                        cont_kill = 0;
                        diff = 0;
                        maxkill = 0;
                        wait_complete = false;

                        FirstAnimatorScript.rocketbaba = false;
                        FirstAnimatorScript.sniperbaba = false;

                    }
               
		    }
		    else
		    {
		      
                    if (GUI.Button(new Rect(Screen.width * 0.39f  , Screen.height * 0.8f , 200, 50), "LEVEL MENU"))
                    {
                        Application.LoadLevel(0);
                         rotatespine.died = false;
                        FirstAnimatorScript.alive = true;
                        FirstAnimatorScript.dievar = false;
                        
                        FirstAnimatorScript.rocketbaba = false;
                        FirstAnimatorScript.sniperbaba = false;
                        
                        no_ammo = false;
                        i = 0;
                        j = 0;
                        q = 0;
                        killcnt = 0;
		    	level_wait = true; 
                        killed_no = 0;
                        headshots = 0;
                        cont_kill = 0;
                        diff = 0;
                        maxkill = 0;
                        wait_complete = false;

                    }
               


                // Sets skin1's label text to white on the completed level screen.
                skin1.label.normal.textColor = new Color(1f, 1f, 1f);
            
            }
        	
        }
		
		// Once the menu button is pressed, back and then transparent are drawn full screen over
		// everything else.
		if (level_wait)
		{
		    GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), back);
		    GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), transparent);
		}
		
	}

    //calculates score and stores in prefs
	void calc()
	{
	   // On death the score is accuracy times 300 plus 40 per kill plus headshots_agg, with no
	   // time bonus and no coin change; with no shots fired the score keeps its previous value.
	   if(dead == true)
		{
			if(bullets_fired > 0)
			{				
				score = (int)(((float)bullets_hit/(float)bullets_fired) * e ) + killcnt  * g + headshots_agg ;
           
			}
		}
       else
		{
			// The time bonus is the seconds left under th_time minutes, never below 0, worth 2
			// points each. Level 1 (360 s) finished in 200 s with half the shots hitting, 10 kills
			// and no headshots gives 150 + 400 + 320 = 870.
			diff = th_time * 60 - (int)time2;//time = total time - time left for level completion
			if(diff<0)
			{
				diff = 0;
			}
		  
			if(bullets_fired > 0)
			{	
				score = (int)(((float)bullets_hit/(float)bullets_fired) * e) + killcnt* g + headshots_agg + diff * 2;
			}
			Debug.Log("headshot score" + headshots_agg);   Debug.Log("killcount score" + killcnt * g);  Debug.Log("accuracy score" + (int)(((float)bullets_hit/(float)bullets_fired) * e));   Debug.Log("accuracy " + (float)bullets_hit/(float)bullets_fired);   Debug.Log("bullets_hit " + bullets_hit); Debug.Log("bullets_fired " + bullets_fired); Debug.Log("time bonus" + diff);
            // Coins come from per level thresholds, and levels 3 to 5 can earn a third coin; the
            // 870 above on level 1 is at least 800 and below 1500, so it earns 1 coin.
            switch (q)
            {
                case 0: if (score < 500)
                            coin = 0;
                        else if (score < 1200)
                            coin = 1;
                        else
                            coin = 2;
                    break;
                case 1: if (score < 800)
                            coin = 0;
                        else if (score < 1500)
                            coin = 1;
                        else
                            coin = 2;
                    break;
                case 2: if (score < 900)
                            coin = 0;
                        else if (score < 1800)
                            coin = 1;
                        else
                            coin = 2;
                    break;
                case 3: if (score < 1000)
                            coin = 0;
                        else if (score < 2000)
                            coin = 1;
                         else if (score < 2500)
                            coin = 2;
                        else
                        	coin = 3;
                    break;
                case 4: if (score < 1200)
                            coin = 0;
                        else if (score < 2300)
                            coin = 1;
                        else if (score < 3000)
                            coin = 2;
                        else
                        	coin = 3;
                    break;
                case 5: if (score < 1500)
                            coin = 0;
                        else if (score < 2500)
                            coin = 1;
                        else if (score < 3500)
                            coin = 2;
                        else
                        	coin = 3;
                    break;
            }

          
		}
		   // Cash is a tenth of the score, 87 for 870.
		   cash =(int) ( score / 10.0f);
		   
		   
		   
		  
		    // The best score is kept under a key per level, and Total_score rises only by the
		    // improvement, so a best of 600 beaten with 870 adds 270.
		    int best_score  =  AppPrefsNew.GetInt("Best_score" + q );
			 if(score > best_score) 
			 {	
				Total_score += (score-best_score);
				
				best_score = score;
				AppPrefsNew.SetInt("Best_score" + q, best_score);
					
			 }
	}
    //frees the spawn points used in the wave
	void check()
	{
		// Runs before i advances, so wavenumber[i] is the finished wave's size and t[0] up to
		// t[size-1] hold its points.
		for(int k=0;k<wavenumber[ i];k++)
		{
			 count[t[k]]=0; 
		 }
	  }
    public static float startingprob= 0.02f;
	/// <summary>
	/// When unique is set, spawns realenemy11 at point 27 and swaps that point into the drawn tail
	/// of ab; otherwise draws a point through instantiation.
	/// </summary>
	void testing()
	   {
	     if(unique == true)
	     {
	         enemy = Instantiate(Resources.Load("realenemy11"), spawnpt[27], Quaternion.identity) as GameObject;
	         a = 27;
	         count[a] = 1;
	         int temp = ab[status_int.Length - 1 - (y)];
	         ab[status_int.Length - 1 - (y)] = ab[a];
	         ab[a] = temp;
	         y++;
	         t[j] = a;
	            unique = false; 
	     }
            else { instantiation();}
	  }

    /// <summary>
    /// Disables firing and zoom at once, then after half a second of scaled time resets the aim
    /// angles, sets no_ammo and swaps the tutorial object for the score animation.
    /// </summary>
    IEnumerator showscore()
    {
        HUD.fireenabled = false;
        Debug.Log("<color=red>fireenabled varaibale ckeck</color>");
        HUD.zoomenabled = false;
        yield return new WaitForSeconds(0.5f);

        UIToolkit.angleH1 = 0.0f;
        UIToolkit.angleV1 = 0.0f;
        no_ammo = true;
        tuteLanlerio.SetActive(false);
        score_anim.SetActive(true);
    }
}
