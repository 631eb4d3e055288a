/*
 * Shows a modal team scoreboard that is built from per-player calls to the static PrintScore. The
 * first call instantiates the "GameOverTeamMode" prefab and runs its lowercase start(), which
 * draws the window and one empty bar per player slot. The local player's call also runs
 * gameStatus, which adds the headers, the headline and either a paid respawn button with a
 * countdown or a continue button. Every call queues a returnInfo coroutine that, after a staggered
 * delay, fills the team's next bar and moves it up by medals, while OnGUI draws names over the
 * bars. Update keeps the game paused and runs the countdown, and a button press or the countdown
 * reaching zero destroys the object, which lets OnDestroy restore the other toolkits' touch flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class InGameWonLostMulti : MonoBehaviour {

	/// <summary>
	/// Set in start() and cleared in OnDestroy; PrintScore creates a new scoreboard only while this
	/// is null.
	/// </summary>
	public static InGameWonLostMulti instance;


	public UIToolkit Toolkit1;
	public UIToolkit Toolkit2;
	public UIToolkit Toolkit3;
	public UIToolkit textToolkit;
	UISprite horizontalLine;//Divider in between Black Window and LeaderBoard Body
	UISprite horizontalLine1;
	UISprite horizontalLine2;
	UISprite leaderBoardBackground;
	UISprite boxFrame;
	UISprite greenbar;
	/// <summary>
	/// Player row bars in on-screen order: team 1 uses indices 0 to teamSpace-1 and team 2 starts
	/// at 4 in an 8-player room or at 3 otherwise. Sorting reassigns the entries, so index i always
	/// means the i-th row shown.
	/// </summary>
	UISprite[] rankContainer;
	UIButton playNowButton;
	UIButton continued;
	UIText text1;
	UIText text3;

	/// <summary>
	/// Kept in the same order as the bars: team1PlayerInfo[i] belongs to rankContainer[i], and
	/// team2PlayerInfo[i] belongs to rankContainer[i + teamSpace]; OnGUI depends on this pairing.
	/// </summary>
	List<playerInfo2> team1PlayerInfo;
	List<playerInfo2> team2PlayerInfo;

	 /// <summary>
	 /// start() sets this true so the countdown in Update stays off until gameStatus(false) arrives
	 /// with the local player's entry.
	 /// </summary>
	 bool gameOver;
	/// <summary>
	/// Read by gameStatus for the headline: 1 win, -1 loss, 0 draw; any other value leaves the
	/// headline empty.
	/// </summary>
	public static int WinningStatus;

	/// <summary>
	/// Number of rows already filled for each team; returnInfo reads the count as the new row's
	/// index and then increments it.
	/// </summary>
	int team1count, team2count;
	// Number of PrintScore calls queued so far for each team.
	int team1queued, team2queued;

	UISprite blackContainer;




	/// <summary>
	/// Indices used by gameStatus: 0 rank, 1 name, 2 medal, 3 kill, 4 death.
	/// </summary>
	string[] headText = {"RANK" , 
						 "NAME", 
						 "MEDAL", 
						 "KILL", 
						 "DEATH"};


	UITextInstance TimerButtonName;
	/// <summary>
	/// Set true only after TimerButtonName has been created, so Update never writes to a label that
	/// doesn't exist yet.
	/// </summary>
	private bool stopTillFunctionNotCalled;

	public AudioClip sound;
	/// <summary>
	/// Delay for the next queued returnInfo: each coroutine takes the current value and raises it
	/// by 0.4 while it waits, then lowers it again. Example: three calls in one frame wait 0.4, 0.8
	/// and 1.2 seconds, so rows appear one by one in call order.
	/// </summary>
	float timer = 0.4f;
	/// <summary>
	/// Respawn countdown in seconds, reduced by Time.deltaTime in Update.
	/// </summary>
	float fixedTimer = 10;
	List<Vector3> localPositionBar;
	/// <summary>
	/// Scale for the countdown text: 0.8 on the iPhone device types, 1 otherwise.
	/// </summary>
	float devFactor;
	int roomSize;
	OSFontToTexture OFT;
	GUISkin inputskin;

	void Start()
	{
		// OnGUI draws player names through this component.
		OFT =gameObject.AddComponent<OSFontToTexture>();
	}

	static bool check;

	bool[] kitstouch;
	Object[] toolkits;
	bool isPause;
	/// <summary>
	/// Saves each UIToolkit's useOutsideTouchControl flag into kitstouch by index and then sets
	/// every flag true; callers then set Toolkit1 back to false, so only the scoreboard's toolkit
	/// keeps handling touches.
	/// </summary>
	void disableToolkitTouches()
	{
		toolkits = FindObjectsOfType(typeof(UIToolkit));
		kitstouch = new bool[toolkits.Length];
		for (int i = 0; i < toolkits.Length; i++)
		{
			kitstouch[i] = ((UIToolkit)toolkits[i]).useOutsideTouchControl;
			((UIToolkit)toolkits[i]).useOutsideTouchControl = true;
		}
}

	/// <summary>
	/// Restores the flags saved by disableToolkitTouches, matched by index, and skips toolkits
	/// destroyed in the meantime; kitstouch is filled only by disableToolkitTouches.
	/// </summary>
	void enableToolkitTouches()
	{

		for (int i = 0; i < kitstouch.Length; i++)
		{
			if (toolkits[i]!=null)
			{
				((UIToolkit)toolkits[i]).useOutsideTouchControl = kitstouch[i];
			}
		}
	}
	/// <summary>
	/// Called by PrintScore right after instantiation, not by Unity. If a pause menu is open,
	/// Toolkit1 stays in outside-touch mode and isPause makes Update hand over touch control once
	/// the menu closes.
	/// </summary>
	void start()
	{


		if ( MultiPause.instance == null)
		{
			disableToolkitTouches();

			Toolkit1.useOutsideTouchControl = false;
		}
		else
		{
			Toolkit1.useOutsideTouchControl=true;
			isPause = true;
		}
		roomSize = MultiplayerStart.maxPlayers;
		devFactor = 1;
		if(SceneLoader.Device_Type == DeviceResolutionType.Iphone || SceneLoader.Device_Type == DeviceResolutionType.IphoneWide || SceneLoader.Device_Type == DeviceResolutionType.Iphone6 || SceneLoader.Device_Type == DeviceResolutionType.Iphone6p )
		{
			devFactor = 0.8f;
		}



		// These percentage sizes apply to iPad types and to any device the switch doesn't list;
		// the iPhone cases use fixed sizes.
		float bgWidth = Screen.width*0.8f;
		float bgHeight = Screen.height*0.93f;
		float BLbarWidth = Screen.width*0.76f;
		float BLbarHeight = Screen.height*0.15f;
		
		
// The fixed sizes keep the bar-to-window width ratio of the percentages (0.76 / 0.8 = 0.95), for
// example 768 × 0.95 = 729.6.
switch (SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			bgWidth = Screen.width*0.8f;
			bgHeight = Screen.height*0.93f;
			BLbarWidth = Screen.width*0.76f;
			BLbarHeight = Screen.height*0.15f;
			break;
			
		case DeviceResolutionType.Iphone:
			case DeviceResolutionType.IphoneWide:
			bgWidth = 768;
			bgHeight = 595.2f;
			BLbarWidth = 729.6f;
			BLbarHeight = 96;
			break;
			
		case DeviceResolutionType.Iphone6:
			bgWidth = 900;
			bgHeight = 697.5f;
			BLbarWidth = 855;
			BLbarHeight = 112.50001f;
			break;
			
		case DeviceResolutionType.Iphone6p:
			bgWidth = 1296;
			bgHeight = 1004.4f;
			BLbarWidth = 1231.2f;
			BLbarHeight = 162;
			break;
		}


		// instance is assigned here rather than in Awake, so PrintScore must call start() before
		// it reads instance.
		instance = this;
		// Update sets this again every frame; only the play-now button and the end of the
		// countdown clear it.
		MultiplayerStart.GamePause=true;
		// Moves the bar toolkit and the flag and text toolkits along z by 1 and 2 units, so these
		// layers sort apart from Toolkit1's window.
		Toolkit2.gameObject.transform.localPosition -= Vector3.forward * 1;
		Toolkit3.gameObject.transform.localPosition -= Vector3.forward * 2;
		textToolkit.gameObject.transform.localPosition -= Vector3.forward *2;
		
		gameOver = true;
		
		team1PlayerInfo = new List<playerInfo2>();
		team2PlayerInfo = new List<playerInfo2>();
		
		
		UISprite background  =Toolkit1.addSprite ("Window.png", 0, 0);
		// The dimming layer is four times the screen size at half alpha, so it covers the whole
		// screen behind the window.
		background.setSize(4 * Screen.width,  4 * Screen.height);		
		background.color = new Color(0f, 0f, 0f,0.5f);
		background.positionCenter();
		
		// The board is sized from the device values chosen above and centred on screen.
		leaderBoardBackground = Toolkit1.createBackground ("Window.png", bgWidth , bgHeight , 1);
		leaderBoardBackground.positionCenter();
		
		rankContainer = new UISprite[8];
		
		
		text1 = new UIText(textToolkit, "Go_24", "Go_24.png");
		text3 =  new UIText(textToolkit, "Go_32", "Go_32.png");
		horizontalLine = Toolkit1.addSprite ("Line.png", 0, 0, 1);
		horizontalLine.parentUIObject = leaderBoardBackground;
		horizontalLine.positionFromTopLeft(0.133f, 0.009f);
		horizontalLine.setSize (leaderBoardBackground.width * 0.98f, horizontalLine.height);
		
		//---------------------------------------------------------------------
		// Adding G Playe Bar
		//---------------------------------------------------------------------
		
		greenbar = Toolkit2.addSprite( "Green bar.png", 0, 0, 0);
		// greenbar stays hidden: it only sets the size and position of the first row and anchors
		// the column headers. An 8-player room uses 0.6 of its height so four rows fit per team;
		// other rooms use 0.85 for three rows.
		greenbar.parentUIObject = leaderBoardBackground;
		localPositionBar = new List<Vector3>();
		if(roomSize==8)
		{
		greenbar.setSize (leaderBoardBackground.width * .94f, greenbar.height * 0.6f);
			greenbar.positionFromTopLeft(0.25f, 0.03f);
			greenbar.hidden = true;
			
			roomSizeEight();
		}
		else
		{
			
			greenbar.setSize (leaderBoardBackground.width * .94f, greenbar.height * 0.85f);
			greenbar.positionFromTopLeft(0.25f, 0.03f);
			greenbar.hidden = true;
			roomSizeSix();
		}
		
		
		
		
		//---------------------------------------------------------------------
		// Adding Big Box
		//---------------------------------------------------------------------
		boxFrame = Toolkit1.createBackground ("Big Box.png", leaderBoardBackground.width * .94f, leaderBoardBackground.height * 0.17f, 1);
		// The box fills the bottom part of the window from 81% down and holds the play-now or
		// continue button.
		boxFrame.parentUIObject = leaderBoardBackground;
		boxFrame.positionFromTop(0.81f);
		
	}
	/// <summary>
	/// Builds eight bars as a chain in which each bar sits 1.2 of its parent's height below the
	/// previous one, and row 4 sits at 1.8 to leave a gap between the teams. Rows 0–3 are brown
	/// bars centred on hidden green helper bars of the same size, and rows 4–7 are green bars.
	/// </summary>
	void roomSizeEight()
	{
		rankContainer[0] = Toolkit2.createBackground ("Brown bar.png", greenbar.width , greenbar.height ,1);
		rankContainer[0].parentUIObject = greenbar;
		rankContainer[0].positionCenter();
		
		// This bar starts off screen at three times the screen height from the top; printScore
		// creates the black bar that marks the local player's row.
		blackContainer = Toolkit2.createBackground ("Black bar.png", greenbar.width , greenbar.height ,2);
		blackContainer.parentUIObject = null;
		blackContainer.positionFromTop (3f);
		
		
		for(int i=1;i<8;i++)
		{
			
			if(i<4)
			{
				UISprite bar = Toolkit2.addSprite ("Green bar.png", 0, 0,0);
				bar.parentUIObject = rankContainer[i-1];
				bar.setSize (leaderBoardBackground.width * 0.94f, bar.height * 0.6f);
				
				if(i!=4)
				{
					bar.positionFromTopLeft(1.2f, 0);
				}
				else
				{
					bar.positionFromTopLeft(1.8f, 0);
				}
				bar.hidden = true;
				
				rankContainer[i] = Toolkit2.createBackground ("Brown bar.png", bar.width , bar.height ,1);
				rankContainer[i].parentUIObject = bar;
				rankContainer[i].positionCenter();
			}
			else
			{
				rankContainer[i] = Toolkit2.addSprite ("Green bar.png", 0, 0);
				rankContainer[i].parentUIObject = rankContainer[i-1];
				rankContainer[i].setSize (leaderBoardBackground.width * 0.94f, rankContainer[i].height * 0.6f);
				
				if(i!=4)
				{
					rankContainer[i].positionFromTopLeft(1.2f, 0);
				}
				else
				{
					rankContainer[i].positionFromTopLeft(1.8f, 0);
				}
			}
		}
		// Detaching every bar lets the sort move each one alone without pulling the rest of the
		// chain with it.
		for( int i=0;i<8;i++)
		{
			rankContainer[i].parentUIObject = null;
			localPositionBar.Add(rankContainer[i].localPosition);
		}
		
		
		
		// Adds rank numbers 1–4 for each team at the left of its bar and then detaches them, so
		// the numbers stay fixed while bars slide beneath them during sorting.
		for(int j=1;j<3;j ++)
		{
			for( int i=0;i<4 ;i ++)
			{
				UITextInstance RankText= text1.addTextInstance((i+1).ToString(), 0,0, 0.7f ,0	);
				if(j==1)
				{
					RankText.parentUIObject = rankContainer[i];
				}
				else if(j==2)
				{
					RankText.parentUIObject = rankContainer[4 + i];
				}
				RankText.positionFromLeft(0.02f);
				RankText.parentUIObject = null;
			}
		}
	}
	/// <summary>
	/// Same layout as roomSizeEight, with three rows per team, a 1.1 step between rows and a 1.4
	/// step at row 3 to separate the teams.
	/// </summary>
	void roomSizeSix()
	{
		rankContainer[0] = Toolkit2.createBackground ("Brown bar.png", greenbar.width , greenbar.height ,1);
		rankContainer[0].parentUIObject = greenbar;
		rankContainer[0].positionCenter();
		
		
		for(int i=1;i<6;i++)
		{
			
			if(i<3)
			{
				UISprite bar = Toolkit2.addSprite ("Green bar.png", 0, 0,0);
				bar.parentUIObject = rankContainer[i-1];
				bar.setSize (leaderBoardBackground.width * 0.94f, bar.height * 0.85f);
				bar.hidden = true;
				bar.positionFromTopLeft(1.1f, 0);
				
				rankContainer[i] = Toolkit2.createBackground ("Brown bar.png", bar.width , bar.height ,1);
				rankContainer[i].parentUIObject = bar;
				rankContainer[i].positionCenter();
			}
			else
			{
				rankContainer[i] = Toolkit2.addSprite ("Green bar.png", 0, 0);
				rankContainer[i].parentUIObject = rankContainer[i-1];
				rankContainer[i].setSize (leaderBoardBackground.width * 0.94f, rankContainer[i].height * 0.85f);
				rankContainer[i].positionFromTopLeft(1.1f, 0);
				
				if(i==3)
				{
					rankContainer[i].positionFromTopLeft(1.4f, 0);
				}
			}
		}
		for( int i=0;i<6;i++)
		{
			rankContainer[i].parentUIObject = null;
			localPositionBar.Add(rankContainer[i].localPosition);
		}
		
		
		
		// Rank numbers 1–3 per team, detached so they stay in place while bars reorder.
		for(int j=1;j<3;j ++)
		{
			for( int i=0;i<3 ;i ++)
			{
				UITextInstance RankText= text1.addTextInstance((i+1).ToString(), 0,0, 0.7f ,0	);
				if(j==1)
				{
					RankText.parentUIObject = rankContainer[i];
				}
				else if(j==2)
				{
					RankText.parentUIObject = rankContainer[3 + i];
				}
				RankText.positionFromLeft(0.04f);
				RankText.parentUIObject = null;
			}
		}
	}

	/// <summary>
	/// Called only for the local player's entry. false means the player is dead and gets the
	/// respawn countdown and paid play-now button; true means the match is over and gets the result
	/// headline and continue button. Headers sit just above the hidden greenbar, 1.1 of its height
	/// in the first case and 1.3 in the second.
	/// </summary>
	public void gameStatus(bool GameOver)
	{
		gameOver = GameOver;
		if(!gameOver)
		{

			UITextInstance RankcodesText= text1.addTextInstance(headText[0], 0,0, 1f ,0	);
			RankcodesText.parentUIObject = greenbar;
			RankcodesText.positionFromBottomLeft(1.1f, 0.015f);
			
			UITextInstance NameText= text1.addTextInstance(headText[1], 0,0, 1f ,0	);
			NameText.parentUIObject = greenbar;
			NameText.positionFromBottomLeft(1.1f, 0.27f);
			
			UITextInstance DeathText= text1.addTextInstance(headText[4], 0,0, 1f ,0	);
			DeathText.parentUIObject = greenbar;
			DeathText.positionFromBottomRight(1.1f, 0.023f);
			
			UITextInstance KillText= text1.addTextInstance(headText[3], 0,0, 1f ,0	);
			KillText.parentUIObject = greenbar;
			KillText.positionFromBottomRight(1.1f, 0.2f);
			
			UITextInstance MedalsText= text1.addTextInstance(headText[2], 0,0, 1f ,0	);
			MedalsText.parentUIObject = greenbar;
			MedalsText.positionFromBottomRight(1.1f, 0.33f);
			
			
			RankcodesText.parentUIObject = null;
			NameText.parentUIObject = null;
			KillText.parentUIObject = null;
			DeathText.parentUIObject = null;
			//-------------------------------------------------------------------
			// Display Text
			//-------------------------------------------------------------------
			
			UITextInstance headLineText = text3.addTextInstance ("YOU ARE DEAD !", 0,0, 1.3f ,0	);
			// Red headline for the death screen.
			headLineText.color = new Color(0.9411765f,  0,			  	 0	);
			headLineText.parentUIObject = leaderBoardBackground;
			headLineText.positionFromTop(0.05f);
			
			//-------------------------------------------------------------------------------
			// Setting Up the Play Now Button
			//-------------------------------------------------------------------------------
			playNowButton =  UIButton.create(Toolkit1, "Button yellow.png", "Button yellow pressed.png", 0, 0,1);
			playNowButton.parentUIObject = boxFrame;
			playNowButton.Name = "playNowButton";
			playNowButton.onTouchUpInside += buttonPressed;
			playNowButton.setSize(playNowButton.width * 1.3f, playNowButton.height);
			playNowButton.positionCenter ();
			playNowButton.touchDownSound = sound;
			// Respawning costs one coin, so with no coins the button is shown highlighted and
			// disabled.
			if(GlobalScript.Coin<1)
			{
				playNowButton.highlighted = true;
				playNowButton.disable = true;
			}
			UITextInstance playNowText =  text3.addTextInstance ("PLAY NOW", 0,0, 1f ,-1	);
			playNowText.parentUIObject = playNowButton;
			playNowText.positionFromLeft (0.1f);
			playNowText.color = new Color(0,0,0, 255);
			
			UISprite coinicon = Toolkit1.addSprite( "Coins icon.png", 0, 0, 1);
			coinicon.parentUIObject = playNowButton;
			coinicon.setSize (coinicon.width * 0.8f,  coinicon.height * 0.8f);
			coinicon.positionFromRight (-0.1f);
			
			//-------------------------------------------------------------------------
			// Coin Text
			//-------------------------------------------------------------------------
			
			UITextInstance coinText =  text3.addTextInstance ("1", 0,0 );
			coinText.parentUIObject = coinicon;
			coinText.positionFromLeft (-0.4f);
			coinText.color = new Color(0,0,0, 255);
			//-------------------------------------------------------------------------------
			// Timer
			//-------------------------------------------------------------------------------
			
			TimerButtonName =  text3.addTextInstance (string.Empty, 0,0, devFactor ,-1	);
			TimerButtonName.parentUIObject = leaderBoardBackground;
			TimerButtonName.positionFromTop (0.145f);
			TimerButtonName.color = new Color(0.9411765f,0.54901963f,0,1);
			// From here on, Update runs the countdown.
			stopTillFunctionNotCalled = true;
			
			 }

		//-------------------------------------------------------------------------
		// Winning status
		//-------------------------------------------------------------------------
		else
		{

			
			UITextInstance RankcodesText= text1.addTextInstance(headText[0], 0,0, 1f ,0	);
			RankcodesText.parentUIObject = greenbar;
			RankcodesText.positionFromBottomLeft(1.3f, 0.015f);
			
			UITextInstance NameText= text1.addTextInstance(headText[1], 0,0, 1f ,0	);
			NameText.parentUIObject = greenbar;
			NameText.positionFromBottomLeft(1.3f, 0.27f);
			
			UITextInstance DeathText= text1.addTextInstance(headText[4], 0,0, 1f ,0	);
			DeathText.parentUIObject = greenbar;
			DeathText.positionFromBottomRight(1.3f, 0.023f);
			
			UITextInstance KillText= text1.addTextInstance(headText[3], 0,0, 1f ,0	);
			KillText.parentUIObject = greenbar;
			KillText.positionFromBottomRight(1.3f, 0.2f);
			
			UITextInstance MedalsText= text1.addTextInstance(headText[2], 0,0, 1f ,0	);
			MedalsText.parentUIObject = greenbar;
			MedalsText.positionFromBottomRight(1.3f, 0.33f);
			
			RankcodesText.parentUIObject = null;
			NameText.parentUIObject = null;
			KillText.parentUIObject = null;
			DeathText.parentUIObject = null;
			//-------------------------------------------------------------------
			// Display Text
			//-------------------------------------------------------------------
			UITextInstance headLineText = text3.addTextInstance (string.Empty, 0,0, 0	, 0 );if(WinningStatus==1)		{headLineText = text3.addTextInstance ("YOU WIN!"	, 0,0, 1.3f ,0	);}
			else if(WinningStatus==-1)	{headLineText = text3.addTextInstance ("YOU LOST!"	, 0,0, 1.3f ,0	);}
			else if(WinningStatus==0)	{headLineText = text3.addTextInstance ("GAME DRAW!"	, 0,0, 1.3f ,0	);}
			// The headline above was picked from WinningStatus; if none of 1, -1 or 0 matched, the
			// empty zero-scale instance is the one that gets styled here.
			headLineText.color = new Color(0.6431373f,0.6392157f,0.38039216f);
			headLineText.parentUIObject = leaderBoardBackground;
			headLineText.positionFromTop(0.05f);
			
			//-------------------------------------------------------------------------------
			// Continue Button
			//-------------------------------------------------------------------------------
			
			continued =  UIButton.create(Toolkit1, "Button yellow.png", "Button yellow pressed.png", 0, 0,1);
			// buttonPressed tells this button apart from play-now by its Name.
			continued.parentUIObject = boxFrame;
			continued.Name = "continued";
			continued.onTouchUpInside += buttonPressed;
			continued.positionCenter ();
			continued.touchDownSound = sound;
			UITextInstance continueText =  text3.addTextInstance ("continue", 0,0, 0.8f ,-1	);
			continueText.parentUIObject = continued;
			continueText.positionFromLeft (0.1f);
			continueText.color = new Color(0,0,0, 255);
			
			UISprite coniconic = Toolkit1.addSprite( "continue icon.png", 0, 0, 1);
			coniconic.parentUIObject = continued;
			coniconic.positionFromRight (0.07f);
			
			}
	}
	
	
	
	/// <summary>
	/// Sorts buttons by Name. Play-now does something only with at least one coin: it unpauses,
	/// respawns through Photon, takes one coin and destroys the scoreboard at once, which runs
	/// OnDestroy. Continue reports the final score and destroys the scoreboard before setting
	/// GameOver.
	/// </summary>
	void buttonPressed(UIButton sender)
	{
		if(sender.Name == "playNowButton")
		{
			if(GlobalScript.Coin>0)
			{
				
				 MultiplayerStart.GamePause=false;
				usePhoton.instance.Respawn();
				GlobalScript.Coin--;
				DestroyImmediate (gameObject);
			}
	
		}
		else if(sender.Name =="continued" )
		{

			WonMultiPlayer.PrintScore();
			DestroyImmediate (gameObject);
			MultiplayerStart.GameOver=true;
			
		}
	}

	/// <summary>
	/// Touch flags are restored only when no pause menu is open at destroy time; instance is
	/// cleared either way, so the next PrintScore builds a new scoreboard.
	/// </summary>
	void OnDestroy()
	{
		if (MultiPause.instance == null)
		{
			enableToolkitTouches();
		}
		instance = null;

	}
	/// <summary>
	/// Entry point, called once per player. Nothing happens while a notification screen is showing.
	/// The first call creates the board, and only the local player's call sets its mode.
	/// </summary>
	public static void PrintScore (string name,int kills,int deaths,int medals,int rankcodes,string team,string country,bool isLocal , bool IsGameover)
	{

		if (NotificationScreenScript.instance != null)
		{
			return;
		}


		if(instance==null)
		{



			GameObject Go = Instantiate(Resources.Load("GameOverTeamMode")) as GameObject;
			Go.GetComponent<InGameWonLostMulti>().start();
			
		}
		if(isLocal)
		{
			instance.gameStatus(IsGameover);
		}
		instance.printScore(name ,kills,deaths,medals,rankcodes,team,country , isLocal);
	}

	/// <summary>
	/// team "A" maps to team 1 and "B" to team 2; any other string adds nothing. For the local
	/// player, a new black bar takes over the slot that this call's row will fill and the old bar is
	/// parked off screen, which marks the local row.
	/// </summary>
	public void printScore (string name,int kills,int deaths,int medals,int rankcodes,string team,string country , bool isLocal =false)
	{


		if(team == "A")
		{

			if(isLocal)
			{
				blackContainer = Toolkit2.createBackground ("Black bar.png", greenbar.width , greenbar.height ,1);
				blackContainer.parentUIObject = null;
				Vector3 temp2 = rankContainer[team1queued].position;
				rankContainer[team1queued].positionFromTop (3f);
				rankContainer[team1queued] = blackContainer;
				rankContainer[team1queued].position = temp2;
				
			}
			team1queued++;
			playerInfo2 player= new playerInfo2(name,kills,deaths,medals,rankcodes, 1 , country);
			// The row is filled later by the coroutine, after the staggered delay.
			StartCoroutine(returnInfo(player));
			
		}
		else if(team == "B")
		{
			
			if(isLocal)
			{
				
				blackContainer = Toolkit2.createBackground ("Black bar.png", greenbar.width , greenbar.height ,1);
				
				blackContainer.localPosition -=Vector3.forward*3;
				blackContainer.parentUIObject = null;
				int slot = team2queued + (roomSize==8 ? 4 : 3);
				Vector3 temp2 = rankContainer[slot].position;
				rankContainer[slot].positionFromTop (3f);
				
				rankContainer[slot] = blackContainer;
				rankContainer[slot].position = temp2;
				
			}
			
			team2queued++;
			playerInfo2 player= new playerInfo2(name,kills,deaths,medals,rankcodes, 2, country);
			StartCoroutine(returnInfo(player));
		}
	}
	/// <summary>
	/// Takes the team's next free row, adds the entry to the team list and attaches medal, kill and
	/// death text, the rank sprite and the flag as children of the bar, so they move with it. One
	/// frame later it inserts the row by medals, top down.
	/// </summary>
	IEnumerator returnInfo (playerInfo2 sinfo)
	{
		string tempString, temp;
		float _timer = timer;
		timer = timer + 0.4f;
		yield return new WaitForSeconds(_timer);
		timer = timer - 0.4f;
		playerInfo2 info = sinfo;
		
		int currentteam = 0, teamSpace =0;
		List<playerInfo2> currentTeamList;
		
		if(info.team ==1)
		{
			currentteam = team1count;
			currentTeamList = team1PlayerInfo;
			team1count++;
		}
		else
		{
			currentteam = team2count;
			currentTeamList = team2PlayerInfo;
			team2count++;
			// teamSpace moves team 2 past team 1's rows: index 4 in an 8-player room, index 3
			// otherwise.
			if(roomSize==8)
			{
				teamSpace = 4;
			}
			else
			{
				teamSpace = 3;
			}
		}
		
		currentTeamList.Add(info);
		UITextInstance medalCountext= text1.addTextInstance(currentTeamList[currentteam].medals.ToString(), 0,0, 0.8f ,0);
		medalCountext.parentUIObject = rankContainer[currentteam+ teamSpace];
		medalCountext.positionFromRight(0.36f);
		
		medalCountext.color = new Color(0.6431373f,0.6392157f,0.38039216f);
		
		// "00" pads kills and deaths to two digits (7 becomes "07"); medals are not padded.
		UITextInstance killCountText = text1.addTextInstance(currentTeamList[currentteam].killeds.ToString("00") ,0,0, 0.8f ,0	);
		killCountText.parentUIObject = rankContainer[currentteam+ teamSpace];
		killCountText.positionFromRight(0.22f);
		killCountText.color = new Color(0.6431373f,0.6392157f,0.38039216f);
		UITextInstance deathCountText =	text1.addTextInstance(currentTeamList[currentteam].deads.ToString("00") ,0,0, 0.8f ,0	);
		deathCountText.parentUIObject = rankContainer[currentteam+ teamSpace];
		deathCountText.positionFromRight(0.06f);
		deathCountText.color = new Color(0.6431373f,0.6392157f,0.38039216f);
		// The rank code is zero-based: code 0 uses "Rank symbol 1.png".
		tempString = "Rank symbol " + (currentTeamList[currentteam].rankCodess + 1) + ".png";
		
		UISprite rankCodeImage= Toolkit2.addSprite(tempString , 0, 0);
		rankCodeImage.setSize(rankCodeImage.width * 0.7f , rankCodeImage.height * 0.7f);
		rankCodeImage.parentUIObject = rankContainer[currentteam+ teamSpace];
		rankCodeImage.positionFromRight(0.48f);
		
		// The flag sprite is named after the nationality string.
		temp = currentTeamList[currentteam].PlayerNationality + ".png";
		
		
		
		UISprite flagImage = Toolkit3.addSprite(temp ,0,0	);
		float initH;
		float newH;
		initH=flagImage.height;
		// Scales the flag to 80% of the bar height and keeps its aspect: a 40×30 flag on a 50-high
		// bar becomes about 53.3×40.
		newH = rankContainer[currentteam+ teamSpace].height * 0.8f;
		flagImage.setSize(flagImage.width * newH/initH  , newH);
		flagImage.parentUIObject = rankContainer[currentteam+ teamSpace];
		flagImage.positionFromLeft(0.14f);
		
		// Waits one frame after building the row before it is moved.
		yield return null;
		// Finds the first earlier row with strictly fewer medals, shifts that row and every row
		// below it down by one with a 0.7 s tween, and puts the new row in its place; on equal
		// medals the earlier entry stays above. Example: medals 5, 2 and a new 3 becomes 5, 3, 2.
		for(int i = 0;i<currentteam;i++)
		{
			if(currentTeamList[currentteam].medals>currentTeamList[i].medals)
			{
				
				playerInfo2 temp2 = currentTeamList[currentteam];
				UISprite tempUI = rankContainer[currentteam+ teamSpace];
				Vector3 pos = localPositionBar[i+ teamSpace];
				
				for(int j = currentteam; j>i ; j--)
				{
					currentTeamList [j] = currentTeamList[j-1];
					rankContainer[j-1 + teamSpace].positionTo(0.7f, localPositionBar[j + teamSpace] , Easing.Exponential.easeOut);
					rankContainer[j + teamSpace] = rankContainer[j-1 + teamSpace];
					
				}
				
				currentTeamList [i] = temp2;
				tempUI.positionTo(0.7f, pos, Easing.Exponential.easeOut);
				rankContainer[i + teamSpace] = tempUI;
				
				
				
				
				
				break;
			}
		}
		
		
		
	}
	
	/// <summary>
	/// Tweens two sprites to each other's positions over 0.01 s; the references themselves are not
	/// exchanged.
	/// </summary>
	void swapUISprite(ref UISprite obj1, ref UISprite obj2)
	{
		
		Vector3 temp = obj1.localPosition;
		obj1.positionTo(0.01f, obj2.localPosition , Easing.Exponential.easeOut);
		obj2.positionTo(0.01f, temp , Easing.Exponential.easeOut);
	}


	/// <summary>
	/// Draws names with IMGUI because the names come through OFT rather than the bitmap fonts. It
	/// draws nothing while Toolkit1 is in outside-touch mode, which is the case while a pause menu
	/// is open. The skin is loaded once, chosen by skinDeviceFactor.
	/// </summary>
	void OnGUI()
	{
		if(Toolkit1.useOutsideTouchControl)
		{
			return ;
		}
		if(inputskin==null)
			inputskin = Resources.Load("inputskin"+ SceneLoader.skinDeviceFactor) as GUISkin;
		if(team1PlayerInfo!=null)
		{
		for(int i = 0;i < team1PlayerInfo.Count;i ++)
		{
			// Each name starts 27% of the bar width from its left edge; the bar's y is negated to
			// get the rect's top.
			OFT.Label(new Rect(rankContainer[i].position.x + rankContainer[i].width*0.27f, 
			                   -rankContainer[i].position.y,
			                   rankContainer[i].width, 
			                   rankContainer[i].height), team1PlayerInfo[i].Name,inputskin.customStyles[6]);
		}	
		}
		if(team2PlayerInfo!=null)
		{
		for(int i = 0;i < team2PlayerInfo.Count;i ++)
		{
			
			// Team 2's names are offset by the same teamSpace that returnInfo used.
			if(roomSize ==8)
			{
				OFT.Label(new Rect(rankContainer[i+4].position.x + rankContainer[i+4].width*0.27f, 
				                   -rankContainer[i+4].position.y,
				                   rankContainer[i+4].width, 
				                   rankContainer[i+4].height), team2PlayerInfo[i].Name,inputskin.customStyles[6]);
			}
			else
			{
				OFT.Label(new Rect(rankContainer[i+3].position.x + rankContainer[i+3].width*0.27f, 
				                   -rankContainer[i+3].position.y,
				                   rankContainer[i+3].width, 
				                   rankContainer[i+3].height), team2PlayerInfo[i].Name,inputskin.customStyles[6]);
			}
		}
		}
	}
	
	/// <summary>
	/// While a pause menu is open, the touch handover waits; once the menu closes, the other
	/// toolkits are switched to outside-touch mode and Toolkit1 takes touches.
	/// </summary>
	void Update()
	{
		if(isPause)
		{
			isPause = MultiPause.instance!= null;
			if(!isPause)
			{
				disableToolkitTouches();
				
				Toolkit1.useOutsideTouchControl = false;
			}
		}
		MultiplayerStart.GamePause=true;

		if(!gameOver  && stopTillFunctionNotCalled)
		{
			fixedTimer -= Time.deltaTime;
			// The int cast drops the fraction, so 9.7 seconds left shows as 9.
			int tt = (int)fixedTimer;
			if(fixedTimer > 0)
			{
				
				string space  = "YOU WILL RESPAWN IN " + tt.ToString() + " SECONDS ";
				TimerButtonName.text = space;
			}
			else
			{
				// When the countdown runs out, the player respawns for free and the scoreboard is
				// destroyed.
				MultiplayerStart.GamePause=false;
				usePhoton.instance.Respawn();
				DestroyImmediate (gameObject);
			}
		}
	}
	


}
