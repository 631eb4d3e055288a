/*
 * Spawns a fixed line of horse-cart prefabs for the single-player game types TypeTwelve and
 * TypeSixteen, and decides when the round is won or lost. Start reads the level's cart count, kill
 * target, prefab names and gaps between carts from hard-coded tables. It then builds spawn
 * positions outward from a scene marker and copies the scene's waypoints into a static array. Once
 * CameraTransitions.startTheGame turns true, Update creates every cart in one frame and gives each
 * a wave number based on the gap before it. After that, Update compares the static kill and
 * reached-end counters with the targets and reports the result through GameOverScript and
 * ScoreSinglePlayer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HorseCartGenerator : MonoBehaviour
{
    /// <summary>
    /// Parent object named waypoints_HorseCart; its children w0, w1 and so on supply
    /// wayPointContainer.
    /// </summary>
    private GameObject horseWayPoints;
    private GameObject horsecart;
    /// <summary>
    /// Static copy of the waypoint positions, in the order of the child names from w0 upward; each
    /// Start reallocates it to the parent's child count.
    /// </summary>
    public static Vector3[] wayPointContainer;
    /// <summary>
    /// Guard for the spawn block in Update: set once the carts are created, and cleared again by
    /// GeneratorDelay 40 seconds later.
    /// </summary>
    private bool firstTime;
    /// <summary>
    /// Prefab name for each cart slot, loaded from the Resources folder T12_T16; one entry per
    /// cart, filled in Start.
    /// </summary>
    private string[] elephantType;
    /// <summary>
    /// Gap used in the TypeTwelve tables where a new wave begins. Start overrides it for
    /// environments One, Two, Three and Six; other environments keep the value set on the
    /// component.
    /// </summary>
    public float waveDistance;
    /// <summary>
    /// Spawned cart instances, indexed by horseCount; a destroyed entry compares equal to null,
    /// which AllHorsesGone relies on.
    /// </summary>
    private GameObject[] horse;
    public static bool _startTheGame;
    /// <summary>
    /// Read as a guard in the spawn block; when true, no carts are created.
    /// </summary>
    public static bool gameOver;
    /// <summary>
    /// Cart count for the current level, set in Start from the tables; it also sizes the
    /// spawn-point, gap, prefab and instance arrays.
    /// </summary>
    public static int totalKnightsInTheScene;
    /// <summary>
    /// Minimum kills needed for the win branch in Update.
    /// </summary>
    public int totalNumberToKill;
    /// <summary>
    /// Carts resolved so far, recomputed every frame as reachedEnd plus kills.
    /// </summary>
    public int totalCount;
    /// <summary>
    /// Makes sure the win or lose result is applied only once per round.
    /// </summary>
    public bool gameOverOnce;
    /// <summary>
    /// Number of carts created so far; reset to zero in Start and used both as the next index into
    /// horse and as the loop bound of AllHorsesGone.
    /// </summary>
    private static int horseCount;
    /// <summary>
    /// Kill counter compared with totalNumberToKill in Update; this class only resets and reads it.
    /// </summary>
    public static int totalKilledKnightsInTheScene;
    /// <summary>
    /// Seconds accumulated while the win condition holds; the result is applied once it passes 3.
    /// </summary>
    private float timerDelay;
    public int env = 1;
    public static bool showCrossHair = false;
    /// <summary>
    /// World position for each cart, built in Start by adding each gap to the position before it,
    /// starting at the sp0 marker.
    /// </summary>
    public Vector3[] spawnPointContainer;
    /// <summary>
    /// Child count of the waypoint parent, kept static together with wayPointContainer.
    /// </summary>
    public static int totalNumberOfWayPoints = 0;
    /// <summary>
    /// Equal to totalKnightsInTheScene once Start has run.
    /// </summary>
    public int totalNumberOfSpawnPoints = 0;
    private GameObject spawnPoints;
    /// <summary>
    /// Gaps between consecutive carts: entry i-1 is the distance from cart i-1 to cart i, so the
    /// array holds one entry fewer than there are carts.
    /// </summary>
    public float[] seperation;
    /// <summary>
    /// Carts that reached the end of their route; they count toward totalCount together with kills.
    /// </summary>
    public static int reachedEnd;
    /// <summary>
    /// ShowWaveText component on this same GameObject, fetched in Start; the first spawned cart
    /// turns it on for wave 1.
    /// </summary>
    public static ShowWaveText showWave;
    public GameObject temp;
    /// <summary>
    /// Each flag is set in Awake when one of the three level-2 objects was found and hidden there,
    /// so Start does not look it up again.
    /// </summary>
    public bool D1, D2, D3;
    private void Awake()
    {
        
        // On level 2, hides the first HUD screen, the demo camera and the demo object if they can
        // already be found, and records each success in D1, D2 and D3.
        if (GlobalScript.level == 2)
        {
            this.temp = GameObject.Find("FirstHUDScreen");
            if (this.temp != null)
            {
                this.temp.SetActive(false);
                D1 = true;

            }
            this.temp = GameObject.Find("DemoCam");
            if (this.temp != null)
            {
                this.temp.SetActive(false);
                D2 = true;
            }
            this.temp = GameObject.Find("DemoObject");
            if (this.temp != null)
            {
                this.temp.SetActive(false);
                D3 = true;
            }
        }
        
    }
    // Use this for initialization
    private void Start()
    {
        // Clears the one-time result guard so a new round can end again.
        this.gameOverOnce = false;

        // Second pass for any level-2 object that Awake could not find. These lookups are not
        // null-checked, so each object must be findable by the time Start runs.
        if (GlobalScript.level == 2)
        {
            if (D1 == false)
            {
                GameObject.Find("FirstHUDScreen").SetActive(false);
               
            }
            if (D2 == false)
            {
                GameObject.Find("DemoCam").SetActive(false);

            }
            if(D3 == false)
            {
                GameObject.Find("DemoObject").SetActive(false);
            }
          
        }

        // Shot statistics are reset here and again a few lines below; accuracyEnd feeds the
        // accuracy coin bonus paid on a win.
        GlobalScript.shotsHit = 0;
        GlobalScript.shotsFired = 0;
        GlobalScript.accuracyEnd = 0;
        // The gap that starts a new wave in TypeTwelve lines depends on the environment: 60, 65,
        // 80 or 116 units.
        if (PlayGameType.environmentType == EnvironmentType.EnvironmentOne)
        {
            this.waveDistance = 60f;
        }
        else if (PlayGameType.environmentType == EnvironmentType.EnvironmentTwo)
        {
            this.waveDistance = 65f;
        }
        else if (PlayGameType.environmentType == EnvironmentType.EnvironmentThree)
        {
            this.waveDistance = 80f;
        }
        else if (PlayGameType.environmentType == EnvironmentType.EnvironmentSix)
        {
            this.waveDistance = 116f;
        }

        // Static fields keep their values from one round to the next, so every counter the win and
        // lose checks read is set to zero before the round starts.
        reachedEnd = 0;

        this.horseWayPoints = GameObject.Find("waypoints_HorseCart");
        this.spawnPoints = GameObject.Find("spawnpoints_HorseCart");
        showWave = GetComponent<ShowWaveText>();
        // The waypoint array is sized from the parent's child count here and filled at the end of
        // Start.
        totalNumberOfWayPoints = this.horseWayPoints.transform.childCount;
        wayPointContainer = new Vector3[totalNumberOfWayPoints];
        HorseCartGenerator.showCrossHair = false;
        HorseCartGenerator.totalKilledKnightsInTheScene = 0;
        // Together with horseCount reset to zero, this reopens the spawn block in Update for the
        // new round.
        this.firstTime = false;
        HorseCartGenerator.horseCount = 0;
        // Clears any result left in GameOverScript so Update does not treat the new round as
        // already over.
        GameOverScript.gameOver = false;
        GameOverScript.win = false;
        GlobalScript.shotsHit = 0;
        GlobalScript.shotsFired = 0;

        // Cart count and kill target for each TypeSixteen level; for example, level 2 spawns 8
        // carts and needs 4 kills.
        if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSixteen)
        {

            if (PlayGameType.singlePlayGameTypeLevel == 1)
            {
                HorseCartGenerator.totalKnightsInTheScene = 6;
                this.totalNumberToKill = 3;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 2)
            {
                HorseCartGenerator.totalKnightsInTheScene = 8;
                this.totalNumberToKill = 4;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 3)
            {
                HorseCartGenerator.totalKnightsInTheScene = 8;
                this.totalNumberToKill = 3;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 4)
            {
                HorseCartGenerator.totalKnightsInTheScene = 9;
                this.totalNumberToKill = 3;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 5)
            {
                HorseCartGenerator.totalKnightsInTheScene = 10;
                this.totalNumberToKill = 6;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 6)
            {
                HorseCartGenerator.totalKnightsInTheScene = 10;
                this.totalNumberToKill = 6;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 7)
            {
                HorseCartGenerator.totalKnightsInTheScene = 10;
                this.totalNumberToKill = 7;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 8)
            {
                HorseCartGenerator.totalKnightsInTheScene = 12;
                this.totalNumberToKill = 7;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 9)
            {
                HorseCartGenerator.totalKnightsInTheScene = 12;
                this.totalNumberToKill = 8;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 10)
            {
                HorseCartGenerator.totalKnightsInTheScene = 12;
                this.totalNumberToKill = 8;
            }
        }


        // Same table for TypeTwelve. Levels outside 1 to 10, or other game types, leave
        // totalKnightsInTheScene with whatever value it already held.
        if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeTwelve)
        {

            if (PlayGameType.singlePlayGameTypeLevel == 1)
            {
                HorseCartGenerator.totalKnightsInTheScene = 1;
                this.totalNumberToKill = 1;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 2)
            {
                HorseCartGenerator.totalKnightsInTheScene = 4;
                this.totalNumberToKill = 2;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 3)
            {
                HorseCartGenerator.totalKnightsInTheScene = 6;
                this.totalNumberToKill = 4;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 4)
            {
                HorseCartGenerator.totalKnightsInTheScene = 7;
                this.totalNumberToKill = 4;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 5)
            {
                HorseCartGenerator.totalKnightsInTheScene = 7;
                this.totalNumberToKill = 4;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 6)
            {
                HorseCartGenerator.totalKnightsInTheScene = 8;
                this.totalNumberToKill = 5;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 7)
            {
                HorseCartGenerator.totalKnightsInTheScene = 8;
                this.totalNumberToKill = 5;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 8)
            {
                HorseCartGenerator.totalKnightsInTheScene = 9;
                this.totalNumberToKill = 6;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 9)
            {
                HorseCartGenerator.totalKnightsInTheScene = 9;
                this.totalNumberToKill = 6;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 10)
            {
                HorseCartGenerator.totalKnightsInTheScene = 12;
                this.totalNumberToKill = 8;
            }
        }

        // One spawn point per cart, and one gap fewer; on TypeTwelve level 1, with a single cart,
        // the gap array is empty and no gaps are set.
        this.totalNumberOfSpawnPoints = HorseCartGenerator.totalKnightsInTheScene;
        this.seperation = new float[HorseCartGenerator.totalKnightsInTheScene - 1];
        this.spawnPointContainer = new Vector3[this.totalNumberOfSpawnPoints];
        Debug.Log("value of the total knights in the scene = " + HorseCartGenerator.totalKnightsInTheScene);
        // Each level below must fill exactly totalKnightsInTheScene names, or Resources.Load in
        // Update receives a null name for the missing slots.
        this.elephantType = new string[HorseCartGenerator.totalKnightsInTheScene];
        
        // TypeTwelve uses one prefab for every cart. The short gaps (25 to 29) keep the carts of a
        // wave together, and entries set to waveDistance start a new wave. Level 3, for example,
        // gives two waves of three carts.
        if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeTwelve)
        {
            if (PlayGameType.singlePlayGameTypeLevel == 1)
            {
                this.elephantType[0] = "HorseCart11";
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 2)
            {
                this.elephantType[0] = "HorseCart11";
                this.elephantType[1] = "HorseCart11";
                this.elephantType[2] = "HorseCart11";
                this.elephantType[3] = "HorseCart11";
                this.seperation[0] = 25;
                this.seperation[1] = this.waveDistance;
                this.seperation[2] = 25;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 3)
            {
                this.elephantType[0] = "HorseCart11";
                this.elephantType[1] = "HorseCart11";
                this.elephantType[2] = "HorseCart11";
                this.elephantType[3] = "HorseCart11";
                this.elephantType[4] = "HorseCart11";
                this.elephantType[5] = "HorseCart11";
                this.seperation[0] = 26;
                this.seperation[1] = 26;
                this.seperation[2] = this.waveDistance;
                this.seperation[3] = 26;
                this.seperation[4] = 26;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 4)
            {
                this.elephantType[0] = "HorseCart11";
                this.elephantType[1] = "HorseCart11";
                this.elephantType[2] = "HorseCart11";
                this.elephantType[3] = "HorseCart11";
                this.elephantType[4] = "HorseCart11";
                this.elephantType[5] = "HorseCart11";
                this.elephantType[6] = "HorseCart11";
                this.seperation[0] = 26;
                this.seperation[1] = this.waveDistance;
                this.seperation[2] = 26;
                this.seperation[3] = this.waveDistance;
                this.seperation[4] = 26;
                this.seperation[5] = 26;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 5)
            {
                this.elephantType[0] = "HorseCart11";
                this.elephantType[1] = "HorseCart11";
                this.elephantType[2] = "HorseCart11";
                this.elephantType[3] = "HorseCart11";
                this.elephantType[4] = "HorseCart11";
                this.elephantType[5] = "HorseCart11";
                this.elephantType[6] = "HorseCart11";

                this.seperation[0] = 27;
                this.seperation[1] = this.waveDistance;
                this.seperation[2] = 27;
                this.seperation[3] = 27;
                this.seperation[4] = this.waveDistance;
                this.seperation[5] = 27;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 6)
            {
                this.elephantType[0] = "HorseCart11";
                this.elephantType[1] = "HorseCart11";
                this.elephantType[2] = "HorseCart11";
                this.elephantType[3] = "HorseCart11";
                this.elephantType[4] = "HorseCart11";
                this.elephantType[5] = "HorseCart11";
                this.elephantType[6] = "HorseCart11";
                this.elephantType[7] = "HorseCart11";

                this.seperation[0] = 28;
                this.seperation[1] = this.waveDistance;
                this.seperation[2] = 28;
                this.seperation[3] = this.waveDistance;
                this.seperation[4] = 28;
                this.seperation[5] = this.waveDistance;
                this.seperation[6] = 28;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 7)
            {
                this.elephantType[0] = "HorseCart11";
                this.elephantType[1] = "HorseCart11";
                this.elephantType[2] = "HorseCart11";
                this.elephantType[3] = "HorseCart11";
                this.elephantType[4] = "HorseCart11";
                this.elephantType[5] = "HorseCart11";
                this.elephantType[6] = "HorseCart11";
                this.elephantType[7] = "HorseCart11";

                this.seperation[0] = 28;
                this.seperation[1] = this.waveDistance;
                this.seperation[2] = 28;
                this.seperation[3] = 28;
                this.seperation[4] = this.waveDistance;
                this.seperation[5] = 28;
                this.seperation[6] = 28;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 8)
            {
                this.elephantType[0] = "HorseCart11";
                this.elephantType[1] = "HorseCart11";
                this.elephantType[2] = "HorseCart11";
                this.elephantType[3] = "HorseCart11";
                this.elephantType[4] = "HorseCart11";
                this.elephantType[5] = "HorseCart11";
                this.elephantType[6] = "HorseCart11";
                this.elephantType[7] = "HorseCart11";
                this.elephantType[8] = "HorseCart11";

                this.seperation[0] = 28;
                this.seperation[1] = 28;
                this.seperation[2] = this.waveDistance;
                this.seperation[3] = 28;
                this.seperation[4] = 28;
                this.seperation[5] = this.waveDistance;
                this.seperation[6] = 28;
                this.seperation[7] = 28;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 9)
            {
                this.elephantType[0] = "HorseCart11";
                this.elephantType[1] = "HorseCart11";
                this.elephantType[2] = "HorseCart11";
                this.elephantType[3] = "HorseCart11";
                this.elephantType[4] = "HorseCart11";
                this.elephantType[5] = "HorseCart11";
                this.elephantType[6] = "HorseCart11";
                this.elephantType[7] = "HorseCart11";
                this.elephantType[8] = "HorseCart11";

                this.seperation[0] = 29;
                this.seperation[1] = 29;
                this.seperation[2] = this.waveDistance;
                this.seperation[3] = 29;
                this.seperation[4] = 29;
                this.seperation[5] = this.waveDistance;
                this.seperation[6] = 29;
                this.seperation[7] = 29;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 10)
            {
                this.elephantType[0] = "HorseCart11";
                this.elephantType[1] = "HorseCart11";
                this.elephantType[2] = "HorseCart11";
                this.elephantType[3] = "HorseCart11";
                this.elephantType[4] = "HorseCart11";
                this.elephantType[5] = "HorseCart11";
                this.elephantType[6] = "HorseCart11";
                this.elephantType[7] = "HorseCart11";
                this.elephantType[8] = "HorseCart11";
                this.elephantType[9] = "HorseCart11";
                this.elephantType[10] = "HorseCart11";
                this.elephantType[11] = "HorseCart11";

                this.seperation[0] = 26;
                this.seperation[1] = 26;
                this.seperation[2] = this.waveDistance;
                this.seperation[3] = 26;
                this.seperation[4] = 26;
                this.seperation[5] = this.waveDistance;
                this.seperation[6] = 26;
                this.seperation[7] = 26;
                this.seperation[8] = this.waveDistance;
                this.seperation[9] = 26;
                this.seperation[10] = 26;
            }
        }
        // TypeSixteen mixes several prefabs and uses fixed gaps. Each large gap (62 to 158) is
        // above the 55 threshold used in Update and so starts a wave, while each small gap (22 to
        // 50) is below it.
        if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSixteen)
        {
            if (PlayGameType.singlePlayGameTypeLevel == 1)
            {
                this.elephantType[0] = "HorseCart13";
                this.elephantType[1] = "HorseCart13";
                this.elephantType[2] = "HorseCart13";
                this.elephantType[3] = "HorseCartL2";
                this.elephantType[4] = "HorseCartL2";
                this.elephantType[5] = "HorseCartL2";

                this.seperation[0] = 22;
                this.seperation[1] = 22;
                this.seperation[2] = 62;
                this.seperation[3] = 22;
                this.seperation[4] = 22;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 2)
            {
                this.elephantType[0] = "HorseCartL2";
                this.elephantType[1] = "HorseCartL2";
                this.elephantType[2] = "HorseCartL3";
                this.elephantType[3] = "HorseCartL3";
                this.elephantType[4] = "HorseCartL4";
                this.elephantType[5] = "HorseCartL4";
                this.elephantType[6] = "HorseCart13";
                this.elephantType[7] = "HorseCart13";

                this.seperation[0] = 24;
                this.seperation[1] = 63;
                this.seperation[2] = 24;
                this.seperation[3] = 63;
                this.seperation[4] = 24;
                this.seperation[5] = 63;
                this.seperation[6] = 24;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 3)
            {
                this.elephantType[0] = "HorseCartL3";
                this.elephantType[1] = "HorseCartL3";
                this.elephantType[2] = "HorseCartL2";
                this.elephantType[3] = "HorseCartL2";
                this.elephantType[4] = "HorseCartL2";
                this.elephantType[5] = "HorseCartL4";
                this.elephantType[6] = "HorseCartL4";
                this.elephantType[7] = "HorseCartL4";

                this.seperation[0] = 32;
                this.seperation[1] = 68;
                this.seperation[2] = 32;
                this.seperation[3] = 32;
                this.seperation[4] = 68;
                this.seperation[5] = 32;
                this.seperation[6] = 32;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 4)
            {
                this.elephantType[0] = "HorseCartL2";
                this.elephantType[1] = "HorseCartL2";
                this.elephantType[2] = "HorseCartL2";
                this.elephantType[3] = "HorseCartL4";
                this.elephantType[4] = "HorseCartL4";
                this.elephantType[5] = "HorseCartL4";
                this.elephantType[6] = "HorseCartL3";
                this.elephantType[7] = "HorseCartL3";
                this.elephantType[8] = "HorseCartL3";

                this.seperation[0] = 32;
                this.seperation[1] = 32;
                this.seperation[2] = 68;
                this.seperation[3] = 32;
                this.seperation[4] = 32;
                this.seperation[5] = 68;
                this.seperation[6] = 32;
                this.seperation[7] = 32;

            }
            else if (PlayGameType.singlePlayGameTypeLevel == 5)
            {
                this.elephantType[0] = "HorseCartL2";
                this.elephantType[1] = "HorseCartL2";
                this.elephantType[2] = "HorseCartL3";
                this.elephantType[3] = "HorseCartL3";
                this.elephantType[4] = "HorseCartL3";
                this.elephantType[5] = "HorseCartL4";
                this.elephantType[6] = "HorseCartL4";
                this.elephantType[7] = "HorseCart13";
                this.elephantType[8] = "HorseCart13";
                this.elephantType[9] = "HorseCart13";

                this.seperation[0] = 46;
                this.seperation[1] = 102;
                this.seperation[2] = 46;
                this.seperation[3] = 102;
                this.seperation[4] = 46;
                this.seperation[5] = 102;
                this.seperation[6] = 46;
                this.seperation[7] = 102;
                this.seperation[8] = 46;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 6)
            {
                this.elephantType[0] = "HorseCartL2";
                this.elephantType[1] = "HorseCartL2";
                this.elephantType[2] = "HorseCartL3";
                this.elephantType[3] = "HorseCartL3";
                this.elephantType[4] = "HorseCartL3";
                this.elephantType[5] = "HorseCartL4";
                this.elephantType[6] = "HorseCartL4";
                this.elephantType[7] = "HorseCart13";
                this.elephantType[8] = "HorseCart13";
                this.elephantType[9] = "HorseCart13";

                this.seperation[0] = 46;
                this.seperation[1] = 103;
                this.seperation[2] = 46;
                this.seperation[3] = 103;
                this.seperation[4] = 46;
                this.seperation[5] = 103;
                this.seperation[6] = 46;
                this.seperation[7] = 103;
                this.seperation[8] = 46;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 7)
            {
                this.elephantType[0] = "HorseCartL2";
                this.elephantType[1] = "HorseCartL2";
                this.elephantType[2] = "HorseCartL3";
                this.elephantType[3] = "HorseCartL3";
                this.elephantType[4] = "HorseCartL3";
                this.elephantType[5] = "HorseCartL4";
                this.elephantType[6] = "HorseCartL4";
                this.elephantType[7] = "HorseCart13";
                this.elephantType[8] = "HorseCart13";
                this.elephantType[9] = "HorseCart13";

                this.seperation[0] = 50;
                this.seperation[1] = 156;
                this.seperation[2] = 50;
                this.seperation[3] = 156;
                this.seperation[4] = 50;
                this.seperation[5] = 156;
                this.seperation[6] = 50;
                this.seperation[7] = 156;
                this.seperation[8] = 50;

            }
            else if (PlayGameType.singlePlayGameTypeLevel == 8)
            {
                this.elephantType[0] = "HorseCartL2";
                this.elephantType[1] = "HorseCartL2";
                this.elephantType[2] = "HorseCartL3";
                this.elephantType[3] = "HorseCartL3";
                this.elephantType[4] = "HorseCartL3";
                this.elephantType[5] = "HorseCartL4";
                this.elephantType[6] = "HorseCartL4";
                this.elephantType[7] = "HorseCartL4";
                this.elephantType[8] = "HorseCart13";
                this.elephantType[9] = "HorseCart13";
                this.elephantType[10] = "HorseCart13";
                this.elephantType[11] = "HorseCart13";

                this.seperation[0] = 46;
                this.seperation[1] = 46;
                this.seperation[2] = 104;
                this.seperation[3] = 46;
                this.seperation[4] = 46;
                this.seperation[5] = 104;
                this.seperation[6] = 46;
                this.seperation[7] = 46;
                this.seperation[8] = 104;
                this.seperation[9] = 46;
                this.seperation[10] = 46;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 9)
            {
                this.elephantType[0] = "HorseCart13";
                this.elephantType[1] = "HorseCart13";
                this.elephantType[2] = "HorseCartL2";
                this.elephantType[3] = "HorseCartL2";
                this.elephantType[4] = "HorseCartL3";
                this.elephantType[5] = "HorseCartL3";
                this.elephantType[6] = "HorseCartL4";
                this.elephantType[7] = "HorseCartL4";
                this.elephantType[8] = "HorseCart13";
                this.elephantType[9] = "HorseCart13";
                this.elephantType[10] = "HorseCart13";
                this.elephantType[11] = "HorseCart13";

                this.seperation[0] = 50;
                this.seperation[1] = 50;
                this.seperation[2] = 157;
                this.seperation[3] = 50;
                this.seperation[4] = 50;
                this.seperation[5] = 157;
                this.seperation[6] = 50;
                this.seperation[7] = 50;
                this.seperation[8] = 157;
                this.seperation[9] = 50;
                this.seperation[10] = 50;
            }
            else if (PlayGameType.singlePlayGameTypeLevel == 10)
            {
                this.elephantType[0] = "HorseCartL2";
                this.elephantType[1] = "HorseCartL2";
                this.elephantType[2] = "HorseCartL3";
                this.elephantType[3] = "HorseCartL3";
                this.elephantType[4] = "HorseCartL3";
                this.elephantType[5] = "HorseCartL4";
                this.elephantType[6] = "HorseCartL4";
                this.elephantType[7] = "HorseCart13";
                this.elephantType[8] = "HorseCart13";
                this.elephantType[9] = "HorseCart13";
                this.elephantType[10] = "HorseCartL2";
                this.elephantType[11] = "HorseCartL2";

                this.seperation[0] = 50;
                this.seperation[1] = 50;
                this.seperation[2] = 158;
                this.seperation[3] = 50;
                this.seperation[4] = 50;
                this.seperation[5] = 158;
                this.seperation[6] = 50;
                this.seperation[7] = 50;
                this.seperation[8] = 158;
                this.seperation[9] = 50;
                this.seperation[10] = 50;
            }
        }

        // The first spawn point is the child sp0 of the spawn-point parent; each later point is
        // the one before it plus an offset built from the preceding gap, so the carts form a line.
        this.horse = new GameObject[HorseCartGenerator.totalKnightsInTheScene];
        this.spawnPointContainer[0] = this.spawnPoints.transform.Find("sp" + (0)).position;
        for (int i = 1; i < this.totalNumberOfSpawnPoints; i++)
        {
            // In TypeSixteen the direction of the line follows the environment. Example, level 1
            // outside environments Two, Three and Four: gaps 22, 22, 62, 22, 22 place the six
            // carts at x offsets 0, 22, 44, 106, 128 and 150 from sp0.
            if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSixteen)
            {
                // Environment Three splits the gap into a +x half and a -z half, so each step is
                // diagonal and its length is the gap divided by the square root of two;
                // environment Four uses +x and +z halves instead.
                if (PlayGameType.environmentType == EnvironmentType.EnvironmentThree)
                {
                    this.spawnPointContainer[i] = this.spawnPointContainer[i - 1] + new Vector3(this.seperation[i - 1] / 2, 0, -(this.seperation[i - 1] / 2));
                }
                else if (PlayGameType.environmentType == EnvironmentType.EnvironmentTwo)
                {
                    // Environment Two moves the whole gap along +z.
                    this.spawnPointContainer[i] = this.spawnPointContainer[i - 1] + new Vector3(0, 0, this.seperation[i - 1]);
                    
                }
                else if (PlayGameType.environmentType == EnvironmentType.EnvironmentFour)
                {
                    this.spawnPointContainer[i] = this.spawnPointContainer[i - 1] + new Vector3(this.seperation[i - 1] / 2, 0, (this.seperation[i - 1] / 2));
                }
                else {
                    this.spawnPointContainer[i] = this.spawnPointContainer[i - 1] + new Vector3(this.seperation[i - 1], 0, 0);
                }
            }
            else if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeTwelve)
            {
                // TypeTwelve levels 9 and 10 lay the line along -x; all other TypeTwelve levels
                // lay it along +x.
                if (PlayGameType.singlePlayGameTypeLevel == 9)
                {
                    this.spawnPointContainer[i] = this.spawnPointContainer[i - 1] + new Vector3(-this.seperation[i - 1], 0, 0);
                }
                else if (PlayGameType.singlePlayGameTypeLevel == 10)
                {
                    this.spawnPointContainer[i] = this.spawnPointContainer[i - 1] + new Vector3(-this.seperation[i - 1], 0, 0);
                }
                else {
                    this.spawnPointContainer[i] = this.spawnPointContainer[i - 1] + new Vector3(this.seperation[i - 1], 0, 0);
                }
            }
            else
            {
                this.spawnPointContainer[i] = this.spawnPointContainer[i - 1] + new Vector3(this.seperation[i - 1], 0, 0);
            }
            
        }
        // Every index from 0 to the child count minus one needs a child named w followed by that
        // index, because the position is read straight from the result of Find.
        for (int i = 0; i < totalNumberOfWayPoints; i++)
        {
            wayPointContainer[i] = this.horseWayPoints.transform.Find("w" + (i)).position;
        }

        // The tutorial popup is scheduled only when a tutorial instance already exists at Start.
        if (GlobalScript.isTutorial && TutorialSteps.instance != null)
        {
            StartCoroutine("CreationOfTutPopup");

        }

    }

    /// <summary>
    /// Waits 8.5 seconds after Start, then asks the tutorial to show its popup.
    /// </summary>
    IEnumerator CreationOfTutPopup()
    {
        yield return new WaitForSeconds(8.5f);
        TutorialSteps.instance.CreateTutorialHUDpopUp12();
    }

    // Update is called once per frame
    private void Update()
    {
        // While GameOverScript reports game over during the tutorial, tutorial progress is saved
        // as step 4. This runs on every frame for as long as the flag stays set.
        if (GameOverScript.gameOver)
        {
            if ((AppPrefsNew.GetBool("IsStartingTut", true) || GlobalScript.isTutorial) && TutorialSteps.instance != null)
            {
                TutorialSteps.instance.isSecondGamePlayed = true;
                AppPrefsNew.SetInt("TutStep", 4);
                AppPrefsNew.Flush();
            }
        }

        // Each cart ends either killed or at the end of its route, so totalCount reaches
        // totalKnightsInTheScene once every cart is resolved.
        totalCount = reachedEnd + totalKilledKnightsInTheScene;

        Debug.Log("Total killed knight in scene" + totalKilledKnightsInTheScene);
        Debug.Log("Total number to be killedin scene" + totalNumberToKill);

        // A win needs the kill target met, every cart resolved and a nonzero total. win is raised
        // at once, but the result is applied only after the condition has held for more than 3
        // seconds of accumulated frame time. Because the lose branch is an else-if, it cannot fire
        // during that delay while the win condition still holds.
        if (totalKilledKnightsInTheScene >= totalNumberToKill && totalCount == totalKnightsInTheScene && totalCount > 0 && gameOverOnce == false)
        {
            GameOverScript.win = true;
            Debug.Log("gameover is true...and i won this game");
            timerDelay += Time.deltaTime;

            if (timerDelay > 3)
            {
                timerDelay = 0;
                gameOverOnce = true;
                GameOverScript.gameStart = false;
                GameOverScript.gameOver = true;
                ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.Win);
                // Experience, the mission and accuracy coin bonuses and the medal are all granted
                // in this single frame, which gameOverOnce keeps from repeating.
                ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.MissionBonus, GlobalScript.episode, GlobalScript.level, 0);
                ScoreSinglePlayer.CoinCalculate(ScoreSinglePlayer.CoinFactor.AccuracyBonus, GlobalScript.episode, GlobalScript.level, GlobalScript.accuracyEnd);
                ScoreSinglePlayer.MedalCalculate(GlobalScript.level, GlobalScript.episode, 0);
                GameOverScript.resultScreen = true;
                Debug.Log("gameover ");
            }
        }
        else if (horseCount == totalKnightsInTheScene && AllHorsesGone() && gameOverOnce == false)
        {
            gameOverOnce = true;
            Debug.Log("Har gya*******");
            GameOverScript.win = false;
            GameOverScript.gameOver = true;
            ScoreSinglePlayer.ExperienceCalculate(ScoreSinglePlayer.ExperienceFactor.Lose);

            GameOverScript.resultScreen = true;
          // Destroying the generator's own GameObject ends these per-frame checks; the
          // ShowWaveText fetched in Start sits on the same object and is removed with it.
          Destroy(gameObject);

        }

        // Spawning waits for the camera transition. The horseCount bound is what stops a second
        // batch: the loop raises horseCount to the cart total, so after GeneratorDelay clears
        // firstTime this condition stays false.
        if (CameraTransitions.startTheGame == true)
        {
            if (this.firstTime == false && gameOver == false && horseCount < HorseCartGenerator.totalKnightsInTheScene)
            {
                int j = 1;
                for (int i = 0; i < HorseCartGenerator.totalKnightsInTheScene; i++)
                {
                    // Loads the prefab by its name under Resources/T12_T16 at the cart's spawn
                    // point. horseCount enters the loop at zero, so it moves in step with i and
                    // each instance lands in the slot of its own cart.
                    this.horsecart = this.horse[horseCount++] = Instantiate(Resources.Load("T12_T16/" + this.elephantType[i]), this.spawnPointContainer[i], Quaternion.identity) as GameObject;
                    this.horsecart.name = "HorseCart";
                    // The first cart turns on the wave text for wave 1 and keeps the horseId and
                    // waveId its prefab already has.
                    if (i == 0)
                    {
                        showWave.loadTex(1);
                        showWave.show = true;
                        showWave.once = false;
                    }
                    else
                    {
                        // A gap above 55 marks the start of a new wave: the cart gets horseId 1
                        // and the wave counter j goes up. Example, TypeSixteen level 2 gaps 24,
                        // 63, 24, 63, 24, 63, 24 give carts 1 to 7 the wave ids 1, 2, 2, 3, 3, 4,
                        // 4.
                        if (this.seperation[i - 1] > 55)
                        {
                            this.horsecart.GetComponent<CartController>().horseId = 1;
                            j++;
                        }
                        else
                        {
                            this.horsecart.GetComponent<CartController>().horseId = 0;
                        }
                        this.horsecart.GetComponent<CartController>().waveId = j;
                    }

                }
                this.firstTime = true;
                StartCoroutine("GeneratorDelay");
            }
        }

    }

    private void InstantiateSoldiers()
    {
    }

    /// <summary>
    /// Returns true once every spawned slot compares equal to null, which Unity's equality does for
    /// destroyed objects. With horseCount at zero it also returns true, so the caller also checks
    /// that all carts were spawned.
    /// </summary>
    private bool AllHorsesGone()
    {
        for (int i = 0; i < horseCount; i++)
        {
            if (horse[i] != null)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Clears firstTime 40 seconds after the batch is spawned; the horseCount guard in Update still
    /// prevents a new batch.
    /// </summary>
    IEnumerator GeneratorDelay()
    {
        yield return new WaitForSeconds(40f);
        this.firstTime = false;
        StopCoroutine("GeneratorDelay");
    }

   
}
