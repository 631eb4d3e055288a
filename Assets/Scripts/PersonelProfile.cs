/*
 * Builds and runs a personal-profile screen out of UIToolkit sprites, text instances and buttons,
 * with OnGUI labels for the player and platoon names. Start lays out a transparent background, a
 * hidden header bar and six stacked score rows. Load_profile then fills them in one of two ways:
 * from the player's own profile (selected 0, which becomes 2), or from one entry of a player list
 * chosen by index (any other selected value, which becomes 1). Callers supply data through
 * load_Mypersonal_data, Load_personal_data, Load_personal_no and the two platoon loaders, and
 * these may run before or after Start. The final selected value decides what OnGUI draws and where
 * button_Action leads, and each of the three named buttons destroys this object before opening
 * another screen.
 */
using System;
using System.Collections;
using UnityEngine;



public class PersonelProfile : MonoBehaviour {
	public UIToolkit textToolkit;
	public UIToolkit platoonSymbolkit;
	public UIToolkit flagToolkit;
	public UIToolkit buttonToolkit;
	public UIToolkit commonToolkit;

	/// <summary>
	/// Full-screen-width sprite that is tinted fully transparent in Start. The header bar, every
	/// score row and the OnGUI title rectangle are all measured against it.
	/// </summary>
	UISprite leaderBoardBackground;
	UISprite tab2;
	UISprite img;
	UIText text1;
	UIText text3;
	UIText text2;
	/// <summary>
	/// The six score-row bars. Index 0 is placed near the bottom of the background, and Start
	/// stacks each later index above the one before it.
	/// </summary>
	UISprite[] backtab;

	/// <summary>
	/// Static, so any code can ask the live instance to close; Update polls it every frame. Start
	/// resets it to false so that a true left over from an earlier screen does not close a new one
	/// at once.
	/// </summary>
	public static bool destroy_me;

	/// <summary>
	/// Stat strings copied from the profile hash in a fixed key order: battles, deathBlows, deaths,
	/// kill, tanks_captured, tanks_destroyed. Each one must parse as an int when the rows are
	/// drawn, or int.Parse throws.
	/// </summary>
	string[] scoresPersonel;

	/// <summary>
	/// Row labels indexed like backtab. Row i shows states1[i] beside scoresPersonel[5 - i], so
	/// label 0 is paired with the last stored stat and label 5 with the first.
	/// </summary>
	private string[] states1 = new string[] {   "      HEAD SHOTS         :                ",
		"     SQUAD KILLS         :                ",
		"  OPPONENT KILLS         :                ",
		"          DEATHS         :                ",
		"     BATTLES WON         :                ",
		"  BATTLES PLAYED         :                "};

	public GUISkin mySkin;
	/// <summary>
	/// Screen state. 0 means the own profile was requested and 5 means another player's entry was
	/// requested; 2 means the own profile is drawn and 1 means another player's profile is drawn.
	/// OnGUI and button_Action branch on it.
	/// </summary>
	int selected;
	/// <summary>
	/// Index into the ArrayList stored under jsonPersonalDetails["data"]. It must be within that
	/// list's range when another player's profile is built.
	/// </summary>
	int personal_number;
	LeaderBoardParsing parseData;

	public static string legion_symbol;

	public Hashtable jsonPersonalDetails;
	public AudioClip buttonSound;

	ArrayList personaldetail1;
	Hashtable personalHash;
	Hashtable platnDetailhash;

	/// <summary>
	/// Medal count as a string. Load_profile uses it in place of the hash's "medals" value whenever
	/// myNewLeaderBoard.personal_loaded is 1, and OnDestroy resets it to empty.
	/// </summary>
	public static string medals_no = string.Empty;

	/// <summary>
	/// Draw depth copied from the UI component in Start and applied to GUI.depth, so the OnGUI
	/// labels layer with this screen.
	/// </summary>
	int depth;

	/// <summary>
	/// Drops references and resets the statics legion_symbol and medals_no. Statics outlive this
	/// instance, so without the reset their values would carry into the next profile screen.
	/// </summary>
	void OnDestroy()
	{
		text1=null;
		text3=null;
		states1 = null;
		text2 = null;
		backtab = null;
		mySkin = null;
		scoresPersonel = null;
		legion_symbol = null;
		personalHash = null;
		platnDetailhash = null;
		jsonPersonalDetails = null;
		medals_no = string.Empty;


		if(personaldetail1 != null)
		{
			personaldetail1.Clear ();
		}

	}


