/*
 * Turns a projectile impact into damage flags on enemy receivers for the current single-player
 * mode. Start reads the mode, level and weapon from PlayGameType to pick enemy counts, damage and
 * factor. It sizes the receiver arrays to those counts and fills them from tagged scene objects,
 * the boat generator or the soldier generator. Update polls the CatapultTriggerEnter on trigger,
 * flags the struck object's receivers for a direct or side hit, then calls applydamage and lowers
 * the trigger's flags. applydamage raises doDamage and fireBack on the collected receivers and on
 * static receiver flags.
 */
using UnityEngine;

public class explosion : MonoBehaviour
{
    /// <summary>
    /// Whole-number damage copied in Start from the active launcher. If that value is fractional,
    /// the cast truncates it, so 12.7 becomes 12.
    /// </summary>
    public int damage;
    public float explodeDamage;
	
	public AudioClip flysound;
	public AudioClip explosions;
	
	float range;
    
    /// <summary>
    /// Static, so all instances share one value. applydamage writes the latest blast position here
    /// and passes it on as hitPosition to the guard and soldier receiver classes.
    /// </summary>
    [System.NonSerialized]
    public static Vector3 pos;
    
    /// <summary>
    /// Fetched from trigger in Start. Update polls its collisionDetected, directHit and sideHit
    /// flags and clears each one after acting on it.
    /// </summary>
    CatapultTriggerEnter catapultTriggerEnter;

    public Transform trigger;
    public LayerMask mask;
	
	public bool triggerHorse;
	public float factor;

	public Transform temp;
    
    /// <summary>
    /// Looked up by name only in the two boat modes. The guard scan in Start reads boat and
    /// boatCount from it.
    /// </summary>
    public BotsGenerator botsGen;
    
    /// <summary>
    /// Set from a per-level table in some modes. Any other mode, or a level outside 1 to 10, keeps
    /// the inspector value. It sizes elephant, horseCartDR and animal.
    /// </summary>
    public int maxEnemy;
    public string mainEnemy;

   public GameObject[] soldiers;
   public GameObject[] animal;
   
   /// <summary>
   /// x counts the river soldiers copied into soldiers, p counts the boat guards collected into
   /// boatSoldierObj, and j is an inner loop counter.
   /// </summary>
   public int x;
   public int j;
   public int p;
   
   public GameObject elph;
   
   public GameObject xSoldierGen;
   
   
   
   /// <summary>
   /// Starts at 2 in Start and may be overridden by a per-mode table. It sizes every per-soldier
   /// array, so the soldier loops in Update and applydamage stop at it.
   /// </summary>
   public int maxEnemySoldier;
   
   /// <summary>
   /// Per-soldier receiver arrays, sized by maxEnemySoldier and indexed by the same slot as the
   /// soldier they came from. A null slot means that soldier has no receiver of that kind.
   /// </summary>
   DamageReceiverHorseSoldier[]  soldierDamage;
   ElephantGenerator elephantGen;
   DamageReceiverSoldier[]  knightSoldier;
   SoldierDamageController[] soldierDamageInfantry;
   DamageReceiverT14BoatGaurd[] boatSoldier;
   DamageReceiverBallista[]  elephant;
   DamageReceiverHorseCart[]  horseCartDR;
   DamageReceiverBoatGuard[]  boatSoldierDR;
   
   GameObject[]boatSoldierObj;
   
   /// <summary>
   /// Loop counter shared by Start, Update and applydamage. Each loop resets it before use, so its
   /// value between calls carries no meaning.
   /// </summary>
   public int i;

