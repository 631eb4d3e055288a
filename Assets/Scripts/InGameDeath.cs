/*
 * Builds and drives a full-screen score panel, shown when the local player dies or when a
 * multiplayer match ends, that compares the local player and one opponent on score, rank, kills,
 * deaths and medals. The static PrintScoreMultiplayer, PrintScore and PrintScore2 load the
 * "GameOverFFAMode" resource when no panel exists and call start, which sets the static instance
 * and lays out every sprite and text. PrintScoreMultiplayer then fills both columns through the
 * two print methods. While the panel is up, Update keeps MultiplayerStart.GamePause set and, in
 * the death layout, hides the HUD and counts down a respawn timer. Respawn by timer or paid
 * button, or Continue at match end, destroys the object, and OnDestroy restores the saved toolkit
 * touch flags and clears instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class InGameDeath : MonoBehaviour
{
    /// <summary>
    /// The live panel, assigned in start and cleared in OnDestroy; the static entry points test it
    /// so that at most one panel is created at a time.
    /// </summary>
    public static InGameDeath instance;
    private int instant;
    /// <summary>
    /// Number of leaderboard rows filled so far by returnInfo, and therefore the slot the next
    /// arriving player is written into before it is sorted upward.
    /// </summary>
    private int team1count = 0;
    /// <summary>
    /// Toolkit1 holds the buttons and stays the one toolkit with useOutsideTouchControl off while
    /// the panel is active; Toolkit2 holds backgrounds, bars and icons, textToolkit the fonts, and
    /// platoonKit the legion emblems.
    /// </summary>
    public UIToolkit Toolkit1;
    public UIToolkit Toolkit2;
    public UIToolkit textToolkit;
    public UIToolkit platoonKit;
    private UISprite horizontalGlow;
    private UISprite horizontalLine1, horizontalLine2;
    private UISprite leaderBoardBackground;
    private UISprite boxFrame;
    private UISprite dp_own, dp_enemy;
    /// <summary>
    /// Leaderboard row bars in display order, one per slot up to eight; returnInfo reorders this
    /// array together with allPlayerInfo so index i always matches the same player.
    /// </summary>
    private UISprite[] rankContainer;
    private UIButton playNowButton;
    private UIButton TimerButton;
    private UIButton continued;
    private UIText text1, text3;
    private List<string> Name;
    /// <summary>
    /// Players in the same order as rankContainer; returnInfo appends each arrival and moves it up
    /// past rows with fewer medals, and OnGUI reads it to draw names.
    /// </summary>
    private List<playerInfo> allPlayerInfo;
    private int[] killed, dead, medal, rankCodes;
    /// <summary>
    /// Both arrays refer to GlobalScript.rankNames; rankFullNames is indexed by a rank index, so a
    /// rank index must stay below that array's length.
    /// </summary>
    private string[] rankArray = GlobalScript.rankNames;
    private string[] rankFullNames = GlobalScript.rankNames;

    /// <summary>
    /// Ascending medal thresholds, 15 entries, read by start to find a rank index for an AI
    /// opponent. For example 2,500 medals passes 0, 250, 1000 and 2000 but not 4000, giving index
    /// 3.
    /// </summary>
    private int[] medalian = { 0, 250, 1000, 2000, 4000, 8000, 15000, 30000, 65000, 125000, 250000, 500000, 900000, 1500000, 3000000 };
    /// <summary>
    /// Chooses the layout: false builds the death panel with the Play Now button and respawn
    /// countdown, true builds the match-end panel with a Continue button.
    /// </summary>
    private bool gameOver = false;
    /// <summary>
    /// Countdown text in the bottom strip; Update rewrites it once per whole second and colours its
    /// digits.
    /// </summary>
    private UITextInstance TimerButtonName;
    /// <summary>
    /// Spare brown bar created off screen by the row builders; returnInfo puts it in the local
    /// player's slot in place of the green bar.
    /// </summary>
    private UISprite blackContainer;
    /// <summary>
    /// Set only by the death layout in start; Update runs the HUD hiding and the countdown only
    /// while this is true and gameOver is false.
    /// </summary>
    private bool stopTillFunctionNotCalled = false;
    public AudioClip sound;
    /// <summary>
    /// Screen slots of the leaderboard rows, recorded after each row is detached from its chain;
    /// returnInfo animates moved rows to these slots by index.
    /// </summary>
    private List<Vector3> localPositionBar;
    /// <summary>
    /// Column titles, read by index: 0 rank, 1 name, 2 medal, 3 kill, 4 death.
    /// </summary>
    private string[] headText = { "RANK", "NAME", "MEDAL", "KILL", "DEATH" };
    /// <summary>
    /// Both become 0.8 on the iPhone device types in start; scale_factor shrinks the rank and
    /// legion images, which are otherwise drawn at 0.85 of their natural size.
    /// </summary>
    private float devFactor;
    private float scale_factor = 1f;
    /// <summary>
    /// Gates the profile textures drawn by OnGUI; every destroy path clears it first.
    /// </summary>
    private bool _showPic = true;

    private UITextInstance name_own;
    private UITextInstance score_own, score2_own;
    private UITextInstance rank_own;
    private UITextInstance alliance_own_name;

    private UITextInstance kills_own;
    private UITextInstance deaths_own;
    private UITextInstance medals_own;

    private UITextInstance name_enemy;
    private UITextInstance score_enemy, score2_enemy;
    private UITextInstance rank_enemy;
    private UITextInstance alliance_enemy_name;

    private UITextInstance kills_enemy;
    private UITextInstance deaths_enemy;
    private UITextInstance medals_enemy;
    /// <summary>
    /// Copied from MultiplayerStart.maxPlayers in start.
    /// </summary>
    int roomSize;
    static bool check = false;
    /// <summary>
    /// Tick sound and its source for scoreAnim, loaded and added once and then reused;
    /// animSoundCount counts frames of the current animation so replays stop after 50 frames.
    /// </summary>
    AudioClip animsound;
    AudioSource animaudio;
    int animSoundCount = 0;

#region scoreAnimation
    /// <summary>
    /// Coroutine that counts a text from start to target over roughly duration seconds of real
    /// time, writing the whole-number value with thousands separators each frame and optionally
    /// replaying a tick sound. Real time is used, so a Time.timeScale of zero does not stop it.
    /// </summary>
    private IEnumerator scoreAnim(UITextInstance scoretext, float start, float target, float duration, bool issound = true)
    {
        animSoundCount = 0;
        // The clip is loaded from Resources and the AudioSource is added only on first use; the
        // huge max distance with linear rolloff keeps the 2D tick audible wherever the listener
        // is.
        if(SettingsLanlerio.isSound && issound) {
            if(animsound == null) {
                animsound = Resources.Load("animsound") as AudioClip;
            }
            if(animaudio == null) {
                animaudio = gameObject.AddComponent<AudioSource>();
                animaudio.maxDistance = 1000000f;
                animaudio.rolloffMode = AudioRolloffMode.Linear;
            }
            if(animaudio && animsound) {
                animaudio.clip = animsound;
            }
        }
        // start1 keeps the original start, so each frame adds the same per-second rate, (target -
        // start1) / duration, times the real time since the previous frame.
        float start1 = start;
        // Direction of the count, used below to notice when a step has passed the target.
        int sign = (target > start) ? 1 : -1;
        float startTime = Time.realtimeSinceStartup;
        // Compares whole numbers, so the loop ends once the integer parts match; if they already
        // match on entry, the text is never written.
        while ((int)target != (int)start)
        {
            // While the value is still short of the target it steps forward; after a step
            // overshoots, the next pass snaps it to target. Example: 0 to 1000 over 2 s with a
            // 0.05 s frame adds 25 per frame.
            if (sign * (target - start) > 0)
            {
                start += (target - start1) * (Time.realtimeSinceStartup - startTime) / duration;
                startTime = Time.realtimeSinceStartup;
            }
            else
                start = target;

            // N0 gives grouping separators from the current culture, for example 12345 shows as
            // "12,345" under en-US.
            scoretext.text = string.Format("{0:N0}", (int)start);

            yield return 0;
            // Replays the tick whenever it has finished, for at most the first 50 frames of the
            // animation; animSoundCount counts frames, not plays.
            if(SettingsLanlerio.isSound && animaudio && !animaudio.isPlaying && issound && animSoundCount < 50) {
                animaudio.volume = 0.5f;
                animaudio.Play();
            }
            animSoundCount++;
        }
    }
#endregion

    /// <summary>
    /// Builds the whole panel and must be called once, right after the prefab is instantiated,
    /// before either print method runs, because it creates every text the print methods and Update
    /// write to. gameovers chooses the death or match-end layout.
    /// </summary>
    public void start(bool gameovers)
    {
        // With no MultiPause screen open, every toolkit's touch flag is saved and set now and
        // Toolkit1 is turned back; with one open, Toolkit1 alone is set and Update does the save
        // once the pause screen is gone.
        if(MultiPause.instance == null) {
            disableToolkitTouches();
            Toolkit1.useOutsideTouchControl = false;
        }
        else {
            Toolkit1.useOutsideTouchControl = true;
            isPause = true;
        }
        devFactor = 1f;
        // On the four iPhone device types both factors drop to 0.8, so the rank and legion images
        // are drawn smaller there.
        if(SceneLoader.Device_Type == DeviceResolutionType.Iphone || SceneLoader.Device_Type == DeviceResolutionType.IphoneWide || SceneLoader.Device_Type == DeviceResolutionType.Iphone6 || SceneLoader.Device_Type == DeviceResolutionType.Iphone6p) {
            devFactor = 0.8f;
            scale_factor = 0.8f;
        }
        localPositionBar = new List<Vector3>();
        // Sets the static instance before any layout so the calling entry point can reach this
        // panel as soon as start returns.
        roomSize = MultiplayerStart.maxPlayers;
        instance = this;
        gameOver = gameovers;
        // Holds the game paused; Update writes this again every frame until a respawn or Continue
        // clears it.
        MultiplayerStart.GamePause = true;
        killed = new int[8];
        dead = new int[8];
        medal = new int[8];
        rankCodes = new int[8];
        // Staggers the toolkits in depth: Toolkit2 is moved 1 unit and textToolkit 2 units along
        // negative z relative to where they were.
        Toolkit2.gameObject.transform.localPosition -= Vector3.forward * 1;
        textToolkit.gameObject.transform.localPosition -= Vector3.forward * 2;

        for (int l = 0; l < 8; l++)
        {
            killed[l] = Random.Range(10, 30);
            dead[l] = Random.Range(10, 30);
            medal[l] = Random.Range(0, 300);
            rankCodes[l] = Random.Range(1, 15);
        }

        allPlayerInfo = new List<playerInfo>();
        Name = new List<string>();

        rankContainer = new UISprite[8];//Save the rank containing bars
        // text1 uses the Go_24 font for small labels and text3 the Go_32 font for headings; on the
        // three listed device factors both get a wider letter gap.
        text1 = new UIText(textToolkit, "Go_24", "Go_24.png");
        text3 = new UIText(textToolkit, "Go_32", "Go_32.png");
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
        {
            text3.letterGapControl = 1.07f;
            text1.letterGapControl = 1.07f;
        }
        // A black sprite four times the screen in each dimension, centred, so it covers the whole
        // view behind the panel on any aspect ratio.
        UISprite backgroundSprite = Toolkit2.addSprite("WindowChat.png", 0, 0);

        backgroundSprite.setSize(4 * Screen.width, 4 * Screen.height);
        backgroundSprite.positionCenter();
        backgroundSprite.color = new Color(0f, 0f, 0f, 1f);

        // Default panel size of 80% by 93% of the screen; the switch below replaces it per device,
        // for example on Iphone6p with a 1920-wide screen the width is 1620 × 1 × 0.8 = 1296.
        float f_leaderboard_width = Screen.width * 0.8f;
        float f_leaderboard_height = Screen.height * 0.93f;

        float scroll_frame_width	=	Screen.width * 0.76f;
        float scroll_frame_height	=	Screen.height * 0.15f;

        switch(SceneLoader.Device_Type) {
            case DeviceResolutionType.Ipad:
            case DeviceResolutionType.IpadRetina:
                f_leaderboard_width = Screen.width * 0.8f;
                f_leaderboard_height = Screen.height * 0.93f;

                scroll_frame_width	=	Screen.width * 0.76f;
                scroll_frame_height	=	Screen.height * 0.15f;
                break;
            case DeviceResolutionType.Iphone:
            case DeviceResolutionType.IphoneWide:
                f_leaderboard_width = Screen.width * 0.8f;
                f_leaderboard_height = Screen.height * 0.93f;

                scroll_frame_width	= 	729.6f;
                scroll_frame_height =   96f;
                break;
            case DeviceResolutionType.Iphone6:
                f_leaderboard_width = 900;
                f_leaderboard_height = 697.5f;

                scroll_frame_width	= 	855.0f;
                scroll_frame_height	= 	112.50001f;
                break;
            case DeviceResolutionType.Iphone6p:
                f_leaderboard_width = 1620 * (Screen.width/1920f) * 0.8f;
                f_leaderboard_height = Screen.height * 0.93f;

                scroll_frame_width	=	1231.2f;
                scroll_frame_height	=	162;
                break;
        }

        // Finds the highest threshold index not above the medals held before this match,
        // totalMedals minus ScoreSinglePlayer.Medals. Example: 3000 - 500 = 2500 gives index 3; a
        // negative result breaks at index 0 and leaves 0.
        int rank_ = GlobalScript.totalMedals;
        int new_rank_ = 0;
        for(int k = 0; k < 15; k++) {
            if(medalian[k] > rank_ - ScoreSinglePlayer.Medals) break;
            new_rank_ = k;
        }
        // Parent of nearly every element below, so their positions and sizes follow this
        // background.
        leaderBoardBackground = Toolkit2.createBackground("Frame Base.png", f_leaderboard_width * 1.06f, f_leaderboard_height * 0.93f, 2);
        leaderBoardBackground.positionCenter();

        UISprite mysquarebg	=	Toolkit2.addSprite("shop_icon_bg.jpg", 0, 0, -1);
        mysquarebg.setSize(f_leaderboard_width * 1.06f, f_leaderboard_height * 0.93f);
        mysquarebg.parentUIObject = leaderBoardBackground;
        mysquarebg.positionCenter();

        UISprite bgGlow			=	Toolkit2.addSprite("Bar_glow.png", 0, 0, -1);
        bgGlow.setSize(f_leaderboard_width * 1.09f, f_leaderboard_height * 0.125f);
        bgGlow.parentUIObject	=	leaderBoardBackground;
        // Slightly above the top edge; its height is also reused later to size the title text on
        // Iphone6p.
        bgGlow.positionFromTop(-0.0120f);

        UISprite popupheader	=	Toolkit2.createBackground("WindowEquip.png", f_leaderboard_width * 1.1f, f_leaderboard_height * 0.964f, 0);
        popupheader.parentUIObject = leaderBoardBackground;
        popupheader.positionCenter();

        // Translucent black area (alpha 0.2) holding both player columns: the local player's side
        // uses the left-anchored placements and the opponent's side mirrors them with right
        // anchors.
        UISprite scoreBoxes		=	Toolkit2.createBackground("White.png", f_leaderboard_width * 1.03f, f_leaderboard_height * 0.555f, new Color(0,0,0,0.2f), -1);
        scoreBoxes.parentUIObject = leaderBoardBackground;
        scoreBoxes.positionFromTop (0.150f);

        UISprite ownteamiconbg		=	Toolkit2.addSprite("orange_icon.png", 0, 0, -1);
        // Square icon backing sized from the score area's height, 28% each way, so it keeps its
        // shape on any screen.
        ownteamiconbg.setSize(scoreBoxes.height * 0.280f, scoreBoxes.height * 0.280f);
        ownteamiconbg.parentUIObject	=	scoreBoxes;
        ownteamiconbg.positionFromTopLeft(0.050f, 0.025f);

        // Placeholder profile sprite; OnGUI draws the profile texture over this sprite's rectangle
        // each frame.
        dp_own				=	Toolkit2.addSprite("Profile icon.png", 0, 0, -3);
        dp_own.setSize(ownteamiconbg.width * 0.95f, ownteamiconbg.height * 0.95f);
        dp_own.parentUIObject = ownteamiconbg;
        dp_own.positionCenter();

        // Larger text scale on the three listed device factors; the name is then shortened by
        // appendWithEllipsisX to 32, which works on the instance after its text is set.
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            name_own = text3.addTextInstance("" + NotificationScreenScript.playername, 0, 0, 1.2f);
        else
            name_own = text3.addTextInstance("" + NotificationScreenScript.playername, 0, 0);
        name_own.text = GlobalScript.appendWithEllipsisX(name_own, 32);
        name_own.parentUIObject = scoreBoxes;
        name_own.positionFromTopRight(0.05f, 0.6f);
        name_own.color = GlobalScript.orangeNameColor;

        // Formatting an empty string with N0 still yields an empty string, so the score starts
        // blank until printOwnInGameScreenData writes it.
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            score_own = text3.addTextInstance("" + string.Format("{0:N0}", ""), 0, 0, 1.2f);
        else
            score_own = text3.addTextInstance("" + string.Format("{0:N0}", ""), 0, 0);
        score_own.parentUIObject	=	scoreBoxes;
        score_own.positionFromTopRight(0.2f, 0.6f);
        score_own.color = GlobalScript.creamColor;

        score2_own = text1.addTextInstance("" + "", 0, 0);
        score2_own.parentUIObject = scoreBoxes;
        score2_own.positionFromTopRight(0.370f, 0.6f);
        score2_own.color = GlobalScript.creamColor;

        // Rank icons are numbered from 1, so rank index 0 loads "Rank symbol 1.png".
        UISprite ownrankimg				=	Toolkit2.addSprite("Rank symbol "+(GlobalScript.RankIndex+1)+".png", 0, 0, -3);
        ownrankimg.setSize(ownrankimg.width * 0.85f * scale_factor, ownrankimg.height * 0.85f * scale_factor);
        ownrankimg.parentUIObject		=	scoreBoxes;
        ownrankimg.positionFromTopLeft(0.332f, 0.025f);

        UITextInstance ownrankname				=	text1.addTextInstance("" + rankFullNames[GlobalScript.RankIndex], 0, 0);
        ownrankname.parentUIObject = scoreBoxes;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
            ownrankname.scale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        ownrankname.positionFromTopLeft(0.360f, 0.068f);
        ownrankname.color = GlobalScript.creamColor;

        // The value "Default" means no emblem: the bear image is shown instead and tinted grey.
        UISprite ownteamimg				=	platoonKit.addSprite(GlobalScript.myLegionImage.Equals("Default") ? "Bear.png" : GlobalScript.myLegionImage, 0, 0, -3);
        if(GlobalScript.myLegionImage.Equals("Default")) ownteamimg.color = Color.gray;
        ownteamimg.setSize(ownteamimg.width * 0.85f * scale_factor, ownteamimg.height * 0.85f * scale_factor);
        ownteamimg.parentUIObject = scoreBoxes;
        ownteamimg.positionFromTopLeft(0.425f, 0.025f);

        UITextInstance ownteamname				=	text1.addTextInstance(GlobalScript.myLegionName, 0, 0);
        ownteamname.parentUIObject = scoreBoxes;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
            ownteamname.scale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        ownteamname.positionFromTopLeft(0.450f, 0.068f);
        ownteamname.color = GlobalScript.creamColor;

        // Starts empty; printOwnInGameScreenData writes an empty alliance text again whatever
        // alliance it is given.
        alliance_own_name = text1.addTextInstance("" + "", 0, 0);
        alliance_own_name.parentUIObject = scoreBoxes;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
            alliance_own_name.scale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        alliance_own_name.positionFromTopLeft(0.450f, 0.65f);
        alliance_own_name.color = GlobalScript.creamColor;

        // Label placed between the two columns.
        UITextInstance vstag						=	text3.addTextInstance("Vs", 0, 0);
        vstag.parentUIObject = scoreBoxes;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
            vstag.scale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        vstag.positionFromTopLeft(0.270f, 0.480f);
        vstag.color = GlobalScript.orangeNameColor;

        // Opponent column, built like the local one with left and right anchors swapped.
        UISprite foefiteamiconbg		=	Toolkit2.addSprite("orange_icon.png", 0, 0, -1);
        foefiteamiconbg.setSize(scoreBoxes.height * 0.280f, scoreBoxes.height * 0.280f);
        foefiteamiconbg.parentUIObject	=	scoreBoxes;
        foefiteamiconbg.positionFromTopRight(0.05f, 0.025f);

        dp_enemy			=	Toolkit2.addSprite("Profile icon.png", 0, 0, -3);
        dp_enemy.setSize(foefiteamiconbg.width * 0.95f, foefiteamiconbg.height * 0.95f);
        dp_enemy.parentUIObject = foefiteamiconbg;
        dp_enemy.positionCenter();

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            name_enemy = text3.addTextInstance("" + GlobalScript._multiplayerEnemyName, 0, 0, 1.2f);
        else
            name_enemy = text3.addTextInstance("" + GlobalScript._multiplayerEnemyName, 0, 0);
        name_enemy.text = GlobalScript.appendWithEllipsisX(name_enemy, 32);
        name_enemy.parentUIObject = scoreBoxes;
        name_enemy.positionFromTopLeft(0.05f, 0.6f);
        name_enemy.color = GlobalScript.orangeNameColor;

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            score_enemy = text3.addTextInstance("" + string.Format("{0:N0}", ""), 0, 0, 1.2f);
        else
            score_enemy = text3.addTextInstance("" + string.Format("{0:N0}", ""), 0, 0);
        score_enemy.parentUIObject	=	scoreBoxes;
        score_enemy.positionFromTopLeft(0.2f, 0.6f);
        score_enemy.color = GlobalScript.creamColor;

        score2_enemy = text1.addTextInstance("" + "", 0, 0);
        score2_enemy.parentUIObject = scoreBoxes;
        score2_enemy.positionFromTopLeft(0.370f, 0.6f);
        score2_enemy.color = GlobalScript.creamColor;
        // For an AI opponent the rank comes from the medal lookup above, otherwise from
        // GlobalScript.RankIndexEnemy; the same index picks the icon file and the rank name.
        int index = GlobalScript.isAIBot ? new_rank_ : GlobalScript.RankIndexEnemy;
        UISprite foefrankimg				=	Toolkit2.addSprite("Rank symbol "+(index+1)+".png", 0, 0, -3);
        foefrankimg.setSize(foefrankimg.width * 0.85f * scale_factor, foefrankimg.height * 0.85f * scale_factor);
        foefrankimg.parentUIObject		=	scoreBoxes;
        foefrankimg.positionFromTopRight(0.332f, 0.025f);

        UITextInstance rankfullnamefoe				=	text1.addTextInstance("" + rankFullNames[index], 0, 0);
        rankfullnamefoe.parentUIObject = scoreBoxes;
        // On the listed device factors the enlarged text is pushed further in from the right edge,
        // 0.088 instead of 0.068.
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
            rankfullnamefoe.scale = new Vector3(1.2f, 1.2f, 1.2f);
            rankfullnamefoe.positionFromTopRight(0.360f, 0.088f);
        }
        else rankfullnamefoe.positionFromTopRight(0.360f, 0.068f);
        rankfullnamefoe.color = GlobalScript.creamColor;

        UISprite foeteamimg				=	platoonKit.addSprite(GlobalScript.enemyLegionImage.Equals("Default") ? "Bear.png" : GlobalScript.enemyLegionImage, 0, 0, -3);
        if(GlobalScript.enemyLegionImage.Equals("Default")) foeteamimg.color = Color.gray;
        foeteamimg.setSize(foeteamimg.width * 0.85f * scale_factor, foeteamimg.height * 0.85f * scale_factor);
        foeteamimg.parentUIObject		=	scoreBoxes;
        foeteamimg.positionFromTopRight(0.425f, 0.025f);

        UITextInstance foeteamnamefoe				=	text1.addTextInstance("" + GlobalScript.enemyLegionName, 0, 0);
        foeteamnamefoe.parentUIObject = scoreBoxes;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
            foeteamnamefoe.positionFromTopRight(0.450f, 0.088f);
        }
        else foeteamnamefoe.positionFromTopRight(0.450f, 0.068f);
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
            foeteamnamefoe.scale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        foeteamnamefoe.color = GlobalScript.creamColor;

        alliance_enemy_name = text1.addTextInstance("" + "", 0, 0);
        alliance_enemy_name.parentUIObject = scoreBoxes;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
            alliance_enemy_name.scale = new Vector3(1.2f, 1.2f, 1.2f);
            alliance_enemy_name.positionFromTopRight(0.450f, 0.750f);
            alliance_enemy_name.color = GlobalScript.creamColor;
        }
        else {
            alliance_enemy_name.scale = new Vector3(1.2f, 1.2f, 1.2f);
            alliance_enemy_name.positionFromTopRight(0.450f, 0.650f);
            alliance_enemy_name.color = GlobalScript.creamColor;
        }

        // Three stat bars at 47.9%, 57% and 66% of the panel height, each with an edge overlay, a
        // centred title, the local value 20% from the left and the opponent's 20% from the right.
        UISprite killsbar				=	Toolkit2.addSprite("Green bar 2.png", 0, 0, -3);
        killsbar.parentUIObject			=	leaderBoardBackground;
        killsbar.positionFromTopLeft(0.479f, 0.035f);
        killsbar.setSize(leaderBoardBackground.width * 0.93f, leaderBoardBackground.height * 0.085f);

        UISprite killsEdge				=	Toolkit2.addSprite("Bar_effect_blue_edge.png", 0, 0, 0);
        killsEdge.setSize(leaderBoardBackground.width * 0.93f, killsbar.height * 0.9f);
        killsEdge.parentUIObject		=	killsbar;
        killsEdge.positionCenter();

        // Titles use depth -1, the same as the value texts beside them.
        UITextInstance killtext			=	text3.addTextInstance("KILLS", 0, 0, 1f, -1);
        killtext.parentUIObject = killsEdge;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
            killtext.scale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        killtext.positionCenter();
        killtext.color = GlobalScript.creamColor;

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            kills_own = text1.addTextInstance("" + "", 0, 0, 1.2f, -1);
        else
            kills_own = text1.addTextInstance("" + "", 0, 0, 1f, -1);
        kills_own.parentUIObject = killsEdge;
        kills_own.positionFromLeft(0.200f);
        kills_own.color = GlobalScript.creamColor;

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            kills_enemy = text1.addTextInstance("" + "", 0, 0, 1.2f, -1);
        else
            kills_enemy = text1.addTextInstance("" + "", 0, 0, 1f, -1);
        kills_enemy.parentUIObject = killsEdge;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
            kills_enemy.scale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        kills_enemy.positionFromRight(0.200f);
        kills_enemy.color = GlobalScript.creamColor;

        UISprite deathsbar				=	Toolkit2.addSprite("Green bar 2.png", 0, 0, -3);
        deathsbar.parentUIObject			=	leaderBoardBackground;
        deathsbar.positionFromTopLeft(0.570f, 0.035f);
        deathsbar.setSize(leaderBoardBackground.width * 0.93f,leaderBoardBackground.height * 0.085f);

        UISprite deathsEdge				=	Toolkit2.addSprite("Bar_effect_blue_edge.png", 0, 0, 0);
        deathsEdge.setSize(leaderBoardBackground.width * 0.93f, deathsbar.height * 0.9f);
        deathsEdge.parentUIObject		=	deathsbar;
        deathsEdge.positionCenter();

        UITextInstance deathtext			=	text3.addTextInstance("DEATHS", 0, 0, 1f, -1);
        deathtext.parentUIObject = deathsEdge;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
            deathtext.scale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        deathtext.positionCenter();
        deathtext.color = GlobalScript.creamColor;

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            deaths_own = text1.addTextInstance("" + "", 0, 0, 1.2f, -1);
        else
            deaths_own = text1.addTextInstance("" + "", 0, 0, 1f, -1);
        deaths_own.parentUIObject = deathsEdge;
        deaths_own.positionFromLeft(0.200f);
        deaths_own.color = GlobalScript.creamColor;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            deaths_enemy = text1.addTextInstance("" + "", 0, 0, 1.2f, -1);
        else
            deaths_enemy = text1.addTextInstance("" + "", 0, 0, 1f, -1);
        deaths_enemy.parentUIObject = deathsEdge;
        deaths_enemy.positionFromRight(0.200f);
        deaths_enemy.color = GlobalScript.creamColor;

        UISprite medalsbar				=	Toolkit2.addSprite("Green bar 2.png", 0, 0, -3);
        medalsbar.parentUIObject			=	leaderBoardBackground;
        medalsbar.positionFromTopLeft(0.660f, 0.035f);
        medalsbar.setSize(leaderBoardBackground.width * 0.93f, leaderBoardBackground.height * 0.085f);

        UISprite medalsEdge				=	Toolkit2.addSprite("Bar_effect_blue_edge.png", 0, 0, 0);
        medalsEdge.setSize(leaderBoardBackground.width * 0.93f, medalsbar.height * 0.9f);
        medalsEdge.parentUIObject		=	medalsbar;
        medalsEdge.positionCenter();

        UITextInstance medaltext			=	text3.addTextInstance("MEDALS", 0, 0, 1f, -1);
        medaltext.parentUIObject = medalsEdge;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
            medaltext.scale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        medaltext.positionCenter();
        medaltext.color = GlobalScript.creamColor;

        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            medals_own = text1.addTextInstance("" + "", 0, 0, 1.2f, -1);
        else
            medals_own = text1.addTextInstance("" + "", 0, 0, 1f, -1);
        medals_own.parentUIObject = medalsEdge;
        medals_own.positionFromLeft(0.200f);
        medals_own.color = GlobalScript.creamColor;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
            medals_enemy = text1.addTextInstance("" + "", 0, 0, 1.2f, -1);
        else
            medals_enemy = text1.addTextInstance("" + "", 0, 0, 1f, -1);
        medals_enemy.parentUIObject = medalsEdge;
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
            medals_enemy.scale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        medals_enemy.positionFromRight(0.200f);
        medals_enemy.color = GlobalScript.creamColor;

        // Title text: "YOU ARE DEAD" for the death layout, "GAME OVER !" at match end. On Iphone6p
        // the scale follows the glow bar height, for example 125.55 × 0.009 ≈ 1.13 for a 1080-high
        // screen.
        if (!gameOver) {
            if (SceneLoader.Device_Type == DeviceResolutionType.Iphone6p) {
                UITextInstance deadtext			=	text3.addTextInstance("YOU ARE DEAD", 0, 0, bgGlow.height * 0.009f, 0);
                deadtext.color = GlobalScript.creamColor;
                deadtext.parentUIObject = leaderBoardBackground;
                deadtext.positionFromTop(0.025f);
            }
            else {
                UITextInstance deadtext			=	text3.addTextInstance("YOU ARE DEAD", 0, 0, 1.2f, 0);
                deadtext.color = GlobalScript.creamColor;
                deadtext.parentUIObject = leaderBoardBackground;
                deadtext.positionFromTop(0.030f);
            }
        }
        else {
            if (SceneLoader.Device_Type == DeviceResolutionType.Iphone6p) {
                UITextInstance deadtext			=	text3.addTextInstance("GAME OVER !", 0, 0, bgGlow.height * 0.012f, 0);
                deadtext.parentUIObject = leaderBoardBackground;
                if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
                    deadtext.scale = new Vector3(1.2f, 1.2f, 1.2f);
                }
                deadtext.positionFromTop(0.030f);
            }
            else {
                UITextInstance deadtext			=	text3.addTextInstance("GAME OVER !", 0, 0, bgGlow.height * 0.016f, 0);
                deadtext.parentUIObject = leaderBoardBackground;
                if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
                    deadtext.scale = new Vector3(1.2f, 1.2f, 1.2f);
                }
                deadtext.positionFromTop(0.050f);
            }
        }

        // Bottom strip at 76% of the panel height; it holds the respawn countdown or the Continue
        // button.
        boxFrame							=	Toolkit2.addSprite("Bar_BG.png", 0, 0);
        boxFrame.setSize(leaderBoardBackground.width * 0.974f, leaderBoardBackground.height * 0.1f);
        boxFrame.parentUIObject = leaderBoardBackground;
        boxFrame.positionFromTop(0.760f);
        // Death layout: a Play Now button that costs one gem, shown pressed-in and disabled when
        // the player has fewer than one; buttonPressed checks the balance again before charging.
        if (!gameOver) {
            playNowButton				=	UIButton.create(Toolkit1, "Speed up button.png", "Speed up button.png", 0, 0, -3);
            playNowButton.parentUIObject = leaderBoardBackground;
            playNowButton.Name			=	"playNowButton";
            playNowButton.showScaleAnim = true;
            playNowButton.onTouchUpInside	+=	buttonPressed;
            playNowButton.setSize(playNowButton.width * 1.1f, leaderBoardBackground.height * 0.1f);
            playNowButton.positionFromBottomLeft(0.028f, 0.35f);
            playNowButton.touchDownSound = sound;
            if(GlobalScript.Coin < 1) {
                playNowButton.highlighted = true;
                playNowButton.disable = true;
            }
            UITextInstance playText								=	text3.addTextInstance("PLAY NOW", 0, 0, 0.8f, -4);
            playText.parentUIObject = playNowButton;
            if (SceneLoader.isLowerEndDevice)
                playText.scale = new Vector3(1.1f, 1.1f, 1.1f);
            playText.positionFromRight(0.250f);
            playText.color = GlobalScript.creamColor;

            // Gem icon with the cost text placed just past its right edge; the "1" matches the
            // single unit subtracted in buttonPressed.
            UISprite gemicon					=	Toolkit2.addSprite("Gem icon.png", 0, 0, -4);
            gemicon.parentUIObject = playNowButton;
            gemicon.positionFromLeft(0.080f);
            UITextInstance gemCost	=	text3.addTextInstance("1", 0, 0, 0.8f, -4);
            gemCost.	parentUIObject = gemicon;
            gemCost.	positionFromLeft(1.1f);
            if (SceneLoader.isLowerEndDevice)
                gemCost.scale = new Vector3(1.2f, 1.2f, 1.2f);
            gemCost.	color = GlobalScript.orangeNameColor;

            UITextInstance text							=	text3.addTextInstance("YOU WILL RESPAWN IN:", 0, 0, 1f, -1);
            text.parentUIObject = boxFrame;
            text.positionFromBottomLeft(0.125f, 0.25f);
            text.color = GlobalScript.creamColor;

            // Starts empty and is filled by Update's countdown.
            TimerButtonName								=	text3.addTextInstance("", 0, 0, 1f, -2);
            TimerButtonName.parentUIObject = boxFrame;
            TimerButtonName.positionFromBottomLeft(-0.05f, 0.5f);
            TimerButtonName.color = GlobalScript.orangeColor;
            // Arms Update's HUD hiding and countdown; only this layout sets it.
            stopTillFunctionNotCalled = true;
        }

        // Match-end layout: a Continue button centred in the bottom strip, handled by
        // buttonPressed under the name "continued".
        if (gameOver) {
            continued					=	UIButton.create(Toolkit1, "Speed up button.png", "Speed up button.png", 0, 0, -3);
            continued.parentUIObject		=	boxFrame;
            continued.Name				=	"continued";
            continued.setSize(boxFrame.width * 0.3f, boxFrame.height * 0.64f);
            continued.showScaleAnim = true;
            continued.onTouchUpInside	+=	buttonPressed;
            continued.positionCenter();
            continued.touchDownSound = sound;
            UITextInstance continues						=	text3.addTextInstance("CONTINUE", 0, 0, 0.8f, -4);
            continues.parentUIObject = continued;
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6")
                continues.scale = new Vector3(1.1f, 1.1f, 1.1f);
            continues.positionFromLeft(0.1f);
            continues.color = GlobalScript.creamColor;
            UISprite conticon					=	Toolkit2.addSprite("continue icon.png", 0, 0, -4);
            conticon.parentUIObject = continued;
            conticon.positionFromRight(0.070f);
        }
    }

    /// <summary>
    /// Builds six leaderboard row bars with "-" placeholders, row numbers and column headers.
    /// rankContainer must already hold eight slots and localPositionBar must be empty, since
    /// returnInfo reads slots by row index.
    /// </summary>
    void roomSizeSix()
    {
        rankContainer[0]				=	Toolkit2.addSprite("Green bar.png", 0, 0);
        rankContainer[0].parentUIObject		=	leaderBoardBackground;
        rankContainer[0].setSize(leaderBoardBackground.width * 0.94f,leaderBoardBackground.height * 0.092f);
        rankContainer[0].positionFromTop(0.200f);

        // One spare brown bar the size of a row, moved far down with no parent so it is out of
        // view until returnInfo swaps it in for the local player.
        blackContainer				=	Toolkit2.createBackground("Brown bar.png", rankContainer[0].width, rankContainer[0].height, 1);
        blackContainer.parentUIObject = null;
        blackContainer.positionFromTop(3f);

        // count is 121, so the test below holds for every i from 1 to 5 and all rows are built.
        int count = 121;

        for (int i = 1; i < 6; i++)
        {
            if (count != i)
            {
                // Each row is parented to the row above and placed 1.1 of its parent's height
                // lower, which stacks the rows evenly.
                rankContainer[i]				=	Toolkit2.addSprite("Green bar.png", 0, 0);
                rankContainer[i].parentUIObject		=	rankContainer[i - 1];
                rankContainer[i].setSize(leaderBoardBackground.width * 0.94f,leaderBoardBackground.height * 0.092f);
                rankContainer[i].positionFromTopLeft(1.100f, 0.000f);
            }
        }
        for (int i = 0; i < 6; i++)
        {
            // "-" placeholders at the same offsets returnInfo uses for real values; removeChilds
            // deletes them when the row is filled.
            UITextInstance rankText				=	text1.addTextInstance("-", 0, 0, 0.8f, 0);
            rankText.parentUIObject = rankContainer[i];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
                rankText.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            rankText.positionFromLeft(0.270f);

            UITextInstance rankMedal				=	text1.addTextInstance("-", 0, 0, 0.8f, 0);
            rankMedal.parentUIObject = rankContainer[i];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
                rankMedal.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            rankMedal.positionFromRight(0.370f);

            UITextInstance rankKill				=	text1.addTextInstance("-", 0, 0, 0.8f, 0);
            rankKill.parentUIObject = rankContainer[i];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
                rankKill.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            rankKill.positionFromRight(0.220f);

            UITextInstance rankDeath			=	text1.addTextInstance("-", 0, 0, 0.8f, 0);
            rankDeath.parentUIObject = rankContainer[i];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
                rankDeath.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            rankDeath.positionFromRight(0.050f);
        }
        for (int i = 0; i < 6; i++)
        {
            // Row numbers are detached right after placement so they stay in their screen slot
            // while bars are cleared or slide to other slots.
            UITextInstance rankText				=	text1.addTextInstance((i + 1).ToString(), 0, 0, 0.7f, 0);
            rankText.parentUIObject = rankContainer[i];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
                rankText.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            rankText.positionFromLeft(0.040f);
            rankText.parentUIObject = null;
            // Detaching the bar lets each row move on its own; the position read after detaching
            // becomes that slot's target for returnInfo.
            rankContainer[i].parentUIObject = null;
            localPositionBar.Add(rankContainer[i].localPosition);

        }
        if (gameOver)
        {
            // Headers sit just above the first row, 1.2 of its height up from its bottom, at the
            // column offsets used by the row values.
            UITextInstance rankHead				=	text1.addTextInstance(headText[0], 0, 0, 1f, 0);
            rankHead.parentUIObject = rankContainer[0];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
                rankHead.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            rankHead.positionFromBottomLeft(1.2f, 0.015f);

            UITextInstance nameHead						=	text1.addTextInstance(headText[1], 0, 0, 1f, 0);
            nameHead.parentUIObject = rankContainer[0];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
                nameHead.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            nameHead.positionFromBottomLeft(1.2f, 0.270f);

            UITextInstance deathHead					=	text1.addTextInstance(headText[4], 0, 0, 1f, 0);
            deathHead.parentUIObject = rankContainer[0];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
                deathHead.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            deathHead.positionFromBottomRight(1.2f, 0.023f);

            UITextInstance killHead						=	text1.addTextInstance(headText[3], 0, 0, 1f, 0);
            killHead.parentUIObject = rankContainer[0];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
                killHead.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            killHead.positionFromBottomRight(1.2f, 0.200f);

            UITextInstance medalHead					=	text1.addTextInstance(headText[2], 0, 0, 1f, 0);
            medalHead.parentUIObject = rankContainer[0];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
                medalHead.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            medalHead.positionFromBottomRight(1.2f, 0.330f);
            // Headers are detached so they stay put when the first bar slides to another slot.
            rankHead.parentUIObject = null;
            nameHead.parentUIObject = null;
            deathHead.parentUIObject = null;
            killHead.parentUIObject = null;
            medalHead.parentUIObject = null;
        }
        else
        {
            UITextInstance rankHead				=	text1.addTextInstance(headText[0], 0, 0, 1f, 0);
            rankHead.parentUIObject = rankContainer[0];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
                rankHead.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            rankHead.positionFromBottomLeft(1.2f, 0.015f);

            UITextInstance nameHead						=	text1.addTextInstance(headText[1], 0, 0, 1f, 0);
            nameHead.parentUIObject = rankContainer[0];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
                nameHead.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            nameHead.positionFromBottomLeft(1.2f, 0.270f);

            UITextInstance deathHead					=	text1.addTextInstance(headText[4], 0, 0, 1f, 0);
            deathHead.parentUIObject = rankContainer[0];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
                deathHead.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            deathHead.positionFromBottomRight(1.2f, 0.023f);

            UITextInstance killHead						=	text1.addTextInstance(headText[3], 0, 0, 1f, 0);
            killHead.parentUIObject = rankContainer[0];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
                killHead.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            killHead.positionFromBottomRight(1.2f, 0.200f);

            UITextInstance medalHead					=	text1.addTextInstance(headText[2], 0, 0, 1f, 0);
            medalHead.parentUIObject = rankContainer[0];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
                medalHead.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            medalHead.positionFromBottomRight(1.2f, 0.330f);
            rankHead.parentUIObject = null;
            nameHead.parentUIObject = null;
            deathHead.parentUIObject = null;
            killHead.parentUIObject = null;
            medalHead.parentUIObject = null;
        }
    }

    /// <summary>
    /// Same as roomSizeSix but with eight rows: the first at 24% of the panel height, rows spaced
    /// 1.2 row heights apart and the number 2% in from the left.
    /// </summary>
    void roomSizeEight()
    {
        rankContainer[0]				=	Toolkit2.addSprite("Green bar.png", 0, 0);
        rankContainer[0].parentUIObject		=	leaderBoardBackground;
        rankContainer[0].setSize(leaderBoardBackground.width * 0.94f,leaderBoardBackground.height * 0.092f);
        rankContainer[0].positionFromTop(0.240f);

        blackContainer				=	Toolkit2.createBackground("Brown bar.png", rankContainer[0].width, rankContainer[0].height, 1);
        blackContainer.parentUIObject = null;
        blackContainer.positionFromTop(3f);

        // count is 121, so every row from 1 to 7 is built.
        int count = 121;

        for (int i = 1; i < 8; i++)
        {
            if (count != i)
            {
                rankContainer[i]				=	Toolkit2.addSprite("Green bar.png", 0, 0);
                rankContainer[i].parentUIObject		=	rankContainer[i - 1];
                rankContainer[i].setSize(leaderBoardBackground.width * 0.94f,leaderBoardBackground.height * 0.092f);
                rankContainer[i].positionFromTopLeft(1.200f * 1f, 0.000f);
            }
        }
        for (int i = 0; i < 8; i++)
        {
            UITextInstance rankText				=	text1.addTextInstance("-", 0, 0, 0.8f, 0);
            rankText.parentUIObject = rankContainer[i];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
                rankText.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            rankText.positionFromLeft(0.270f);

            UITextInstance rankMedal				=	text1.addTextInstance("-", 0, 0, 0.8f, 0);
            rankMedal.parentUIObject = rankContainer[i];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
                rankMedal.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            rankMedal.positionFromRight(0.370f);

            UITextInstance rankKill				=	text1.addTextInstance("-", 0, 0, 0.8f, 0);
            rankKill.parentUIObject = rankContainer[i];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
                rankKill.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            rankKill.positionFromRight(0.220f);

            UITextInstance rankDeath			=	text1.addTextInstance("-", 0, 0, 0.8f, 0);
            rankDeath.parentUIObject = rankContainer[i];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
                rankDeath.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            rankDeath.positionFromRight(0.050f);
        }
        for (int i = 0; i < 8; i++)
        {
            UITextInstance rankText				=	text1.addTextInstance((i + 1).ToString(), 0, 0, 0.7f, 0);
            rankText.parentUIObject = rankContainer[i];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
                rankText.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            rankText.positionFromLeft(0.020f);
            // As in roomSizeSix, the number and the bar are detached so bars can slide between the
            // recorded slots while numbers stay.
            rankText.parentUIObject = null;
            rankContainer[i].parentUIObject = null;
            localPositionBar.Add(rankContainer[i].localPosition);
        }
        // Headers go above the first row at the column offsets used by the values, then are
        // detached so they do not move with it.
        if (gameOver)
        {
            UITextInstance rankHead				=	text1.addTextInstance(headText[0], 0, 0, 1f, 0);
            rankHead.parentUIObject = rankContainer[0];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
                rankHead.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            rankHead.positionFromBottomLeft(1.2f, 0.015f);

            UITextInstance nameHead						=	text1.addTextInstance(headText[1], 0, 0, 1f, 0);
            nameHead.parentUIObject = rankContainer[0];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
                nameHead.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            nameHead.positionFromBottomLeft(1.2f, 0.270f);

            UITextInstance deathHead					=	text1.addTextInstance(headText[4], 0, 0, 1f, 0);
            deathHead.parentUIObject = rankContainer[0];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
                deathHead.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            deathHead.positionFromBottomRight(1.2f, 0.023f);

            UITextInstance killHead						=	text1.addTextInstance(headText[3], 0, 0, 1f, 0);
            killHead.parentUIObject = rankContainer[0];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
                killHead.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            killHead.positionFromBottomRight(1.2f, 0.200f);

            UITextInstance medalHead					=	text1.addTextInstance(headText[2], 0, 0, 1f, 0);
            medalHead.parentUIObject = rankContainer[0];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
                medalHead.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            medalHead.positionFromBottomRight(1.2f, 0.330f);
            rankHead.parentUIObject = null;
            nameHead.parentUIObject = null;
            deathHead.parentUIObject = null;
            killHead.parentUIObject = null;
            medalHead.parentUIObject = null;
        }
        else
        {
            UITextInstance rankHead				=	text1.addTextInstance(headText[0], 0, 0, 1f, 0);
            rankHead.parentUIObject = rankContainer[0];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
                rankHead.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            rankHead.positionFromBottomLeft(1.2f, 0.015f);

            UITextInstance nameHead						=	text1.addTextInstance(headText[1], 0, 0, 1f, 0);
            nameHead.parentUIObject = rankContainer[0];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
                nameHead.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            nameHead.positionFromBottomLeft(1.2f, 0.270f);

            UITextInstance deathHead					=	text1.addTextInstance(headText[4], 0, 0, 1f, 0);
            deathHead.parentUIObject = rankContainer[0];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
                deathHead.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            deathHead.positionFromBottomRight(1.2f, 0.023f);

            UITextInstance killHead						=	text1.addTextInstance(headText[3], 0, 0, 1f, 0);
            killHead.parentUIObject = rankContainer[0];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
                killHead.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            killHead.positionFromBottomRight(1.2f, 0.200f);

            UITextInstance medalHead					=	text1.addTextInstance(headText[2], 0, 0, 1f, 0);
            medalHead.parentUIObject = rankContainer[0];
            if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6") {
                medalHead.scale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            medalHead.positionFromBottomRight(1.2f, 0.330f);
            rankHead.parentUIObject = null;
            nameHead.parentUIObject = null;
            deathHead.parentUIObject = null;
            killHead.parentUIObject = null;
            medalHead.parentUIObject = null;
        }
    }

    /// <summary>
    /// Handles both buttons by their Name. Play Now respawns for one gem; Continue hands off to the
    /// match result screen. Both end by destroying this object, which runs OnDestroy at once.
    /// </summary>
    private void buttonPressed(UIButton sender)
    {
        if (sender.Name == "playNowButton")
        {
                // Second balance check, since the button is only disabled when the balance was
                // below one when start ran.
                if(GlobalScript.Coin > 0) {
                    // Shows again the HUD items Update has been hiding; the bonus widgets are
                    // shown only when their bonus is above zero, the same condition Update uses to
                    // hide them.
                    HUD.instance._showPic	=	true;
                    HUD.healthbar.hidden = false;
                    HUD.healthbar1.hidden = false;
                    HUD.healthbarsign.hidden	=	false;
                    HUD.healthbarsign1.hidden	=	false;
                    HUD.myname.hidden			=	false;
                    HUD.opponentname.hidden		=	false;
                    HUD.mynamescore.hidden		=	false;
                    HUD.opponentnamescore.hidden= false;
                    HUD.totalkillTextmulti1.hidden	=	false;
                    HUD.totalkillTextmulti2.hidden	=	false;
                    HUD.backgroundcenter.hidden		=	false;
                    HUD.nextTimer.hidden			=	false;
                    HUD.profileback_black1.hidden	=	false;
                    HUD.profileback_black1_1.hidden	=	false;
                    HUD.profileback_black2.hidden	=	false;
                    HUD.profileback_black2_2.hidden	=	false;

                    if(GlobalScript.firepowerInc > 0) {
                        HUD.dbFp.hidden				=	false;
                        HUD.dbFpText.hidden			=	false;
                        HUD.box_for_DailyBonus1.hidden = false;
                    }

                    if(GlobalScript.healthInc > 0) {
                        HUD.dbH.hidden				=	false;
                        HUD.dbHText.hidden			=	false;
                        HUD.box_for_DailyBonus2.hidden = false;
                    }

                    HUD.zoom.hidden						=	false;
                    HUD.fire.hidden						=	false;
                    HUD.duck.hidden						=	false;
                    HUD.reloadArrow.hidden				=	false;
                    HUD.arrowAvailText.hidden			=	false;

                    // Clearing both flags resumes play; Update stops setting GamePause once the
                    // object is gone.
                    MultiplayerStart.GameOver = false;
                    MultiplayerStart.GamePause = false;

                    // Finds the first enemy_ji in the scene and revives it if there is one.
                    enemy_ji temp1 = FindObjectOfType(typeof(enemy_ji)) as enemy_ji;
                    if (temp1 != null)
                    {
                        temp1.Revive(false);
                    }

                    // Flags the camera to respawn, then charges one gem before destroying this
                    // object.
                    ShooterGameCamera.respawn = true;
                    GlobalScript.Coin--;
                    // Cleared before the destroy so OnGUI draws no profile picture in between.
                    _showPic = false;
                    DestroyImmediate(this.gameObject);
                }
        }

        else if (sender.Name == "continued")
        {
            // The result screen is started first; the static flag below is still set after
            // DestroyImmediate because the method keeps running.
            WonMultiPlayer.PrintScore();
            _showPic = false;
            DestroyImmediate(this.gameObject);
            MultiplayerStart.GameOver = true;
        }
    }
    /// <summary>
    /// Writes the local player's column. The name is assigned before the ellipsis helper so it
    /// measures the new text. Example: score 12345 shows "12,345" under en-US; kills, deaths and
    /// medals show as plain integers.
    /// </summary>
    public void printOwnInGameScreenData(string name, int score, int rank, string alliance, int kills, int deaths, int medals, bool gameOvers)
    {
        name_own.text = name;
        name_own.text = GlobalScript.appendWithEllipsisX(name_own, 32);
        score_own.text = string.Format("{0:N0}", score);
        score2_own.text = string.Empty;
        alliance_own_name.text = "";
        kills_own.text = "" + kills;
        deaths_own.text = "" + deaths;
        medals_own.text = "" + medals;
    }

    /// <summary>
    /// Writes the opponent's column the same way and also sets Toolkit1's local position to (0, 0,
    /// -1) on every call.
    /// </summary>
    public void printEnemyInGameScreenData(string name, int score, int rank, string alliance, int kills, int deaths, int medals, bool gameOvers)
    {
        name_enemy.text = name;
        name_enemy.text = GlobalScript.appendWithEllipsisX(name_enemy, 32);
        score_enemy.text = string.Format("{0:N0}", score);
        score2_enemy.text = string.Empty;
        alliance_enemy_name.text = "";
        kills_enemy.text = "" + kills;
        deaths_enemy.text = "" + deaths;
        medals_enemy.text = "" + medals;
        Toolkit1.transform.localPosition = new Vector3(0, 0, -1);
    }

    /// <summary>
    /// Entry point for a two-player result. Does nothing while a NotificationScreenScript or
    /// WonMultiPlayer instance exists; otherwise it reuses the live panel or creates one, where
    /// start sets instance synchronously before both columns are written.
    /// </summary>
    public static void PrintScoreMultiplayer(string name_own, int kills_own, int deaths_own, int medals_own, int rank_own, int score_own
        , string name_enemy, int kills_enemy, int deaths_enemy, int medals_enemy, int rank_enemy, int score_enemy,
            bool gameOvers)
    {
        if(NotificationScreenScript.instance != null)
            return;
        if(WonMultiPlayer.instance != null)
            return;
        if (instance == null)
        {
            // gameOvers only matters when the panel is created here; an existing panel keeps the
            // layout it was built with.
            GameObject t = Instantiate(Resources.Load("GameOverFFAMode")) as GameObject;
            t.GetComponent<InGameDeath>().start(gameOvers);
        }
        instance.printOwnInGameScreenData(name_own, score_own, rank_own, "Lions", kills_own, deaths_own, medals_own, false);
        instance.printEnemyInGameScreenData(name_enemy, score_enemy, rank_enemy, "Wolves", kills_enemy, deaths_enemy, medals_enemy, false);
    }

    /// <summary>
    /// Delay for the next returnInfo call: each pending call waits 0.4 s longer than the one
    /// before. Three started together wait 0.4, 0.8 and 1.2 s, and each lowers this by 0.4 once its
    /// wait ends.
    /// </summary>
    float timer = 0.4f;
    /// <summary>
    /// Makes sure a panel exists, building it with gameOvers when none does, unless a
    /// NotificationScreenScript is open; this method writes none of the player values.
    /// </summary>
    public static void PrintScore(string name, int kills, int deaths, int medals, int rankcodes, string nationality, bool isLocal, bool gameOvers)
    {
        if(NotificationScreenScript.instance != null)
            return;
        if (instance == null)
        {
            GameObject t = Instantiate(Resources.Load("GameOverFFAMode")) as GameObject;
            t.GetComponent<InGameDeath>().start(gameOvers);
        }
    }

	/// <summary>
	/// Same as PrintScore; the extra score argument is not written anywhere by this method.
	/// </summary>
	public static void PrintScore2(string name, int kills, int deaths, int medals, int rankcodes, string nationality, bool isLocal, bool gameOvers, int score)
	{
        if(NotificationScreenScript.instance != null)
            return;
        if (instance == null)
        {
            GameObject t = Instantiate(Resources.Load("GameOverFFAMode")) as GameObject;
            t.GetComponent<InGameDeath>().start(gameOvers);
        }
	}

    public void printScore(string name, int kills, int deaths, int medals, int rankcodes, string nationality, bool isLocal)
    {
        playerInfo temp = new playerInfo(name, kills, deaths, medals, rankcodes, nationality, isLocal);
    }

    /// <summary>
    /// Sorts in place by medals from high to low by negating the comparison, so [80, 300, 120]
    /// becomes [300, 120, 80]; List.Sort is not stable, so tied players may change order.
    /// </summary>
    private void sortPlayerWithMedal(List<playerInfo> dis)
    {
        dis.Sort(delegate(playerInfo t1, playerInfo t2) { return -t1.medals.CompareTo(t2.medals); });
    }

    /// <summary>
    /// Returns the index of the first of the first eight players with this name, or 0 when none
    /// matches, which cannot be told apart from a match in slot 0. allPlayerInfo needs at least
    /// eight entries, or the indexing throws.
    /// </summary>
    int IndexOfTransform(string name)
    {
        int loop = 0;
        for (int i = 0; i < 8; i++)
        {
            if (name == allPlayerInfo[i].Name)
            {
                loop = i;
                break;
            }
        }
        return loop;
    }

    /// <summary>
    /// Coroutine that, after its staggered wait, writes one player into the next free row and then
    /// moves that row up to its medal rank with a short slide. A row builder must have run first,
    /// and team1count must still be below the number of rows built.
    /// </summary>
    IEnumerator returnInfo(playerInfo sinfo) {
        float _timer = timer;
        timer += 0.4f;
        yield return new WaitForSeconds(_timer);
        timer -= 0.4f;
        playerInfo info =  sinfo;
        // The new player goes at the end, index team1count, before sorting.
        allPlayerInfo.Add(info);
        // Clears the placeholders and any earlier values from the bar in this slot; row numbers
        // survive because they were detached.
        removeChilds(rankContainer[team1count]);
        // For the local player the brown bar takes this slot's position and the green bar is sent
        // out of view, so the local row stands out.
        if (allPlayerInfo[team1count].islocal)
        {
            Vector3 temp = rankContainer[team1count].localPosition;
            rankContainer[team1count].positionFromTop(3f);
            rankContainer[team1count] = blackContainer;
            rankContainer[team1count].localPosition = temp;
        }
        UITextInstance medalCountext	=	text1.addTextInstance(allPlayerInfo[team1count].medals.ToString(), 0, 0, 0.8f, 0);
        medalCountext.parentUIObject = rankContainer[team1count];
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
            medalCountext.scale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        medalCountext.positionFromRight(0.370f);
        medalCountext.color = new Color((164f / 255f), (163f / 255f), (97f / 255f));
        // Kills and deaths are padded to two digits, for example 7 shows as "07"; medals are not
        // padded.
        UITextInstance killCountText		=	text1.addTextInstance(allPlayerInfo[team1count].kills.ToString("00"), 0, 0, 0.8f, 0);
        killCountText.parentUIObject = rankContainer[team1count];
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
            killCountText.scale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        killCountText.positionFromRight(0.220f);
        killCountText.color = new Color((164f / 255f), (163f / 255f), (97f / 255f));
        UITextInstance deathCountText		=	text1.addTextInstance(allPlayerInfo[team1count].deaths.ToString("00"), 0, 0, 0.8f, 0);
        deathCountText.parentUIObject = rankContainer[team1count];
        if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
            deathCountText.scale = new Vector3(1.2f, 1.2f, 1.2f);
        }
        deathCountText.positionFromRight(0.050f);
        deathCountText.color = new Color((164f / 255f), (163f / 255f), (97f / 255f));
        // Rank icons are numbered from 1, so rank code 0 loads "Rank symbol 1.png".
        string temp_name		=	"Rank symbol " + (allPlayerInfo[team1count].rankCode + 1) + ".png";
        UISprite rankCodeImage				=	Toolkit2.addSprite(temp_name, 0, 0);
        rankCodeImage.setSize(rankCodeImage.width * 0.7f, rankCodeImage.height * 0.7f);
        rankCodeImage.parentUIObject		=	rankContainer[team1count];
        rankCodeImage.positionFromRight(0.480f);
        // The icon takes the z of the row's text so both are at the same depth.
        rankCodeImage.position = new Vector3(rankCodeImage.position.x, rankCodeImage.position.y, deathCountText.position.z);
        // Insertion step: finds the first higher row with strictly fewer medals, so ties keep
        // arrival order. Example: rows [300, 120, 80] and a new 150 give i = 1; rows 1 and 2 slide
        // down a slot and the order becomes [300, 150, 120, 80].
        for (int i = 0; i < team1count; i++)
        {
            if (allPlayerInfo[team1count].medals > allPlayerInfo[i].medals)
            {
                playerInfo temp = allPlayerInfo[team1count];
                UISprite temp2 = rankContainer[team1count];
                Vector3 local_temp = localPositionBar[i];
                for (int j = team1count; j > i; j--)
                {
                    allPlayerInfo[j] = allPlayerInfo[j - 1];
                    // Each displaced bar slides over 0.4 s to the next slot's recorded position
                    // while the array entries shift with it.
                    rankContainer[j - 1].positionTo(0.4f, localPositionBar[j], Easing.Exponential.easeOut);
                    rankContainer[j] = rankContainer[j - 1];
                }
                allPlayerInfo[i] = temp;
                // The new row slides to the freed slot; if no row had fewer medals it stays at the
                // bottom.
                temp2.positionTo(0.4f, local_temp, Easing.Exponential.easeOut);
                rankContainer[i] = temp2;
                break;
            }
        }
        team1count++;
    }

    /// <summary>
    /// Restores the saved touch flags when no MultiPause screen is open, and clears instance so the
    /// next entry point call builds a fresh panel.
    /// </summary>
    void OnDestroy()
    {
        if(MultiPause.instance == null) {
            enableToolkitTouches();
        }
        instance = null;
    }

    /// <summary>
    /// Immediate-mode drawing over the UI sprites. GUI y grows downward, so each sprite's y is
    /// negated to land the texture or label on that sprite.
    /// </summary>
    void OnGUI()
    {
        if (GlobalScript.textureFbOwn != null) {
            // Profile textures are drawn only while _showPic is set and no
            // NotificationScreenScript is open, and only when the local profile texture exists.
            if(_showPic && NotificationScreenScript.instance == null) {
                if(dp_own != null)
                    GUI.DrawTexture(new Rect(dp_own.position.x, -dp_own.position.y, dp_own.width, dp_own.height), GlobalScript.textureFbOwn);
                if(dp_enemy != null)
                    GUI.DrawTexture(new Rect(dp_enemy.position.x, -dp_enemy.position.y, dp_enemy.width, dp_enemy.height), GlobalScript.textureFbEnemy);
            }
        }
        // Player names are skipped while Toolkit1 is handed to outside touch control, as while a
        // MultiPause screen is open, and before start has created the list.
        if (Toolkit1.useOutsideTouchControl || allPlayerInfo == null)
            return;
        // The skin is loaded once for the device and cached; custom style 6 draws names 27% into
        // each row, clear of the row number.
        if(inputskin == null)
            inputskin	=	Resources.Load("inputskin" + SceneLoader.skinDeviceFactor) as GUISkin;
        for (int i = 0; i < allPlayerInfo.Count; i++)
            GUI.Label(new Rect(rankContainer[i].position.x + rankContainer[i].width * 0.27f, -rankContainer[i].position.y, rankContainer[i].width, rankContainer[i].height), allPlayerInfo[i].Name, inputskin.customStyles[6]);
    }

    /// <summary>
    /// Removes every child of a row bar: sprites go back to their manager and any other element is
    /// treated as a text instance, detached and destroyed. The loop reads child 0 each pass while
    /// counting down the original child count, so each removal must take that child off this
    /// transform.
    /// </summary>
    private void removeChilds(UISprite sprite)
    {
        for (int children = sprite.client.transform.childCount; children > 0; --children)
        {
            Transform transForm = sprite.client.transform.GetChild(0);
            UIObject element = transForm.GetComponent<UIElement>().UIObject;
            if (element is UISprite)
            {
                UISprite sprites = element as UISprite;
                sprites.manager.removeElement(sprites);
            }
            else
            {
                UITextInstance d = element as UITextInstance;
                d.parentUIObject = null;
                d.destroy();
            }
        }
    }
    /// <summary>
    /// Parallel snapshot arrays: each toolkit found and its touch flag at the moment of the save.
    /// </summary>
    private bool[] kitstouch;
    private UnityEngine.Object[] toolkits;
    private GUISkin inputskin;
    /// <summary>
    /// Saves every UIToolkit's useOutsideTouchControl flag and then sets all of them, including
    /// this panel's own; callers set Toolkit1 back afterwards so its buttons still respond.
    /// </summary>
    private void disableToolkitTouches() {
        toolkits					=	FindObjectsOfType(typeof(UIToolkit));
        kitstouch					=	new bool[toolkits.Length];
        for(int p = 0; p < toolkits.Length; p++) {
            kitstouch[p]				=	(toolkits[p] as UIToolkit).useOutsideTouchControl;
            (toolkits[p] as UIToolkit).useOutsideTouchControl	=	true;
        }
    }
    /// <summary>
    /// Restores the saved flags, skipping toolkits destroyed since the save; a save must have
    /// happened first, since the arrays exist only after it.
    /// </summary>
    private void enableToolkitTouches() {
        for(int p = 0; p < kitstouch.Length; p++) {
            if(toolkits[p] != null)
                (toolkits[p] as UIToolkit).useOutsideTouchControl	=	kitstouch[p];
        }
    }
    /// <summary>
    /// True while a MultiPause screen was open when start ran; Update watches for it to close and
    /// then does the deferred touch save.
    /// </summary>
    private bool isPause;
    void Update()
    {
        // When the pause screen is gone, touch flags are saved and set and Toolkit1 turned back,
        // and isPause stays false after that.
        if(isPause) {
            isPause = MultiPause.instance != null;
            if(!isPause) {
                disableToolkitTouches();
                Toolkit1.useOutsideTouchControl = false;
            }
        }
        // Written every frame so the game stays paused while the panel is up, whatever else sets
        // the flag.
        MultiplayerStart.GamePause = true;
        // Death layout only: keeps the HUD hidden and runs the respawn countdown.
        if (!gameOver && stopTillFunctionNotCalled)
        {
            HUD.instance._showPic	=	false;
            HUD.healthbar.hidden = true;
            HUD.healthbar1.hidden = true;
            HUD.healthbarsign.hidden	=	true;
            HUD.healthbarsign1.hidden	=	true;
            HUD.myname.hidden			=	true;

            GlobalScript.appendWithEllipsisX(HUD.myname, 24);

            HUD.opponentname.hidden		=	true;
            HUD.mynamescore.hidden		=	true;
            HUD.opponentnamescore.hidden= true;
            HUD.totalkillTextmulti1.hidden	=	true;
            HUD.totalkillTextmulti2.hidden	=	true;
            HUD.backgroundcenter.hidden		=	true;
            HUD.nextTimer.hidden			=	true;
            HUD.profileback_black1.hidden	=	true;
            HUD.profileback_black1_1.hidden	=	true;
            HUD.profileback_black2.hidden	=	true;
            HUD.profileback_black2_2.hidden	=	true;

            if(GlobalScript.firepowerInc > 0) {
                HUD.dbFp.hidden				=	true;
                HUD.dbFpText.hidden			=	true;
                HUD.box_for_DailyBonus1.hidden = true;
            }

            if(GlobalScript.healthInc > 0) {
                HUD.dbH.hidden				=	true;
                HUD.dbHText.hidden			=	true;
                HUD.box_for_DailyBonus2.hidden = true;
            }

            HUD.zoom.hidden						=	true;
            HUD.fire.hidden						=	true;
            HUD.duck.hidden						=	true;
            HUD.reloadArrow.hidden				=	true;
            HUD.arrowAvailText.hidden			=	true;

            // Keeps the opponent's score current from enemy_ji.Total_score_Enemy, since the
            // opponent can keep scoring during the countdown.
            score_enemy.text	=	string.Format("{0:N0}", enemy_ji.Total_score_Enemy);

            // Counts real time, so the countdown runs whatever the Time.timeScale is.
            fixedTimer -= Time.unscaledDeltaTime;
            if(fixedTimer > 0) {
                // Text is rebuilt only when the whole-second value changes. Starting from 10, the
                // first frame gives 9, so "9 SEC." is the first shown; the last second below 1
                // shows "0 SEC.".
                if(printTimer == (int)fixedTimer) return;
                printTimer = (int)fixedTimer;
                string s = " \n         " + printTimer.ToString() + " SEC.";
                TimerButtonName.text = s;
                // Finds where the digits begin and colours each digit's sprite orange, one per
                // character, so "10" colours two sprites.
                int ind = s.IndexOf(printTimer.ToString());
                for(int k = printTimer.ToString().Length; k > 0; k--) {
                    TimerButtonName.textSpriteAtIndex(ind).color = GlobalScript.orangeNameColor;
                    ind++;
                }
            }
            else {
                // Timer ran out: the HUD is shown again and play resumes at no cost, unlike the
                // Play Now path.
                HUD.instance._showPic	=	true;
                HUD.healthbar.hidden = false;
                HUD.healthbar1.hidden = false;
                HUD.healthbarsign.hidden	=	false;
                HUD.healthbarsign1.hidden	=	false;
                HUD.myname.hidden			=	false;
                HUD.opponentname.hidden		=	false;
                HUD.mynamescore.hidden		=	false;
                HUD.opponentnamescore.hidden= false;
                HUD.totalkillTextmulti1.hidden	=	false;
                HUD.totalkillTextmulti2.hidden	=	false;
                HUD.backgroundcenter.hidden		=	false;
                HUD.nextTimer.hidden			=	false;
                HUD.profileback_black1.hidden	=	false;
                HUD.profileback_black1_1.hidden	=	false;
                HUD.profileback_black2.hidden	=	false;
                HUD.profileback_black2_2.hidden	=	false;

                HUD.zoom.hidden						=	false;
                HUD.fire.hidden						=	false;
                HUD.duck.hidden						=	false;
                HUD.reloadArrow.hidden				=	false;
                HUD.arrowAvailText.hidden			=	false;

                Debug.Log("screen destroyed");
                MultiplayerStart.GameOver = false;
                MultiplayerStart.GamePause = false;

                // The enemy object is revived here only for a multiplayer enemy.
                enemy_ji temp1 = FindObjectOfType(typeof(enemy_ji)) as enemy_ji;
                if (temp1 != null)
                {
                    if(GlobalScript.ismultiplayerEnemy)
                        temp1.Revive(false);
                }
                // Cleared before the destroy so OnGUI stops drawing the profile pictures;
                // OnDestroy then restores touch flags and clears instance.
                _showPic = false;
                DestroyImmediate(this.gameObject);
            }
        }
    }

    /// <summary>
    /// Seconds left before the automatic respawn, counted down in Update; printTimer holds the last
    /// whole second written so the text is not rebuilt every frame.
    /// </summary>
    float fixedTimer = 10f;
    int printTimer = 0;
}
