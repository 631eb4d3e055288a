/*
 * Keeps static armour data for the player and works out armour advice and enemy damage from it.
 * getPlayerArmours must run first: it reads store properties for the eight armours, packs the
 * purchased ones into playerArmourList and picks the selected one. ArmourController then compares
 * the level's required health with each owned armour's upgrade table, loaded from JSON text
 * resources. It fills weaponDetails with a purchase, upgrade or switch suggestion.
 * getEnemyWeaponDamage rolls a random hit sized to the current armour's health, larger when that
 * armour is below the recommended one. The working values are static, and ResetProperties wipes
 * most of them after each pass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class ArmourSystem : StoreItemProperties
{
     /// <summary>
     /// Item keys: position i is armour number i+1, which also names its text file, "TextFiles/Ar"
     /// plus the number.
     /// </summary>
     static string[] armours = new string[]{"Ar1","Ar2","Ar3","Ar4","Ar5","Ar6","Ar7","Ar8"};
	 /// <summary>
	 /// Stat keys read for each armour. The code indexes them by position, so stats[4] must stay
	 /// Health.
	 /// </summary>
	 static string[] stats = new string[]{"FirePower","ReloadTime","QuiverSize","VisionTime","Health"};
	 static ArrayList armourValuesOfPlayer = new ArrayList();
	 /// <summary>
	 /// Holds owned armours only, packed from index 0. Only the first count entries are valid, and
	 /// slot order is not armour order.
	 /// </summary>
	 static PlayerArmours[] playerArmourList = new PlayerArmours[8];
     static ArrayList armourNumbersOfPlayer = new ArrayList();
	 
	 
	 //Specific Variables||
	 public static WeaponRecomDetails weaponDetails = new WeaponRecomDetails();
	 /// <summary>
	 /// Zero-based selection index, so the armour's file number is this plus one.
	 /// </summary>
	 private static int currentArmourNumber;
     /// <summary>
     /// One-based file number of the suggested armour. It is -1 when none qualifies and 0 when the
     /// scan loop never ran.
     /// </summary>
     private static int recommandedArmourNumber;
     
     private static int damageByEnemies;
     
     private static int currentArmourHealth;
     private static int recommandedArmourHealth;
     
     /// <summary>
     /// Upgrade levels 0 to 5 are tried for each armour in ArmourController.
     /// </summary>
     static int totalUpgrades = 6;
	 private static int currentArmour;
	 static int count = 0;
	 static PlayerArmours currentArmourPlayer;
	 static float healthOfCurrentArmour;
	
	 
	 static Dictionary<string,int> upgradedValueAfterUpgrdation = new Dictionary<string,int>(); // Key - ArmourNumber(String), Value - Upgrade Value(int)
	 
	 static int currentUpgradedValue = 0;
	 static int currentWeaponUpgradeValue = -1;
	 /// <summary>
	 /// Holds "1" to "8" for every armour, owned or not, so IndexOf an armour number gives that
	 /// number minus one.
	 /// </summary>
	 static ArrayList bow_types = new ArrayList();
     
     /// <summary>
     /// Stays -1 until some owned armour meets the map health. It becomes 0 right after the first
     /// hit, then 1 once previousUpgradedValue holds a baseline.
     /// </summary>
     static int firstRecomFound = -1;
     
     /// <summary>
     /// These flags are set by ArmourController, but its closing ResetProperties call clears them
     /// again.
     /// </summary>
     public static bool switchWeapon = false;
	 public static bool upgradeWeapon = false;
	 public static bool purchaseWeapon = false;
	 /// <summary>
	 /// Lowest upgrade level found so far among the qualifying armours.
	 /// </summary>
	 static int previousUpgradedValue;
	 static string switchedWeaponX;
     static string switchedWeaponName;
	 

    
     /// <summary>
     /// Rebuilds the owned-armour list from store data. Run it before ArmourController so that
     /// count and currentArmourPlayer are current.
     /// </summary>
     public static void getPlayerArmours()
    {
        count = 0;
        armourNumbersOfPlayer.Clear();
        bow_types.Clear();
        for (int i = 0; i < armours.Length; i++)
        {
            // Inherited lookup that returns the stat values plus a "p" entry telling whether the
            // armour was purchased.
            Hashtable iph = getItemProperties(armours[i], stats);
            armourNumbersOfPlayer.Add("Ar"+(i+1));
            int aii = i+1;
            bow_types.Add(""+aii);
            // Only if Armour purchased
            if ((bool)iph["p"]==true)
            {
                int fp = Int32.Parse(iph[stats[0]].ToString());
                float rt = float.Parse(iph[stats[1]].ToString());
                int qs = Int32.Parse(iph[stats[2]].ToString());
                float tm = float.Parse(iph[stats[3]].ToString());
                int hp = Int32.Parse(iph[stats[4]].ToString());

                int n = i + 1;

                // hp goes into the damage parameter, which the factory stores as health. count
                // advances only for owned armours.
                playerArmourList[count++] = PlayerArmours.setAndCreateWeapon(hp, rt, qs, tm,n);
                // The selection index is zero-based like i, so a selected armour that is not owned
                // leaves currentArmourPlayer as it was.
                if (i == GlobalScript.selectionGridArmorInt)
                {
                    currentArmourPlayer = playerArmourList[count - 1];
                }
            }
        }
    }
    
     /// <summary>
     /// Suggests how to reach the current level's required health. The answer is left in
     /// weaponDetails, where weaponNum -1 means no suggestion.
     /// </summary>
     public static void ArmourController()
     {
      firstRecomFound = -1;
      weaponDetails.weaponNum = -1;
      // Without an earlier getPlayerArmours that found the selected armour there is nothing to
      // compare, and no state is reset.
      if(currentArmourPlayer==null) return;
         // The level's required health sits in column 6 of the first configuration row.
         int healthOfMap = System.Convert.ToInt32(Constant.CSVConfigurationLoading[GlobalScript.level][0][6]);
         healthOfCurrentArmour = currentArmourPlayer.health;
         // Finds the first owned slot with the same health, which may be another armour that
         // shares that value.
         for(int j=0; j<count;j++) {
           if(playerArmourList[j].health == currentArmourPlayer.health)  {
      					currentArmour = j;
      					break;
      		}
         }
         
         // Advice is built only when the current armour falls short. Otherwise weaponDetails keeps
         // its previous popUpType and weaponNum -1.
         if(healthOfCurrentArmour<healthOfMap ) {
                    for(int i=0; i< count; i++) {
                        for(int j=0; j<totalUpgrades; j++) {
      					  // Each owned armour records only its lowest level that meets the map
      					  // health. Example: with map health 300, Ar2 reaches it at level 3 and
      					  // Ar4 at level 1, giving keys "2"->3 and "4"->1.
      					  int upgradedHealth = GetUpgradedHealth(playerArmourList[i].armour_no,j);
      					  if(upgradedHealth>=healthOfMap) {
      					  			upgradedValueAfterUpgrdation.Add(""+playerArmourList[i].armour_no, j);
      					    		currentUpgradedValue = j;

      					    		if(firstRecomFound == -1)  firstRecomFound = 0;

                                     if(currentArmourPlayer.armour_no == playerArmourList[i].armour_no) {
                                        currentWeaponUpgradeValue = j;
                                 
                                     }
      					    		break;
      					    }
      					  }
      					  // Keep the lowest upgrade level found
      					  if(firstRecomFound ==0) { firstRecomFound=1; previousUpgradedValue = currentUpgradedValue; }
      					  else if(currentUpgradedValue < previousUpgradedValue) {
      					      previousUpgradedValue = currentUpgradedValue;
      					  } 
                    }
      			// No owned armour reaches the target at any level, so suggest buying the first
      			// armour, in number order, that can. weaponNum stays -1 if none can.
      			if(upgradedValueAfterUpgrdation.Count==0) {
                     purchaseWeapon = true;
                     weaponDetails.popUpType = RecomType.Purchase;
      				 weaponDetails.weaponNum = -1;
                   bool yesFound = false;
                   for(int q=0; q<bow_types.Count; q++)  {
                           for(int j=0; j<totalUpgrades; j++) {
      					  int upgradedHealth = GetUpgradedHealth(q+1,j);
      					  if(upgradedHealth>=healthOfMap) {
                              yesFound = true;
                             
      					    // q is zero-based, so armour Ar3 gives weaponNum 2, the same bow_types
      					    // index the other branches report.
      					    weaponDetails.weaponNum = q;
      					    
      					    break;
      					  }
                        }
                        if(yesFound)  break;
                  } 
                      
      			}
                      else {
      			// Picks the first key in enumeration order that holds the lowest level. In the
      			// example above that is "4", with level 1.
      			foreach(string x in upgradedValueAfterUpgrdation.Keys) { 
      					if( upgradedValueAfterUpgrdation[x] == previousUpgradedValue) {
      						switchedWeaponX = x;  
      						break;
      				}
      			}
      			// If that armour is the one worn, the suggestion is Upgrade; otherwise it is
      			// Switch. Both report its position in bow_types, so "4" gives 3.
      			if(string.Compare(""+currentArmourPlayer.armour_no,switchedWeaponX)==0) {
      				upgradeWeapon = true;
                    weaponDetails.popUpType = RecomType.Upgrade;
                    weaponDetails.weaponNum = bow_types.IndexOf(""+currentArmourPlayer.armour_no);
      			}
      			else {
                    switchedWeaponName = switchedWeaponX;
      				switchWeapon = true;
                     weaponDetails.popUpType = RecomType.Switch;
      				 weaponDetails.weaponNum = bow_types.IndexOf(switchedWeaponName);
                    
      			}
         }
      }
      
      // Clears the working state and the three flags just set, leaving weaponDetails as the result
      // for callers.
      ResetProperties();

}

    /// <summary>
    /// Reads the health value for one upgrade level from the armour's JSON text asset. Each call
    /// loads and parses the file again, so ArmourController's loops repeat this up to six times per
    /// armour. A missing asset, or a level past the end of the Health array, throws.
    /// </summary>
    public static int GetUpgradedHealth(int armourNum, int selectedLevel)
    {
        TextAsset scriptText = (TextAsset)Resources.Load("TextFiles/Ar" + armourNum, typeof(TextAsset));
        string script = scriptText.text;

        Hashtable values = MiniJsonExtensions.hashtableFromJson(script);
        ArrayList healthArrayList = (ArrayList)values["Health"];

        int j = selectedLevel;
        int value = Int32.Parse(((Hashtable)healthArrayList[j])["value"].ToString());
        return value;
    }

   /// <summary>
   /// Rolls one enemy hit against the equipped armour's health. The recommended armour number
   /// decides between a softer and a harsher range.
   /// </summary>
   public static int getEnemyWeaponDamage()
    {
        currentArmourNumber = GlobalScript.selectionGridArmorInt;

        currentArmourHealth = (int)gunconfiguration.Health_Arm;
        // This call resets state, then sets currentArmourNumber, currentArmourHealth and
        // recommandedArmourNumber again for the checks below.
        getRecommandedArmourNumberPlayer();
       
        if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFifteen ||PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEleven  )
        {
            // Armour numbers are one-based, hence the +1. A result of -1 or 0 always takes this
            // branch.
            if (currentArmourNumber + 1 >= recommandedArmourNumber)
            {
                // Unity's integer Random.Range excludes the upper bound. With health 200 the hit
                // is 100 minus 2..19, so 81 to 98.
                damageByEnemies = (currentArmourHealth / 2) - UnityEngine.Random.Range(2, 20);
            }
            else
            {

                // The same health of 200 gives 102 to 119.
                damageByEnemies = (currentArmourHealth / 2) + UnityEngine.Random.Range(2, 20);
            }
        }
        else
        {
            // This if has no braces, and the inner if/else forms one statement, so the else
            // further down pairs with this if.
            if (currentArmourNumber + 1 >= recommandedArmourNumber)

                if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeOne || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeNineteen)
                {
                    // Health 630 gives 70 to 89, because the upper bound is excluded.
                    damageByEnemies = UnityEngine.Random.Range((currentArmourHealth / 9), (currentArmourHealth / 7));
                }
                else
                {
                    // Health 200 gives 33 to 39.
                    damageByEnemies = UnityEngine.Random.Range((currentArmourHealth / 6), (currentArmourHealth / 5));
                }
            else
            {

                damageByEnemies = UnityEngine.Random.Range((currentArmourHealth / 4), (currentArmourHealth / 5));
            }
        }
        ResetProperties();
        return damageByEnemies;
    }
    

     /// <summary>
     /// Returns the one-based number of the armour to aim for at this level and stores it in
     /// recommandedArmourNumber.
     /// </summary>
     public static int getRecommandedArmourNumberPlayer()
    {
        ResetProperties();

        recommandedArmourHealth = System.Convert.ToInt32(Constant.CSVConfigurationLoading[GlobalScript.level][0][6]);
        currentArmourHealth = (int)gunconfiguration.Health_Arm;
        currentArmourNumber = GlobalScript.selectionGridArmorInt;
        // If the worn armour falls short, the higher armours are scanned in order. Selection 2
        // (Ar3) checks Ar4, then Ar5, up to Ar8, stopping at the first that qualifies.
        if (recommandedArmourHealth > currentArmourHealth)
        {
            // When the selection is already the last armour the loop does not run, and the result
            // stays 0 from ResetProperties.
            for (int i = (currentArmourNumber + 1); i < 8; i++)
            {

                recommandedArmourNumber = getRecommandedArmourNumber(i + 1, recommandedArmourHealth);
                if (recommandedArmourNumber != -1)  break;
               
            }
        }
        else
        {
            // Otherwise only the worn armour is checked, giving its own number or -1.
            recommandedArmourNumber = getRecommandedArmourNumber(currentArmourNumber + 1, recommandedArmourHealth);
            
        }


        return recommandedArmourNumber;
    }
    /// <summary>
    /// Returns filename when any of the armour's first five health levels meets armourHealth, else
    /// -1. Unlike ArmourController, it never looks at level 5.
    /// </summary>
    private static int getRecommandedArmourNumber(int filename,int armourHealth)
        {

        TextAsset scriptText = (TextAsset)Resources.Load("TextFiles/Ar" + filename, typeof(TextAsset));
        string script = scriptText.text;

        Hashtable values = MiniJsonExtensions.hashtableFromJson(script);
        // stats[4] is the Health key, the same array GetUpgradedHealth reads.
        ArrayList healthArrayList = (ArrayList)(values[stats[4]]);

        bool isFound = false;
            
            for (int j = 0; j < 5; j++)
            {
                if (Int32.Parse(((Hashtable)healthArrayList[j])["value"].ToString()) >= armourHealth)
                {
                    isFound = true;
                    break;
                }
            }
      if(isFound) return filename;
            return -1;

    }

    /// <summary>
    /// Zeroes the per-pass values and clears the dictionary and the flags. The owned list, count,
    /// currentArmourPlayer, bow_types, weaponDetails and damageByEnemies are kept.
    /// </summary>
    private static void ResetProperties() {
         currentArmourNumber = 0;
         recommandedArmourNumber = 0;
    
         currentArmourHealth = 0;
         recommandedArmourHealth = 0;
    
         currentArmour = 0;

         
         armourValuesOfPlayer.Clear();
         upgradedValueAfterUpgrdation.Clear();

         currentUpgradedValue = 0;
         currentWeaponUpgradeValue = -1;
         switchedWeaponX = "";

         switchWeapon = false;
	     upgradeWeapon = false;
	     purchaseWeapon = false;
	     previousUpgradedValue = 0;
        switchedWeaponName = "";
   healthOfCurrentArmour = 0;
       
    }
    
}



/// <summary>
/// Read-only stats of one owned armour, built through setAndCreateWeapon.
/// </summary>
public class PlayerArmours
{
    public PlayerArmours()
    {

    }

    int a_quiverSize;
    float a_reloadTime;
    int a_health;
    float a_thirdEyeTime;
    int a_armour_no;

    public int quiverSize { get { return a_quiverSize; } }
    public float reloadTime { get { return a_reloadTime; } }
    public int health { get { return a_health; } }
    public float thirdEyeTime { get { return a_thirdEyeTime; } }
    public int armour_no { get { return a_armour_no; } }

    /// <summary>
    /// The damage argument is stored as health. armour_no is the one-based armour number.
    /// </summary>
    public static PlayerArmours setAndCreateWeapon(int damage, float reloadTime, int quiverSize, float thirdEyeTime, int armour_no)
    {

        return new PlayerArmours()
        {
            a_quiverSize = quiverSize,
            a_reloadTime = reloadTime,
            a_health = damage,
            a_thirdEyeTime = thirdEyeTime,
            a_armour_no = armour_no
        };
        
    }

}
