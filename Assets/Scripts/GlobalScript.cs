/*
 * Holds the game's shared state as public static fields and works through one scene object that
 * registers itself as the instance in Start. Start fills string tables of weapon stats, and
 * SetGunConfig later parses these together with store item properties to configure the player's
 * weapons and a randomized opponent. Static helpers save and load player progress through
 * AppPrefsNew keys prefixed by playerId, or through ServerDataManage once the stored IsStartingTut
 * flag is false. The energy property keeps a TimerManager timer in step with its value. Coroutines
 * download profile pictures and spawn a short HUD particle effect.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MideNixLanlerio;
using UnityEngine.SceneManagement;
using System;

/// <summary>
/// Most members are static, so any script reads and writes them without a reference; myFbPic,
/// enemyFbPic, SetGunConfig, RestartGame, PlayHudEffect and MissionsWonInAnEpisode need the
/// instance instead.
/// </summary>
public class GlobalScript : MonoBehaviour {

	/// <summary>
	/// Set by the first GlobalScript whose Start runs. Any later copy returns from Start early, so
	/// its stat tables and hudEffect stay unset, and calling SetGunConfig on that copy would read
	/// null tables.
	/// </summary>
	public static GlobalScript instance;

	// Episode No EP01
	public static int level = 0;
    public int _missionsWonYet = 0;
    public VideoRewardTypes videoRewardType = VideoRewardTypes.none;
    public static int _levelPrev = 0;
	public static int playedTillEpisode = 1;
	public static int missionsUnlockedUpto = 1; 
	public static int _levelWon = 0;
	public static int _lastMission = 0;
	public static int episode = 0;
	public static float buttonbgAlpha = 0.6f;

	/// <summary>
	/// Update reads these counts and keeps accuracyEnd equal to shotsHit divided by shotsFired
	/// whenever shotsFired is nonzero; 3 hits out of 4 shots give 0.75.
	/// </summary>
	public static int shotsHit;
	public static int shotsFired;
	public static float accuracyEnd;
	public static bool accuracyFlag;
	public static int pkId;
	public static int pDisc;
	public static int pEnd;
	public static int itId;
	public static int itDisc;
	public static int itEnd;
	public static int wptp;
	public static int itNo;
	public static int iano;
	public static int g;
	public static int c;
	public static float disprice;
	public static float actualPrice;
	public static int battles;
	public static int head_shots;
	public static int totalKills;
	public static int death_Blows;
	public static int totalDeaths;
	public static int tanks_destroyed;
	public static int tanks_captured;
	public static bool popUPOnlyOnce;
	public static string[] inAppCoinsArray;
	public static string[] inAppGemsArray;
	public static string[] inAppValuesArray;
	public static string[] inAppGemsArrayDis;
	public static string[] inAppCoinsArrayDis;
	public static string[] inAppValuesArrayDis;
	/// <summary>
	/// loaddata loads this from the damage level of the selected bow, and SetGunConfig shifts it by
	/// a random step to pick the opponent's upgrade level.
	/// </summary>
	public static int mainBotWeaponLevel;
	public static int enemyXp;
	public static float tankArmour;
	public static float turretSpeed;
	public static float reloadTimeTank;
	public static float shellDamage;
	public static float tankMaxSpeed;
	public static bool botHealth;
	public static bool botName;
	
	public static bool activate = false;
	public static bool rewardactivate = false;
	public static bool rewarddestroy = false;
	public static bool onceall = false;
	public static bool onceintad = false;
	
	
	public static bool multiad = false;
    public static bool purchaseSuccessful = false;
    public static bool forEq = false;
	public static bool onceadd = true;
    public static int weaponForEq = -1;
    public static int weaponPType = -1;
    public static bool networkConnectionFailure = false;
    
    public static string on= "" , wn="" , putp="", GameVersion= "v1.0";
    public DateTime dt2;
	private int changeable;
	/// <summary>
	/// Holds the values of the currently equipped item per category. savedata copies five columns
	/// from row 0 to the selected bow, row 1 to armor, row 2 to spear, row 3 to catapult and row 5
	/// to squad.
	/// </summary>
	public static int[,] equippedWeaponValues = new int[6, 5];
    /// <summary>
    /// Holds one row of five values per bow. savedata writes row selectionGridBowInt, so that index
    /// must stay below 10 here, as must the indices for the 10 armor rows, 4 catapult rows, 5 spear
    /// rows and 10 squad rows below.
    /// </summary>
    public static int[][] purchasedBowValues = new int[][]{
                                                    new int[]{ 0, 0, 0, 0, 0 },
                                                    new int[]{ 0, 0, 0, 0, 0 },
                                                    new int[]{ 0, 0, 0, 0, 0 },
                                                    new int[]{ 0, 0, 0, 0, 0 },
                                                    new int[]{ 0, 0, 0, 0, 0 },
                                                    new int[]{ 0, 0, 0, 0, 0 },
                                                    new int[]{ 0, 0, 0, 0, 0 },
                                                    new int[]{ 0, 0, 0, 0, 0 },
                                                    new int[]{ 0, 0, 0, 0, 0 },
                                                    new int[]{ 0, 0, 0, 0, 0 } };

    public static int[][] purchasedArmorValues = new int[][]{
                                                    new int[]{ 0, 0, 0, 0, 0},
                                                    new int[]{ 0, 0, 0, 0, 0 },
                                                    new int[]{ 0, 0, 0, 0, 0 },
                                                    new int[]{ 0, 0, 0, 0, 0 },
                                                    new int[]{ 0, 0, 0, 0, 0 },
                                                    new int[]{ 0, 0, 0, 0, 0 },
                                                    new int[]{ 0, 0, 0, 0, 0 },
                                                    new int[]{ 0, 0, 0, 0, 0 },
                                                    new int[]{ 0, 0, 0, 0, 0 },
                                                    new int[]{ 0, 0, 0, 0, 0 } };

	public static int[][] purchasedCatValues = new int[][]{
        new int[]{ 0, 0, 0, 0, 0 },
        new int[]{ 0, 0, 0, 0, 0 },
        new int[]{ 0, 0, 0, 0, 0 },
        new int[]{ 0, 0, 0, 0, 0 } };



    public static int[][] purchasedSpearValues = new int[][]{
        new int[]{ 0, 0, 0, 0, 0 },
        new int[]{ 0, 0, 0, 0, 0 },
        new int[]{ 0, 0, 0, 0, 0 },
        new int[]{ 0, 0, 0, 0, 0 },
        new int[]{ 0, 0, 0, 0, 0 } };

	public static int[][] purchasedSquadValues = new int[][]{
                                                    new int[]{ 0, 0, 0, 0, 0 },
                                                    new int[]{ 0, 0, 0, 0, 0 },
                                                    new int[]{ 0, 0, 0, 0, 0 },
                                                    new int[]{ 0, 0, 0, 0, 0 },
                                                    new int[]{ 0, 0, 0, 0, 0 },
                                                    new int[]{ 0, 0, 0, 0, 0 },
                                                    new int[]{ 0, 0, 0, 0, 0 },
                                                    new int[]{ 0, 0, 0, 0, 0 },
                                                    new int[]{ 0, 0, 0, 0, 0 },
                                                    new int[]{ 0, 0, 0, 0, 0 }};

   /// <summary>
   /// Row lengths are 10, 10, 5, 4 and 10, matching the row counts of the bow, armor, spear,
   /// catapult and squad tables, and each row starts with 2.
   /// </summary>
   public static int[][] purchasedWeaponValues = new int[][]{
       new int[] {2, 0, 0, 0, 0, 0, 0, 0, 0, 0},   // bow values
       new int[] {2, 0, 0, 0, 0, 0, 0, 0, 0, 0},   // armor values
       new int[] {2, 0, 0, 0, 0},                  // spear values
       new int[] {2, 0, 0, 0},                     // cat values
       new int[] {2, 0, 0, 0, 0, 0, 0, 0, 0, 0} }; // squad values

	public static int nwp = 0;

	public static bool _gotInAppDataFromServer = false;
    public static bool _gotEpiDataFromServer = false;

    public static int[] timerCounter = new int[] { 0, 0 };
    public static int[] timerValues = new int[] { 0, 0 };
    public static string[] timersDataStrings = new string[] { string.Empty, string.Empty };
    public static string[] timersUpgradeStrings = new string[] { string.Empty, string.Empty };
    public static int[] upgradingIDs = new int[] { -1, -1 };
    public static int[] completedTimerValues = new int[] { 0, 0 };
    public static int[] timersCompletedcount = new int[] { 0, 0 };

    public static bool _serverDataFetched = false;
    public static bool _serverDataFetched2 = false;

    public static int itemToUpgrade = -1;

    public static int lastSaveCallTimeInSec = 0;
    public static bool purchasedFromInapp = false;
    public static bool purchasedFromOffer = false;
    public static bool missionDataReached = false;
    public static bool episodeDataReached = false;
    /// <summary>
    /// Stays null until a picture download succeeds, and is reset to null by Start and by a failed
    /// download.
    /// </summary>
    public static Texture2D textureFbOwn = null;
    public static Texture2D textureFbEnemy = null;

	public static int selectionGridAssaultInt = 0;
	public static int selectionGridSniperInt = 0;
	public static int selectionGridRocketInt = 0;
    public static int selectionGridBowInt = 0;
    public static int selectionGridSpearInt = 0;
    public static int selectionGridCatapultInt = 0;
    public static int selectionGridArmorInt = 0;
    public static int selectionGridSquadInt = 0;
    public static string Country = "India";
    public static int firepowerInc = 0;
    public static int healthInc = 0;
    
    public static string rank = "Warrior";
    /// <summary>
    /// getMyFbPic overwrites this with the picture address it fetches.
    /// </summary>
    public static string stringToDownload = "";
	public static string stringEnemyDownload= "";
    
    public static int RankIndex = 0;
    public static int RankGroup = 0;
    public static int RankIndexEnemy = 0;
    public static bool ismultiplayer = false;
    public static bool gameStartedMulti = false;
    public static bool isAIBot = false;
	/// <summary>
	/// Start and SetGunConfig replace this default with selectionGridSquadInt + 1.
	/// </summary>
	public static int playerSquad = 3;
    public static int playerSquadLevel = 1;
	/// <summary>
	/// SetGunConfig picks this one step away from playerSquad; after its clamp and clash check the
	/// result always lies between 1 and 10 and differs from playerSquad.
	/// </summary>
	public static int enemySquad = 1;
	public static int enemySquadLevel = 2;
    
	public static bool isStartDemo = false;
	public static bool isTutorial = true;
	public static bool withDivine = false;
	public static bool onceBallistaFire = false;
	public static bool _fbOnArena = false;

	private static bool once = true;
    
    public static bool isEventOn = false;
    public static bool isEligibleForAward = false;

    public static string weekendAwardCondition = string.Empty;
    public static string weekendAwardValue ="0";
    public static string weekendAwardHeader = string.Empty;
    public static string weekendAwardMessage = string.Empty;
    public static string weekendAwardType = string.Empty;
    public static string weekendRewardValue = "0";
    public static bool awardCollected = false;

    public static bool loadedChatOnce = true;

    public static int type = 1;
    public static List<int> missionsPlayedAndWon  = new List<int>();

	/// <summary>
	/// Indexed first by episode, then by mission. MissionsWonInAnEpisode counts entries equal to
	/// "1" in a row, and RestartGame empties the whole list.
	/// </summary>
	public static List<List<string>> missionStatusList = new List<List<string>>();

	public static List<string> episodeStatusList = new List<string>();
    
	public static bool horsecart = true;
	public static bool ismultiplayerEnemy = false;
	public static bool isTwoMain = false;

	/// <summary>
	/// Holds fifteen rank titles. The first one matches the default of rank and the default that
	/// loaddata uses for the saved rank.
	/// </summary>
	public static string[] rankNames = new string[]{"Warrior", "El. Warrior", "Knight", "Baronet", "Baron", "Viscount", "Count", "Marquis", "Viceroy", "Prince", "Duke", "Arch Duke", "Grand Duke", "King", "Emperor"};

	public static string  _multiplayerEnemyName = "";

	/**********colors*******************/
	public static Color beigeColor = new Color(0.8078432f,0.7921569f,0.5254902f);
	public static Color darkgreyColor = new Color(0.6627451f, 0.6627451f, 0.6627451f);
	public static Color creamColor = new Color(1.0f, 0.9058824f, 0.7764706f);
	public static Color greenColor = new Color(0.2392157f,1.0f,0.1176471f);
	public static Color orangeColor = new Color(1f,0.9058824f,0.7764706f);
	public static Color orangeNameColor = new Color(1f,0.65882355f,0);
	public static Color orangeInApp = new Color(0.32941177f, 0.21568628f, 0f);

	/// <summary>
	/// Built once when static fields initialize, with buttonbgAlpha's initial 0.6 as alpha. Later
	/// changes to buttonbgAlpha do not update this color.
	/// </summary>
	public static Color buttonBgColor = new Color(0f,0f,0f, buttonbgAlpha);

    // Episode No EP02
    public static string legionID = string.Empty;
    public static int myLegionID = 0;
    public static string myLegionName = "No Legion";
    public static int myLegionMembersCount = 0;
    public static string myLegionImage = "Default";

    public static string enemyLegionName = "No Legion";
    public static string enemyLegionImage = "Default";

    // Episode No EP03
    public static bool isPlayerAuthenticated = false;
    public static bool gameCompleted = false;
    public static bool clearWayForBonus = false;


    // Episode No EP04
    public static float prevExpLevel= 0f, currentExpLevel= 0f;
    public static int expLevel = 0;
    /// <summary>
    /// These defaults match SetExperienceLevel(0), which gives a minimum of 0 and a maximum of 100.
    /// </summary>
    public static float expCurrentValue = 0f, expPrevVal = 0f, expMaxValue = 100f, expMinValue = 0f;

    // Episode No EP05
    public static int Cash= 10000;
	public static int Coin = 30;

    // Episode No EP08
    public static int rockets = 6, grenades = 2, medikalkits = 2;
    /// <summary>
    /// A value of -1 means no armor. loaddata reads currentArmorCount only when an index of 0 or
    /// more is stored, and SetGunConfig overwrites currentArmorCount with the armor health.
    /// </summary>
    public static int currentArmor = -1;
    public static int currentArmorCount = 0;
    // Episode No EP09
    public static int gameId = 1;

    private static int[] armorhealth = new int[]{100,200,500};
    public static int[,] health ={
        { 400, 436, 475, 518, 565, 615 },
	    { 523, 570, 622, 677, 738, 805 },
	    { 684, 746, 813, 886, 966, 1053 }
    };

    public static int currentTank = 0;
    public static int tankMissiles = 50;
    public static int currentHealth = 0;

    // Episode No EP10
    private static int _energy = 10;
    public static int drones = 2;
    public static int totalMedals = 0;
    public static int totalMedalsEnemy = 0;
    public static bool _downloadOtherGCData = false;
    
    


    /// <summary>
    /// Only the first instance gets past the singleton check. That instance loads data from the
    /// server, loads the HUD prefab and fills the stat tables that SetGunConfig reads.
    /// </summary>
    void Start() {
        if (instance == null) { instance = this; }
        else { return; }
        Constant.PopulateTextAssets();
        ServerDataManage.instance.GetServerData();
        once = true;
        popUPOnlyOnce = true;

        Debug.Log("APP PREFS DATA: " + AppPrefs.GetAllData());
        hudEffect = Resources.Load("Particles/HudEffect") as GameObject;
        textureFbOwn = null;
        textureFbEnemy = null;
        // Squad numbers are 1-based, while the grid index is 0-based.
        playerSquad = selectionGridSquadInt + 1;

        enemyXp = 0;

        // Every table here has 20 slots in the same layout: six AR entries (0 to 5), six SR
        // entries (6 to 11), two rocket launcher entries (12 and 13) and six entries named not
        // available (14 to 19).
        names = new string[20];
        names[0] = "name AR1";
        names[1] = "name AR2";
        names[2] = "name AR3";
        names[3] = "name AR4";
        names[4] = "name AR5";
        names[5] = "name AR6";

        names[6] = "name SR1";
        names[7] = "name SR2";
        names[8] = "name SR3";
        names[9] = "name SR4";
        names[10] = "name SR5";
        names[11] = "name SR6";

        names[12] = "name rocket launcher1";
        names[13] = "name rocket launcher2";

        names[14] = "name not available";
        names[15] = "name not available";
        names[16] = "name not available";
        names[17] = "name not available";
        names[18] = "name not available";
        names[19] = "name not available";

        // Numbers are kept as strings and parsed later with float.Parse, so every entry that can
        // be selected must stay parseable.
        accuracy = new string[20];

        accuracy[0] = "0.2";
        accuracy[1] = "0.2";
        accuracy[2] = "0.2";
        accuracy[3] = "0.15";
        accuracy[4] = "0.15";
        accuracy[5] = "0.1";

        accuracy[6] = "0.03";
        accuracy[7] = "0.03";
        accuracy[8] = "0.02";
        accuracy[9] = "0.02";
        accuracy[10] = "0.01";
        accuracy[11] = "0.01";

        accuracy[12] = "5";
        accuracy[13] = "5";

        accuracy[14] = "10";
        accuracy[15] = "10";
        accuracy[16] = "10";
        accuracy[17] = "08";
        accuracy[18] = "09";
        accuracy[19] = "10";


        // SetGunConfig reads clamprange[selectionGridAssaultInt] into the main bot's clamp value.
        clamprange = new string[20];

        clamprange[0] = "1.6";
        clamprange[1] = "1.2";
        clamprange[2] = "1.0";
        clamprange[3] = "0.8";
        clamprange[4] = "0.6";
        clamprange[5] = "0.5";

        clamprange[6] = "5";
        clamprange[7] = "8";
        clamprange[8] = "15";
        clamprange[9] = "25";
        clamprange[10] = "50";
        clamprange[11] = "100";

        clamprange[12] = "5";
        clamprange[13] = "5";

        clamprange[14] = "10";
        clamprange[15] = "10";
        clamprange[16] = "10";
        clamprange[17] = "08";
        clamprange[18] = "09";
        clamprange[19] = "10";


        damage = new string[20];

        damage[0] = "8";
        damage[1] = "10";
        damage[2] = "13";
        damage[3] = "17";
        damage[4] = "22";
        damage[5] = "27";

        damage[6] = "30";
        damage[7] = "50";
        damage[8] = "60";
        damage[9] = "70";
        damage[10] = "80";
        damage[11] = "120";

        damage[12] = "300";
        damage[13] = "500";

        damage[14] = "700";
        damage[15] = "90";
        damage[16] = "120";
        damage[17] = "080";
        damage[18] = "090";
        damage[19] = "100";


        ClipSize = new string[20];

        ClipSize[0] = "15";
        ClipSize[1] = "20";
        ClipSize[2] = "30";
        ClipSize[3] = "40";
        ClipSize[4] = "50";
        ClipSize[5] = "100";

        ClipSize[6] = "1";
        ClipSize[7] = "2";
        ClipSize[8] = "4";
        ClipSize[9] = "8";
        ClipSize[10] = "10";
        ClipSize[11] = "20";

        ClipSize[12] = "4";
        ClipSize[13] = "10";
        ClipSize[14] = "10.0";
        ClipSize[15] = "20";
        ClipSize[16] = "50";
        ClipSize[17] = "110";
        ClipSize[18] = "120";
        ClipSize[19] = "130";


        // SetGunConfig reads fireRate[selectionGridAssaultInt] into the main bot's fire rate.
        // Values with leading zeros such as "08" still parse, to 8.
        fireRate = new string[20];

        fireRate[0] = "0.14";
        fireRate[1] = "0.14";
        fireRate[2] = "0.13";
        fireRate[3] = "0.12";
        fireRate[4] = "0.11";
        fireRate[5] = "0.11";

        fireRate[6] = "1";
        fireRate[7] = "1";
        fireRate[8] = "1";
        fireRate[9] = "1";
        fireRate[10] = "1";
        fireRate[11] = "1";

        fireRate[12] = "2";
        fireRate[13] = "1";

        fireRate[14] = "0.8";
        fireRate[15] = "0.8";
        fireRate[16] = "0.8";
        fireRate[17] = "08";
        fireRate[18] = "09";
        fireRate[19] = "10";


    }

    /// <summary>
    /// Runs every frame, so isTutorial is rewritten from level each frame, and a value set
    /// elsewhere lasts only until the next Update.
    /// </summary>
    private void Update()
    {
        // Levels 1 and 2 also force the crosshair and start flags on, every frame.
        if (level == 1 || level == 2)
        {
            isTutorial = true;

            RCameraTransitions.show_crosshair = true;
            CameraTransitions.startTheGame = true;
        }
        else
        {
            isTutorial = false;
        }

        // The guard keeps accuracyEnd at its last value instead of dividing by zero before the
        // first shot.
        if (GlobalScript.shotsFired != 0)
        {
            GlobalScript.accuracyEnd = ((float)GlobalScript.shotsHit / (float)GlobalScript.shotsFired);
        }
    }

    /// <summary>
    /// Sets expMinValue and expMaxValue, the XP bounds of the given level and of the next one,
    /// using three bands: 100 per level below 150, 500 per level from 150 to 249, and 1000 per
    /// level from 250. The bands join without gaps: level 149 spans 14900 to 15400, level 150
    /// starts at 15400, and level 249 spans 64900 to 65900. The parameter hides the static expLevel
    /// field, so that field is left unchanged.
    /// </summary>
    public static void SetExperienceLevel(int expLevel)
    {
        if (expLevel >= 250)
        {
            expMinValue = 1000 * (expLevel - 249) + 64900;
        }
        else if (expLevel >= 150 && expLevel < 250)
        {
            expMinValue = 500 * (expLevel - 149) + 14900;
        }
        else
        {
            expMinValue = 100 * expLevel;
        }

        // Applies the same banding to expLevel + 1, so expMaxValue always equals the next level's
        // expMinValue.
        if (expLevel + 1 >= 250)
        {
            expMaxValue = 1000 * (expLevel + 1 - 249) + 64900;
        }
        else if (expLevel + 1 >= 150 && expLevel + 1 < 250)
        {
            expMaxValue = 500 * (expLevel + 1 - 149) + 14900;
        }
        else
        {
            expMaxValue = 100 * (expLevel + 1);
        }
    }

    /// <summary>
    /// Wraps _energy and caps it at 10; a negative value is ignored and leaves energy unchanged.
    /// Below 10, the setter makes sure a TimerManager timer exists, stores its id under playerId +
    /// "EF", and sets that timer's value to one more than the new energy. At 10 or more, it zeroes
    /// the timer's duration, stamps its start time, sets its value to 10 and clears the stored id.
    /// Setting 7 stores 7 and gives the timer value 8; setting 12 stores 10 and takes the
    /// full-energy branch.
    /// </summary>
    public static int energy
    {
        get { return _energy; }
        set
        {
            if (value < 0)
            {
                return;
            }
            _energy = value > 10 ? 10 : value;
            if (value < 10)
            {
                // Timer Setup
                int timer_id = AppPrefsNew.GetInt(playerId + "EF", -1);
                Debug.Log("GS TimerID_1: " + timer_id);
                Debug.Log("Timer Instance: " + TimerManager.instance);
                // A stored id whose timer no longer exists is treated like no id, and a new timer
                // replaces it.
                if((timer_id == -1 || TimerManager.instance.getTimer(timer_id) == null))
                {
                    
                    timer_id = TimerManager.instance.createNewTimer(600, "E", "F", value + 1, 0, 0);
                    AppPrefsNew.SetInt(playerId + "EF", timer_id);
                    
                }
                else
                {
                    TimerManager.instance.getTimer(timer_id).value = value + 1;
                }
                
               
            }
            else
            {
                int timer_id = AppPrefsNew.GetInt(playerId + "EF", -1);
                if (timer_id > -1 && TimerManager.instance.getTimer(timer_id) != null)
                {
                    
                    TimerManager.instance.getTimer(timer_id).duration = 0;
                    TimerManager.instance.getTimer(timer_id).startTime = Time.realtimeSinceStartup;
                    TimerManager.instance.getTimer(timer_id).value = 10;
                    
                }
                // This runs even when no live timer was found, so the stored id is always reset to
                // -1 once energy is full.
                AppPrefsNew.SetInt(playerId + "EF", -1);

            }
        }
    }

    /// <summary>
    /// Prefix for the per-player AppPrefsNew keys used here, so it has to be set before the save,
    /// load and energy methods run.
    /// </summary>
    public static string playerId = string.Empty;

    /// <summary>
    /// Chooses where progress goes from the stored IsStartingTut flag, which defaults to true. Once
    /// the flag is false, the equipped values are copied into the purchased tables at the selected
    /// indices before the server save and profile save are requested, and only RankIndex is written
    /// locally. While the flag is true, cash, coin, medals and experience are written only to
    /// AppPrefsNew. getCallbackToo is passed to SaveDataOnServer unchanged.
    /// </summary>
    public static void savedata(bool getCallbackToo = false) {
        if (!AppPrefsNew.GetBool("IsStartingTut", true))
        {
            for (int i = 0; i < 5; i++)
            {
                purchasedBowValues[selectionGridBowInt][i] = equippedWeaponValues[0, i];
                purchasedArmorValues[selectionGridArmorInt][i] = equippedWeaponValues[1, i];
                purchasedSpearValues[selectionGridSpearInt][i] = equippedWeaponValues[2, i];
                purchasedCatValues[selectionGridCatapultInt][i] = equippedWeaponValues[3, i];
                purchasedSquadValues[selectionGridSquadInt][i] = equippedWeaponValues[5, i];
            }

            ServerDataManage.instance.SaveDataOnServer(getCallbackToo);

            ServerDataManage.instance.SaveProfileData();

            AppPrefsNew.SetInt(playerId + "i", RankIndex);
            
        }
        else
        {
            AppPrefsNew.SetInt(playerId + "_cash", Cash);
            AppPrefsNew.SetInt(playerId + "_coin", Coin);
            AppPrefsNew.SetInt(playerId + "M", totalMedals);
            AppPrefsNew.SetFloat(playerId + "_xpval", expCurrentValue);
            AppPrefsNew.SetInt(playerId + "_xpl", expLevel);
            AppPrefsNew.SetFloat(playerId + "_xppl", prevExpLevel);
            AppPrefsNew.SetFloat(playerId + "_xpcl", currentExpLevel);
            
        }

	}

    /// <summary>
    /// Clears both multiplayer bonus percentages and persists the zeros, so the next SetGunConfig
    /// reads no bonus.
    /// </summary>
    public static void ResetFirenHealth() {
        Debug.Log(">> Reset Bonus Values <<");
        firepowerInc = healthInc = 0;
        AppPrefsNew.SetInt(playerId + "FpInr", firepowerInc);
        AppPrefsNew.SetInt(playerId + "HInr", healthInc);
    }

    /// <summary>
    /// Shortens reference.text only when the measured width passes a limit and the text is long
    /// enough. At fontSize 32 or more, a width over 195 and more than 11 characters give the first
    /// 10 plus "...". At smaller sizes, a width over 70 and more than 7 characters give the first 7
    /// plus "...". Otherwise the text comes back whole. A 12-character text at size 32 and width
    /// 200 becomes 13 characters long, while an 11-character text is returned as is.
    /// </summary>
    public static string appendWithEllipsisX(UITextInstance reference, int fontSize = 24) {
        string resultant = string.Empty;

        Debug.Log("Ref Width: " + reference.width + " length: " + reference.text.Length);
        if (fontSize >= 32)
        {
            if (reference.width > 195f)
            {
                Debug.Log("In if-32");
                if (reference.text.Length > 11)
                {
                    resultant = reference.text.Substring(0, 10) + "...";
                }
                else
                {
                    resultant = reference.text;
                }
            }
            else
            {
                Debug.Log("In else-32");
                resultant = reference.text;
            }
        }
        else
        {
            if (reference.width > 70f)
            {
                Debug.Log("In if-other");
                if (reference.text.Length > 7)
                {
                    resultant = reference.text.Substring(0, 7) + "...";
                }
                else
                {
                    resultant = reference.text;
                }
            }
            else
            {
                Debug.Log("In else-other");
                resultant = reference.text;
            }
        }

        Debug.Log("In resultant: " + resultant);
        return resultant;
    }

    /// <summary>
    /// Uses the same checks as appendWithEllipsisX but with a lower large-font limit. At fontSize
    /// 32 or more, a width over 90 and more than 10 characters keep 9 characters plus "...", so an
    /// 11-character text still comes back 12 characters long. The small-font branch matches
    /// appendWithEllipsisX.
    /// </summary>
    public static string appendWithEllipsis(UITextInstance reference, int fontSize = 24)
    {
        string resultant = string.Empty;
        
        Debug.Log("Ref Width: " + reference.width + " length: " + reference.text.Length);
        if(fontSize >= 32)
        {
            if (reference.width > 90f)
            {
                Debug.Log("In if-32");
                if (reference.text.Length > 10)
                {
                    resultant = reference.text.Substring(0, 9) + "...";
                }
                else
                {
                    resultant = reference.text;
                }
            }
            else
            {
                Debug.Log("In else-32");
                resultant = reference.text;
            }
        }
        else
        {
            if (reference.width > 70f)
            {
                Debug.Log("In if-other");
                if (reference.text.Length > 7)
                {
                    resultant = reference.text.Substring(0, 7) + "...";
                }
                else
                {
                    resultant = reference.text;
                }
            }
            else
            {
                Debug.Log("In else-other");
                resultant = reference.text;
            }
        }
       
        Debug.Log("In resultant: " + resultant);
        return resultant;
    }

    /// <summary>
    /// Cuts on character count alone: more than 10 characters become the first 9 plus "...", so a
    /// 15-character string becomes 12 characters long. fontSize does not enter the result.
    /// </summary>
    public static string appendWithEllipsis2(string reference, int fontSize = 24)
    {
        string resultant = string.Empty;

        Debug.Log("Ref Length: " + reference.Length);
            if (reference.Length > 10)
            {
                resultant = reference.Substring(0, 9) + "...";
            }
            else
            {
                resultant = reference;
            }

        return resultant;
    }

    

    /// <summary>
    /// Restores consumables, armor, weapon selection, settings and rank from AppPrefsNew, using
    /// each call's default when a key is missing, and sets _serverDataFetched2 last.
    /// </summary>
    public static void loaddata() {

        medikalkits = AppPrefsNew.GetInt(playerId + "k", 2);
        drones = AppPrefsNew.GetInt(playerId + "d", 2);

        /**************************************************************/

        currentArmor = AppPrefsNew.GetInt(playerId + "a", -1);
        if (currentArmor > -1)
        {
            currentArmorCount = AppPrefsNew.GetInt(playerId + "a" + currentArmor);
        }

        /**************************************************************/


        selectionGridAssaultInt = AppPrefsNew.GetInt(playerId + "A", 0);
        // Uses selectionGridBowInt as it currently stands. This method does not load the bow
        // index, so it must already be set for the right damage level to be read.
        mainBotWeaponLevel = AppPrefsNew.GetInt(playerId + "Bo" + selectionGridBowInt + "DamageLS", 0);
        once = true;

        // A stored 0 turns music or sound off; any other value, or a missing key, turns it on.
        SettingsLanlerio.isMusic = AppPrefsNew.GetInt("iM", 1) == 0 ? false:true;
        SettingsLanlerio.isSound = AppPrefsNew.GetInt("iS", 1) == 0 ? false:true;
        SettingsLanlerio.dragSensitivity = AppPrefsNew.GetFloat("dS", 0.3f);

        rank = AppPrefsNew.GetString(playerId + "s", "Warrior");
        RankIndex = AppPrefsNew.GetInt(playerId + "i", 0);
        _serverDataFetched2 = true;
    }

    /// <summary>
    /// Counts missions won in episode ep by scanning exactly the first 25 status strings of that
    /// row for "1". ep must be a valid index and the row must hold at least 25 entries, or the list
    /// access throws. Entries other than "1", such as "0" or "1 ", are not counted.
    /// </summary>
    public int MissionsWonInAnEpisode(int ep)
    {
        int weaponWons = 0;
        Debug.Log(">> Count: " + missionStatusList[ep].Count);

        for (int j = 0; j < 25; j++)
        {

            if (missionStatusList[ep][j].Equals("1"))
            {

                weaponWons++;
            }

        }

        return weaponWons;


    }

    public static readonly int CutEnergy = 2;
    public static readonly int MuliCutEnergy = 3;

    /// <summary>
    /// Start fills these stat tables with 20 numeric strings each; SetGunConfig reads fireRate and
    /// clamprange from them.
    /// </summary>
    private string[] names;
    private string[] accuracy;
    private string[] damage;
    private string[] Range;
    private string[] fireRate;
    private string[] ClipSize;
    private string[] clamprange;

    /// <summary>
    /// SetGunConfig stores the 1-based assault, sniper and rocket selections in x, y and z.
    /// </summary>
    public static Vector3 guns;

    public void myFbPic()
    {
        StartCoroutine(getMyFbPic());
    }

    /// <summary>
    /// Downloads the player's large profile picture from the Facebook Graph API by id with WWW and
    /// waits for it. An 8 by 8 texture is treated as a failed image and leaves textureFbOwn null.
    /// Any other size is copied into a new ARGB32 texture of the same size without mipmaps. The WWW
    /// object is disposed in both cases.
    /// </summary>
    IEnumerator getMyFbPic()
    {
        string myFbId = FacebookClientData.getInstance().myFacebookID;

        stringToDownload = "https://graph.facebook.com/" + myFbId + "/picture?type=large";

        WWW url = null;

        url = new WWW(stringToDownload);

        yield return url;

        if (url.texture.width == 8 && url.texture.height == 8)
        {
            Debug.Log("INCORRECT IMAGE");

            textureFbOwn = null;
        }
        else
        {

            textureFbOwn = new Texture2D(url.texture.width, url.texture.height, TextureFormat.ARGB32, false);

            url.LoadImageIntoTexture(textureFbOwn);
        }

        url.Dispose();

    }

    /// <summary>
    /// stringEnemyDownload must hold a picture address before this call. The coroutine runs on this
    /// instance and stops if RestartGame calls StopAllCoroutines.
    /// </summary>
    public void enemyFbPic()
    {
        StartCoroutine(getEnemypic());

    }

    /// <summary>
    /// Follows the same flow as getMyFbPic, but reads the prepared stringEnemyDownload and fills
    /// textureFbEnemy.
    /// </summary>
    IEnumerator getEnemypic()
    {
        WWW url = null;
   
        url = new WWW(stringEnemyDownload);

        yield return url;

        if (url.texture.width == 8 && url.texture.height == 8)
        {
            Debug.Log("INCORRECT IMAGE");

            textureFbEnemy = null;
        }
        else
        {

            textureFbEnemy = new Texture2D(url.texture.width, url.texture.height, TextureFormat.ARGB32, false);

            url.LoadImageIntoTexture(textureFbEnemy);

        }

        url.Dispose();
    }

    /// <summary>
    /// Prefab loaded from Resources in Start. hudEffectInstance tracks the most recent copy spawned
    /// by HudEffect so that it can be destroyed early.
    /// </summary>
    private GameObject hudEffect = null;
    private GameObject hudEffectInstance = null;

    public static void saveenergy()
    {
        AppPrefsNew.SetInt(playerId + "E", energy);
    }

    /// <summary>
    /// Assigns through the energy setter, so loading also creates or updates the energy timer. With
    /// no saved value it loads 10, which clears any stored timer id.
    /// </summary>
    public static void loadenergy()
    {
        energy = AppPrefsNew.GetInt(playerId + "E", 10);
    }

    /// <summary>
    /// Builds the player's weapon stats in gunconfiguration and an opponent in MainBotGunConfig
    /// from the current grid selections. Player stats come from StoreItemProperties by category (0
    /// bow, 1 armor, 2 spear, 3 catapult, 5 squad) and by stat position in statsSjson, with
    /// multiplayer percentage bonuses applied. The opponent gets random offsets around the player's
    /// levels, and then the weapon containers and armours are refreshed. Start must have run on
    /// this instance first, because fireRate and clamprange come from its tables.
    /// </summary>
    public void SetGunConfig(){
		
		firepowerInc = AppPrefsNew.GetInt(playerId + "FpInr", 0);
        healthInc = AppPrefsNew.GetInt(playerId + "HInr", 0);
        Debug.Log(">> SetGunConfig FP : " + firepowerInc);
        Debug.Log(">> SetGunConfig HH : " + healthInc);
        
		guns.x = selectionGridAssaultInt+1;
		guns.y = selectionGridSniperInt+1;
		guns.z = selectionGridRocketInt+1;




        // prop0 and prop7 both come from category 0, indexed by the assault and bow selections
        // respectively.
        Hashtable prop0 = StoreItemProperties.getItemProperties(0, selectionGridAssaultInt);
        Hashtable prop7 = StoreItemProperties.getItemProperties(0, selectionGridBowInt);
        Hashtable prop9 = StoreItemProperties.getItemProperties(2, selectionGridSpearInt);
        Hashtable prop10 = StoreItemProperties.getItemProperties(3, selectionGridCatapultInt);
        Hashtable prop8 = StoreItemProperties.getItemProperties(1, selectionGridArmorInt);
        Hashtable prop10_2 = StoreItemProperties.getItemProperties(5, selectionGridSquadInt);

        gunconfiguration.FirePower_Bow = float.Parse(prop7[StoreItemProperties.statsSjson[0]].ToString());
        // The bonus is a percentage of the base: a bow power of 40 with firepowerInc 25 becomes 40
        // + 40 * 25 / 100 = 50. Spear, catapult and armor health use the same formula.
        if (BIOMenu.gameType == GameType.MultiPlayer && firepowerInc != 0)
        {
            Debug.Log("Extra Fire Power for BOW Added for Multiplayer: " + firepowerInc);
            gunconfiguration.FirePower_Bow = (gunconfiguration.FirePower_Bow + ((gunconfiguration.FirePower_Bow * firepowerInc) / 100));
        }
        gunconfiguration.ReloadTime_Bow = float.Parse(prop7[StoreItemProperties.statsSjson[1]].ToString());
        gunconfiguration.QuiverSize_Bow = float.Parse(prop7[StoreItemProperties.statsSjson[2]].ToString());
        gunconfiguration.VisionTime_Bow = float.Parse(prop7[StoreItemProperties.statsSjson[3]].ToString());
        gunconfiguration.Name_Bow = prop7["name"].ToString();

        gunconfiguration.Damage_Sp = float.Parse(prop9[StoreItemProperties.statsSjson[0]].ToString());
        if (BIOMenu.gameType == GameType.MultiPlayer && firepowerInc != 0)
        {
            Debug.Log("Extra Fire Power for SPEAR Added for Multiplayer: " + firepowerInc);
            gunconfiguration.Damage_Sp = (gunconfiguration.Damage_Sp + ((gunconfiguration.Damage_Sp * firepowerInc) / 100));
        }
        gunconfiguration.FireRate_Sp = float.Parse(prop9[StoreItemProperties.statsSjson[1]].ToString());
        gunconfiguration.Accuracy_Sp = float.Parse(prop9[StoreItemProperties.statsSjson[2]].ToString());
        gunconfiguration.Name_Sp = prop9["name"].ToString();

        gunconfiguration.Damage_Cat = float.Parse(prop10[StoreItemProperties.statsSjson[0]].ToString());
        if (BIOMenu.gameType == GameType.MultiPlayer && firepowerInc != 0)
        {
            Debug.Log("Extra Fire Power for CAT Added for Multiplayer: " + firepowerInc);
            gunconfiguration.Damage_Cat = (gunconfiguration.Damage_Cat + ((gunconfiguration.Damage_Cat * firepowerInc) / 100));
        }
        gunconfiguration.FireRate_Cat = float.Parse(prop10[StoreItemProperties.statsSjson[1]].ToString());
        gunconfiguration.Accuracy_Cat = float.Parse(prop10[StoreItemProperties.statsSjson[2]].ToString());
        gunconfiguration.Name_Cat = prop10["name"].ToString();

        gunconfiguration.Health_Arm = float.Parse(prop8[StoreItemProperties.statsSjson[4]].ToString());
        if (BIOMenu.gameType == GameType.MultiPlayer && healthInc != 0)
        {
            Debug.Log("Extra Health Added for Multiplayer: " + healthInc);
            gunconfiguration.Health_Arm = (gunconfiguration.Health_Arm + ((gunconfiguration.Health_Arm * healthInc) / 100));
        }
        // Armor health, bonus included, also becomes the current armor count, with the cast
        // dropping the fraction.
        currentArmorCount = (int)gunconfiguration.Health_Arm;
        gunconfiguration.Name_Arm = prop8["name"].ToString();

        gunconfiguration.Damage_Sq = float.Parse(prop10_2[StoreItemProperties.statsSjson[0]].ToString());
        gunconfiguration.Health_Sq = float.Parse(prop10_2[StoreItemProperties.statsSjson[1]].ToString());
        gunconfiguration.Name_Sq = prop10_2["name"].ToString();


		playerSquad = selectionGridSquadInt + 1;

        // Random.Range with int bounds excludes the upper bound, so the offset is -2 to 2 and the
        // clamp keeps the opponent level within 0 to 5. A weapon level of 4 gives 2 to 5, since 6
        // is clamped to 5.
        changeable = mainBotWeaponLevel + UnityEngine.Random.Range(-2, 3);
        if (changeable < 0)
            changeable = 0;
        else if (changeable > 5)
            changeable = 5;

		// Values 1 and 2, two of the five outcomes, put the enemy one squad above the player; -2,
		// -1 and 0 put it one below.
		int randomint = UnityEngine.Random.Range(-2,3); 
		
		once = false;
		if(randomint>0){
			
			enemySquad = playerSquad + 1;
		} else {
			
			enemySquad = playerSquad - 1;
		}

        // After clamping, a clash with the player's squad moves the enemy up by one. playerSquad 1
        // going down gives 0, which is clamped to 1 and then raised to 2; playerSquad 10 going up
        // gives 11, which becomes 9.
        if (enemySquad > 10)
            enemySquad = 9;
        else if (enemySquad < 1)
            enemySquad = 1;
        
        if(enemySquad == playerSquad){
			enemySquad = playerSquad + 1;
		}


        // The opponent armor index is the player's armor selection shifted by -2 to 2 and clamped
        // to 0 to 7. It is stored 1-based in ArmorIndex, so it spans 1 to 8.
        int i = selectionGridArmorInt + UnityEngine.Random.Range(-2, 3);
        if (i < 0)
            i = 0;
        else if (i > 7)
            i = 7;

        Debug.Log("<color=brown>change =</color>" + i);

        MainBotGunConfig.Accuracy_AR = float.Parse(prop0[StoreItemProperties.statsSjson[0]].ToString());
        MainBotGunConfig.fire_rate_AR = float.Parse(fireRate[selectionGridAssaultInt]);
        MainBotGunConfig.clip_size_AR = float.Parse(prop0[StoreItemProperties.statsSjson[2]].ToString());
        MainBotGunConfig.ArmorIndex = i + 1;

        Debug.Log("<color=brown>MainBotGunConfig.ArmorIndex =</color>" + MainBotGunConfig.ArmorIndex);

        // Opponent bow damage, squad and armor stats come from BowSystem at the randomized level
        // changeable, keyed by the player's bow number, the enemy squad number and the armor
        // number.
        MainBotGunConfig.damage_AR = BowSystem.GetUpgradedDamage("B" + (selectionGridBowInt + 1), changeable);

        MainBotGunConfig.Name_AR = StoreItemProperties.getItemProperties(0, selectionGridBowInt)["name"].ToString();
        MainBotGunConfig.clamp_AR = float.Parse(clamprange[selectionGridAssaultInt]);
        MainBotGunConfig.range_AR = float.Parse(prop0[StoreItemProperties.statsSjson[3]].ToString());
        // All Squads
        MainBotGunConfig.Damage_Sq = BowSystem.GetSquadEnemyDamage("Sq" + enemySquad, changeable);
        MainBotGunConfig.Health_Sq = BowSystem.GetSquadEnemyHealth("Sq" + enemySquad, changeable);
        MainBotGunConfig.Name_Sq = StoreItemProperties.getItemProperties(5, enemySquad - 1)["name"].ToString();

        // All Armors
        MainBotGunConfig.Health_Arm = BowSystem.GetArmorOpponent("Ar" + MainBotGunConfig.ArmorIndex, changeable);
        MainBotGunConfig.Name_Arm = StoreItemProperties.getItemProperties(1, MainBotGunConfig.ArmorIndex - 1)["name"].ToString();
        BowSystem.WeaponContainer();
        SpearSystem.WeaponContainer();
        CatapultSystem.WeaponContainer();
        ArmourSystem.getPlayerArmours();        

        // Zoom is switched off only for the first assault selection.
        if (selectionGridAssaultInt == 0)
        {
            gunconfiguration.noZoom = true;
        }
        else
            gunconfiguration.noZoom = false;

    }

	/// <summary>
	/// Stops this instance's coroutines, such as pending picture downloads or HUD effects. It
	/// clears mission data and the fetch flags before requesting user data again, then restarts
	/// TimerManager and loads the GameStartVideo scene.
	/// </summary>
	public void RestartGame()
	{
		StopAllCoroutines ();

		// The list is emptied rather than replaced, so other references to it see the cleared
		// contents.
		missionStatusList.Clear ();

		missionDataReached = false;
		episodeDataReached = false;

		NotificationScreenScript.playername = "";

		_serverDataFetched = false;
		_serverDataFetched2 = false;

		ServerDataManage.instance.GetUserDataForGameCenter ();
		TimerManager.instance.start ();
		
		SceneManager.LoadScene ("GameStartVideo");
	}

    /// <summary>
    /// Starts HudEffect on this instance. effctObj is watched so the effect ends early once that
    /// object is destroyed, and l is the layer given to the spawned children.
    /// </summary>
    public void PlayHudEffect(Vector3 pos, int l, GameObject effctObj)
    {
        StartCoroutine(HudEffect(pos, l, effctObj));
    }

    /// <summary>
    /// Spawns up to three hudEffect copies half a second apart: above left, above right and below
    /// the given position. The offsets use integer division of the screen size, so on a 1920 by
    /// 1080 screen they are 320 across, 216 up and 180 down. Each copy is scheduled for destruction
    /// three seconds after its half-second wait.
    /// </summary>
    IEnumerator HudEffect(Vector3 position, int layer, GameObject obj)
    {
        int scrW = Screen.width;
        int scrH = Screen.height;

        Vector3 _pos;

        for (int i = 0; i < 3; i++)
        {
            // Checked before each spawn: if the watched object is gone, the latest copy is
            // destroyed at once and no further copies appear. A destroyed Unity object compares
            // equal to null here.
            if (obj == null && hudEffectInstance != null)
            {
                DestroyImmediate(hudEffectInstance);
                break;
            }

            if (i == 0)
                _pos = new Vector3(position.x - (float)(scrW / 6), (float)(position.y + (float)(scrH / 5)), position.z);
            else if (i == 1)
	           _pos = new Vector3(position.x + (float)(scrW / 6), (float)(position.y + (float)(scrH / 5)), position.z);
            else
                 _pos = new Vector3(position.x, (float)(position.y - (float)(scrH / 6)), position.z);


            hudEffectInstance = Instantiate(hudEffect, _pos, Quaternion.identity) as GameObject;
            // Only the direct children get the layer; the root keeps the prefab's layer.
            foreach (Transform child in hudEffectInstance.transform)
            {
                child.gameObject.layer = layer;
            }

            yield return new WaitForSeconds(0.5f);

            // On the first two passes, if obj disappears during the wait, the next pass destroys
            // this copy at once instead of after three seconds.
            Destroy(hudEffectInstance, 3);
        }
    }           
}