    public virtual void Start()
    {
    if(  PlayGameType.singlePlayGameType==SinglePlayGameType.BENEATH_TOWER_BOAT ||  PlayGameType.singlePlayGameType==SinglePlayGameType.CATAPULT_BOAT)
    {
    	botsGen=(BotsGenerator) GameObject.Find("EnemyBoatsGenerator").GetComponent(typeof(BotsGenerator));
    
    }
    
      if(  PlayGameType.singlePlayGameType==SinglePlayGameType.CATAPULT_BRIDGE  )
     {
    
       // Level 1 is matched by this lone if. The else-if chain after it has no level-1 case, so 6
       // stands; level 5, for example, gives 10.
       if( PlayGameType.singlePlayGameTypeLevel == 1 )  maxEnemy=6;
       if (PlayGameType.singlePlayGameTypeLevel == 2) maxEnemy = 8;
       else if (PlayGameType.singlePlayGameTypeLevel == 3) maxEnemy = 8;
       else if (PlayGameType.singlePlayGameTypeLevel == 4) maxEnemy = 9;
       else if (PlayGameType.singlePlayGameTypeLevel == 5) maxEnemy = 10;
       else if (PlayGameType.singlePlayGameTypeLevel == 6) maxEnemy = 10;
       else if (PlayGameType.singlePlayGameTypeLevel == 7) maxEnemy = 10;
       else if (PlayGameType.singlePlayGameTypeLevel == 8) maxEnemy = 12;
       else if (PlayGameType.singlePlayGameTypeLevel == 9) maxEnemy = 12;
       else if (PlayGameType.singlePlayGameTypeLevel == 10) maxEnemy = 12;
    }



    if (PlayGameType.singlePlayGameType == SinglePlayGameType.CATAPULT_JUNGLE)
    {

        if (PlayGameType.singlePlayGameTypeLevel == 1) maxEnemy = 2;
        if (PlayGameType.singlePlayGameTypeLevel == 2) maxEnemy = 4;
        else if (PlayGameType.singlePlayGameTypeLevel == 3) maxEnemy = 6;
        else if (PlayGameType.singlePlayGameTypeLevel == 4) maxEnemy = 7;
        else if (PlayGameType.singlePlayGameTypeLevel == 5) maxEnemy = 7;
        else if (PlayGameType.singlePlayGameTypeLevel == 6) maxEnemy = 8;
        else if (PlayGameType.singlePlayGameTypeLevel == 7) maxEnemy = 8;
        else if (PlayGameType.singlePlayGameTypeLevel == 8) maxEnemy = 9;
        else if (PlayGameType.singlePlayGameTypeLevel == 9) maxEnemy = 9;
        else if (PlayGameType.singlePlayGameTypeLevel == 10) maxEnemy = 12;
      }
          
     maxEnemySoldier =2;
      
    if(  PlayGameType.singlePlayGameType==SinglePlayGameType.CATAPULT_RIVER  )
    {
    
        if( PlayGameType.singlePlayGameTypeLevel == 1 )  maxEnemySoldier=6;
        if (PlayGameType.singlePlayGameTypeLevel == 2) maxEnemySoldier = 8;
        else if (PlayGameType.singlePlayGameTypeLevel == 3) maxEnemySoldier = 8;
        else if (PlayGameType.singlePlayGameTypeLevel == 4) maxEnemySoldier = 10;
        else if (PlayGameType.singlePlayGameTypeLevel == 5) maxEnemySoldier = 12;
        else if (PlayGameType.singlePlayGameTypeLevel == 6) maxEnemySoldier = 12;
        else if (PlayGameType.singlePlayGameTypeLevel == 7) maxEnemySoldier = 14;
        else if (PlayGameType.singlePlayGameTypeLevel == 8) maxEnemySoldier = 15;
        else if (PlayGameType.singlePlayGameTypeLevel == 9) maxEnemySoldier = 16;
        else if (PlayGameType.singlePlayGameTypeLevel == 10) maxEnemySoldier = 16;
    }
    if(  PlayGameType.singlePlayGameType==SinglePlayGameType.CATAPULT_TOP_TOWER  )
    {
    
        if( PlayGameType.singlePlayGameTypeLevel == 1 )  maxEnemySoldier=3;
        if (PlayGameType.singlePlayGameTypeLevel == 2) maxEnemySoldier = 6;
        else if (PlayGameType.singlePlayGameTypeLevel == 3) maxEnemySoldier = 7;
        else if (PlayGameType.singlePlayGameTypeLevel == 4) maxEnemySoldier = 8;
        else if (PlayGameType.singlePlayGameTypeLevel == 5) maxEnemySoldier = 8;
        else if (PlayGameType.singlePlayGameTypeLevel == 6) maxEnemySoldier = 9;
        else if (PlayGameType.singlePlayGameTypeLevel == 7) maxEnemySoldier = 10;
        else if (PlayGameType.singlePlayGameTypeLevel == 8) maxEnemySoldier = 12;
        else if (PlayGameType.singlePlayGameTypeLevel == 9) maxEnemySoldier = 14;
        else if (PlayGameType.singlePlayGameTypeLevel == 10) maxEnemySoldier = 15;
    }
    if(  PlayGameType.singlePlayGameType==SinglePlayGameType.BENEATH_TOWER_BOAT || PlayGameType.singlePlayGameType ==SinglePlayGameType.CATAPULT_BOAT  )
    {
  
      if( PlayGameType.singlePlayGameTypeLevel == 1 )  maxEnemySoldier=3;
       else if (PlayGameType.singlePlayGameTypeLevel == 2) maxEnemySoldier = 4;
        else if (PlayGameType.singlePlayGameTypeLevel == 3) maxEnemySoldier = 6;
        else if (PlayGameType.singlePlayGameTypeLevel == 4) maxEnemySoldier = 7;
        else if (PlayGameType.singlePlayGameTypeLevel == 5) maxEnemySoldier = 7;
        else if (PlayGameType.singlePlayGameTypeLevel == 6) maxEnemySoldier = 7;
        else if (PlayGameType.singlePlayGameTypeLevel == 7) maxEnemySoldier = 9;
        else if (PlayGameType.singlePlayGameTypeLevel == 8) maxEnemySoldier = 9;
        else if (PlayGameType.singlePlayGameTypeLevel == 9) maxEnemySoldier = 9;
        else if (PlayGameType.singlePlayGameTypeLevel == 10) maxEnemySoldier = 9;
    }
    if (PlayGameType.singlePlayGameType == SinglePlayGameType.BATTERING_RAM)
    {

        // BATTERING_RAM keys on KnightHorseGenerator.L: an L of 6 fails the first test and passes
        // the second, giving 4. An L above 10 keeps 2.
        if (KnightHorseGenerator.L <= 4) maxEnemySoldier = 2;
        else if (KnightHorseGenerator.L <= 8) maxEnemySoldier = 4;
        else if(  KnightHorseGenerator.L <= 10 )   maxEnemySoldier=6;
    }
    
    // The catapult takes its damage from CatapultLauncher and a factor of 3.0 on the top tower or
    // 2.2 elsewhere. Any other weapon takes SpearLauncher's damage and 3.0.
    if( PlayGameType.singlePlayWeapon == SinglePlayWeapon.CATAPULT_WEAPON)
    {
    	 if(PlayGameType.singlePlayGameType ==SinglePlayGameType.CATAPULT_TOP_TOWER )
    	 	factor=3.0f;
    	 else
	    	factor=2.2f;
    	
    	if(PlayGameType.singlePlayGameType ==SinglePlayGameType.CATAPULT_BENEATH_TOWER)
    	{
    		range=8;
    		mainEnemy="ballista";
    		
    		if( PlayGameType.singlePlayGameTypeLevel == 1 )  maxEnemy=4;
        if (PlayGameType.singlePlayGameTypeLevel == 2) maxEnemy = 4;
        else if (PlayGameType.singlePlayGameTypeLevel == 3) maxEnemy = 6;
        else if (PlayGameType.singlePlayGameTypeLevel == 4) maxEnemy = 6;
        else if (PlayGameType.singlePlayGameTypeLevel == 5) maxEnemy = 7;
        else if (PlayGameType.singlePlayGameTypeLevel == 6) maxEnemy = 7;
        else if (PlayGameType.singlePlayGameTypeLevel == 7) maxEnemy = 7;
        else if (PlayGameType.singlePlayGameTypeLevel == 8) maxEnemy = 8;
        else if (PlayGameType.singlePlayGameTypeLevel == 9) maxEnemy = 9;
        else if (PlayGameType.singlePlayGameTypeLevel == 10) maxEnemy = 9;
    	
    	}
    	else if(PlayGameType.singlePlayGameType ==SinglePlayGameType.CATAPULT_JUNGLE)
    	{
    		range=5;
    		mainEnemy="cart";
    	}    
    	else if(PlayGameType.singlePlayGameType ==SinglePlayGameType.CATAPULT_RIVER)
    		range=6;   
    	else   		 
    		range=6;
    		
    damage=(int)CatapultLauncher.damage;   	
    	
    
    }
    else
    {   
    	   	
    	if(PlayGameType.singlePlayGameType ==SinglePlayGameType.TOP_TOWER_BOAT)
    	{
    		range=8;
    		mainEnemy="ballista";
    		
    		if( PlayGameType.singlePlayGameTypeLevel == 1 )  maxEnemy=2;
        if (PlayGameType.singlePlayGameTypeLevel == 2) maxEnemy = 4;
        else if (PlayGameType.singlePlayGameTypeLevel == 3) maxEnemy = 6;
        else if (PlayGameType.singlePlayGameTypeLevel == 4) maxEnemy = 6;
        else if (PlayGameType.singlePlayGameTypeLevel == 5) maxEnemy = 6;
        else if (PlayGameType.singlePlayGameTypeLevel == 6) maxEnemy = 8;
        else if (PlayGameType.singlePlayGameTypeLevel == 7) maxEnemy = 8;
        else if (PlayGameType.singlePlayGameTypeLevel == 8) maxEnemy = 9;
        else if (PlayGameType.singlePlayGameTypeLevel == 9) maxEnemy = 12;
        else if (PlayGameType.singlePlayGameTypeLevel == 10) maxEnemy = 12;
        // No soldier table above covers this mode, so its soldier slots are set to the ballista
        // count. Without this line it would keep the fallback 2.
        maxEnemySoldier=maxEnemy;
    	}
    	// Runs for every non-catapult mode after the block above and sets the final range: 3 for
    	// the beneath-tower boat and the battering ram, and 5 for the rest, the top-tower boat
    	// included.
    	if(PlayGameType.singlePlayGameType ==SinglePlayGameType.BENEATH_TOWER_BOAT ||  PlayGameType.singlePlayGameType ==SinglePlayGameType.BATTERING_RAM)
    	 range=3;
    	else
    		range=5;
    	  
    	  
    damage=(int)SpearLauncher.damage;		
    factor=3.0f;    			
    }
    
    

  
    i=0;
    
    
    
      // Overrides whatever set maxEnemySoldier earlier: jungle keeps 2 soldier slots at level 1
      // and none above it.
      if(  PlayGameType.singlePlayGameType==SinglePlayGameType.CATAPULT_JUNGLE  )
      {
        if( PlayGameType.singlePlayGameTypeLevel > 1 )
            maxEnemySoldier=0;
        else
            maxEnemySoldier=2;
      }
    
    
    soldiers = new GameObject[maxEnemySoldier];
    
    soldierDamage=new DamageReceiverHorseSoldier[maxEnemySoldier];
    soldierDamageInfantry=new SoldierDamageController[maxEnemySoldier];
    boatSoldierDR=new DamageReceiverBoatGuard[maxEnemySoldier];
    boatSoldierObj=new GameObject[maxEnemySoldier];
    knightSoldier=new DamageReceiverSoldier[maxEnemySoldier];
    boatSoldier=new DamageReceiverT14BoatGaurd[maxEnemySoldier];
    
    animal=new GameObject[maxEnemy];
    elephant=new DamageReceiverBallista[maxEnemy];
    horseCartDR=new DamageReceiverHorseCart[maxEnemy];
    
    catapultTriggerEnter=(CatapultTriggerEnter) trigger.GetComponent(typeof(CatapultTriggerEnter));
   
    
    
    
    
    
   
 
    
     // Each ballista's receiver goes into elephant at the ballista's index in animal, so the scene
     // must hold no more ballistas than maxEnemy. A ballista without the component leaves a null
     // slot.
     if(PlayGameType.singlePlayGameType==SinglePlayGameType.CATAPULT_BENEATH_TOWER || PlayGameType.singlePlayGameType==SinglePlayGameType.TOP_TOWER_BOAT)
     {
     	 i=0;
     	 
    	 if( GameObject.FindGameObjectsWithTag("ballista")!=null  )
   			{
   			
   				animal=GameObject.FindGameObjectsWithTag("ballista");
     			i=0;
     			
     			foreach(GameObject anim in animal)
    			{
    				elephant[i]=(DamageReceiverBallista) anim.GetComponent(typeof(DamageReceiverBallista));
    				i++;
    			}
    		}
    	}
    if(PlayGameType.singlePlayGameType==SinglePlayGameType.CATAPULT_JUNGLE || PlayGameType.singlePlayGameType==SinglePlayGameType.CATAPULT_BRIDGE)
     {
    
     
     
     	
   				// i is still 0 here, since the ballista block runs only in other modes. Each
   				// cart's receiver is the first one found on the cart or its children.
   				if( GameObject.FindGameObjectsWithTag("horseCart")!=null  )
   				{
   				
   					animal=GameObject.FindGameObjectsWithTag("horseCart");
    				
    		
    				foreach(GameObject anim in animal)
   				 {
   					horseCartDR[i]=(DamageReceiverHorseCart) anim.GetComponentInChildren(typeof(DamageReceiverHorseCart));
   					i++;
   				}
   				}
    	}
 
    
    
    
   
   
   
   
  
    
   
   	i=0;
   
     if(  PlayGameType.singlePlayGameType==SinglePlayGameType.BENEATH_TOWER_BOAT ||  PlayGameType.singlePlayGameType==SinglePlayGameType.CATAPULT_BOAT  )
    {
    
    	boatSoldierObj=new GameObject[maxEnemySoldier];
     	p=0;
    
    	i=0;
    	// Scans only each boat's direct children. Two boats with two blood-tagged children each
    	// leave p at 4, with slots 0 to 3 filled, first boat first.
    	while (i<botsGen.boatCount)
    	{
    		j=0;
    	
    		while(j<botsGen.boat[i].transform.childCount)
    		
    		{
    	
    			if(botsGen.boat[i].transform.GetChild(j).gameObject.tag=="blood")
    			{
    	
    				boatSoldierObj[p]=botsGen.boat[i].transform.GetChild(j).gameObject;
    				p++;
    			}
    			 j++;            	
   			}
   			 
   			i++;
   			
    	}
    	
    	i=0;
    	// Fetches each collected guard's receiver into the same index. Slots past p stay null in
    	// both arrays.
    	while (i<boatSoldierObj.Length)
    	{
    		if(boatSoldierObj[i] !=null)
    		boatSoldierDR[i]= (DamageReceiverBoatGuard) boatSoldierObj[i].GetComponent(typeof(DamageReceiverBoatGuard));
    		
    		i++;
    	}
 
    }
    
    i=0;
    
    if(PlayGameType.singlePlayGameType!=SinglePlayGameType.CATAPULT_RIVER)
    	{
    		
    		
   
    			// Outside the river mode the tagged soldiers replace the preallocated array, so
    			// its length follows the scene. The receiver arrays keep maxEnemySoldier slots,
    			// filled by the soldier's index.
    			if( GameObject.FindGameObjectsWithTag("soldier")!=null  )
    				soldiers= GameObject.FindGameObjectsWithTag("soldier");
    		
    				
    		
    		foreach(GameObject soldier in soldiers)
    		{
    			
    			// Only jungle and bridge fill soldierDamage here, and only the two top-tower modes
    			// fill boatSoldier. In other modes both stay null.
    			if(PlayGameType.singlePlayGameType==SinglePlayGameType.CATAPULT_JUNGLE || PlayGameType.singlePlayGameType==SinglePlayGameType.CATAPULT_BRIDGE)
    				soldierDamage[i]=(DamageReceiverHorseSoldier) soldier.GetComponent(typeof(DamageReceiverHorseSoldier));
    				
    				
    				
    			if(i<soldiers.Length)	
    			{
    			
    			if(	PlayGameType.singlePlayGameType==SinglePlayGameType.CATAPULT_TOP_TOWER || PlayGameType.singlePlayGameType==SinglePlayGameType.TOP_TOWER_BOAT  )
    			{
    						boatSoldier[i]=(DamageReceiverT14BoatGaurd) soldier.GetComponent(typeof(DamageReceiverT14BoatGaurd));
    			}
    			}
    		
    			i++;
    		}
    			
    	}
    	
    	
    if(PlayGameType.singlePlayGameType==SinglePlayGameType.CATAPULT_RIVER)
    	{
    		
    		x=0;
    		xSoldierGen=GameObject.Find("soldierGenerator");
   			i = 0;
			// Copies the generator's non-null soldiers into consecutive slots: groups [a, null, b]
			// and [c] give x = 3, with a, b and c in slots 0 to 2. Each soldier's controller lands
			// at the same slot.
			while(i < ((SoldierGenerator) xSoldierGen.GetComponent(typeof(SoldierGenerator))).no_of_groups)
			{	j = 0;
        		while(j < ((SoldierGenerator) xSoldierGen.GetComponent(typeof(SoldierGenerator))).soldier[i].Length)
              	{
                  if( ((SoldierGenerator) xSoldierGen.GetComponent(typeof(SoldierGenerator))).soldier[i][j] != null)
                  {
                     soldiers[x]=((SoldierGenerator) xSoldierGen.GetComponent(typeof(SoldierGenerator))).soldier[i][j];
                     soldierDamageInfantry[x]=(SoldierDamageController) soldiers[x].GetComponent(typeof(SoldierDamageController));
                     x++;
                  }
                  j++;
           		}	
	   		i++;
			}
    	}
    	
   
    	
    }
    


