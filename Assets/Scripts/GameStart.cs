/*
 * An OnGUI test menu that works as a small state machine driven by boolean flags. It steps from a
 * single/multi player choice to a dummy or actual menu, and each BACK button returns one level up.
 * The dummy menu shows weapon selection grids and a scene-number text box. START copies a
 * recognised number into the static GScript.sceneNumber and GlobalScript.level, then loads build
 * index 1. Start fills twenty-slot weapon stat tables kept as strings, indexed in the same order
 * as the names table.
 */
using UnityEngine;

public class GameStart : MonoBehaviour {

	/// <summary>
	/// Menu state: firstScreen is the entry state. The other four flags choose which submenu OnGUI
	/// draws, and each button handler clears one flag and sets the next.
	/// </summary>
	private bool firstScreen = true;

	private bool singlePlayer = false;
	private bool multiPlayer = false;
	private bool dummy = false;
	private bool Actual = false;

	/// <summary>
	/// Selected cell of each SelectionGrid. Each starts at 0, so the first weapon of each type is
	/// preselected.
	/// </summary>
	int selectionGridAssaultInt = 0;
	int selectionGridSniperInt = 0;
	int selectionGridRocketInt = 0;

	/// <summary>
	/// Grid labels. Six assault and six sniper entries fill two rows at three per row, and three
	/// rocket entries fill three rows at one per row.
	/// </summary>
	private string[] selectionStringsAssault = new string[] { "Assault 1", "Assault 2", "Assault 3", "Assault 4","Assault 5", "Assault 6" };
	private string[] selectionStringsSniper = new string[] { "Sniper1", "Sniper2", "Sniper3", "Sniper4","Sniper5", "Sniper6" };
	private string[] selectionStringsRocket = new string[] { "Rocket Launcher1", "Rocket Launcher2","Rocket Launcher3"};

	/// <summary>
	/// Scene number typed as text. START compares it against exact strings, so " 26" or "026" match
	/// nothing.
	/// </summary>
	string textAreaString = string.Empty;

	/// <summary>
	/// Parallel stat tables of length 20. Index 0-5 are assault rifles, 6-11 sniper rifles, 12-13
	/// rocket launchers and 14-19 placeholders, matching names. Values stay strings and are never
	/// parsed in this class.
	/// </summary>
	string[] names;
	string[] prices;
	string[] accuracy;
	string[] damage;
	string[] Range;
	string[] fireRate;
	string[] ClipSize;
	string[] clamprange;


	/// <summary>
	/// Fills every table slot by hand. Adding a weapon means writing the same index into all eight
	/// arrays.
	/// </summary>
	void Start () {
	
		names        = new string[20];
		names[0]  = "name AR1";
		names[1]  = "name AR2";
		names[2]  = "name AR3";
		names[3]  = "name AR4";
		names[4]  = "name AR5";
		names[5]  = "name AR6";
		names[6]  = "name SR1";
		names[7]  = "name SR2";
		names[8]  = "name SR3";
		names[9]  = "name SR4";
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

		prices          = new string[20];
		prices[0]    = "25,000";
		prices[1]    = "25,000";
		prices[2]    = "25,000";
		prices[3]    = "25,000";
		prices[4]    = "25,000";
		prices[5]    = "25,000";
		prices[6]    = "25,000";
		prices[7]    = "25,000";
		prices[8]    = "25,000";
		prices[9]    = "25,000";
		prices[10] = "25,000";
		prices[11] = "25,000";
		prices[12] = "25,000";
		prices[13] = "25,000";
		prices[14] = "25,000";
		prices[15] = "25,000";
		prices[16] = "25,000";
		prices[17] = "25,000";
		prices[18] = "25,000";
		prices[19] = "25,000";

		accuracy        = new string[20];
		accuracy[0]  = "0.2";
		accuracy[1]  = "0.2";
		accuracy[2]  = "0.2";
		accuracy[3]  = "0.15";
		accuracy[4]  = "0.15";
		accuracy[5]  = "0.1";
		accuracy[6]  = "0.03";
		accuracy[7]  = "0.03";
		accuracy[8]  = "0.02";
		accuracy[9]  = "0.02";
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
		damage          = new string[20];
		damage[0]     = "5";
		damage[1]     = "7";
		damage[2]     =  "10";
		damage[3]     =  "15";
		damage[4]     =  "20";
		damage[5]     =  "25";
		damage[6]     =  "30";
		damage[7]     =  "50";
		damage[8]     =  "60";
		damage[9]     =  "70";
		damage[10]  =  "80";
		damage[11]  =  "120";
		damage[12]  =  "300";
		damage[13]  =  "500";
		damage[14]  = "70";
		damage[15]  =  "90";
		damage[16]  =  "120";
		damage[17]  = "080";
		damage[18]  = "090";
		damage[19]  = "100";

		ClipSize         = new string[20];
		ClipSize[0]     = "15";
		ClipSize[1]     = "20";
		ClipSize[2]     =  "30";
		ClipSize[3]     =  "40";
		ClipSize[4]     =  "50";
		ClipSize[5]     =  "50";
		ClipSize[6]     =  "1";
		ClipSize[7]     =  "2";
		ClipSize[8]     =  "4";
		ClipSize[9]     =  "8";
		ClipSize[10]  =  "10";
		ClipSize[11]  =  "20";
		ClipSize[12]  =  "4";
		ClipSize[13]  =  "10";
		ClipSize[14]  =  "10";
		ClipSize[15]  =  "20";
		ClipSize[16]  =  "50";
		ClipSize[17]  = "110";
		ClipSize[18]  = "120";
		ClipSize[19]  = "130";

		fireRate         = new string[20];
		fireRate[0]    = "0.14";
		fireRate[1]    = "0.14";
		fireRate[2]    =  "0.13";
		fireRate[3]    =  "0.12";
		fireRate[4]    =  "0.11";
		fireRate[5]    =  "0.11";
		fireRate[6]    =  "1";
		fireRate[7]    =  "1";
		fireRate[8]    =  "1";
		fireRate[9]    =  "1";
		fireRate[10] =  "1";
		fireRate[11] =  "1";
		fireRate[12] =  "2";
		fireRate[13] =  "1";
		fireRate[14] = "0.8";
		fireRate[15] =  "0.8";
		fireRate[16] =  "0.8";
		fireRate[17] = "08";
		fireRate[18] = "09";
		fireRate[19] = "10";
		

	}   //START()