	void Start ()
	{
		// Text renderer that OnGUI uses for the name labels. It is added before Start can call
		// Load_profile, so it exists by the first frame in which names are drawn.
		OFT = gameObject.AddComponent<OSFontToTexture>();
		depth = gameObject.GetComponent<UI>().drawDepth;
		transform.position -= Vector3.forward * 0.1f;
		destroy_me = false;

		backtab = new UISprite[6];
		scoresPersonel = new string[6];

		text1 = new UIText(textToolkit, "Go_24", "Go_24.png");
		text2 = new UIText(textToolkit, "Go_Gold_24", "Go_Gold_24.png");
		text3 = new UIText(textToolkit, "Go_32", "Go_32.png");


		// The four iPhone device factors get wider letter spacing on the regular and large fonts.
		// The same four-way test recurs below to pick larger text scales.
		if( SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" ||  SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			text3.letterGapControl = 1.07f;
			text1.letterGapControl = 1.07f;
		}


		if (SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" ||  SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
		{
			score_factor = 0.8f;
		}
		
		// Skin selection: on the iPad 3 factor, a 2560-pixel-wide screen loads the big Android
		// skin and any other width loads the iPad 3 skin. Otherwise an 800-pixel-wide screen loads
		// the small Android skin, and any other device keeps the skin assigned on the component.
		if(SceneLoader.skinDeviceFactor == "_ipad3")
		{
			if(Screen.width == 2560)
			{
				mySkin = Resources.Load("NewGuiSkin_android big") as GUISkin;
			}
			else
			{
				mySkin = Resources.Load("NewGuiSkin_ipad3") as GUISkin;
			}

		}
		else if(Screen.width == 800)
		{
			mySkin = Resources.Load("NewGuiSkin_android small") as GUISkin;
		}

		leaderBoardBackground = commonToolkit.addSprite("Bar_BG.png",0,0);

		// Background spans the full screen width and 86.75% of the height; for example, a 1136x640
		// screen gives a 1136x555.2 area.
		leaderBoardBackground.setSize(Screen.width,0.8675f*Screen.height);
		leaderBoardBackground.positionFromTopLeft(0,0);
		leaderBoardBackground.color = Color.clear;

		// The header bar is hidden but still acts as the parent for the flag, rank, name, level,
		// medal and button objects that Load_profile adds. Its height is the sprite height times
		// 2.015.
		img = commonToolkit.addSprite("Green bar 2.png",0,0);
		img.setSize(Screen.width-25,img.height*2.015f);
		img.parentUIObject = leaderBoardBackground;
		// Horizontal offset is a fraction of the background width that centres the bar. On a
		// 1000-pixel screen the bar is 975 wide, so (1000 - 975) / 2 / 1000 = 0.0125.
		img.positionFromTopLeft(0.108f,(leaderBoardBackground.width - img.width)/2/leaderBoardBackground.width);
		img.hidden = true;

		UISprite dimGreen = commonToolkit.addSprite("Green bar 2.png",0,0);
		dimGreen.setSize(leaderBoardBackground.width*0.98f,dimGreen.height*1.2f * 2.015f);
		dimGreen.parentUIObject = leaderBoardBackground;
		dimGreen.positionFromTop(0.095f);

		dimGreen.hidden = true;

		// Bottom row; its size sets the size of all five rows above it.
		backtab[0] = commonToolkit.addSprite("Green bar 2.png",0,0);
		backtab[0].parentUIObject = leaderBoardBackground;
		backtab[0].positionFromBottomLeft(0.05f,(leaderBoardBackground.width - backtab[0].width)/2/leaderBoardBackground.width);

		float spacing_factor = 1.15f;
		float next_spacing_treatement = 0.0f;


		// Phone layouts shrink the bottom row vertically and raise it slightly. The wide iPhone
		// types also tighten row spacing from 1.15 to 1.07 and shorten the header bar from 2.015
		// to 1.9 times the sprite height.
		switch (SceneLoader.Device_Type)
		{
			case DeviceResolutionType.Iphone:

			backtab[0].localScale = new Vector3(1f,0.85f,1f);

			backtab[0].positionFromBottomLeft(0.0525f,(leaderBoardBackground.width - backtab[0].width)/2/leaderBoardBackground.width);

			break;

			case DeviceResolutionType.IphoneWide:
			case DeviceResolutionType.Iphone6:
			case DeviceResolutionType.Iphone6p:

			spacing_factor = 1.07f;
			next_spacing_treatement = -0.035f;

			backtab[0].localScale = new Vector3(1.15f,0.87f,1f);

			backtab[0].positionFromBottomLeft(0.0595f,(leaderBoardBackground.width - backtab[0].width)/2/leaderBoardBackground.width);

			img.setSize(Screen.width-25,img.height/2.015f*1.9f);

			break;


		}


		// Each row is first parented to the row below so that spacing_factor positions it relative
		// to that row. It is then reparented to the background so all six rows share one parent.
		for(int i=1;i<6;i++)
		{
			backtab[i] = commonToolkit.addSprite("Green bar 2.png",0,0);
			backtab[i].parentUIObject = backtab[i-1];
			backtab[i].setSize(backtab[i-1].width,backtab[i-1].height);

			backtab[i].positionFromBottomLeft(spacing_factor,0);

			backtab[i].parentUIObject = leaderBoardBackground;
		}



		// Load_personal_no may have arrived before Start, when img did not exist yet; in that case
		// it only set selected to 5, and the build happens here. The flagImage check skips it if a
		// profile was already built.
		if(flagImage == null)
		{
			if(selected == 5)
			{
				Load_profile();
			}
		}

		// For the own profile, a table cached from an earlier load is reused without a fetch,
		// unless personal_loaded is 2 or 4. This relies on parseData having been created by
		// load_Mypersonal_data.
		if(selected == 0)
		{
			if(LeaderBoardParsing.storageTabel5 != null && myNewLeaderBoard.personal_loaded != 2 && myNewLeaderBoard.personal_loaded != 4)
			{

				parseData.myPersonalProfile = LeaderBoardParsing.storageTabel5;
				Load_profile();
			}

		}

	}

	/// <summary>
	/// Stores a response whose "data" entry is later read as an ArrayList of player hashes. Nothing
	/// is drawn until Load_profile runs.
	/// </summary>
	public void Load_personal_data(Hashtable hash)
	{
		jsonPersonalDetails = hash;
	}

	/// <summary>
	/// Requests the player's own profile. If no table is cached, loading is started with
	/// Load_profile as the completion callback; if one is cached, Start builds from it instead.
	/// </summary>
	public void load_Mypersonal_data()
	{

		Debug.Log("personal Prof_1");

		// Records the current millisecond and second in LeaderBoardParsing statics and turns on
		// its delay display.
		LeaderBoardParsing.delay_time1 = System.DateTime.Now.Millisecond;
		LeaderBoardParsing.Secdelay_time1 = System.DateTime.Now.Second;
		LeaderBoardParsing.display_delay_time = true;

		// parseData is created once and reused, so repeated calls do not add more
		// LeaderBoardParsing components.
		if(parseData == null)
		{
			parseData = gameObject.AddComponent<LeaderBoardParsing>();
		}

		if(LeaderBoardParsing.storageTabel5 == null)
		{
			Debug.Log("personal Prof_2");
			parseData.onDataLoaded7 = this.Load_profile;
			parseData.load_myData_personal();
		}

		selected = 0;
	}

	/// <summary>
	/// Selects which list entry to show. If Start has already built img, the profile is built at
	/// once using whatever selected holds at that moment; afterwards selected becomes 5 either way.
	/// </summary>
	public void Load_personal_no(int a)
	{
		personal_number = a;

		if( img == null)
		{

		}
		else
		{
			Load_profile();
		}

		selected = 5;
	}

	Hashtable jsonPlatoonDetails;
	Hashtable jsonplatoonHash;
	/// <summary>
	/// Expects the platoon's own hash under "data". Setting jsonPlatoonDetails is what marks
	/// platoon data as present for Load_profile and OnGUI.
	/// </summary>
	public void Load_personal_Platoon(Hashtable hash)
	{
		jsonPlatoonDetails = hash;
		jsonplatoonHash = (Hashtable)jsonPlatoonDetails["data"];
	}


	/// <summary>
	/// Takes a hash that already holds the platoon fields and stores it in both fields, so the
	/// "id", "symbol" and "name" lookups work the same as with Load_personal_Platoon.
	/// </summary>
	public void Load_Platoon_arraylist(Hashtable id)
	{
		jsonPlatoonDetails = id;
		jsonplatoonHash = id;
	}


	ArrayList jsonPlatoonArray; 

	public static bool PlatoonInfo;
	public static bool myplatoonInfo;

	/// <summary>
	/// Maps a rank title to its sprite file name, for example "Knight" becomes "Rank symbol 3.png".
	/// A replaced value matches none of the later titles, so at most one swap happens. An unknown
	/// title is returned unchanged and is used as the sprite name.
	/// </summary>
	public static string Load_rank(string rank)
	{
		if(rank == "Warrior")
		{
			rank = "Rank symbol 1.png";
		}
		if(rank =="El. Warrior")
		{
			rank = "Rank symbol 2.png";
		}
		if(rank =="Knight")
		{
			rank = "Rank symbol 3.png";
		}
		if(rank =="Baronet")
		{
			rank = "Rank symbol 4.png";
		}
		if(rank =="Baron")
		{
			rank = "Rank symbol 5.png";
		}
		if(rank == "Viscount")
		{
			rank = "Rank symbol 6.png";
		}
		if(rank =="Count")
		{
			rank = "Rank symbol 7.png";
		}
		if(rank =="Marquis")
		{
			rank = "Rank symbol 8.png";
		}
		if(rank =="Viceroy")
		{
			rank = "Rank symbol 9.png";
		}
		if(rank =="Prince")
		{
			rank = "Rank symbol 10.png";
		}
		if(rank =="Duke")
		{
			rank = "Rank symbol 11.png";
		}
		if(rank =="Arch Duke")
		{
			rank = "Rank symbol 12.png";
		}
		if(rank =="Grand Duke")
		{
			rank = "Rank symbol 13.png";
		}
		if(rank =="King")
		{
			rank = "Rank symbol 14.png";
		}
		
		if(rank == "Emperor")
		{
			rank = "Rank symbol 15.png";
		}

		return rank;
	}

	UISprite flagImage;
	UISprite rankImage;
	UISprite platoonSymbol;
	UISprite scoreImage;
	UIButton info_button;

	OSFontToTexture OFT;

	/// <summary>
	/// Builds the profile contents under img and the score rows. The own-profile branch reads
	/// parseData.myPersonalProfile; the other branch reads entry personal_number of
	/// jsonPersonalDetails["data"]. Each branch ends by setting selected to 2 or 1 for OnGUI and
	/// button_Action.
	/// </summary>
	public void Load_profile()
	{

		// Without img, Start has not run yet and nothing is built. Start retries when selected is
		// 0, or when it is 5 and no flag exists.
		if(img != null)
		{

			if(selected == 0)
			{
				Debug.Log("==> Selected IF MY 0");

				// Caches a freshly loaded own profile in the static table, so a later screen's
				// Start can reuse it.
				if(LeaderBoardParsing.storageTabel5 == null)
				{
					LeaderBoardParsing.storageTabel5 = parseData.myPersonalProfile;
				}

				// personal_loaded values 2 and 4 get a BACK button instead of the hidden Edit
				// button.
				if(myNewLeaderBoard.personal_loaded != 2 && myNewLeaderBoard.personal_loaded != 4)
				{

					UIButton editButton = UIButton.create(buttonToolkit,"profile button.png","profile button.png",0,0);
					editButton.showScaleAnim = true;
					editButton.setSize(editButton.width*0.3f,editButton.height*0.4f);
					editButton.parentUIObject = img;
					editButton.positionFromTopLeft(0.1f,0.3f);
					editButton.setName("edit");
					editButton.onTouchUpInside += button_Action;
					editButton.touchDownSound = buttonSound;
					editButton.hidden = true;
					UITextInstance t5 = text1.addTextInstance("Edit",0f,0f,0.8f ,0);
					t5.parentUIObject = editButton;
					if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" ||  SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
					{
						t5.scale = new Vector3(1.1f,1.1f,1.1f);
					}
					t5.hidden = true;
					t5.positionCenter();



				}
				else
				{
					UIButton back = UIButton.create(buttonToolkit,"Swap button.png","Swap button.png",0,0);
					back.showScaleAnim = true;
					back.setSize(back.width*0.7f,back.height*0.65f);
					back.parentUIObject = img;
					back.positionFromTopRight(0.1f,0.01f);
					back.setName("back");
					back.touchDownSound = buttonSound;
					back.onTouchUpInside += button_Action;
					UITextInstance t4 = text1.addTextInstance("BACK",0f,0f,1f ,0);
					t4.color=GlobalScript.creamColor;
					t4.parentUIObject = back;
					if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" ||  SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
					{
						t4.scale = new Vector3(1.1f,1.1f,1.1f);
					}
					t4.positionCenter();
				}



				
				scoreImage = commonToolkit.addSprite("Medal.png",0,0);
				scoreImage.setSize(scoreImage.width*1.15f,scoreImage.height*1.15f);
				scoreImage.parentUIObject = img;
				scoreImage.positionFromBottomLeft(0.4f,0.76f);


				jsonPersonalDetails = parseData.myPersonalProfile;

				// If the own profile is still null, no content is drawn and selected stays 0, so
				// OnGUI draws only the title.
				if(jsonPersonalDetails != null)
				{
					personalHash = (Hashtable)jsonPersonalDetails["data"];
					platnDetailhash = (Hashtable)personalHash["legion"];
					UITextInstance t = text1.addTextInstance("Level: ",0f,0f,1f ,0);
					t.color=GlobalScript.creamColor;
					t.parentUIObject = img;
					
					if(Screen.width == 2560)
					{
						t.scale = new Vector3(1.2f,1.2f,1.2f);
					}
					if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" ||  SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
					{
						t.scale = new Vector3(1.3f,1.3f,1.3f);
					}
					

					Debug.Log("==> my name is: "+personalHash["name"].ToString());

					// Names shorter than 11 characters move the "Level:" label to 0.32 of the bar
					// width, and longer names push it to 0.36.
					if(personalHash["name"].ToString().Length < 11)
					{
							t.positionFromTopLeft(0.175f,0.32f);
					}
					else
					{
							t.positionFromTopLeft(0.175f,0.36f);
					}

					// A level of 0 is shown as 1. t2 is placed after the label by adding the
					// label's width as a fraction of the bar: a 90-pixel label on a 975-pixel bar
					// adds about 0.092.
					UITextInstance t2 =text1.addTextInstance(""+(int.Parse(personalHash["level"].ToString())==0 ? 1 : int.Parse(personalHash["level"].ToString())),0f,0f,1f ,0, GlobalScript.orangeNameColor);
					t2.parentUIObject = img;
					
					if(Screen.width == 2560)
					{
						t2.scale = new Vector3(1.1f,1.1f,1.1f);
					}
					if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" ||  SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
					{
						t2.scale = new Vector3(1.3f,1.3f,1.3f);
					}
					

					if(personalHash["name"].ToString().Length < 11)
					{
						if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" ||  SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
						{
							t2.positionFromTopLeft(0.175f,0.34f + t.width/img.width);
						}
						else
						{
							t2.positionFromTopLeft(0.175f,0.32f + t.width/img.width);
						}
					}
					else
					{
						
						if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" ||  SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
						{
							t2.positionFromTopLeft(0.175f,0.38f + t.width/img.width);
						}
						else
						{
							t2.positionFromTopLeft(0.175f,0.36f + t.width/img.width);
						}
					}

					scoresPersonel[0] = personalHash["battles"].ToString();
					scoresPersonel[1] = personalHash["deathBlows"].ToString();
					scoresPersonel[2] = personalHash["deaths"].ToString();
					scoresPersonel[3] = personalHash["kill"].ToString();
					scoresPersonel[4] = personalHash["tanks_captured"].ToString();
					scoresPersonel[5] = personalHash["tanks_destroyed"].ToString();

					// The flag sprite is named after the Country value plus ".png".
					flagImage = flagToolkit.addSprite(personalHash["Country"].ToString()+".png",0,0,0);
					flagImage.parentUIObject = img;
					flagImage.positionFromTopLeft(0.1f,0.03f);



					rankImage = commonToolkit.addSprite(Load_rank(personalHash["rank"].ToString()),0,0);
					rankImage.parentUIObject = img;
					rankImage.positionFromBottomLeft(0.09f,0.03f);

					UITextInstance t3 = text1.addTextInstance(personalHash["rank"].ToString(),0f,0f,1f ,0);
					t3.color=GlobalScript.creamColor;
					t3.parentUIObject = img;
					
					if(Screen.width == 2560)
					{
						t3.scale = new Vector3(1.2f,1.2f,1.2f);
					}
					if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" ||  SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
					{
						t3.scale = new Vector3(1.3f,1.3f,1.3f);
					}


					// Rank text starts just right of the rank icon. A 60-pixel icon on a 975-pixel
					// bar gives 0.05 + 0.0615 = 0.1115.
					t3.positionFromBottomLeft(0.09f,0.05f+rankImage.width/img.width);

					// Separately loaded platoon data wins when its id is not "0". Otherwise the
					// legion inside the profile is used; an id of "0" in either source shows no
					// symbol and no INFO button.
					if(jsonPlatoonDetails != null && jsonplatoonHash["id"].ToString() != "0")
					{
						platoonSymbol = platoonSymbolkit.addSprite(jsonplatoonHash["symbol"].ToString(),0,0,-1);
						platoonSymbol.parentUIObject = img;
						platoonSymbol.positionFromBottomLeft(0.09f,0.32f);

						info_button = UIButton.create(buttonToolkit,"Speed up button.png","Speed up button.png",0,0);
						info_button.showScaleAnim = true;
						info_button.setSize(info_button.width*0.5f,info_button.height*0.6f);
						info_button.parentUIObject = img;
						info_button.positionFromBottomLeft(0.11f, 0.6f);
						info_button.setName("info");
						info_button.onTouchUpInside += button_Action;
						info_button.touchDownSound = buttonSound;
						UITextInstance t4 = text1.addTextInstance("INFO",0f,0f,0.9f,0);
						t4.color=GlobalScript.creamColor;
						
						if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" ||  SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
						{
							t4.scale = new Vector3(1.1f,1.1f,1.1f);
						}
						
						t4.parentUIObject = info_button;
						t4.positionCenter();
					}
					else if(jsonPersonalDetails != null && platnDetailhash["id"].ToString() != "0")
					{
						platoonSymbol = platoonSymbolkit.addSprite(platnDetailhash["symbol"].ToString(),0,0,-1);
						platoonSymbol.parentUIObject = img;
						platoonSymbol.positionFromBottomLeft(0.09f,0.32f);
						
						info_button = UIButton.create(buttonToolkit,"Speed up button.png","Speed up button.png",0,0);
						info_button.showScaleAnim = true;
						info_button.setSize(info_button.width*0.5f,info_button.height*0.6f);
						info_button.parentUIObject = img;
						info_button.positionFromBottomLeft(0.11f, 0.6f);
						info_button.setName("info");
						info_button.onTouchUpInside += button_Action;
						info_button.touchDownSound = buttonSound;
						UITextInstance t4 = text1.addTextInstance("INFO",0f,0f,0.9f,0);
						t4.color=GlobalScript.creamColor;
						
						if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" ||  SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
						{
							t4.scale = new Vector3(1.1f,1.1f,1.1f);
						}
						
						t4.parentUIObject = info_button;
						t4.positionCenter();
					}




					// personal_loaded 1 takes the count from the static medals_no; otherwise the
					// count comes from the profile's "medals" value.
					if(myNewLeaderBoard.personal_loaded == 1)
					{
						UITextInstance t5;

						// The "#,#" format writes 1234567 as "1,234,567" but writes zero as an
						// empty string, so a count of "0" is drawn as a literal 0 instead.
						if(medals_no != "0")
						{
							
							if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" ||  SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
							{
								t5 =text1.addTextInstance(string.Format("{0:#,#}",int.Parse(medals_no)),0f,0f,1.3f,0, GlobalScript.orangeNameColor);
							}
							else
							{
								t5 = text1.addTextInstance(string.Format("{0:#,#}",int.Parse(medals_no)),0f,0f,1f,0, GlobalScript.orangeNameColor);
							}
							
						}
						else{
							

							if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" ||  SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
							{
								t5 =text1.addTextInstance(""+(0),0f,0f,1.3f ,0, GlobalScript.orangeNameColor);
							}
							else
							{
								t5 = text1.addTextInstance(""+(0),0f,0f,1f ,0, GlobalScript.orangeNameColor);
							}
						}

						t5.parentUIObject = scoreImage;

						t5.positionFromTop(1.25f);

					}
					else
					{
						UITextInstance t5;
						if(personalHash["medals"].ToString() != "0")
						{
							
							if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" ||  SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
							{
								t5 =text1.addTextInstance(string.Format("{0:#,#}",int.Parse(personalHash["medals"].ToString())),0f,0f,1.3f,0, GlobalScript.orangeNameColor);
							}
							else
							{
								t5 = text1.addTextInstance(string.Format("{0:#,#}",int.Parse(personalHash["medals"].ToString())),0f,0f,1f,0, GlobalScript.orangeNameColor);
							}
							
						}
						else{
							
							if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" ||  SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
							{
								t5 =text1.addTextInstance(""+(0),0f,0f,1.3f ,0, GlobalScript.orangeNameColor);
							}
							else
							{
								t5 = text1.addTextInstance(""+(0),0f,0f,1f ,0, GlobalScript.orangeNameColor);
							}
						}
						
						t5.parentUIObject = scoreImage;
						
						t5.positionFromTop(1.25f);
					}

					// Rows are filled from the top row (i = 5) down. Each label is first parented
					// to its row for positioning and then moved under the background.
					for(var i=5;i>=0;i--)
					{
						string states = states1[i];
						
						UITextInstance scores = text3.addTextInstance(states,0f,0f,1f ,0);
						scores.parentUIObject = backtab[i];

						if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" ||  SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
						{
							scores.scale = new Vector3(1.1f,1.1f,1.1f);
						}
						
						scores.positionFromRight(0.31f);
						
						scores.color=GlobalScript.creamColor;
						scores.parentUIObject = leaderBoardBackground;
						
						UISprite clearSlot = commonToolkit.addSprite("Green bar 2.png",0,0);
						// The alpha of 0 makes this slot invisible. It only provides a box 30% of
						// the row's width, starting at 63% across, in which the number is centred.
						clearSlot.color = new Color(255f,255f,255f,0f);
						clearSlot.setSize(backtab[i].width*0.3f,backtab[i].height);

						clearSlot.parentUIObject = backtab[i];
						clearSlot.positionFromBottomLeft(0f,0.63f);
						
						if(i==0)
						{

							Debug.Log("--> LB 3 Scores: "+scoresPersonel[5-i]);

							// "N0" adds group separators and no decimals, so 12345 is drawn as
							// "12,345".
							UITextInstance data_score =text3.addTextInstance(string.Format("{0:N0}",int.Parse(scoresPersonel[5-i])),0f,0f,1f,0);

							data_score.color = GlobalScript.orangeColor;

							if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" ||  SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
							{
								data_score.scale = new Vector3(1.1f,1.1f,1.1f);
							}
							

							data_score.parentUIObject = clearSlot;
							data_score.positionCenter();
						}
						else
						{

							Debug.Log("--> LB 4 Scores: "+scoresPersonel[5-i]);

							UITextInstance data_score =text3.addTextInstance(string.Format("{0:N0}",int.Parse(scoresPersonel[5-i])),0f,0f,1f,0);
							data_score.color = GlobalScript.orangeColor;

							if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" ||  SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
							{
								data_score.scale = new Vector3(1.1f,1.1f,1.1f);
							}
							

							data_score.parentUIObject = clearSlot;
							data_score.positionCenter();
						}
					}
					
					// Marks the own profile as drawn; OnGUI then draws the player's name and the
					// platoon or legion name.
					selected = 2;
				}
										
			}

			else
			{
				Debug.Log("==Selected ELSE");

				// The cast requires jsonPersonalDetails["data"] to be an ArrayList of Hashtables,
				// and personal_number must index into it.
				personaldetail1 = (ArrayList)jsonPersonalDetails["data"];
				personalHash = (Hashtable)personaldetail1[personal_number];

				scoresPersonel[0] = personalHash["battles"].ToString();
				scoresPersonel[1] = personalHash["deathBlows"].ToString();
				scoresPersonel[2] = personalHash["deaths"].ToString();
				scoresPersonel[3] = personalHash["kill"].ToString();
				scoresPersonel[4] = personalHash["tanks_captured"].ToString();
				scoresPersonel[5] = personalHash["tanks_destroyed"].ToString();

				flagImage = flagToolkit.addSprite(personalHash["Country"].ToString()+".png",0,0,0);
				flagImage.parentUIObject = img;
				flagImage.positionFromTopLeft(0.1f,0.03f);



				rankImage = commonToolkit.addSprite(Load_rank(personalHash["rank"].ToString()),0,0);
				rankImage.parentUIObject = img;
				rankImage.positionFromBottomLeft(0.09f,0.03f);

				UITextInstance t3 = text1.addTextInstance(personalHash["rank"].ToString(),0f,0f,1f ,0);
				t3.color=GlobalScript.creamColor;
				t3.parentUIObject = img;
				t3.positionFromBottomLeft(0.09f,0.05f+rankImage.width/img.width);
			

				// For another player, the platoon symbol comes only from separately loaded platoon
				// data; the profile's legion entry is not consulted here.
				if(jsonPlatoonDetails != null)
				{
					if(jsonplatoonHash["id"].ToString() != "0")
					{		
						platoonSymbol = platoonSymbolkit.addSprite(jsonplatoonHash["symbol"].ToString(),0,0,-1);
						platoonSymbol.parentUIObject = img;
						platoonSymbol.positionFromBottomLeft(0.09f,0.32f);
						
						info_button = UIButton.create(buttonToolkit,"Speed up button.png","Speed up button.png",0,0);
						info_button.showScaleAnim = true;
						info_button.setSize(info_button.width*0.5f,info_button.height*0.6f);
						info_button.parentUIObject = img;
						info_button.positionFromBottomLeft(0.11f, 0.6f);
						info_button.setName("info");
						info_button.onTouchUpInside += button_Action;
						info_button.touchDownSound = buttonSound;
						UITextInstance t6 = text1.addTextInstance("INFO",0f,0f,0.9f,0);
						t6.color=GlobalScript.creamColor;
						
						if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" ||  SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
						{
							t6.scale = new Vector3(1.1f,1.1f,1.1f);
						}
						
						t6.parentUIObject = info_button;
						t6.positionCenter();
					}
					
				}


				scoreImage = commonToolkit.addSprite("Medal.png",0,0);
				scoreImage.setSize(scoreImage.width*1.15f,scoreImage.height*1.15f);
				scoreImage.parentUIObject = img;
				scoreImage.positionFromBottomLeft(0.4f,0.76f);

				if(myNewLeaderBoard.personal_loaded == 1)
				{

					// Unlike the own-profile branch, this formats medals_no with no "0" check, so
					// a zero count is drawn as empty text.
					UITextInstance t5 = text1.addTextInstance(string.Format("{0:#,#}",int.Parse(medals_no)),0f,0f,1f ,0, GlobalScript.orangeNameColor);
					t5.parentUIObject = scoreImage;

					t5.positionFromTop(1.15f);
				}

				else
				{
					UITextInstance t5;


					if( personalHash["medals"].ToString() != "0")
					{


						if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" ||  SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
						{
							t5 =text1.addTextInstance(string.Format("{0:#,#}",int.Parse(personalHash["medals"].ToString())),0f,0f,1.3f,0, GlobalScript.orangeNameColor);
						}
						else
						{
							t5 = text1.addTextInstance(string.Format("{0:#,#}",int.Parse(personalHash["medals"].ToString())),0f,0f,1f,0, GlobalScript.orangeNameColor);
						}
					}
					else
					{
						
						if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" ||  SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
						{
							t5 =text1.addTextInstance(""+(0),0f,0f,1.3f ,0, GlobalScript.orangeNameColor);
						}
						else
						{
							t5 = text1.addTextInstance(""+(0),0f,0f,1f ,0, GlobalScript.orangeNameColor);
						}
						
						
					}
					
					t5.parentUIObject = scoreImage;
					
					t5.positionFromTop(1.15f);
				}

				// A player from a list always gets a BACK button, whatever personal_loaded is.
				UIButton editButton = UIButton.create(buttonToolkit,"Swap button.png","Swap button.png",0,0);
				editButton.showScaleAnim = true;
				editButton.setSize(editButton.width*0.7f,editButton.height*0.65f);
				editButton.parentUIObject = img;
				editButton.positionFromTopRight(0.1f,0.01f);
				editButton.setName("back");
				editButton.touchDownSound = buttonSound;
				editButton.onTouchUpInside += button_Action;
				UITextInstance t4 = text1.addTextInstance("BACK",0f,0f,1f ,0);
				t4.color=GlobalScript.creamColor;
				t4.parentUIObject = editButton;
				if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" ||  SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
				{
					t4.scale = new Vector3(1.1f,1.1f,1.1f);
				}
				t4.positionCenter();

				for(var i=5;i>=0;i--)
				{
					string states = states1[i];
					
					UITextInstance scores = text3.addTextInstance(states,0f,0f,1f ,0);
					scores.parentUIObject = backtab[i];
					scores.positionFromRight(0.31f);
					scores.color=GlobalScript.creamColor;
					
					if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" ||  SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
					{
						scores.scale = new Vector3(1.1f,1.1f,1.1f);
					}
					
					scores.parentUIObject = leaderBoardBackground;
					
					UISprite clearSlot = commonToolkit.addSprite("Green bar 2.png",0,0);
					clearSlot.color = new Color(255f,255f,255f,0f);
					clearSlot.setSize(backtab[i].width*0.3f,backtab[i].height);

					clearSlot.parentUIObject = backtab[i];
					clearSlot.positionFromBottomLeft(0f,0.63f);

					if(i==0)
					{

						Debug.Log("--> LB Scores: "+scoresPersonel[5-i]);

						UITextInstance data_score =text3.addTextInstance(string.Format("{0:N0}",int.Parse(scoresPersonel[5-i])),0f,0f,1f,0);

						data_score.color = GlobalScript.orangeColor;

						if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" ||  SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
						{
							data_score.scale = new Vector3(1.1f,1.1f,1.1f);
						}
						

						data_score.parentUIObject = clearSlot;
						data_score.positionCenter();
					}
					else
					{

						Debug.Log("--> LB 2 Scores: "+scoresPersonel[5-i]);

						UITextInstance data_score =text3.addTextInstance(string.Format("{0:N0}",int.Parse(scoresPersonel[5-i])),0f,0f,1f,0);
						data_score.color = GlobalScript.orangeColor;

						if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" ||  SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6")
						{
							data_score.scale = new Vector3(1.1f,1.1f,1.1f);
						}
						

						data_score.parentUIObject = clearSlot;
						data_score.positionCenter();
					}
				}

				// Marks another player's profile as drawn, which is the state in which the back
				// button can return to a platoon member list.
				selected = 1;
			}

		}

		// Runs even when img was missing and nothing was built.
		LeaderBoardParsing.show_loading_icon = false;

	}

