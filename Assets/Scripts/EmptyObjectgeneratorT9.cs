/*
 * Builds a level's scene at start-up from a CSV position table chosen by environment type and
 * level number. Awake loads the table and calls Init once per root row until the row after the
 * cursor reads END. Init creates empty GameObjects and recurses into the children each row names,
 * so the rows form a pre-order tree. Awake then reads a fixed run of rows after END, one per step,
 * and instantiates the zoom points, main camera, demo camera and a demo object with its children
 * placed, plus a sack or a player platform for some environment types. The shared index field
 * carries the read position from Init back to Awake, and both reuse the scratch float fields, so
 * each step parses its own row before placing anything. Finally it adds a playertype to the object
 * named player_pos, whose first child becomes the start position.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Runs once in Awake. Builds the level for the current environment type from a CSV position table:
/// first a tree of empty placeholders, then the zoom points, main camera, demo camera, demo object
/// and props, and finally the player start.
/// </summary>
public class EmptyObjectGeneratorT9 : MonoBehaviour
{
	/// <summary>
	/// Row cursor shared by Awake and Init. It always points at the last row that was read.
	/// </summary>
	int index;
	/// <summary>
	/// Holds the name of the row Init read most recently; Init writes it and then uses it to name
	/// the new GameObject.
	/// </summary>
	string n;
	/// <summary>
	/// i is the loop counter for filling playertype entries in Awake. Init's for loop declares its
	/// own i, so recursion never touches this field.
	/// </summary>
	int i = 0,j=0;
	/// <summary>
	/// Scratch values shared with Init. Init overwrites px to rz and sx to sz, so nothing parsed
	/// before a call to Init survives it.
	/// </summary>
	private Vector3 v, pos;
	/// <summary>
	/// Rotation built from the current row's Euler columns and shared by every fixed-row step in
	/// Awake.
	/// </summary>
	private Quaternion rot;
	/// <summary>
	/// Parsed columns of the current row. Every step parses all nine again before using them, so a
	/// value from an earlier row is not applied to a later object.
	/// </summary>
	private float px, py, pz, sx, sy, sz,rx,ry,rz;
	/// <summary>
	/// Copy of the level number, used only to build the table name; the prefab choices below read
	/// PlayGameType.singlePlayGameTypeLevel directly.
	/// </summary>
	int gameLevelType;
	/// <summary>
	/// Column layout of every row. Each row holds one cell list at [0]: 0 is the name, 1 the child
	/// count, 2 to 4 the position, 5 to 7 the Euler rotation in degrees, and 8 to 10 the scale.
	/// </summary>
	enum co {
		name,
		child,
		pos_x,
		pos_y,
		pos_z,
		rot_x,
		rot_y,
		rot_z,
		sc_x,
		sc_y,
		sc_z
	}
	/// <summary>
	/// g holds whichever object Awake last created or found, and each step reassigns it, so a step
	/// must finish with g before the next Instantiate. zoom keeps the zoom instance so the camera
	/// step can still read its children after g has moved on.
	/// </summary>
	GameObject g,zoom,g1;
	GameObject g3;
	/// <summary>
	/// Sized two, but in every case only slot 0 is filled, with the first child of player_pos.
	/// </summary>
	GameObject [] g2;
	/// <summary>
	/// The parsed table, indexed as [row][0][column]; every access in this class goes through cell
	/// list 0 of a row.
	/// </summary>
	List<List<List<string>>> csvFile;
	int demo;
	/// <summary>
	/// Unity calls Awake once when the component is loaded, before any Start. The whole build
	/// happens here in one frame; an exception at any step stops it and leaves the objects created
	/// so far in the scene.
	/// </summary>
	void Awake ()
	{	
		// After END, each case reads a fixed number of rows: L2 six, L3 five (six for levels 7 and
		// 9), L4 ten, L5 seven. Any other environment type builds nothing.
		switch(PlayGameType.environmentType)
		{
		// The demo prefab branches in this case cover levels 2, 3 and 4, all with DemoObjectL1.
		case EnvironmentType.L2:
			gameLevelType = PlayGameType.singlePlayGameTypeLevel;
			g2 = new GameObject[2];
			// index is a field that keeps its value between calls; setting it to 0 makes the first
			// Init call, which increments before reading, start at row 1.
			index = 0;
			// The table name is built from the level number, so level 3 reads "T9L3_positions".
			// Every level reachable in these environments needs its own table.
			string[]data1 = {"T9L"+gameLevelType+"_positions"};
			// Init reads csvFile as well, so this assignment has to happen before the tree loop.
			csvFile = CsvData.ReadAndParseCSV (data1[0]);
			// Each pass consumes one whole root subtree, so END is only recognised between roots.
			// An END row inside a counted subtree would be built as an object named END. With no
			// END row the loop reads past the end of the table and throws.
			while (csvFile [index + 1] [0] [0] != "END") {
				// Runs once per root. If row 1 is already END, the body never runs, no tree is
				// built, and the fixed rows start at row 2.
				Debug.Log("inside while loop");
				// Passing null makes the row read here a root with no parent; its child rows are
				// consumed inside the same call.
				Init (null);
			}
			// index is on the last tree row, index + 1 is the END row, and index + 2 is the first
			// fixed row. From here rows are read in a fixed order: zoom, camera, demo camera, demo
			// object parts, then props. The table must list them in exactly that order with no
			// extra rows between.
			index = index + 2;	
			// float.Parse throws on a blank or non-numeric cell. Every fixed row therefore needs
			// all nine numeric columns filled, even where the scale or rotation is not applied.
			sx =float.Parse(csvFile [index] [0] [(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3 (sx, sy, sz);
			px = float.Parse(csvFile [index] [0] [(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile [index] [0] [(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], CultureInfo.InvariantCulture);
			// Quaternion.Euler rotates by z, then x, then y degrees; every row in the table goes
			// through the same conversion.
			rot = Quaternion.Euler(rx,ry,rz);			
			  // This Instantiate overload takes only position and rotation, so the scale from the
			  // row is applied afterwards.
			  g = Instantiate(Resources.Load("1env/Common_Prefabs/zoom"),pos,rot)as GameObject;
			// Instantiate names the copy after the prefab with a (Clone) suffix; here the name is
			// set to plain zoom.
			g.name ="zoom";
			// Kept after g moves on, for the camera step that reads its children.
			zoom = g;
			// The zoom object is a root, so its local scale is also its scale in the world.
			g.transform.localScale = v;
			//camera
				index++;
			// Camera row, the one after zoom. Example: with END at row 12, zoom is row 13, this
			// row 14, demo camera 15, demo object root 16, its child 1 17 and the sack 18.
			sx =float.Parse(csvFile [index] [0] [(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3 (sx, sy, sz);
			px = float.Parse(csvFile [index] [0] [(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile [index] [0] [(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);			
			  // Main camera at the row's world pose; its scale is applied after the rename.
			  g = Instantiate(Resources.Load("1env/Common_Prefabs/Camera"),pos,rot)as GameObject;
			g.name ="Camera";
			g.transform.localScale = v;
			// The zoom prefab must have at least two children: child 0 is used as the assault zoom
			// point and child 1 as the sniper zoom point. The zoom row therefore has to come
			// before the camera row.
			g.GetComponent<zoooomcamera>().assaultzoom = zoom.transform.GetChild(0);
			g.GetComponent<zoooomcamera>().sniperzoom = zoom.transform.GetChild(1);


			//democam
				index++;
				// Logs the row number of each fixed step, which helps match an exception to a
				// table row.
				Debug.Log("index"+index);
			sx =float.Parse(csvFile [index] [0] [(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3 (sx, sy, sz);
			px = float.Parse(csvFile [index] [0] [(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile [index] [0] [(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			Debug.Log("vec"+pos);
			rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);			
			// Placed at the row's world pose. The field of view is set next, then the scale.
			g = Instantiate(Resources.Load("1env/Common_Prefabs/DemoCam"),pos,rot)as GameObject;
			g.name ="DemoCam";
			// In this row, column 1 (the child count in tree rows) holds the demo camera's field
			// of view in degrees.
			g.GetComponent<Camera>().fieldOfView =float.Parse(csvFile [index] [0] [1], CultureInfo.InvariantCulture);
			g.transform.localScale = v;
				// Demo object root row. Its pose places the root and also child 0.
				index++;
				Debug.Log("index"+index);
			sx =float.Parse(csvFile [index] [0] [(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3 (sx, sy, sz);
			px = float.Parse(csvFile [index] [0] [(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile [index] [0] [(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			Debug.Log("vec"+pos);
			rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);			
			// The level picks the prefab. Whichever prefab is loaded must have children 0 and 1 in
			// that order, because both are placed below.
			if(PlayGameType.singlePlayGameTypeLevel == 2)
			{
				// All three levels in this case load the same DemoObjectL1 prefab.
				g = Instantiate(Resources.Load("T9_Prefabs/DemoObjectL1"),pos,rot)as GameObject;
			}
			else if(PlayGameType.singlePlayGameTypeLevel == 3)
			{
				g = Instantiate(Resources.Load("T9_Prefabs/DemoObjectL1"),pos,rot)as GameObject;
			}
			else if(PlayGameType.singlePlayGameTypeLevel == 4)
			{
				g = Instantiate(Resources.Load("T9_Prefabs/DemoObjectL1"),pos,rot)as GameObject;
			}
			// Renamed after the branch, so the name goes on whichever instance the level chose.
			g.name ="DemoObject";
			// Child 0 gets the same world position and rotation as the root, which cancels any
			// local offset it has in the prefab. Both values come from the same row.
			g.transform.GetChild(0).position = pos;
			g.transform.GetChild(0).rotation = rot;
			// Row for child 1 of the demo object. Its scale columns are parsed but not applied.
			index++;
			Debug.Log("index"+index);
			sx =float.Parse(csvFile [index] [0] [(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3 (sx, sy, sz);
			px = float.Parse(csvFile [index] [0] [(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile [index] [0] [(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			Debug.Log("vec"+pos);
			rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);			
			// Set in world space, so this row's values are absolute, not relative to the demo
			// object root.
			g.transform.GetChild(1).position = pos;
			g.transform.GetChild(1).rotation = rot;
			// Last fixed row of this case, the sack.
			index++;
			Debug.Log("index"+index);
			sx =float.Parse(csvFile [index] [0] [(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3 (sx, sy, sz);
			px = float.Parse(csvFile [index] [0] [(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile [index] [0] [(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			Debug.Log("vec"+pos);
			rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);			
			// The sack keeps its prefab scale. Only the position and rotation from this row are
			// used.
			g = Instantiate(Resources.Load("T16_Prefabs/SackE2"),pos,rot)as GameObject;
			g.name ="Sack";

				// GameObject.Find matches active objects by name and returns null when there is
				// none. An active object named player_pos must exist by now, or the next line
				// throws. Its first child becomes the start point and is marked with drawGizmo.
				g = GameObject.Find("player_pos");
				// g now refers to player_pos, not the sack. player_pos needs at least one child,
				// or GetChild throws for index 0.
				g2[0] = g.transform.GetChild(0).gameObject;
				g2[0].AddComponent<drawGizmo>();
				// The component goes on player_pos itself, while the start point it refers to is
				// that object's child.
				playertype pt = g.AddComponent<playertype>();
				// Two slots are allocated, but the loop below fills only slot 0, so slot 1 stays
				// null.
				pt.position_features= new properties_play[2];
				// Logs the length, which is 2 here.
				try{Debug.Log("playertype"+pt.position_features.Length);
				}
				catch(System.Exception e)
				{
					Debug.Log(e.StackTrace);
				}
				 // Resets the shared counter, whose value is otherwise whatever an earlier loop
				 // left in it.
				 i = 0;
				// Runs once, for i = 0, pairing position_features[0] with g2[0].
				while (i <1) {
					
					pt.position_features [i] = new properties_play ();
					// Logs the field before the next line assigns it.
					Debug.Log("pt.pos "+pt.position_features [i].positions);
					// The entry stores the start point's Transform, so it follows that object if
					// it later moves.
					pt.position_features [i].positions = g2[i].transform;
					pt.position_features [i].positiontype= 3;//initial player position both for demo move and normal move
					++i;
				}
			break;
		// In this case levels 1 and 5 use DemoObjectL1, and levels 7 and 9 use DemoObjectL6. The
		// tree pass, zoom, camera and demo camera steps match the L2 case.
		case EnvironmentType.L3:
			gameLevelType = PlayGameType.singlePlayGameTypeLevel;
			g2 = new GameObject[2];
			index = 0;
			string[]data2 = {"T9L"+gameLevelType+"_positions"};
			csvFile = CsvData.ReadAndParseCSV (data2[0]);
			// Same END-terminated tree pass as L2, so this level's table also needs an END row
			// after its tree section.
			while (csvFile [index + 1] [0] [0] != "END") {
				Debug.Log("inside while loop");
				Init (null);
			}
			// Worked example for level 7 or 9: END at row 20 puts zoom at 21, camera 22, demo
			// camera 23, demo object root 24, child 1 at 25 and child 2 at 26. For level 1 or 5
			// the case stops at row 25.
			index = index + 2;	
			sx =float.Parse(csvFile [index] [0] [(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3 (sx, sy, sz);
			px = float.Parse(csvFile [index] [0] [(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile [index] [0] [(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);			
			  // Same zoom step as L2; zoom is reassigned, so the camera below reads this
			  // instance's children.
			  g = Instantiate(Resources.Load("1env/Common_Prefabs/zoom"),pos,rot)as GameObject;
			g.name ="zoom";
			zoom = g;
			g.transform.localScale = v;
			//camera
				index++;
			sx =float.Parse(csvFile [index] [0] [(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3 (sx, sy, sz);
			px = float.Parse(csvFile [index] [0] [(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile [index] [0] [(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);			
			  g = Instantiate(Resources.Load("1env/Common_Prefabs/Camera"),pos,rot)as GameObject;
			g.name ="Camera";
			g.transform.localScale = v;
			g.GetComponent<zoooomcamera>().assaultzoom = zoom.transform.GetChild(0);
			g.GetComponent<zoooomcamera>().sniperzoom = zoom.transform.GetChild(1);

			//democam
				index++;
				Debug.Log("index"+index);
			sx =float.Parse(csvFile [index] [0] [(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3 (sx, sy, sz);
			px = float.Parse(csvFile [index] [0] [(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile [index] [0] [(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			Debug.Log("vec"+pos);
			rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);			
			g = Instantiate(Resources.Load("1env/Common_Prefabs/DemoCam"),pos,rot)as GameObject;
			g.name ="DemoCam";
			// Column 1 again carries the field of view; Camera.fieldOfView is the vertical angle.
			g.GetComponent<Camera>().fieldOfView =float.Parse(csvFile [index] [0] [1], CultureInfo.InvariantCulture);
			g.transform.localScale = v;

				// Demo object root row; its pose is used for both the root and child 0.
				index++;
				Debug.Log("index"+index);
			sx =float.Parse(csvFile [index] [0] [(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3 (sx, sy, sz);
			px = float.Parse(csvFile [index] [0] [(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile [index] [0] [(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			Debug.Log("vec"+pos);
			rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);			
			// Independent ifs instead of else-if. The level equals at most one of these values, so
			// at most one branch runs.
			if(PlayGameType.singlePlayGameTypeLevel == 1)
			{
				g = Instantiate(Resources.Load("T9_Prefabs/DemoObjectL1"),pos,rot)as GameObject;
			}
			 if(PlayGameType.singlePlayGameTypeLevel == 5)
			{
				g = Instantiate(Resources.Load("T9_Prefabs/DemoObjectL1"),pos,rot)as GameObject;
			}
			 // DemoObjectL6 is the prefab whose child 2 is placed from the extra row below, so it
			 // needs at least three children.
			 if(PlayGameType.singlePlayGameTypeLevel == 7)
			{
				g = Instantiate(Resources.Load("T9_Prefabs/DemoObjectL6"),pos,rot)as GameObject;
			}
			 if(PlayGameType.singlePlayGameTypeLevel == 9)
			{
				g = Instantiate(Resources.Load("T9_Prefabs/DemoObjectL6"),pos,rot)as GameObject;
			}
			g.name ="DemoObject";
				g.transform.GetChild(0).position = pos;
				g.transform.GetChild(0).rotation = rot;
			// Child 1 row; only its position and rotation are used.
			index++;
			Debug.Log("index"+index);
			sx =float.Parse(csvFile [index] [0] [(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3 (sx, sy, sz);
			px = float.Parse(csvFile [index] [0] [(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile [index] [0] [(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			Debug.Log("vec"+pos);
			rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);	

				// Child 1 gets this row's world pose, not a pose relative to the root.
				g.transform.GetChild(1).position = pos;
				g.transform.GetChild(1).rotation = rot;
				// Only levels 7 and 9 read one more row, for child 2 of DemoObjectL6. The tables
				// for levels 1 and 5 must be one row shorter, or the rows after this point shift.
				if(PlayGameType.singlePlayGameTypeLevel == 7||PlayGameType.singlePlayGameTypeLevel == 9)
				{
			// Extra row for levels 7 and 9, for the third demo part.
			index++;
			Debug.Log("index"+index);
			sx =float.Parse(csvFile [index] [0] [(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3 (sx, sy, sz);
			px = float.Parse(csvFile [index] [0] [(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile [index] [0] [(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			Debug.Log("vec"+pos);
			rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);	

				// Child 2 gets this row's world pose; levels 7 and 9, the only ones that reach
				// here, both load DemoObjectL6.
				g.transform.GetChild(2).position = pos;
				g.transform.GetChild(2).rotation = rot;
				}
				// Start point setup, the same as in L2 but on pt1. This case builds no sack.
				g = GameObject.Find("player_pos");
				g2[0] = g.transform.GetChild(0).gameObject;
				g2[0].AddComponent<drawGizmo>();
				playertype pt1 = g.AddComponent<playertype>();
				pt1.position_features= new properties_play[2];
				try{Debug.Log("playertype"+pt1.position_features.Length);
				}
				catch(System.Exception e)
				{
					Debug.Log(e.StackTrace);
				}
				 i = 0;
				while (i <1) {
					
					pt1.position_features [i] = new properties_play ();
					Debug.Log("pt.pos "+pt1.position_features [i].positions);
					pt1.position_features [i].positions = g2[i].transform;
					pt1.position_features [i].positiontype= 3;//initial player position both for demo move and normal move
					++i;
				}
			break;
		// Builds no sack. After the demo camera it reads three demo object rows and four player
		// platform rows, ten fixed rows in all.
		case EnvironmentType.L4:
			gameLevelType = PlayGameType.singlePlayGameTypeLevel;
			g2 = new GameObject[2];
			index = 0;
			string[]data3 = {"T9L"+gameLevelType+"_positions"};
			csvFile = CsvData.ReadAndParseCSV (data3[0]);
			while (csvFile [index + 1] [0] [0] != "END") {
				Debug.Log("inside while loop");
				Init (null);
			}
			// Worked example: END at row 30 gives zoom 31, camera 32, demo camera 33, demo root
			// 34, demo children 1 and 2 at 35 and 36, and platform children 0 to 3 at 37 to 40.
			index = index + 2;	
			sx =float.Parse(csvFile [index] [0] [(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3 (sx, sy, sz);
			px = float.Parse(csvFile [index] [0] [(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile [index] [0] [(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);			
			  g = Instantiate(Resources.Load("1env/Common_Prefabs/zoom"),pos,rot)as GameObject;
			g.name ="zoom";
			zoom = g;
			g.transform.localScale = v;
			//camera
				index++;
			sx =float.Parse(csvFile [index] [0] [(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3 (sx, sy, sz);
			px = float.Parse(csvFile [index] [0] [(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile [index] [0] [(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);			
			  g = Instantiate(Resources.Load("1env/Common_Prefabs/Camera"),pos,rot)as GameObject;
			g.name ="Camera";
			g.transform.localScale = v;
			g.GetComponent<zoooomcamera>().assaultzoom = zoom.transform.GetChild(0);
			g.GetComponent<zoooomcamera>().sniperzoom = zoom.transform.GetChild(1);

			//democam
				index++;
				Debug.Log("index"+index);
			sx =float.Parse(csvFile [index] [0] [(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3 (sx, sy, sz);
			px = float.Parse(csvFile [index] [0] [(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile [index] [0] [(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			Debug.Log("vec"+pos);
			rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);			
			g = Instantiate(Resources.Load("1env/Common_Prefabs/DemoCam"),pos,rot)as GameObject;
			g.name ="DemoCam";
			g.GetComponent<Camera>().fieldOfView =float.Parse(csvFile [index] [0] [1], CultureInfo.InvariantCulture);
			g.transform.localScale = v;

				index++;
				Debug.Log("index"+index);
			sx =float.Parse(csvFile [index] [0] [(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3 (sx, sy, sz);
			px = float.Parse(csvFile [index] [0] [(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile [index] [0] [(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			Debug.Log("vec"+pos);
			rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);			
			if(PlayGameType.singlePlayGameTypeLevel == 6)
			{
				// Levels 6 and 8 both use DemoObjectL6 in this case, and it must have at least
				// three children for the child 2 step.
				g = Instantiate(Resources.Load("T9_Prefabs/DemoObjectL6"),pos,rot)as GameObject;
			}
			else if(PlayGameType.singlePlayGameTypeLevel == 8)
			{
				g = Instantiate(Resources.Load("T9_Prefabs/DemoObjectL6"),pos,rot)as GameObject;
			}
			// Renamed, and child 0 matched to the root pose, as in L2.
			g.name ="DemoObject";
				g.transform.GetChild(0).position = pos;
				g.transform.GetChild(0).rotation = rot;
			index++;
			Debug.Log("index"+index);
			sx =float.Parse(csvFile [index] [0] [(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3 (sx, sy, sz);
			px = float.Parse(csvFile [index] [0] [(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile [index] [0] [(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			Debug.Log("vec"+pos);
			rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);			
					g.transform.GetChild(1).position = pos;
					g.transform.GetChild(1).rotation = rot;

			// Child 2 row, read for every level in this case.
			index++;
			Debug.Log("index"+index);
			sx =float.Parse(csvFile [index] [0] [(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3 (sx, sy, sz);
			px = float.Parse(csvFile [index] [0] [(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile [index] [0] [(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			Debug.Log("vec"+pos);
			rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);			
			// World pose from this row for demo child 2.
			g.transform.GetChild(2).position = pos;
			g.transform.GetChild(2).rotation = rot;
			// Row for platform child 0. It is parsed before PlayerPlatform2 exists; pos and rot
			// hold until the Instantiate below because nothing in between reassigns them.
			index++;
			Debug.Log("index"+index);
			sx =float.Parse(csvFile [index] [0] [(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3 (sx, sy, sz);
			px = float.Parse(csvFile [index] [0] [(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile [index] [0] [(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			Debug.Log("vec"+pos);
			rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);			
			// Instantiated at the prefab's own pose. Only its four children are moved, each to the
			// world pose given by its own row.
			g = Instantiate(Resources.Load("T9_Prefabs/PlayerPlatform2"))as GameObject;
			// Renamed the same way as the other instances.
			g.name ="PlayerPlatform";
			// The platform root keeps the prefab pose; only child 0 takes this row's world pose.
			g.transform.GetChild(0).position = pos;
			g.transform.GetChild(0).rotation = rot;
			// Rows for platform children 1, 2 and 3 follow in that order, so PlayerPlatform2 must
			// have at least four children.
			index++;
			Debug.Log("index"+index);
			sx =float.Parse(csvFile [index] [0] [(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3 (sx, sy, sz);
			px = float.Parse(csvFile [index] [0] [(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile [index] [0] [(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			Debug.Log("vec"+pos);
			rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);			
			g.transform.GetChild(1).position = pos;
			g.transform.GetChild(1).rotation = rot;
					
			index++;
			Debug.Log("index"+index);
			sx =float.Parse(csvFile [index] [0] [(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3 (sx, sy, sz);
			px = float.Parse(csvFile [index] [0] [(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile [index] [0] [(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			Debug.Log("vec"+pos);
			rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);	
			g.transform.GetChild(2).position = pos;
			g.transform.GetChild(2).rotation = rot;
			// Last platform row, for child 3.
			index++;
			Debug.Log("index"+index);
			sx =float.Parse(csvFile [index] [0] [(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3 (sx, sy, sz);
			px = float.Parse(csvFile [index] [0] [(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile [index] [0] [(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			Debug.Log("vec"+pos);
			rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);	
			g.transform.GetChild(3).position = pos;
			g.transform.GetChild(3).rotation = rot;	
				// Start point setup as in L2, on pt2.
				g = GameObject.Find("player_pos");
				g2[0] = g.transform.GetChild(0).gameObject;
				g2[0].AddComponent<drawGizmo>();
				playertype pt2 = g.AddComponent<playertype>();
				pt2.position_features= new properties_play[2];
				try{Debug.Log("playertype"+pt2.position_features.Length);
				}
				catch(System.Exception e)
				{
					Debug.Log(e.StackTrace);
				}
				i = 0;
				while (i <1) {
					
					pt2.position_features [i] = new properties_play ();
					Debug.Log("pt.pos "+pt2.position_features [i].positions);
					pt2.position_features [i].positions = g2[i].transform;
					pt2.position_features [i].positiontype= 3;//initial player position both for demo move and normal move
					++i;
				}

			break;
		// Covers level 8 with DemoObjectL1 and level 10 with DemoObjectL6. Level 8 also appears in
		// L4 with DemoObjectL6, so for level 8 the environment type decides the prefab and how
		// many rows are read.
		case EnvironmentType.L5:
			gameLevelType = PlayGameType.singlePlayGameTypeLevel;
			g2 = new GameObject[2];
			index = 0;
			string[]data4 = {"T9L"+gameLevelType+"_positions"};
			csvFile = CsvData.ReadAndParseCSV (data4[0]);
			while (csvFile [index + 1] [0] [0] != "END") {
				Debug.Log("inside while loop");
				Init (null);
			}
			// Worked example: END at row 9 gives zoom 10, camera 11, demo camera 12, demo root 13,
			// child 1 at 14, last child at 15 and sack at 16.
			index = index + 2;	
			sx =float.Parse(csvFile [index] [0] [(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3 (sx, sy, sz);
			px = float.Parse(csvFile [index] [0] [(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile [index] [0] [(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);			
			  g = Instantiate(Resources.Load("1env/Common_Prefabs/zoom"),pos,rot)as GameObject;
			g.name ="zoom";
			zoom = g;
			g.transform.localScale = v;
			//camera
				index++;
			sx =float.Parse(csvFile [index] [0] [(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3 (sx, sy, sz);
			px = float.Parse(csvFile [index] [0] [(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile [index] [0] [(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);			
			  g = Instantiate(Resources.Load("1env/Common_Prefabs/Camera"),pos,rot)as GameObject;
			g.name ="Camera";
			g.transform.localScale = v;
			g.GetComponent<zoooomcamera>().assaultzoom = zoom.transform.GetChild(0);
			g.GetComponent<zoooomcamera>().sniperzoom = zoom.transform.GetChild(1);

			//democam
				index++;
				Debug.Log("index"+index);
			sx =float.Parse(csvFile [index] [0] [(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3 (sx, sy, sz);
			px = float.Parse(csvFile [index] [0] [(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile [index] [0] [(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			Debug.Log("vec"+pos);
			rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);			
			g = Instantiate(Resources.Load("1env/Common_Prefabs/DemoCam"),pos,rot)as GameObject;
			g.name ="DemoCam";
			g.GetComponent<Camera>().fieldOfView =float.Parse(csvFile [index] [0] [1], CultureInfo.InvariantCulture);
			g.transform.localScale = v;

				index++;
				Debug.Log("index"+index);
			sx =float.Parse(csvFile [index] [0] [(int)co.sc_x], CultureInfo.InvariantCulture);
			sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], CultureInfo.InvariantCulture);
			sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], CultureInfo.InvariantCulture);
			v = new Vector3 (sx, sy, sz);
			px = float.Parse(csvFile [index] [0] [(int)co.pos_x], CultureInfo.InvariantCulture);
			py = float.Parse(csvFile [index] [0] [(int)co.pos_y], CultureInfo.InvariantCulture);
			pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], CultureInfo.InvariantCulture);
			pos = new Vector3 (px, py, pz);
			Debug.Log("vec"+pos);
			rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], CultureInfo.InvariantCulture);
			ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], CultureInfo.InvariantCulture);
			rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], CultureInfo.InvariantCulture);
			rot = Quaternion.Euler(rx,ry,rz);			
			if(PlayGameType.singlePlayGameTypeLevel == 8)
			{
				g = Instantiate(Resources.Load("T9_Prefabs/DemoObjectL1"),pos,rot)as GameObject;
			}
			else if(PlayGameType.singlePlayGameTypeLevel == 10)
			{
				g = Instantiate(Resources.Load("T9_Prefabs/DemoObjectL6"),pos,rot)as GameObject;
			}
			g.name ="DemoObject";
				g.transform.GetChild(0).position = pos;
				g.transform.GetChild(0).rotation = rot;
					// Child 1 row of the demo object.
					index++;
					Debug.Log("index"+index);
					sx =float.Parse(csvFile [index] [0] [(int)co.sc_x], CultureInfo.InvariantCulture);
					sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], CultureInfo.InvariantCulture);
					sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], CultureInfo.InvariantCulture);
					v = new Vector3 (sx, sy, sz);
					px = float.Parse(csvFile [index] [0] [(int)co.pos_x], CultureInfo.InvariantCulture);
					py = float.Parse(csvFile [index] [0] [(int)co.pos_y], CultureInfo.InvariantCulture);
					pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], CultureInfo.InvariantCulture);
					pos = new Vector3 (px, py, pz);
					Debug.Log("vec"+pos);
					rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], CultureInfo.InvariantCulture);
					ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], CultureInfo.InvariantCulture);
					rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], CultureInfo.InvariantCulture);
					rot = Quaternion.Euler(rx,ry,rz);			

				g.transform.GetChild(1).position = pos;
				g.transform.GetChild(1).rotation = rot;
				// Row for the demo object's last child.
				index++;
				Debug.Log("index"+index);
				sx =float.Parse(csvFile [index] [0] [(int)co.sc_x], CultureInfo.InvariantCulture);
				sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], CultureInfo.InvariantCulture);
				sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3 (sx, sy, sz);
				px = float.Parse(csvFile [index] [0] [(int)co.pos_x], CultureInfo.InvariantCulture);
				py = float.Parse(csvFile [index] [0] [(int)co.pos_y], CultureInfo.InvariantCulture);
				pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3 (px, py, pz);
				Debug.Log("vec"+pos);
				rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler(rx,ry,rz);			
				// The last child is chosen by count. With three children this is child 2; with two
				// it is child 1 again, so this row's pose replaces the one just set from the
				// previous row.
				g.transform.GetChild(g.transform.childCount - 1).position = pos;
				g.transform.GetChild(g.transform.childCount - 1).rotation = rot;
				// Sack row, the seventh and last fixed row of this case.
				index++;
				Debug.Log("index"+index);
				sx =float.Parse(csvFile [index] [0] [(int)co.sc_x], CultureInfo.InvariantCulture);
				sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], CultureInfo.InvariantCulture);
				sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], CultureInfo.InvariantCulture);
				v = new Vector3 (sx, sy, sz);
				px = float.Parse(csvFile [index] [0] [(int)co.pos_x], CultureInfo.InvariantCulture);
				py = float.Parse(csvFile [index] [0] [(int)co.pos_y], CultureInfo.InvariantCulture);
				pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], CultureInfo.InvariantCulture);
				pos = new Vector3 (px, py, pz);
				Debug.Log("vec"+pos);
				rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], CultureInfo.InvariantCulture);
				ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], CultureInfo.InvariantCulture);
				rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], CultureInfo.InvariantCulture);
				rot = Quaternion.Euler(rx,ry,rz);		
				g = Instantiate(Resources.Load("T16_Prefabs/SackE2"),pos,rot)as GameObject;
				g.name ="Sack";
				// Start point setup as in L2, on pt3.
				g = GameObject.Find("player_pos");
				g2[0] = g.transform.GetChild(0).gameObject;
				g2[0].AddComponent<drawGizmo>();
				playertype pt3 = g.AddComponent<playertype>();
				pt3.position_features= new properties_play[2];
				try{Debug.Log("playertype"+pt3.position_features.Length);
				}
				catch(System.Exception e)
				{
					Debug.Log(e.StackTrace);
				}
				 i = 0;
				while (i <1) {
					
					pt3.position_features [i] = new properties_play ();
					Debug.Log("pt.pos "+pt3.position_features [i].positions);
					pt3.position_features [i].positions = g2[i].transform;
					pt3.position_features [i].positiontype= 3;//initial player position both for demo move and normal move
					++i;
				}
			break;
		// Any other environment type reads no table, builds nothing and adds no playertype.
		default :break;

		}
		

	}


	/// <summary>
	/// Unity calls this when the component or its GameObject is destroyed.
	/// </summary>
	void OnDestroy ()
	{
		
		// Drops the reference to the parsed table so it can be collected along with this
		// component.
		csvFile = null;
	}
	/// <summary>
	/// Builds one placeholder object from the current row, then every descendant listed under it,
	/// depth first. Rows are in pre-order: each row is followed directly by the subtrees of its
	/// children. Example: header at 0, then A (child 2), B (0), C (1), D (0), END. Init(null) reads
	/// A at 1, B at 2, C at 3 and D at 4 as C's child, and leaves index at 4.
	/// </summary>
	void Init (GameObject prev)
	{
		// Increments before reading, so the row at index 0 is never built; it serves as the
		// header.
		index++;
		// Logs every row number read, so an exception can be matched to the last row logged before
		// it.
		Debug.Log ("index value: "  + index);
		// co.name is 0, so this reads the first cell of the row, the same cell the END check in
		// Awake looks at.
		n = csvFile [index] [(int)co.name] [0];
		// Names need not be unique. Objects found later by name get the first match.
		GameObject g = new GameObject (n);
		Debug.Log ("current gameobject value: " + g);
		// The local g declared above hides the field g, so building the tree leaves Awake's g
		// untouched. prev is null only for the calls Awake makes, so those rows become roots.
		if (prev != null) {
			// The parent is set while the new object still sits at the origin with no rotation and
			// unit scale, and before the local values below. Unity's parent setter keeps the world
			// pose, so setting it after them would turn the row's values into world values.
			g.transform.parent = prev.transform;
		}
	
		// All nine numeric columns are parsed here too, so each tree row needs every one of them
		// filled.
		sx =float.Parse(csvFile [index] [0] [(int)co.sc_x], CultureInfo.InvariantCulture);
		sy = float.Parse(csvFile [index] [0] [(int)co.sc_y], CultureInfo.InvariantCulture);
		sz = float.Parse(csvFile [index] [0] [(int)co.sc_z], CultureInfo.InvariantCulture);
		px = float.Parse(csvFile [index] [0] [(int)co.pos_x], CultureInfo.InvariantCulture);
		py = float.Parse(csvFile [index] [0] [(int)co.pos_y], CultureInfo.InvariantCulture);
		pz = float.Parse(csvFile [index] [0] [(int)co.pos_z], CultureInfo.InvariantCulture);
		rx = float.Parse(csvFile [index] [0] [(int)co.rot_x], CultureInfo.InvariantCulture);
		ry = float.Parse(csvFile [index] [0] [(int)co.rot_y], CultureInfo.InvariantCulture);
		rz = float.Parse(csvFile [index] [0] [(int)co.rot_z], CultureInfo.InvariantCulture);

		// These are local values. For a child row they are relative to its parent. For a root row
		// they are world values, since a root has no parent.
		g.transform.localScale = new Vector3 (sx, sy, sz);
		g.transform.localPosition = new Vector3 (px, py, pz);
		// For a child this rotation is relative to its parent's rotation, so nested rows combine
		// their angles.
		g.transform.localRotation = Quaternion.Euler (rx, ry, rz);

		// The child count is parsed once, before the recursive calls move index, so this row still
		// consumes exactly as many subtrees as it names.
		for (int i = int.Parse (csvFile [index] [0] [(int)co.child]), n = 1; n <= i; n++) {
			// i and n in the loop header are loop locals that hide the fields, so each recursion
			// level keeps its own count. A child count of 0 makes no calls, and int.Parse throws
			// on a blank or non-integer cell. Example: a row with child count 2 makes two calls,
			// and each call may read many rows.
			Init (g); 
		}
	}





}