    /// <summary>
    /// Acts only on a frame where the trigger reports a collision. The struck object comes from the
    /// static CatapultTriggerEnter.hit, so every check below concerns that one transform.
    /// </summary>
    public virtual void Update()
    {	

        if(catapultTriggerEnter.collisionDetected )
        {
       
        	if(catapultTriggerEnter.directHit)
        	{

				// In the battering-ram mode, a hit on a knighthorse-rooted object flags the
				// KnightDamageReceiver on that root.
				if(PlayGameType.singlePlayGameType==SinglePlayGameType.BATTERING_RAM
					&& CatapultTriggerEnter.hit.transform.root.tag=="knighthorse")
				{
					((KnightDamageReceiver) CatapultTriggerEnter.hit.transform.root.GetComponent(typeof(KnightDamageReceiver))).directHit=true;
				}
					
				if(PlayGameType.singlePlayGameType==SinglePlayGameType.TOP_TOWER_BOAT)
				{		
   					 		i=0;
   					 		
							// None of these checks read i, so every filled ballista slot repeats
							// the same test. The net effect is one flag, set whenever any ballista
							// receiver was collected.
							while (i< maxEnemy)
							{
   								if(elephant[i]!=null)
   								{
   									if(CatapultTriggerEnter.hit.transform.gameObject.name=="Ballista") 
   									{
										((DamageReceiverBallista) CatapultTriggerEnter.hit.transform.GetComponent(typeof(DamageReceiverBallista))).directHit=true;
   					 				}
										
									if( CatapultTriggerEnter.hit.transform.gameObject.tag=="barrel" )
									{
										((DamageReceiverBallista) CatapultTriggerEnter.hit.transform.root.GetComponentInChildren(typeof(DamageReceiverBallista))).directHit=true;
									}
								}
								i++;
					
							}
				}
				else
				{	
					
					i=0;
   					 		
							// Same ballista checks as above, plus a hit on a child of an object
							// named Ballista or on an object named cart. Each of these flags the
							// first ballista receiver under the root.
							while (i< maxEnemy)
							{
   								if(elephant[i]!=null)
   								{
   									if(CatapultTriggerEnter.hit.transform.gameObject.name=="Ballista") 
   									{
										((DamageReceiverBallista) CatapultTriggerEnter.hit.transform.GetComponent(typeof(DamageReceiverBallista))).directHit=true;
   					 					}
										
									if( CatapultTriggerEnter.hit.transform.parent.name=="Ballista" )
									{
										((DamageReceiverBallista) CatapultTriggerEnter.hit.transform.root.GetComponentInChildren(typeof(DamageReceiverBallista))).directHit=true;
									}
								
									if( CatapultTriggerEnter.hit.transform.gameObject.name=="cart" )
									{
										((DamageReceiverBallista) CatapultTriggerEnter.hit.transform.root.GetComponentInChildren(typeof(DamageReceiverBallista))).directHit=true;
									}
								}
								
								// Collected carts only gate this lookup. The receiver flagged sits
								// on child 1 of the struck root with the catapult, and on child 0
								// with the spear.
								if ( horseCartDR[i] !=null)
								{
									if(PlayGameType.singlePlayWeapon==SinglePlayWeapon.CATAPULT_WEAPON)
									{
										
										flagStruckCart(1);
											
									}
									else if(PlayGameType.singlePlayWeapon==SinglePlayWeapon.SPEAR_WEAPON)
									{
										flagStruckCart(0);
									}
								}
								i++;
					
							}
		   			i=0;
		   			// A filled slot only signals that this kind of soldier exists. The flag is set
		   			// on the receiver of the struck object's root, not on the stored one.
		   			while (i<maxEnemySoldier)
		   			{
		   				if (soldierDamageInfantry[i] !=null)
		   				{
		   						((SoldierDamageController) CatapultTriggerEnter.hit.transform.root.GetComponent(typeof(SoldierDamageController))).directHit=true;
		   				}
		   				if (boatSoldier[i] !=null)
		   				{
		   					((DamageReceiverBoat) CatapultTriggerEnter.hit.transform.root.GetComponent(typeof(DamageReceiverBoat))).directHit=true;
		   				}
		   					i++;
		   			}
		   			
					if(PlayGameType.singlePlayGameType==SinglePlayGameType.CATAPULT_TOP_TOWER)
					{
						if(CatapultTriggerEnter.hit.transform.root.name=="Boat")
    					 ((DamageReceiverBoat) CatapultTriggerEnter.hit.transform.root.GetComponent(typeof(DamageReceiverBoat))).directHit=true;			
					}
		   			
		   			i=0;
		   			// Runs only once guards were collected. Each filled slot repeats the same walk
		   			// from the struck transform, so at most one guard is flagged.
		   			while (i<boatSoldierObj.Length)
		   			{
		   				if (boatSoldierObj[i] !=null)
		   				{
		   					temp=CatapultTriggerEnter.hit.transform;
		   					
		   					// Walks up to the first ancestor tagged "blood". If there is no such
		   					// object, no guard is flagged.
		   					while(temp!=null && temp.gameObject.tag !="blood")
		   						temp=temp.parent;
		   					
		   					if(temp!=null)
		   					((DamageReceiverBoatGuard) temp.gameObject.GetComponent(typeof(DamageReceiverBoatGuard))).directHit=true;
		   				}
		   		
		   			
		   			
		   				i++;
		   			}
		   			
				}
   					
   				catapultTriggerEnter.directHit=false;
		}
   
   			if(catapultTriggerEnter.sideHit)
   			{
   					if(PlayGameType.singlePlayGameType==SinglePlayGameType.BATTERING_RAM)
   					{
						if(CatapultTriggerEnter.hit.transform.root.tag=="soldier")
						{
							((DamageReceiverSoldier) CatapultTriggerEnter.hit.transform.root.GetComponent(typeof(DamageReceiverSoldier))).directHit=true;
						}
					}
   						i=0;
   					// As with direct hits, filled slots only gate the lookup. The flag goes on the
   					// struck root's own receiver or, for top-tower-boat guards, on the first one
   					// under that root.
   					while (i<maxEnemySoldier)
   						{
   							if(soldierDamage[i] !=null)
   								((DamageReceiverHorseSoldier) CatapultTriggerEnter.hit.transform.root.GetComponent(typeof(DamageReceiverHorseSoldier))).directHit=true;
   							
   							if(knightSoldier[i]!=null)
   								((DamageReceiverSoldier) CatapultTriggerEnter.hit.transform.root.GetComponent(typeof(DamageReceiverSoldier))).directHit=true;
   								
   							if(PlayGameType.singlePlayGameType==SinglePlayGameType.TOP_TOWER_BOAT)
   							
   								if(boatSoldier[i] !=null)
   							 		((DamageReceiverT14BoatGaurd) CatapultTriggerEnter.hit.transform.root.GetComponentInChildren(typeof(DamageReceiverT14BoatGaurd))).directHit=true;
   							
							
   							i++;
   			}
   			
   			catapultTriggerEnter.sideHit=false;
   		}
   		 
   		  // applydamage runs for every reported collision, direct, side or neither. Clearing
   		  // collisionDetected afterwards keeps one collision from applying damage twice.
   		  applydamage();
     
        catapultTriggerEnter.collisionDetected= false;



       }
    }