	void Update () {

		}

	/// <summary>
	/// Runs each GUI event. The firstScreen block is independent of the rest, while
	/// singlePlayer/multiPlayer and dummy/Actual are each an if/else pair, so only one of each pair
	/// is drawn per pass.
	/// </summary>
	void OnGUI() {
		
		// SINGLE PLAYER and MULTI PLAYER share the dummy/actual button rectangles: one quarter and
		// one half of the screen height, centred horizontally.
		if (firstScreen) 
		{
			if (GUI.Button (new Rect (Screen.width/2 - 75, Screen.height/4f - 50, 150, 100), "SINGLE PLAYER"))
			{
				print ("You clicked the button SINGLE!");
				firstScreen = false;
				singlePlayer = true;
			}
			
			if (GUI.Button (new Rect (Screen.width/2 - 75, Screen.height/2f - 50, 150, 100), "MULTI PLAYER"))
			{
				print ("You clicked the button MULTI!");
				firstScreen = false;
				multiPlayer = true;
			}
		}
		
		// Every BACK button uses the same bottom-left 100x50 rectangle and restores the parent
		// flag.
		if (singlePlayer){
			if(GUI.Button (new Rect(Screen.width/2 - 75, Screen.height/4f - 50, 150, 100), "DUMMY MENU"))
			{
				print ("You clicked DUMMY");
				singlePlayer = false;
				dummy = true;
			}
			
			if(GUI.Button (new Rect(Screen.width/2 - 75, Screen.height/2f - 50, 150, 100), "ACTUAL MENU"))
			{
				print ("You clicked ACTUAL MENU");
				singlePlayer = false;
				Actual = true;
			}
			
			
			if (GUI.Button (new Rect (0, Screen.height- 50, 100, 50), "BACK")) 
			{
				print ("BACK");
				singlePlayer = false;
				firstScreen = true;
			}
			
		} else if(multiPlayer){

			if (GUI.Button (new Rect (0, Screen.height- 50, 100, 50), "BACK")) 
			{
				print ("BACK");
				multiPlayer = false;
				firstScreen = true;
			}
		}

		// Dummy menu. The selections are only printed and logged; the scene number is the only
		// choice START acts on.
		if (dummy) 
		{

			// TextArea returns the edited text each pass, so the result must be stored back or
			// typing is lost.
			textAreaString = GUI.TextArea (new Rect (Screen.width/2 - 75, 25, 150, 30), textAreaString);
			
			// print runs on every GUI event while this menu is open, not only when the selection
			// changes.
			selectionGridAssaultInt = GUI.SelectionGrid(new Rect(75, 100, 500, 100), selectionGridAssaultInt, selectionStringsAssault, 3);
			print("CURRENT Assault" + selectionGridAssaultInt);	
			
			selectionGridSniperInt = GUI.SelectionGrid(new Rect(75, 200, 500, 100), selectionGridSniperInt, selectionStringsSniper, 3);
			print("CURRENT Sniper" + selectionGridSniperInt);
			
			selectionGridRocketInt = GUI.SelectionGrid(new Rect(75, 300, 500, 100), selectionGridRocketInt, selectionStringsRocket, 1);
			print("CURRENT Rocket" + selectionGridRocketInt);
			
			if(GUI.Button (new Rect(75, Screen.height - 150, 150, 50), "Recomended Weapon")) 
			{
				print("Recomended");
				
			}
			
			
			
			// Example: text "77" sets GScript.sceneNumber and GlobalScript.level to 77, then loads
			// build index 1. Text "5" matches no branch and leaves both unchanged.
			if (GUI.Button (new Rect(Screen.width/2 - 75, Screen.height - 150, 150, 100), "START"))
			{
				print ("Start Scene NO: " + textAreaString );
				
				
				Debug.Log (selectionGridAssaultInt + "  "  + selectionGridSniperInt + " " + selectionGridRocketInt);
				
				// Each check is a separate if, but the strings are all distinct, so at most one
				// branch runs per press.
				if(textAreaString == "26")
				{
					GScript.sceneNumber = 26;
					GlobalScript.level = 26;
				}
				if(textAreaString == "1")
				{
					GScript.sceneNumber = 1;
					GlobalScript.level = 1;
				}
				if(textAreaString == "27")
				{
					GScript.sceneNumber = 27;
					GlobalScript.level = 27;
				}
				if(textAreaString == "28")
				{
					GScript.sceneNumber = 28;
					GlobalScript.level = 28;
				}
				if(textAreaString == "76")
				{
					GScript.sceneNumber = 76;
					GlobalScript.level = 76;
				}
				if(textAreaString == "77")
				{
					GScript.sceneNumber = 77;
					GlobalScript.level = 77;
				}
				if(textAreaString == "78")
				{
					GScript.sceneNumber = 78;
					GlobalScript.level = 78;
				}
				if(textAreaString == "79")
				{
					GScript.sceneNumber = 79;
					GlobalScript.level = 79;
				}
				if(textAreaString == "80")
				{
					GScript.sceneNumber = 80;
					GlobalScript.level = 80;
				}
				if(textAreaString == "95")
				{
					GScript.sceneNumber = 95;
					GlobalScript.level = 95;
				}
				if(textAreaString == "96")
				{
					GScript.sceneNumber = 96;
					GlobalScript.level = 96;
				}
				if(textAreaString == "97")
				{
					GScript.sceneNumber = 97;
					GlobalScript.level = 97;
				}
				if(textAreaString == "98")
				{
					GScript.sceneNumber = 98;
					GlobalScript.level = 98;
				}
				if(textAreaString == "99")
				{
					GScript.sceneNumber = 99;
					GlobalScript.level = 99;
				}
				if(textAreaString == "100")
				{
					GScript.sceneNumber = 100;
					GlobalScript.level = 100;
				}
				if(textAreaString == "56")
				{
					GScript.sceneNumber = 56;
					GlobalScript.level = 56;
				}
				if(textAreaString == "57")
				{
					GScript.sceneNumber = 57;
					GlobalScript.level = 57;
				}
				if(textAreaString == "58")
				{
					GScript.sceneNumber = 58;
					GlobalScript.level = 58;
				}
				if(textAreaString == "59")
				{
					GScript.sceneNumber = 59;
					GlobalScript.level = 59;
				}
				if(textAreaString == "60")
				{
					GScript.sceneNumber = 60;
					GlobalScript.level = 60;
				}
				if(textAreaString == "61")
				{
					GScript.sceneNumber = 61;
					GlobalScript.level = 61;
				}
				if(textAreaString == "62")
				{
					GScript.sceneNumber = 62;
					GlobalScript.level = 62;
				}
				if(textAreaString == "94")
				{
					GScript.sceneNumber = 94;
					GlobalScript.level = 94;
				}
				if(textAreaString == "93")
				{
					GScript.sceneNumber = 93;
					GlobalScript.level = 93;
				}
				if(textAreaString == "81")
				{
					GScript.sceneNumber = 81;
					GlobalScript.level = 81;
				}
				
				// sceneNumber is static and keeps its value between presses. An unrecognised entry
				// therefore still loads if an earlier press set a nonzero number; on the first run
				// it stays 0 and nothing loads.
				if(GScript.sceneNumber != 0)
				{
					// Loads by build-settings index, so reordering scenes in the build changes
					// what is opened.
					Application.LoadLevel (1);
				}
			}
			
			
			
			
			
			if (GUI.Button (new Rect (0, Screen.height- 50, 100, 50), "BACK")) 
			{
				print ("BACK");
				dummy = false;
				singlePlayer = true;
			}
		} 


		else if (Actual) 
		{
			// The actual menu draws only its BACK button.
			if (GUI.Button (new Rect (0, Screen.height- 50, 100, 50), "BACK")) 
			{
				print ("BACK");
				Actual = false;
				singlePlayer = true;
			}
		}

	}
}