	/// <summary>
	/// Handles the three named buttons. Each press destroys this screen; Unity's Destroy takes
	/// effect at the end of the frame, so the rest of the handler still runs and can open the next
	/// screen.
	/// </summary>
	void button_Action (UIButton sender)
	{


		if(sender.Name == "info")
		{
			Destroy(gameObject);

			LeaderBoardParsing.show_loading_icon = true;


			muNewProfile.platoon = Instantiate(Resources.Load("PlatoonProfile")) as GameObject;

			// For another player, the new platoon screen is sent either "myPlatoon" or
			// "Platoon_members" with this profile's platoon id. Which one depends on the
			// PlatoonProfile any_platoon and personal_myInfo flags.
			if(selected == 1)
			{
				if(PlatoonProfile.any_platoon && !PlatoonProfile.personal_myInfo)
				{
					LeaderBoardParsing.show_loading_icon = true;

					PlatoonProfile.show_options = false;

					PlatoonProfile.any_platoon = false;
					muNewProfile.platoon.SendMessage("myPlatoon",SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					PlatoonProfile.show_options = true;

					if(PlatoonProfile.personal_myInfo)
					{
						muNewProfile.platoon.SendMessage("myPlatoon",SendMessageOptions.DontRequireReceiver);
					}
					else
					{
						if(myNewLeaderBoard.personal_loaded == 2 || myNewLeaderBoard.personal_loaded == 4)
						{
							PlatoonProfile.show_options = false;


						}

						// The static members table is cleared before members are requested, so the
						// new screen does not reuse a list from another platoon.
						LeaderBoardParsing.storageTable1 = null;
						muNewProfile.platoon.SendMessage("Platoon_members",jsonplatoonHash["id"].ToString(),SendMessageOptions.DontRequireReceiver);

						// PlatoonInfo is set only when Platoon_loaded is neither 1 nor 3.
						if(myNewLeaderBoard.Platoon_loaded != 1 && myNewLeaderBoard.Platoon_loaded != 3)
						{
							PlatoonInfo = true;
						}

					}
				}
			}

			else if(selected == 2)
			{
				// For the own profile, the platoon screen opens without options, and myplatoonInfo
				// records that it came from here.
				PlatoonProfile.show_options = false;

				myplatoonInfo = true;

				muNewProfile.platoon.SendMessage("myPlatoon",SendMessageOptions.DontRequireReceiver);
			}

		}
		else if(sender.Name == "back")
		{
			LeaderBoardParsing.show_loading_icon = true;

			// Back from another player's profile tries to return to where the list came from. A
			// platoon search, or Platoon_loaded 1 or 3 with personal_loaded 1, reopens the platoon
			// member list and passes personal_number back.
			if(selected == 1)
			{

				Destroy(gameObject);




				if(SearchPlatoon.searchplatoon)
				{

					Debug.Log("backPressed_IF");

					PlatoonProfile.personal_number = personal_number;


					LeaderBoardParsing.show_loading_icon = true;
					muNewProfile.platoon = Instantiate(Resources.Load("PlatoonProfile")) as GameObject;

					PlatoonProfile.show_options = false;

					muNewProfile.platoon.SendMessage("Platoon_members",jsonplatoonHash["id"].ToString(),SendMessageOptions.DontRequireReceiver);

				}
				else
				{
					if(myNewLeaderBoard.Platoon_loaded == 1 || myNewLeaderBoard.Platoon_loaded == 3)
					{

						if(myNewLeaderBoard.personal_loaded == 1)
						{

							Debug.Log("backPressed_ELSEIF_1");

							PlatoonProfile.personal_number = personal_number;


							LeaderBoardParsing.show_loading_icon = true;
							muNewProfile.platoon = Instantiate(Resources.Load("PlatoonProfile")) as GameObject;


							PlatoonProfile.show_options = false;

							muNewProfile.platoon.SendMessage("Platoon_members",jsonplatoonHash["id"].ToString(),SendMessageOptions.DontRequireReceiver);
						}
						else
						{

							// personal_loaded 2 or 4 is copied into load_leaderboard without
							// opening a new screen. The other cases open the player's own platoon,
							// with options shown only when personal_myInfo is set.
							if(myNewLeaderBoard.personal_loaded == 2)
							{
								Debug.Log("backPressed for 2...");
								
								myNewLeaderBoard.load_leaderboard = 2;
							}
							else if(myNewLeaderBoard.personal_loaded == 4)
							{
								Debug.Log("backPressed for 4...");
								
								myNewLeaderBoard.load_leaderboard = 4;
							}
							else if(PlatoonProfile.any_platoon && !myplatoonInfo && !PlatoonProfile.personal_myInfo)
							{	
								
								Debug.Log("backPressed_ELSEIF_4");
								
								
								LeaderBoardParsing.show_loading_icon = true;
								
								PlatoonProfile.show_options = false;
								
								PlatoonProfile.any_platoon = false;
								muNewProfile.platoon = Instantiate(Resources.Load("PlatoonProfile")) as GameObject;
								muNewProfile.platoon.SendMessage("myPlatoon",SendMessageOptions.DontRequireReceiver); 
							}
							
							else if(PlatoonProfile.personal_myInfo)
							{
								
								Debug.Log("backPressed_ELSEIF_5");
								
								
								LeaderBoardParsing.show_loading_icon = true;
								
								PlatoonProfile.show_options = true;
								muNewProfile.platoon = Instantiate(Resources.Load("PlatoonProfile")) as GameObject;
								muNewProfile.platoon.SendMessage("myPlatoon",SendMessageOptions.DontRequireReceiver);
							}
							else
							{
								Debug.Log("backPressed else");
								
								LeaderBoardParsing.show_loading_icon = true;
								muNewProfile.platoon = Instantiate(Resources.Load("PlatoonProfile")) as GameObject;
								muNewProfile.platoon.SendMessage("myPlatoon",SendMessageOptions.DontRequireReceiver);
							}
							
						}


						
					}
					
					
					else
					{
						
						// Same chain as the one just above, used when Platoon_loaded is neither 1
						// nor 3.
						if(myNewLeaderBoard.personal_loaded == 2)
						{
							Debug.Log("backPressed for 2...");
							
							myNewLeaderBoard.load_leaderboard = 2;
						}
						else if(myNewLeaderBoard.personal_loaded == 4)
						{
							Debug.Log("backPressed for 4...");
							
							myNewLeaderBoard.load_leaderboard = 4;
						}
						else if(PlatoonProfile.any_platoon && !myplatoonInfo && !PlatoonProfile.personal_myInfo)
						{	
							
							Debug.Log("backPressed_ELSEIF_4");
							
							
							LeaderBoardParsing.show_loading_icon = true;
							
							PlatoonProfile.show_options = false;
							
							PlatoonProfile.any_platoon = false;
							muNewProfile.platoon = Instantiate(Resources.Load("PlatoonProfile")) as GameObject;
							muNewProfile.platoon.SendMessage("myPlatoon",SendMessageOptions.DontRequireReceiver); 
						}
						
						else if(PlatoonProfile.personal_myInfo)
						{
							
							Debug.Log("backPressed_ELSEIF_5");
							
							
							LeaderBoardParsing.show_loading_icon = true;
							
							PlatoonProfile.show_options = true;
							muNewProfile.platoon = Instantiate(Resources.Load("PlatoonProfile")) as GameObject;
							muNewProfile.platoon.SendMessage("myPlatoon",SendMessageOptions.DontRequireReceiver);
						}
						else
						{
							Debug.Log("backPressed else");
							
							LeaderBoardParsing.show_loading_icon = true;
							muNewProfile.platoon = Instantiate(Resources.Load("PlatoonProfile")) as GameObject;
							muNewProfile.platoon.SendMessage("myPlatoon",SendMessageOptions.DontRequireReceiver);
						}
						
					}

				}
			}


			else
			{

				Destroy(gameObject);

				// Back from the own profile either copies personal_loaded 2 or 4 into
				// load_leaderboard, or opens the player's own platoon screen.
				if(myNewLeaderBoard.personal_loaded == 2)
				{
					myNewLeaderBoard.load_leaderboard = 2;
				}
				else if(myNewLeaderBoard.personal_loaded == 4)
				{
					myNewLeaderBoard.load_leaderboard = 4;
				}
				else
				{
					LeaderBoardParsing.show_loading_icon = true;
					muNewProfile.platoon = Instantiate(Resources.Load("PlatoonProfile")) as GameObject;
					muNewProfile.platoon.SendMessage("myPlatoon",SendMessageOptions.DontRequireReceiver);
				}

			}
		}

		else if(sender.Name == "edit")
		{


			// Edit closes this screen and opens the EditName prefab in its place.
			Display_info = false;

			Destroy(gameObject);
			GameObject myEditName =	Instantiate(Resources.Load("EditName")) as GameObject;
		}

	}

	bool Display_info = true;
	float score_factor = 1f;


	void OnGUI()
	{

		// The loader's hideloader flag follows the button toolkit's outside-touch flag. While that
		// flag is set, nothing below is drawn.
		if(parseData != null)
		{
			parseData.hideloader = buttonToolkit.useOutsideTouchControl;
		}


			if(buttonToolkit.useOutsideTouchControl)
			{
				return;
			}

		GUI.depth = depth;
		GUI.skin = mySkin;
		GUI.color = GlobalScript.creamColor;
		// GUI rectangles use the negated sprite y as the top. The title spans the background's
		// width, starts 4% of its height down and uses custom style 3.
		GUI.Label(new Rect(leaderBoardBackground.position.x,-leaderBoardBackground.position.y+leaderBoardBackground.height*0.04f,leaderBoardBackground.width,leaderBoardBackground.height*0.94f),"PERSONAL PROFILE",mySkin.customStyles[3]);


		if(selected == 1)
		{
			GUI.color = GlobalScript.creamColor;


			// The platoon name is drawn to the right of the symbol, offset by 1.2 symbol widths,
			// with its width measured by style 7. The platoonSymbol check covers the case where
			// the id is "0" and no symbol was created.
			if(jsonPlatoonDetails != null && jsonplatoonHash["id"].ToString() != "0" && platoonSymbol != null)
			{

					OFT.Label(new Rect(platoonSymbol.position.x+platoonSymbol.width*1.2f,-platoonSymbol.position.y+platoonSymbol.height*0.05f,mySkin.customStyles[7].CalcSize(new GUIContent(jsonplatoonHash["name"].ToString())).x,platoonSymbol.height),jsonplatoonHash["name"].ToString(),mySkin.customStyles[7]);

			}

			GUI.color = GlobalScript.creamColor;
			// The name's width is measured from the full name, while the drawn text is the result
			// of GlobalScript.appendWithEllipsis2 called with the name and 24.
			OFT.Label(new Rect(flagImage.position.x+flagImage.width*1.3f,-flagImage.position.y,mySkin.customStyles[8].CalcSize(new GUIContent(personalHash["name"].ToString())).x,flagImage.height),GlobalScript.appendWithEllipsis2(personalHash["name"].ToString(),24),mySkin.customStyles[8]);

		}
		else if(selected == 2)
		{

			GUI.skin = mySkin;
			GUI.color = GlobalScript.creamColor;


			if(jsonPlatoonDetails != null && jsonplatoonHash["id"].ToString() != "0")
			{
					OFT.Label(new Rect(platoonSymbol.position.x+platoonSymbol.width*1.2f,-platoonSymbol.position.y+platoonSymbol.height*0.05f,mySkin.customStyles[7].CalcSize(new GUIContent(jsonplatoonHash["name"].ToString())).x,platoonSymbol.height),jsonplatoonHash["name"].ToString(),mySkin.customStyles[7]);
			}
			else if(platnDetailhash["id"].ToString() != "0")
			{
					// The legion fallback has no measured width; it gets a box five symbol widths
					// wide.
					OFT.Label(new Rect(platoonSymbol.position.x+platoonSymbol.width*1.2f,-platoonSymbol.position.y+platoonSymbol.height*0.05f,platoonSymbol.width*5,platoonSymbol.height),platnDetailhash["name"].ToString(),mySkin.customStyles[7]);
			}


			GUI.color = GlobalScript.creamColor;
			OFT.Label(new Rect(flagImage.position.x+flagImage.width*1.3f,-flagImage.position.y,mySkin.customStyles[8].CalcSize(new GUIContent(personalHash["name"].ToString())).x,flagImage.height),GlobalScript.appendWithEllipsis2(personalHash["name"].ToString(),24),mySkin.customStyles[8]);

		}

	}


	void Update()
	{
		// Closes the screen on request from the static destroy_me flag. Because Destroy is
		// deferred, the flag may be seen on more than one frame without harm.
		if(destroy_me)
		{
			Destroy(gameObject);
		}
	}
}