    /// <summary>
    /// Flags the cart receiver on the given child of the struck object's root as directly hit; a
    /// root without that child or receiver, such as a struck object that is not a cart, flags none.
    /// </summary>
    void flagStruckCart(int child)
    {
        Transform cartRoot=CatapultTriggerEnter.hit.transform.root;
        // A root with one child and child 1 requested fails this test, so nothing is flagged and
        // GetChild is never asked for a missing index.
        if(cartRoot.childCount>child)
        {
            DamageReceiverHorseCart cart=(DamageReceiverHorseCart) cartRoot.GetChild(child).GetComponent(typeof(DamageReceiverHorseCart));
            if(cart!=null)
                cart.directHit=true;
        }
    }

    /// <summary>
    /// Called by Update once per collision, after the hit flags are set. It raises the damage
    /// flags, then works out the blast direction and ground distance to the struck root.
    /// </summary>
    public virtual void applydamage()
    {

        Quaternion rt = Quaternion.FromToRotation(Vector3.up, transform.position);
        Vector3 nv;
        Vector3 pos_1;
        Vector3 pos_2;
        Vector3 pos_3;
        Vector3 pos_4;
        
   
    
    Vector3 rel_pos;
    
    pos=transform.position;
    
    Vector3 dir;
    Vector3 dir1;
    Vector3 dir_temp;
    Vector3 dir_temp1;
    
   
    	for (i=0;i<maxEnemy;i++)
    	{
    	
	 		// Each collected ballista gets fireBack with any weapon, and doDamage only with the
	 		// catapult.
	 		if (elephant[i] !=null)
	 		{
	 		  if(PlayGameType.singlePlayWeapon == SinglePlayWeapon.CATAPULT_WEAPON)
	 		  	elephant[i].doDamage = true;
        		elephant[i].fireBack = true;
    		}
    
    	}
    	
    	if(PlayGameType.singlePlayGameType==SinglePlayGameType.BATTERING_RAM)
    	{    
    		KnightDamageReceiver.doDamage = true;
        	DamageReceiverSoldier.doDamage = true;
        	DamageReceiverSoldier.fireBack = true;	
    	}
    	
    	i=0;
    	// A slot gets either the horse-soldier or the infantry treatment, and the horse soldier is
    	// checked first. For infantry, fireBack is the class-wide static while doDamage is set per
    	// soldier.
    	while (i<maxEnemySoldier)
    	{
    		
    		if(soldierDamage[i]!=null)
    		{
    			soldierDamage[i].fireBack = true;
        		soldierDamage[i].doDamage = true;
        	}
        	
			else if(soldierDamageInfantry[i]!=null)
    		{
    			SoldierDamageController.fireBack = true;
        		soldierDamageInfantry[i].doDamage = true;
        		   
        	}
        	
        	if(boatSoldier[i]!=null)
        	{
        
        		// With the catapult the guard's boat is damaged too, through the
        		// DamageReceiverBoat on the guard's root.
        		if(PlayGameType.singlePlayWeapon == SinglePlayWeapon.CATAPULT_WEAPON)
    				((DamageReceiverBoat) boatSoldier[i].transform.root.GetComponent(typeof(DamageReceiverBoat))).doDamage=true;
        	
        		boatSoldier[i].fireBack = true;
    
       		 }
        	
        	if(knightSoldier[i]!=null)
        	{
        		DamageReceiverSoldier.doDamage = true;
        		DamageReceiverSoldier.fireBack = true;
   
        	}
        	
        	

        	i++;
        }
        i=0;
        // Covers every guard slot and skips the empty ones past the collected guards. The
        // class-wide fireBack is raised once any guard exists.
        while (i<boatSoldierDR.Length)
        {
        	if (boatSoldierDR[i]!=null)
        	{
        		DamageReceiverBoatGuard.fireBack=true;
        		if(PlayGameType.singlePlayWeapon == SinglePlayWeapon.CATAPULT_WEAPON)
        			boatSoldierDR[i].doDamage=true;
   				
   				
        	}
        	
        	i++;
        }

		i=0;
		// Carts only take damage from the catapult; with the spear this loop sets nothing.
		while (i<maxEnemy)
		{
			if(horseCartDR[i]!=null)
			{
				if(PlayGameType.singlePlayWeapon == SinglePlayWeapon.CATAPULT_WEAPON)
        			horseCartDR[i].doDamage=true;
			}
			
			i++;
			}


    	SoldierDamageController.fireBack = true;
    	
		DamageReceiverBoatGuard.hitPosition=pos;
		DamageReceiverElephant.doDamage = true;
		DamageReceiverSoldier.hitPosition=pos;
		KnightDamageReceiver.doDamage = true;
		HorseCartDamageReceiver.doDamage=true;
       
    Transform damageReceiver=CatapultTriggerEnter.hit.transform.root;
    
    // Unit vector from the blast to the struck root. If the two positions coincide, it stays the
    // zero vector.
    dir=(CatapultTriggerEnter.hit.transform.root.position-pos).normalized;

            
    rel_pos=CatapultTriggerEnter.hit.transform.root.position;
                    
     // Ground-plane distance that ignores height: a blast at (0, 5, 0) and a root at (3, 0, 4) are
     // 5 apart.
     float distance=Vector2.Distance(new Vector2(pos.x,pos.z),new Vector2(rel_pos.x,rel_pos.z));
                    
                    Vector3 rel_posDir=(CatapultTriggerEnter.hit.transform.root.position- (transform.forward)).normalized;
                  
       damagePar v=new damagePar(explodeDamage,dir,factor);      
    }
  
}
