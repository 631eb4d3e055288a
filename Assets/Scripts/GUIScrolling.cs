/*
 * Builds and runs a vertically scrolling level-selection grid of 25 shield buttons for the current
 * episode. Start lays the shields out in 11 invisible row sprites in a snake pattern, colours each
 * from the episode's mission status list, and picks the shield that starts selected. OnEnable
 * later picks the first unfinished mission, scrolls to it and selects it silently. Taps are caught
 * by transparent IMGUI buttons drawn over the sprites in OnGUI, filtered so a drag does not count,
 * and routed to buttonPressedForButton1, which stores the global level number and notifies
 * MapSelectionLanlerio. The selected shield pulses in the scaleAnim coroutine, which Update stops
 * during a drag and restarts afterwards through the _stop, CoRoIsOFF and isScaleAnim flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.SceneManagement;


public class GUIScrolling : MonoBehaviour {
	
	/// <summary>
	/// Assigned in Start, so the running grid can be reached without a reference.
	/// </summary>
	public static GUIScrolling instance;
	
	 Vector2 startpos;
	 Vector2 currpos;
	
	
	private int random;
	/// <summary>
	/// Stays 0 until Start has either matched the saved level to a grey or green shield or created
	/// a locked shield; OnEnable does nothing while it is 0.
	/// </summary>
	public int fisttime=0;
	
	int touchid=-1;
	
	//Vars for the whole scrollview
	public UIScrollableVerticalLayout uiScroll;
	
	//Vars for content in the scrollview
	public UIToolkit TextToolkit;
	public UIToolkit ButtonToolkit;
	public UIToolkit commonToolkit;
	/// <summary>
	/// One shield sprite per level of the episode, indexed 0 to totalLevels-1; Start also stores
	/// that index as the sprite's userData.
	/// </summary>
	public UISprite[] corebutton;
	public UISprite glowimage;
	/// <summary>
	/// Row containers. Start fills indices 0 to 10, each holding one to three shields with their
	/// labels and arrows, and adds each row to the scroll view as one child.
	/// </summary>
	public UISprite[] animG6trans = new UISprite[12];
	
	
	private Vector2[] pos;
	private float width;
	private float height;
	
	private UIText text1;
	private UIText text2;
	/// <summary>
	/// Number labels parallel to corebutton. Each normally hangs off its row and is attached to its
	/// shield only while that shield is highlighted.
	/// </summary>
	private UITextInstance[] names;
	/// <summary>
	/// Index of the currently highlighted shield; Update and buttonPressedForButton1 use it to undo
	/// that highlight.
	/// </summary>
	private int prevSender = 0;
	private int prevSender2 = 0;

	private int totalLevels=11;
	/// <summary>
	/// Levels per episode, indexed by GlobalScript.episode, so that value must lie in 0 to 9.
	/// </summary>
	private int[] levelsPerEnv = {25,25,25,25,25,25,25,25,25,25};
	/// <summary>
	/// 1-based global number of this episode's first level, built in Start by adding the sizes of
	/// all earlier episodes: for episode index 2 it becomes 1 + 25 + 25 = 51, so the shield at
	/// index 0 is labelled 51.
	/// </summary>
	private int firstlevel = 1;
	private int nextunlocked =10;

	private GameObject obj;
	private GameObject blackImageObj;	

	private float Screenwidth=1920;
	private float Screenheight=1080;
	private GUITexture bigimage;
	private GUITexture blackImage;
	/// <summary>
	/// Index within the episode (0 to 24) of the selected mission, not the global level number.
	/// </summary>
	public int currentlevel;
	private int firstunlocked;

	public AudioSource levelSelectionAudio;
	
	public BowSystem bow;
	
	private int count =0;

	private float touch_begin;
	private float touch_end;
	private bool can_touch = true;
	public bool backpressed;
	public bool cantouch;
	
	private Vector2 begintouch;
	/// <summary>
	/// Page index for each of the 25 shield indices, e.g. index 10 gives page 4. Used to choose the
	/// row a label or the glow returns to, and the page reposition_scroll scrolls to.
	/// </summary>
	private int[] _pageNum = {0,0,0,1,1,2,2,3,3,3,4,4,4,5,5,6,6,7,7,7,8,8,9,9,9};
	/// <summary>
	/// Shield index plus one for every shield OnGUI accepts a tap on.
	/// </summary>
	private int[] _openMissions = {1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,24,25};
	
	public int selected=0;
	public UISprite currentselected;
	public UISprite prevParent;
	public UISprite currentstar;
	Queue<Vector2>_velocities=new Queue<Vector2>(3);
	UIAnimation anim1;
	UIAnimation anim2;
	public bool neww=false;
	bool running=true;
	/// <summary>
	/// Screen height relative to 768 pixels, used to scale the 10-pixel tap tolerance: on a
	/// 1536-pixel-high screen a press must move less than 20 pixels to count as a tap.
	/// </summary>
	private float screenFactor;
	float decelerationSpeed=0.85f;
	float _initialScaleValue = new float();

	//NEW GLOW
	private bool _shieldPressed = false;
	private bool isRuning = false;
	private bool isRuning1 = false;
	/// <summary>
	/// Loop condition of the pulse coroutine. Update clears it every frame while the list is
	/// dragged, which ends the loop at its next step.
	/// </summary>
	private bool _stop = false;
	private int _lastGray;
	/// <summary>
	/// True while a pulse loop runs, so a second scaleAnim only re-anchors the glow and label
	/// instead of starting another loop.
	/// </summary>
	private bool isScaleAnim = false;

	private UIAnimation _obj1;
	private UIAnimation _obj2;
	/// <summary>
	/// Request flag read by Update: when it and _stop are both set, Update clears it and starts a
	/// new scaleAnim.
	/// </summary>
	private bool CoRoIsOFF = false; 

	/// <summary>
	/// Current pulse scale of the selected shield, moved by dir inside the band from about 1.05 to
	/// 1.1.
	/// </summary>
	float _scaler = 1f;
	int dir = 1;
	Coroutine _lastCoro;
	public int _missionsWonYet = 0;
	public GameObject Splash;

	private bool startExecuted = false;
	private bool _allGray = false;
	





	void Start()
	{
		screenFactor=Screen.height/768.0f;// 768 is original height

        fisttime = 0;
		startExecuted = true;
		bow=new BowSystem();
		instance=this;
		
		Screenwidth=Screen.width;
		Screenheight=Screen.height;
		
		
		// The arrays below are sized by this episode's level count.
		totalLevels = levelsPerEnv[GlobalScript.episode];
		
		corebutton = new UISprite[totalLevels];
		names = new UITextInstance[totalLevels];
		pos = new Vector2[totalLevels];

        // firstlevel starts at 1 and is not reset here, so the sum is correct only on the first
        // run of Start for this instance.
        for (int i=0;i<GlobalScript.episode; i++) {
            firstlevel+=levelsPerEnv[i];
            Debug.Log("firstlevel: " + firstlevel);
        }

        for(int l=0;l<totalLevels;l++)
		{
			pos[l]=new Vector2(1,1);
		}
		
		float imageX=Screen.width*0.36f;
		float imageY=Screen.height*0.695f;

		// Per-device size of the hidden window that parents the scroll view; any other device type
		// keeps the 0.36 by 0.695 default.
		switch(SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			imageX=Screen.width*0.36f;imageY=Screen.height*0.68f;
			break;
		case DeviceResolutionType.Iphone:
			imageX=Screen.width*0.38f;imageY=Screen.height*0.68f;
			break;
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			imageX=Screen.width*0.32f;imageY=Screen.height*0.68f;
			break;

        }
		
		
		// The window is transparent and hidden; it only serves as parent and size reference for
		// the rows.
		UISprite window=commonToolkit.createBackground("WindowEquip.png" ,imageX*1.15f,imageY*1.14f, new Color(0,0,0,0), 1);
		window.color=Color.clear;
		window.positionFromTopRight(0.09f,0.002f);
		window.positionFromTopLeft(0.0f,0.0f);
		window.hidden = true;

		text2=new UIText(TextToolkit,"Tall_Gold_32","Tall_Gold_32.png")	;
		text1=new UIText(TextToolkit,"Go_Gold_24","Go_Gold_24.png");
		text2.letterGapControl = 1.2F;
		
		nextunlocked=-1;
		
		int counter=0;
		firstunlocked=-1;
		
		//Accomodating scroll distance for all devices
		float mul = 1f;
		if(SceneLoader.DEVICEFACTOR.Equals("_ipad2"))
		{
			mul = 19f/24f;
		}
		else if(SceneLoader.DEVICEFACTOR.Equals("_iphone5"))
		{
			mul = 22/24f;
		}
		else if(SceneLoader.DEVICEFACTOR.Equals("_iphone6"))
		{
			mul = 22/24f;
		}
		else if(SceneLoader.DEVICEFACTOR.Equals("_iphone6p"))
		{
			mul = 22/24f;
		}
		else if(SceneLoader.DEVICEFACTOR.Equals("_iphone4"))
		{
			mul = 18/24f;
		}
		
		
		UISprite paddingBorder=commonToolkit.addSprite("grey_border.png",0,0);
		paddingBorder.hidden = true;
		// Single glow sprite, moved under whichever shield is selected and made visible only by
		// scaleAnim.
		glowimage = ButtonToolkit.addSprite("Level_selection_shield_glow.png" , 0, 0, -1);
		glowimage.scale = new Vector3(1.02f,1.02f,1.02f);
		glowimage.positionFromCenter(-0.18f, 0.72f);
		glowimage.hidden = true;
		// Scroll view size varies by device; tempA and tempB are the row offsets applied when each
		// row is positioned below.
		uiScroll = new UIScrollableVerticalLayout(ButtonToolkit, 0);
		uiScroll.setSize(Screen.width*0.65f, Screen.height*0.757f);
		
		float tempA = 0.555f;
		float tempB = 0.00f;
		switch(SceneLoader.Device_Type)
		{
		case DeviceResolutionType.Ipad:
		case DeviceResolutionType.IpadRetina:
			break;
		case DeviceResolutionType.Iphone:
			uiScroll.setSize(Screen.width*0.65f, Screen.height*0.73f);
			tempA = 0.50f;
			tempB = -0.0425f;
			break;
		case DeviceResolutionType.IphoneWide:
		case DeviceResolutionType.Iphone6:
		case DeviceResolutionType.Iphone6p:
			uiScroll.setSize(Screen.width*0.65f, Screen.height*0.715f);
			tempA = 0.500f;
			tempB = 0.075f;
			break;
		}
		
		uiScroll.matchSizeToContentSize();
		uiScroll.parentUIObject = window;
		uiScroll.pageWidth = paddingBorder.width;
		uiScroll.pagingEnabled = true;
		uiScroll.positionFromTopLeft(0f,0.0f);
		uiScroll.beginUpdates();
		
		Debug.Log("GUI Episode: " + GlobalScript.episode + " & _episodeVal: " + MapSelectionLanlerio.instance._episodeVal);
		// Only an unlocked episode restores the saved level; a locked one starts from index 1.
		if(MapSelectionLanlerio.instance._episodeVal <= GlobalScript.playedTillEpisode) {
			currentlevel=(int)AppPrefsNew.GetInt("current_level", 2);
			Debug.Log("GUI currentlevel: " + currentlevel);
			// Turns the saved global 1-based level into an index within this episode: with episode
			// 2 and saved level 30, 25 - (50 - 30) - 1 = 4.
			currentlevel=(int)Mathf.Abs(25-(((MapSelectionLanlerio.instance._episodeVal)*25) - currentlevel))-1;
			// Keeps the index within the 25 shields.
			currentlevel=(int)Mathf.Clamp(currentlevel,0,24);
			Debug.Log("GUI 2_currentlevel: " + currentlevel);

			// GlobalScript.level holds the global number, not the index.
			GlobalScript.level = AppPrefsNew.GetInt("current_level", 2);
			Debug.Log("GlobalScript.level is set to : " + GlobalScript.level + " initially on GUI Start!!!");

			prevSender=currentlevel;
		} else {
			Debug.Log("Into LOCKED Episode , GlobalScript.level: " + GlobalScript.level);
			currentlevel = 1;
		}

		Debug.Log(">> Starting GUI of Episode: " + MapSelectionLanlerio.instance._episodeVal);
		for(int i=0;i<GlobalScript.missionStatusList[MapSelectionLanlerio.instance._episodeVal-1].Count;i++) {
			Debug.Log(GlobalScript.missionStatusList[MapSelectionLanlerio.instance._episodeVal-1][i]);
		}
		
		// Row sizes 3,2,2,3,3,2,2,3,2,2,1 add up to 25. Rows 0, 3, 5, 6, 8 and 9 take the first
		// branch and rows 1, 2, 4, 7 and 10 the second; count carries the shield index across
		// rows.
		for(int x=0;x<(11);x++)
		{
			animG6trans[x] = commonToolkit.addSprite("grey_border.png", 0, 2);
			animG6trans[x].setSize(window.width*1.56f, window.height*0.4f);
			
			animG6trans[x].parentUIObject=window;
			
			Debug.Log(">> _episodeVal: " + MapSelectionLanlerio.instance._episodeVal + " ,playedTillEpisode:  " + GlobalScript.playedTillEpisode);

			// The vertical offset of each row depends on whether the episode is unlocked.
			if(MapSelectionLanlerio.instance._episodeVal <= GlobalScript.playedTillEpisode) {
				Debug.Log(">> Opened Episode");
				animG6trans[x].positionFromTopLeft(tempA,-0.23f-tempB);
			} else {
				Debug.Log(">> Closed Episode");
				animG6trans[x].positionFromTopLeft(tempA,-0.57f-tempB);
			}

			// Rows are invisible containers; only their children are seen.
			animG6trans[x].color = new Color(0,0,0,0);
			
			// Rows 0 and 3 place three shields left to right at 0.001, 0.21 and 0.43; rows 5 and 8
			// use the two left slots and rows 6 and 9 the two right slots.
			if((x==0)||(x==3)||x==5||x==6||x==8||x==9)
			{
				if(x==0 || x== 3)
				random=3;
				else
					random=2;
				for(int i=0;i<random;i++)
				{
					// Status "1" gives a grey shield and "0" a green one, but only in an unlocked
					// episode; any other status, and every shield of a locked episode, gets the
					// red lock. The shield at currentlevel also becomes currentselected and takes
					// the glow as a child, still hidden.
					if(GlobalScript.missionStatusList[MapSelectionLanlerio.instance._episodeVal-1][count].Equals("1") && MapSelectionLanlerio.instance._episodeVal <= GlobalScript.playedTillEpisode)
					{
						Debug.Log(">> GRAY <<");
						corebutton[count] = ButtonToolkit.addSprite("Level_selection_shield_grey.png" , 0, 0, -2);
						if(currentlevel == count ) {
							currentselected = corebutton[currentlevel];
							prevParent = currentselected;
							glowimage.parentUIObject = currentselected;
							glowimage.hidden = true;
							isRuning = false;
							fisttime = 1;
						}

					}
					else if(GlobalScript.missionStatusList[MapSelectionLanlerio.instance._episodeVal-1][count].Equals("0") && MapSelectionLanlerio.instance._episodeVal <= GlobalScript.playedTillEpisode)
					{
						Debug.Log(">> GREEN <<");
						corebutton[count] = ButtonToolkit.addSprite("Level_selection_shield_green.png" , 0, 0, -2);
						if(currentlevel == count ) {
							currentselected = corebutton[currentlevel];
							prevParent = currentselected;
							glowimage.parentUIObject = currentselected;
							glowimage.hidden = true;
							isRuning = false;
							fisttime = 1;
						}
					}
					else
					{
						Debug.Log(">> RED <<");
						//Boss Image
						corebutton[count] = ButtonToolkit.addSprite("Level_selection_shield_red_lock.png" , 0, 0, -2);
						fisttime = 1;
					}
					
					// Lets the sprite be traced back to its shield index.
					corebutton[count].userData = count;
					
					if(x==0 || x== 3)
					{
						if(i==0){
							corebutton[count].positionFromLeft(0.01f, 0.001f);
						}
						if(i==1){
							corebutton[count].positionFromLeft(0.01f, 0.21f);
						}
						
						if(i==2){
							corebutton[count].positionFromLeft(0.01f, 0.43f);
						}
					}
					else if(x==5 || x== 8)
					{
						if(i==0){
							corebutton[count].positionFromLeft(0.01f, 0.001f);
						}
						if(i==1){
							corebutton[count].positionFromLeft(0.01f, 0.21f);
						}
					}
					else if(x==6 || x== 9)
					{
						if(i==0){
							corebutton[count].positionFromLeft(0.01f, 0.21f);
						}
						
						if(i==1){
							corebutton[count].positionFromLeft(0.01f, 0.43f);
						}
					}
					corebutton[count].parentUIObject=animG6trans[x];
					
					// Shows the global level number with two digits, e.g. index 4 with firstlevel
					// 51 shows 55.
					names[count] = text2.addTextInstance(string.Empty+string.Format("{0:00}",count+firstlevel), 0.0f,0.0f, 1f,-3);
					if(names[count]._Shadow!=null)
					{
						names[count]._Shadow.clear();
					}
					
					// The label is positioned relative to the shield and then attached to the row,
					// so it does not follow the shield's scale.
					names[count].parentUIObject = corebutton[count];
					names[count].positionFromCenter(-0.14f, 0.0f);
					names[count].color=new Color(1,1,1,1);
					names[count].parentUIObject=animG6trans[x];
					
					// The arrow next to each shield is chosen by index and points toward the next
					// shield on the path; an index in none of the lists, such as 24, gets no
					// arrow.
					if(count == 0 || count == 1 || count == 7 || count == 8 || count == 13 || count == 15 || count == 20 || count == 22)
					{
						UISprite sprite=commonToolkit.addSprite("continue_right.png",0, 0);
						sprite.parentUIObject = corebutton[count];
						sprite.positionFromCenter(0,1.25f);
						sprite.parentUIObject = animG6trans[x];
					}
					else if(count == 2 || count == 4 || count == 6 || count == 9 || count == 12 || count == 14 || count == 16 || count == 19 || count == 21 || count == 23)
					{
						UISprite sprite=commonToolkit.addSprite("continue_down.png",0, 0);
						sprite.parentUIObject = corebutton[count];
						sprite.positionFromCenter(0.9f,0.0f);
						sprite.parentUIObject = animG6trans[x];
					}
					else if(count == 3 || count == 5 || count == 10 || count == 11 || count == 15 || count == 17 || count == 18)
					{
						UISprite sprite=commonToolkit.addSprite("continue_left.png",0, 0);	
						sprite.parentUIObject = corebutton[count];
						sprite.positionFromCenter(0,-1.25f);
						sprite.parentUIObject = animG6trans[x];
					}
					count++;
				}
			}
			else if((x==1)||(x==2)||(x==4)||(x==7)||(x==10))
			{
				// Rows 4, 7 and 10 run right to left from 0.43, and row 10 holds only the last
				// shield. Row 2 uses the middle and left slots and row 1 the right and middle
				// slots, both right to left.
				if((x==4)||(x==7))
				random=3;
				else if(x==10)
				random=1;
				else
					random=2;
				for(int i=0;i<random;i++)
				{
					if(GlobalScript.missionStatusList[MapSelectionLanlerio.instance._episodeVal-1][count].Equals("1") && MapSelectionLanlerio.instance._episodeVal <= GlobalScript.playedTillEpisode)
					{
						Debug.Log(">> GRAY 2 <<");
						corebutton[count] = ButtonToolkit.addSprite("Level_selection_shield_grey.png" , 0, 0, -2);
						if(currentlevel == count ) {
							currentselected = corebutton[currentlevel];
							glowimage.parentUIObject = currentselected;
							glowimage.hidden = true;
							isRuning = false;
							fisttime = 1;
						}

					}
					else if(GlobalScript.missionStatusList[MapSelectionLanlerio.instance._episodeVal-1][count].Equals("0") && MapSelectionLanlerio.instance._episodeVal <= GlobalScript.playedTillEpisode)
					{
						Debug.Log(">> GREEN 2 <<");
						corebutton[count] = ButtonToolkit.addSprite("Level_selection_shield_green.png" , 0, 0, -2);
						if(currentlevel == count ) {
							currentselected = corebutton[currentlevel];
							glowimage.parentUIObject = currentselected;
							glowimage.hidden = true;
							isRuning = false;
							fisttime = 1;
						}
					}
					else
					{
						Debug.Log(">> RED 2 <<");
						//Simple Image
						corebutton[count] = ButtonToolkit.addSprite("Level_selection_shield_red_lock.png" , 0, 0, -2);
						_lastGray = count;
						fisttime = 1;
					}
					
					corebutton[count].userData = count;
					
					if(x==4 || x==7 || x==10)
					{
						if(i==0){
							corebutton[count].positionFromLeft(0.01f, 0.43f);
						}
						if(i==1){
							corebutton[count].positionFromLeft(0.01f, 0.21f);
						}
						    
						if(i==2){
							corebutton[count].positionFromLeft(0.01f, 0.001f);
						}
					}
					else if(x==2)
					{
						if(i==0){
							corebutton[count].positionFromLeft(0.01f, 0.21f);
						}
						
						if(i==1){
							corebutton[count].positionFromLeft(0.01f, 0.001f);
						}
					}
					else if(x==1)
					{
						if(i==0){
							corebutton[count].positionFromLeft(0.01f, 0.43f);
						}
						
						if(i==1){
							corebutton[count].positionFromLeft(0.01f, 0.21f);
						}
					}
					corebutton[count].parentUIObject=animG6trans[x];
					
					names[count] = text2.addTextInstance(string.Empty+string.Format("{0:00}",count+firstlevel), 0.0f,0.0f, 1f,-3);
					if(names[count]._Shadow!=null)
					{
						names[count]._Shadow.clear();
					}
					
					names[count].parentUIObject = corebutton[count];
					names[count].positionFromCenter(-0.14f, 0.0f);
					names[count].color=new Color(1,1,1,1);
					names[count].parentUIObject=animG6trans[x];
					
					if(count == 0 || count == 1 || count == 7 || count == 8 || count == 13 || count == 15 || count == 20 || count == 22)
					{
						UISprite sprite=commonToolkit.addSprite("continue_right.png",0, 0);
						sprite.parentUIObject = corebutton[count];
						sprite.positionFromCenter(0,1.25f);
						sprite.parentUIObject = animG6trans[x];
					}
					else if(count == 2 || count == 4 || count == 6 || count == 9 || count == 12 || count == 14 || count == 16 || count == 19 || count == 21 || count == 23)
					{
						UISprite sprite=commonToolkit.addSprite("continue_down.png",0, 0);
						sprite.parentUIObject = corebutton[count];
						sprite.positionFromCenter(0.9f,0.0f);
						sprite.parentUIObject = animG6trans[x];
					}
					else if(count == 3 || count == 5 || count == 10 || count == 11 || count == 15 || count == 17 || count == 18)
					{
						UISprite sprite=commonToolkit.addSprite("continue_left.png",0, 0);	
						sprite.parentUIObject = corebutton[count];
						sprite.positionFromCenter(0,-1.25f);
						sprite.parentUIObject = animG6trans[x];
					}
					count++;
				}
			}
			// Each row, with its shields, labels and arrows, becomes one item of the scroll view.
			uiScroll.addChild(animG6trans[x]);
		}
		
		uiScroll.positionFromTopLeft(0.12f,0.01f);
		// The layout is computed once, after all rows are added between beginUpdates and
		// endUpdates.
		uiScroll.endUpdates();

		// When a scroll finishes, the view's transforms are refreshed.
		uiScroll.onScrollEnded+=scrollEnded;
		
		
		Debug.Log("--> In Start of GUI, currentlevel is: " + currentlevel);

		currentselected=corebutton[currentlevel];
		// Unity runs OnEnable before Start on first activation, while fisttime is still 0. So for
		// episodes other than 1 it is run again here to pick, scroll to and select the starting
		// mission.
		if(MapSelectionLanlerio.instance._episodeVal!=1) {
				OnEnable();
		}

    }
	/// <summary>
	/// Detects shield taps with IMGUI. It records where the current touch or mouse press began and
	/// clears can_touch once it moves 10*screenFactor pixels vertically, so a scroll is not read as
	/// a tap. It then draws a transparent button over each shield inside a group aligned with the
	/// scroll view. A click counts only if the press stayed put, the episode is unlocked, and the
	/// mission status is not "2" unless the tutorial flag is set.
	/// </summary>
	private void OnGUI()
	{
		//Checking Scroll Range Limitation
		if(Input.touchCount>0)
		{
			// Only the first touch is followed.
			Touch t=Input.GetTouch(0);
			if(t.phase==TouchPhase.Began)
			{
				can_touch=true;
				touch_begin=t.position.y;
			}
			else if(t.phase==TouchPhase.Moved)
			{
				if(Mathf.Abs(touch_begin-t.position.y)>=10*screenFactor)
				{
					can_touch=false;
				}
			}
			else if(t.phase==TouchPhase.Ended)
			{
				touch_end=t.position.y;
			}
		}
		else
		{
			if(Input.GetMouseButtonDown(0))
			{
				can_touch=true;
				touch_begin=Input.mousePosition.y;
			}
			else if(Input.GetMouseButton(0))
			{
				if(Mathf.Abs(touch_begin-Input.mousePosition.y)>=10*screenFactor)
				{
					can_touch=false;
				}
			}
			else if(Input.GetMouseButtonUp(0))
			{
				touch_end=Input.mousePosition.y;
			}
		}
		
		// Sprite y positions are negated to get GUI coordinates. Each button is offset and shrunk
		// to 75% of the sprite so it sits over the visible shield.
		GUI.BeginGroup (new Rect (uiScroll.position.x, -uiScroll.position.y, uiScroll.width, uiScroll.height));
			// Buttons are drawn fully transparent; only their click areas are used.
			GUI.color = Color.clear;
			for (int page=0; page < corebutton.Length; page++) {
			if(corebutton[page] != null) {
				if (GUI.Button (new Rect ((corebutton [page].position.x) + 10f,
				                          -corebutton [page].position.y - 60f,
                                          corebutton [page].width * 0.75f, corebutton [page].height * 0.75f
				                          ), string.Empty)) {
					if(can_touch && ( !commonToolkit.useOutsideTouchControl )) {
                        for(int j=0;j<_openMissions.Length;j++) {
                            if(page==_openMissions[j]-1) {
                                // The press must also end within the tolerance of where it began.
                                if(Mathf.Abs(touch_end-touch_begin)< 10*screenFactor && MapSelectionLanlerio.instance._episodeVal <= GlobalScript.playedTillEpisode) {
                                    if((!GlobalScript.missionStatusList[MapSelectionLanlerio.instance._episodeVal-1][page].Equals("2") || AppPrefsNew.GetBool("IsStartingTut"))) {
                                        buttonPressedForButton1(page);
                                    }
                                }
                                // The search stops at the matching entry whether or not the tap
                                // was accepted.
                                break;
                            }
                        }
					}
				}
				}
			}
		GUI.EndGroup ();
	}


    private void checkForLocked()
    {
        for (int i = 0; i < GlobalScript.episode; i++)
        {
            firstlevel += levelsPerEnv[i];
            if (currentlevel <= (count + firstlevel)) {
                for (int j = 0; j < 25; j++)
                {
                    corebutton[j].setSpriteImage("Level_selection_shield_red_lock.png");
                    names[j].parentUIObject = corebutton[j];

                    if(j==0 || j==1 || j==2) {
                        names[j].positionFromCenter(-0.2f,-0.05f);
                    } else {
                        names[j].positionFromCenter(-0.18f,0.0f);
                    }
                }
            }
        }
    }
    private void buttonDown(UIButton sender)
    {
        neww = true;

    }

    private void buttonUp(UIButton sender)
    {

    }
    public void backPressed()
    {
        backpressed = true;
    }
	private void resetCanTouch()
	{
		cantouch=true;
	}
	
	/// <summary>
	/// Selects shield sender; nothing happens while Load_chat.once is set. Otherwise it stores the
	/// global level, restores the previous shield's scale and label, makes sender the selection and
	/// hands it to MapSelectionLanlerio. With calledFromEnable true there is no sound and no window
	/// animation, and the pulse starts directly instead of through Update.
	/// </summary>
	public void buttonPressedForButton1(int sender, bool calledFromEnable = false)
    {
        if(Load_chat.once)
			{
				return;
			}
		//Storing Current Level
		GlobalScript.level = (MapSelectionLanlerio.instance._episodeVal-1)*25 + (sender+1);
		glowimage.clipped = false ;
    	//Saving Level
        GlobalScript.level = (MapSelectionLanlerio.instance._episodeVal-1)*25 + (sender+1);
        
        uiScroll.setDraggingFocefuly();
		if(!calledFromEnable) {
			// Update reads this flag on its next frame and restarts the pulse for the new shield.
			_shieldPressed = true;
		} 
        if (SettingsLanlerio.isSound && !calledFromEnable)
        {
            levelSelectionAudio.Play();
        }		
    	// Falls back to the first shield when nothing is selected yet and index 0 is pressed.
    	if(currentselected == null && sender == 0) {
			currentselected = corebutton[0];
    	}
		
		isRuning = false;
		prevSender2=prevSender;

        // Undoes the old highlight: the old shield returns to normal size and its label returns to
        // its row via _pageNum.
        currentselected.scale=Vector3.one;
		names[prevSender].parentUIObject = currentselected;
        glowimage.hidden=true;
		names[prevSender].parentUIObject= animG6trans[_pageNum[prevSender]];
		currentselected=corebutton[sender];
		prevSender=(int)sender;
		
		if(fisttime==0){
			fisttime =fisttime+1;
		}
		glowimage.hidden=true;

		if(!calledFromEnable) {
			CoRoIsOFF = true;
		}
		
		// From OnEnable the pulse is started here, because Update restarts it only when CoRoIsOFF
		// is set.
		if(calledFromEnable) {
			StartCoroutine(scaleAnim());
		}

		// The window animation is shown only for real presses.
		MapSelectionLanlerio.instance.showWindowAnim=!calledFromEnable;
		MapSelectionLanlerio.instance.lowerPanelButtonPressed1(sender);
	}
	
	private void scrollEnded(UIAbstractTouchableContainer sender)
	{
		uiScroll.transformChanged();
	}

	/// <summary>
	/// Highlights currentselected: after 0.1 s it shows the glow on that shield and attaches the
	/// label. Unless another instance is already looping, it then scales the shield up and down
	/// until _stop is cleared. The loop reads currentselected on every step, so a running loop
	/// moves on to a newly selected shield by itself.
	/// </summary>
	IEnumerator scaleAnim() {
		Debug.Log("****scale anim called***");
		yield return new WaitForSeconds(0.1f);

		// Another loop is already running, so this one only re-anchors the glow and label on the
		// current shield and leaves.
		if(isScaleAnim) {
			_scaler = 1f;
			dir = 1;
			glowimage.hidden = false;
			glowimage.parentUIObject=currentselected;
			glowimage.positionFromCenter (0.04f, 0.0f);

			uiScroll.transformChanged();
			
			names[prevSender].parentUIObject= currentselected;
			names[prevSender].positionFromCenter (-0.14f, 0.0f);
			names[prevSender].scale = Vector3.one;		
			glowimage.scale = new Vector3(1.02f,1.02f,1.02f);
			yield break;
		}
		isScaleAnim = true;
		_stop = true;
		glowimage.hidden = false;
		glowimage.parentUIObject=currentselected;
		glowimage.positionFromCenter (0.04f, 0.0f);

		uiScroll.transformChanged();

		names[prevSender].parentUIObject= currentselected;
		names[prevSender].positionFromCenter (-0.14f, 0.0f);
		names[prevSender].scale = Vector3.one;		
		glowimage.scale = new Vector3(1.02f,1.02f,1.02f);
		_scaler = 1f;
		dir = 1;
        while (_stop) {
            if (_stop)
            {
				if(_scaler>1.1f)
				{
					dir = -1;
				}
				else if(_scaler < 1.05f)
				{
					dir = 1;
				}
				// Scale moves by deltaTime/8 per step in direction dir, about 0.002 every 0.0332 s
				// at 60 fps. After first rising from 1, dir flips above 1.1 and below 1.05, so the
				// shield oscillates in that band.
				_scaler = _scaler + ((Time.deltaTime/8f) * dir) ;
				currentselected.scale = new Vector3(_scaler, _scaler, 1);
                yield return new WaitForSeconds(0.0332f);
            }
            else
            {
                Debug.Log("breaking!!!!");
                break;
            }
        }
		
		// The loop was ended by Update; these flags let Update start a new pulse later.
		_stop = false;
		CoRoIsOFF = true;
		isScaleAnim = false;
		Debug.Log("----CoRo Stopped----");
	}
	
	/// <summary>
	/// Each frame copies Load_chat.once into the toolkits, cancels the highlight while the scroll
	/// view is dragged, and restarts the pulse when both _stop and CoRoIsOFF are set.
	/// </summary>
	void Update()
	{
		ButtonToolkit.mybool = Load_chat.once;
		commonToolkit.mybool = Load_chat.once;
		ButtonToolkit.useOutsideTouchControl = Load_chat.once;

        // While dragging, the pulse loop is told to stop and the shield is reset to normal size.
        // Its label and the glow return to the row, so nothing scaled is left in the moving list.
        if (uiScroll._myIsDragging)
        {
			Debug.Log("Drag-ON!!!");
			_stop= false;
			corebutton[(int)prevSender].scale = Vector3.one;
            if (names[(int)prevSender].parentUIObject == corebutton[(int)prevSender])
            {
				names[(int)prevSender].parentUIObject = animG6trans[_pageNum[(int)prevSender]];
            }
			prevSender2=prevSender;
			names[(int)prevSender].refreshPosition();
			glowimage.parentUIObject=animG6trans[_pageNum[(int)prevSender]];
			CoRoIsOFF = true;
        }
        else {
        	// Not dragging: the pulse may run. Together with the CoRoIsOFF set during the drag,
        	// this restarts it on the first frame after the drag ends.
        	_stop = true;
		}

		if(_shieldPressed) {
			Debug.Log("Pressed...!!!");
			_stop = true;
			CoRoIsOFF = true;
			_shieldPressed = false;
		}

		// CoRoIsOFF is cleared at once, so only one scaleAnim starts per request.
		if(_stop && CoRoIsOFF) {
			Debug.Log("Re_PLaY Animation!");
			CoRoIsOFF = false;
			StartCoroutine(scaleAnim());
		}
	}
		
	/// <summary>
	/// Chooses and selects the starting mission when the grid is shown again. In an episode whose
	/// status is "0" it takes the first mission with status "0": statuses 1, 1, 0 give index 2. If
	/// none is found, an unlocked episode uses the last mission, 24, and a locked one uses 0. It
	/// then scrolls there and, if the episode is unlocked, selects that mission silently.
	/// </summary>
	void OnEnable() {
        Debug.Log("fistt_1_timme: " + fisttime);
		if(fisttime!=0) {
			currentlevel=-1;

			if(GlobalScript.episodeStatusList[MapSelectionLanlerio.instance._episodeVal-1].Equals("0")) {
				for(int i=0;i<GlobalScript.missionStatusList[MapSelectionLanlerio.instance._episodeVal-1].Count;i++) {
					if(GlobalScript.missionStatusList[MapSelectionLanlerio.instance._episodeVal-1][i].Equals("0")) {
						currentlevel = i;
						break;
					}
				}
			}

			Debug.Log("GlobalScript._lastMission: " + GlobalScript._lastMission + " &GlobalScript.level: " + GlobalScript.level);
			// Fallback for when no unfinished mission was found.
			if(GlobalScript._lastMission <= GlobalScript.level && MapSelectionLanlerio.instance._episodeVal <= GlobalScript.playedTillEpisode) {
				if(currentlevel==-1)
				currentlevel = 24;   // last images!!
			}else if(GlobalScript._lastMission > GlobalScript.level && MapSelectionLanlerio.instance._episodeVal <= GlobalScript.playedTillEpisode) {
				if(currentlevel==-1)
					currentlevel = 24;   // last images!!
			}else {
				if(currentlevel==-1)
					currentlevel = 0;
			}
			isRuning = true;
			reposition_scroll();
			_stop = false;
			isScaleAnim = false;

			Debug.Log("Enable for Episode: " + MapSelectionLanlerio.instance._episodeVal + " with ON mission :" + currentlevel);
			if(MapSelectionLanlerio.instance._episodeVal <= GlobalScript.playedTillEpisode) {
				Debug.Log("Enable GUI GLOW!!!");
				buttonPressedForButton1(currentlevel,true);
			}
		}
	}

    /// <summary>
    /// Scrolls, without animation, so currentlevel's page is in view. On the four phone device
    /// factors, indices 3 to 23 use the page before their own: index 10 (page 4) scrolls to page 3.
    /// Index 24 goes to page 9 on phones and page 10 elsewhere. Paging is then switched off.
    /// </summary>
    private void reposition_scroll() {
		if(uiScroll!=null) {
			Debug.Log("going to mission: " + currentlevel + " of " + _pageNum[currentlevel]);
        	if(SceneLoader.DEVICEFACTOR.Equals("_iphone4")||SceneLoader.DEVICEFACTOR.Equals("_iphone5")||SceneLoader.DEVICEFACTOR.Equals("_iphone6")||SceneLoader.DEVICEFACTOR.Equals("_iphone6p")) {	
	
				if(currentlevel<=2) {
					Debug.Log("1_Taking to: " + _pageNum[currentlevel]);
					uiScroll.scrollToPage(_pageNum[currentlevel],false, 1, true);
				}else if(currentlevel > 2 && currentlevel < 24) {
					Debug.Log("2_Taking to: " + (_pageNum[currentlevel]-1));			
					uiScroll.scrollToPage(_pageNum[currentlevel]-1,false, 1, true);
				} else {
					Debug.Log("3_Taking to:10 <<");			
					uiScroll.scrollToPage(9,false, 1, true);
				}
			} else {
				if(currentlevel!=24) {
					uiScroll.scrollToPage(_pageNum[currentlevel],false, 1, true);
				} else {
					uiScroll.scrollToPage(10,false, 1, true);
				}
			}
			uiScroll.pagingEnabled = false;
		}
    }

	/// <summary>
	/// Stores the selected index in GlobalScript._lastMission when the grid is hidden.
	/// </summary>
	void OnDisable(){
		Debug.Log ("_lastMission saved: "+GlobalScript.level );
		GlobalScript._lastMission=currentlevel;
	}	
	/// <summary>
	/// Drops references to the toolkit objects and arrays on destruction.
	/// </summary>
	void OnDestroy()
	{	
		text1=null;
		text2=null;
		uiScroll=null;
		bigimage=null;
		blackImage=null;

		names=null;
		corebutton=null;
		pos=null;
        animG6trans = null;
	}

	IEnumerator backRoll()
	{
		uiScroll.scrollToPage(1,true,0.4f,false);
		yield return  new WaitForSeconds(1f);
	}
	public void buttonPressedForButton(UIButton test)
	{	
	}
    /// <summary>
    /// Leaves level selection. It blocks touches and fades a full-screen background texture on the
    /// Splash object in at 0.5 alpha per second; one second in, it invokes the methods that remove
    /// the toolkits and load the next prefab. An active object named Splash must exist, or
    /// GameObject.Find returns null.
    /// </summary>
    IEnumerator loadnext()
    {
        cantouch = false;
        backpressed = true;

        Splash = GameObject.Find("Splash");
        if (Splash.GetComponent<GUITexture>() == null)
        {
            Splash.AddComponent<GUITexture>();
        }
        GUITexture temp = Splash.GetComponent<GUITexture>();
        temp.texture = Resources.Load("Menu/Background") as Texture;
        // The inset is centred on the object's position and covers the screen size recorded in
        // Start.
        temp.pixelInset = new Rect(-Screenwidth / 2f, -Screenheight / 2f, Screenwidth, Screenheight);
        temp.color = new Color(temp.color.r, temp.color.g, temp.color.b, 0f);
        float alpha = 0f;
        int counter = 0;

        // Invoke runs these by name after one second while the fade continues.
        Invoke("textnull", 1f);
        Invoke("destkits", 1f);
        Invoke("instmenu3", 1f);

        while (alpha < 1)
        {
            alpha += 0.5f * Time.deltaTime;
            temp.color = new Color(temp.color.r, temp.color.g, temp.color.b, alpha);
            yield return null;
        }
    }
    public void textnull()
    {
        obj.GetComponent<GUITexture>().texture = null;
    }
    /// <summary>
    /// Immediately removes this object's child camera and every UIToolkit below it, including
    /// inactive ones.
    /// </summary>
    public void destkits()
    {
        Camera cam = this.gameObject.GetComponentInChildren<Camera>();
        DestroyImmediate(cam);

        UIToolkit[] tktObjs = this.gameObject.GetComponentsInChildren<UIToolkit>(true);
        for (int i = 0; i < tktObjs.Length; ++i)
        {
            DestroyImmediate(tktObjs[i]);
        }
    }
	
    /// <summary>
    /// Sets single-player mode, instantiates the RecomD prefab from Resources and destroys this
    /// grid's GameObject, which also stops its coroutines.
    /// </summary>
    public void instmenu3()
    {
      
        BIOMenu.gameType = GameType.SinglePlayer;

        Instantiate(Resources.Load("RecomD"));
        DestroyImmediate(this.gameObject);

    }
    private void boundries()
    {
        if (obj.transform.position.x > (width) / (2 * Screenwidth))
        {
        }
    }

}
