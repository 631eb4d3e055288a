/// <summary>
/// Builds a level's scene objects at startup from a positions CSV chosen by the current environment
/// type and single-player level. Awake loads the table and lets the recursive Init turn the leading
/// rows into a tree of empty GameObjects, stopping at an END row. It then steps past END and reads
/// a fixed run of rows to place a zoom rig, a main camera wired to that rig, a demo camera, a demo
/// object with its children, and for some environments one more prefab. It ends by attaching gizmo
/// and player-position components under the object named player_pos. Awake and Init share the index
/// cursor and the scratch fields, so the rows must follow the exact order the code consumes them.
/// </summary>
public class EmptyObjectGeneratorT8 : UnityEngine.MonoBehaviour
{
    //Globals
    int index = 0;
    /// <summary>
    /// Name taken from the name cell of the row Init is reading. It becomes the name of the empty
    /// GameObject Init creates and is overwritten by the next row.
    /// </summary>
    private string n;
    /// <summary>
    /// Scratch scale (v) and position (pos) built from the row at index. Each block in Awake
    /// rebuilds them before use, so they only ever describe the most recent row read.
    /// </summary>
    UnityEngine.Vector3 v, pos;
    /// <summary>
    /// Scratch rotation made from the row's three Euler angles. Like pos, it is rebuilt for every
    /// row before it is applied.
    /// </summary>
    UnityEngine.Quaternion rot;
    /// <summary>
    /// Raw parsed floats for the current row: position, rotation and scale per axis. Init writes
    /// them too, so after a recursive call returns they hold the last descendant's values, not the
    /// caller's.
    /// </summary>
    float px, py, pz, sx, sy, sz, rx, ry, rz;
    //Globals
    int gameLevelType;
    /// <summary>
    /// g is the scratch reference to whichever object the current block made or found. zoom keeps
    /// the zoom rig reachable after g has been reused, because the main camera's zoom targets are
    /// taken from the rig's children in the next block.
    /// </summary>
    private UnityEngine.GameObject g, zoom,g1, g3;
    /// <summary>
    /// Holds the player position objects found under player_pos. Awake allocates two slots and
    /// assigns slot 0.
    /// </summary>
    private UnityEngine.GameObject[] g2;
    int demo;

    /// <summary>
    /// Parsed table from CsvData.ReadAndParseCSV, read as csvFile[row][0][column], so each row's
    /// cells sit in its first inner list. Row 0 is never read, because index starts at 0 and every
    /// read either advances index first or looks one row ahead.
    /// </summary>
    System.Collections.Generic.List<System.Collections.Generic.List<System.Collections.Generic.List<string>>> csvFile;

    /// <summary>
    /// Cell positions within a row. For example, the row Rock,1,2.5,0,-4,0,90,0,1,1,1 means the
    /// name Rock, one child row following it, position (2.5, 0, -4), rotation (0, 90, 0) in
    /// degrees, and scale (1, 1, 1). The code casts each member to int to index the cell list.
    /// </summary>
    private enum co
    {
        /// <summary>
        /// The explicit 0 makes the following members count up as 1 through 10, matching the cell
        /// order. Reordering the members changes which cell every parse reads.
        /// </summary>
        name = 0,
        /// <summary>
        /// In hierarchy rows this cell holds how many child rows follow. In the demo camera row,
        /// Awake parses the same cell as a float field of view.
        /// </summary>
        child,
        /// <summary>
        /// Cells 2 to 4 hold the x, y and z of the position.
        /// </summary>
        pos_x,
        pos_y,
        pos_z,
        /// <summary>
        /// Cells 5 to 7 hold Euler angles in degrees, which are passed to Quaternion.Euler.
        /// </summary>
        rot_x,
        rot_y,
        rot_z,
        /// <summary>
        /// Cells 8 to 10 hold the x, y and z of the scale.
        /// </summary>
        sc_x,
        sc_y,
        sc_z
    }

    /// <summary>
    /// Unity calls Awake once when the component loads, before any Start in the scene, so the
    /// objects built here already exist when other components start. The switch picks the block for
    /// PlayGameType.environmentType. Any other environment reaches default and builds nothing.
    /// </summary>
    void Awake()
    {
        // Create Empty GameObjects
        switch (PlayGameType.environmentType)
        {
            // After END, the grassland sequence is six rows in this order: zoom rig, main camera,
            // demo camera, demo object, the demo object's child 1, and a standalone sack.
            case EnvironmentType.T8GrassLand:

                // Used only to build the file name. The later prefab choice reads
                // PlayGameType.singlePlayGameTypeLevel directly again.
                gameLevelType = PlayGameType.singlePlayGameTypeLevel;
                // A fresh array is made each time a case runs; only slot 0 is assigned further
                // down.
                g2 = new UnityEngine.GameObject[2];
                // Starting at 0 means the loop's first look-ahead tests row 1 and the first Init
                // call reads row 1.
                index = 0;

                #region Level0Read
                // For level 3 this gives "T8L3_positions". All four environments use the same
                // pattern, so the level number alone selects the file.
                string file = "T8L" + gameLevelType + "_positions";
                // The whole table is loaded once here and kept in csvFile for Init and for the
                // blocks below.
                csvFile = CsvData.ReadAndParseCSV(file);

                // Looks one row ahead: while the first cell of the next row is not END, another
                // root subtree remains. Example: rows 1 to 5 form the tree and row 6 reads END.
                // After the roots are consumed index is 5, csvFile[6][0][0] is END, and the loop
                // stops. A table with no END row drives index past the last row and throws.
                while (csvFile[index + 1][0][0] != "END")
                {
                    // Logged once per root subtree, not once per row.
                    UnityEngine.Debug.Log("inside while loop");
                    // Passing null makes this row a scene root. Init then consumes the row and all
                    // of its descendants and leaves index on the last row it read.
                    Init(null);
                }

                #endregion Level0

                #region ZoomCameraL1
                // Skips the END row. With END at row 6 and index at 5, index becomes 7, which is
                // the zoom rig's row.
                index = index + 2;

                //local scale of camera
                sx = float.Parse(csvFile[index][0][(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);
                // Floats are parsed with the invariant culture, so cells must use '.' as the
                // decimal point; "0.5" reads as 0.5 whatever the device locale. An empty or
                // non-numeric cell throws FormatException and halts the rest of Awake.
                sy = float.Parse(csvFile[index][0][(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);
                sz = float.Parse(csvFile[index][0][(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);

                // The scale cells become v here but are applied only after the object exists,
                // because Instantiate takes just a position and a rotation.
                v = new UnityEngine.Vector3(sx, sy, sz);

                //local pos of camera
                px = float.Parse(csvFile[index][0][(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
                py = float.Parse(csvFile[index][0][(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
                pz = float.Parse(csvFile[index][0][(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);

                // Instantiate with a position and no parent treats pos as a world position, so for
                // this root object the local values are also world values.
                pos = new UnityEngine.Vector3(px, py, pz);

                //local Rot of camera
                rx = float.Parse(csvFile[index][0][(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
                ry = float.Parse(csvFile[index][0][(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
                rz = float.Parse(csvFile[index][0][(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);

                // Quaternion.Euler applies z, then x, then y, in degrees. For example, cells
                // 0,90,0 turn the object a quarter turn about the up axis.
                rot = UnityEngine.Quaternion.Euler(rx, ry, rz);

                // Create zoom
                g = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("1env/Common_Prefabs/zoom"), pos, rot) as UnityEngine.GameObject;
                // Instantiate names the copy with a "(Clone)" suffix; renaming gives it the plain
                // name zoom in the hierarchy.
                g.name = "zoom";

                // Kept after g is reused in the next block, because the main camera reads zoom's
                // first two children.
                zoom = g;

                // The row's scale is set after creation. As a root object, its local scale is also
                // its world scale.
                g.transform.localScale = v;
                #endregion ZoomCameraL0

                #region CameraL1
                // The main camera's row comes directly after the zoom row.
                index++;
                //local scale of camera
                sx = float.Parse(csvFile[index][0][(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);
                sy = float.Parse(csvFile[index][0][(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);
                sz = float.Parse(csvFile[index][0][(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);

                v = new UnityEngine.Vector3(sx, sy, sz);

                //local pos of camera
                px = float.Parse(csvFile[index][0][(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
                py = float.Parse(csvFile[index][0][(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
                pz = float.Parse(csvFile[index][0][(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);

                pos = new UnityEngine.Vector3(px, py, pz);

                //local Rot of camera
                rx = float.Parse(csvFile[index][0][(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
                ry = float.Parse(csvFile[index][0][(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
                rz = float.Parse(csvFile[index][0][(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);

                rot = UnityEngine.Quaternion.Euler(rx, ry, rz);

                // Create Game Object
                g = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("1env/Common_Prefabs/Camera"), pos, rot) as UnityEngine.GameObject;
                // Follows the same naming as the zoom rig, so the clone is called Camera rather
                // than Camera(Clone).
                g.name = "Camera";
                // Position and rotation were already passed to Instantiate, so only the scale
                // remains to apply.
                g.transform.localScale = v;

                // Wires the camera's zoooomcamera component to the zoom rig: child 0 becomes
                // assaultzoom and child 1 becomes sniperzoom. This is why the zoom block must run
                // first. The zoom prefab needs at least two children or GetChild throws. If the
                // camera prefab has no zoooomcamera, GetComponent returns null and this line
                // throws.
                g.GetComponent<zoooomcamera>().assaultzoom = zoom.transform.GetChild(0);
                g.GetComponent<zoooomcamera>().sniperzoom = zoom.transform.GetChild(1);
                #endregion CameraL0

                #region DemoCameraL1
                // The demo camera's row follows the main camera's.
                index++;
                // Logs the row number about to be parsed, so a failing cell can be matched to its
                // row in the file.
                UnityEngine.Debug.Log("index" + index);

                //local scale of camera
                sx = float.Parse(csvFile[index][0][(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);
                sy = float.Parse(csvFile[index][0][(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);
                sz = float.Parse(csvFile[index][0][(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);

                v = new UnityEngine.Vector3(sx, sy, sz);

                //local pos of camera
                px = float.Parse(csvFile[index][0][(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
                py = float.Parse(csvFile[index][0][(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
                pz = float.Parse(csvFile[index][0][(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);

                pos = new UnityEngine.Vector3(px, py, pz);

                // Logs the parsed position before the rotation cells are read.
                UnityEngine.Debug.Log("vec" + pos);
                //local Rot of camera
                rx = float.Parse(csvFile[index][0][(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
                ry = float.Parse(csvFile[index][0][(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
                rz = float.Parse(csvFile[index][0][(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);

                rot = UnityEngine.Quaternion.Euler(rx, ry, rz);

                // Create Game Object
                g = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("1env/Common_Prefabs/DemoCam"), pos, rot) as UnityEngine.GameObject;
                // The clone is named DemoCam.
                g.name = "DemoCam";

                // The child-count cell of this row is read as a float and set as the camera's
                // vertical field of view in degrees; a cell of 40 gives a 40-degree view. The
                // prefab needs a Camera component or this line throws.
                g.GetComponent<UnityEngine.Camera>().fieldOfView = float.Parse(csvFile[index][0][(int)co.child], System.Globalization.CultureInfo.InvariantCulture);

                g.transform.localScale = v;
                #endregion DemoCameraL1

                #region DemoObjectL1
                // The demo object's root pose comes from the next row.
                index++;
                UnityEngine.Debug.Log("index" + index);
                //local scale
                sx = float.Parse(csvFile[index][0][(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);
                sy = float.Parse(csvFile[index][0][(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);
                sz = float.Parse(csvFile[index][0][(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);

                v = new UnityEngine.Vector3(sx, sy, sz);

                //local pos
                px = float.Parse(csvFile[index][0][(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
                py = float.Parse(csvFile[index][0][(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
                pz = float.Parse(csvFile[index][0][(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);

                pos = new UnityEngine.Vector3(px, py, pz);

                UnityEngine.Debug.Log("vec" + pos);
                //local Rot
                rx = float.Parse(csvFile[index][0][(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
                ry = float.Parse(csvFile[index][0][(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
                rz = float.Parse(csvFile[index][0][(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);

                rot = UnityEngine.Quaternion.Euler(rx, ry, rz);
                // Levels 2 through 5 each load the same T8_Prefabs/DemoObjectL1 prefab at this
                // row's pose. The branch tests the level afresh through PlayGameType rather than
                // through gameLevelType.
                if(PlayGameType.singlePlayGameTypeLevel == 2)
                {
                    g = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("T8_Prefabs/DemoObjectL1"), pos, rot) as UnityEngine.GameObject;
                }
                else if(PlayGameType.singlePlayGameTypeLevel == 3)
                {
                    g = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("T8_Prefabs/DemoObjectL1"), pos, rot) as UnityEngine.GameObject;
                }
                else if (PlayGameType.singlePlayGameTypeLevel == 4)
                {
                    g = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("T8_Prefabs/DemoObjectL1"), pos, rot) as UnityEngine.GameObject;
                }
                else if (PlayGameType.singlePlayGameTypeLevel == 5)
                {
                    g = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("T8_Prefabs/DemoObjectL1"), pos, rot) as UnityEngine.GameObject;
                }

                // The clone is named DemoObject.
                g.name = "DemoObject";
                
                // Child 0 gets the same pose as the root. It is written through position and
                // rotation, which are world space, unlike the local values Init uses.
                g.transform.GetChild(0).position = pos;
                g.transform.GetChild(0).rotation = rot;
                #endregion DemoObjectL1
                

                #region Child1DemoL1
                // The next row belongs to the demo object's child 1.
                index++;
                UnityEngine.Debug.Log("index" + index);
                //local scale of child1
                sx = float.Parse(csvFile[index][0][(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);
                sy = float.Parse(csvFile[index][0][(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);
                sz = float.Parse(csvFile[index][0][(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);

                v = new UnityEngine.Vector3(sx, sy, sz);

                //local pos
                px = float.Parse(csvFile[index][0][(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
                py = float.Parse(csvFile[index][0][(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
                pz = float.Parse(csvFile[index][0][(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);

                pos = new UnityEngine.Vector3(px, py, pz);

                UnityEngine.Debug.Log("vec" + pos);
                //local Rot
                rx = float.Parse(csvFile[index][0][(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
                ry = float.Parse(csvFile[index][0][(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
                rz = float.Parse(csvFile[index][0][(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);

                // This block creates nothing new, so g is still the demo object and the pose lands
                // on its second child. The prefab must have at least two children.
                rot = UnityEngine.Quaternion.Euler(rx, ry, rz);

                // Sack1;
                g.transform.GetChild(1).position = pos;
                g.transform.GetChild(1).rotation = rot;
                
                #endregion Child1DemoL1

                #region AdhocL1

                // The next row places a standalone sack object.
                index++;
                UnityEngine.Debug.Log("index" + index);
                //local scale
                sx = float.Parse(csvFile[index][0][(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);
                sy = float.Parse(csvFile[index][0][(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);
                sz = float.Parse(csvFile[index][0][(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);

                v = new UnityEngine.Vector3(sx, sy, sz);

                //local pos
                px = float.Parse(csvFile[index][0][(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
                py = float.Parse(csvFile[index][0][(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
                pz = float.Parse(csvFile[index][0][(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);

                pos = new UnityEngine.Vector3(px, py, pz);

                UnityEngine.Debug.Log("vec" + pos);
                //local Rot
                rx = float.Parse(csvFile[index][0][(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
                ry = float.Parse(csvFile[index][0][(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
                rz = float.Parse(csvFile[index][0][(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);

                rot = UnityEngine.Quaternion.Euler(rx, ry, rz);

                // Create Game Object
                g = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("T16_Prefabs/SackE2"), pos, rot) as UnityEngine.GameObject;
                // The sack prefab is loaded from T16_Prefabs, outside the T8 folder, at this row's
                // pose.
                g.name = "Sack";

                g.transform.position = pos;
                g.transform.rotation = rot;
                #endregion AdhocL1

                #region PlayerPosEnumL1
                // GameObject.Find returns an active object named player_pos from anywhere in the
                // scene; this can be one that Init created from a name cell. If none exists, Find
                // returns null and the next line throws.
                g = UnityEngine.GameObject.Find("player_pos");
                // Its first child becomes g2[0], which is used below as the slot's position
                // transform. player_pos needs at least one child.
                g2[0] = g.transform.GetChild(0).gameObject;
                
                // The drawGizmo component is added to that child, not to player_pos.
                g2[0].AddComponent<drawGizmo>();
                // The playertype component goes on player_pos itself.
                playertype pt = g.AddComponent<playertype>();
                // Two slots are allocated here; the loop below assigns slot 0.
                pt.position_features = new properties_play[2];
                // Logs the array length, which is 2 here. The try logs the stack trace of any
                // exception instead of letting it end Awake.
                try
                {
                    UnityEngine.Debug.Log("playertype" + pt.position_features.Length);
                }
                catch (System.Exception e)
                {
                    UnityEngine.Debug.Log(e.StackTrace);
                }
                // A bound of 1 runs the body once, for i = 0.
                for (int i = 0; i < 1; i++)
                {
                    // Each slot needs its own properties_play object before its fields can be set.
                    pt.position_features[i] = new properties_play();
                    // Logs the positions field as it stands just after construction, before the
                    // assignment below.
                    UnityEngine.Debug.Log("pt.pos " + pt.position_features[i].positions);
                    // Links the slot to the child transform found under player_pos.
                    pt.position_features[i].positions = g2[i].transform;
                    // Every environment stores the same type code 3 in this slot.
                    pt.position_features[i].positiontype = 3;
                }
                #endregion PlayerPosEnumL1
                // Ends the grassland case. The other cases repeat these steps with their own row
                // sequences.
                break;

            // After END, the desert sequence is five rows: zoom rig, main camera, demo camera,
            // demo object and its child 1. No extra prefab row follows.
            case EnvironmentType.T8Desert:

                gameLevelType = PlayGameType.singlePlayGameTypeLevel;
                g2 = new UnityEngine.GameObject[2];
                // Reset so this case reads its file from row 1, whatever earlier runs left in
                // index.
                index = 0;

                #region Level0Read
                // Uses the same pattern as the other environments; level 4, for example, reads
                // "T8L4_positions".
                string file3 = "T8L" + gameLevelType + "_positions";
                csvFile = CsvData.ReadAndParseCSV(file3);

                // The same END look-ahead as in grassland. Each Init call leaves index on the last
                // tree row it read.
                while (csvFile[index + 1][0][0] != "END")
                {
                    UnityEngine.Debug.Log("inside while loop");
                    Init(null);
                }

                #endregion Level0

                #region ZoomCameraL4
                // Moves from the last tree row, over END, to the zoom row.
                index = index + 2;

                //local scale of camera
                sx = float.Parse(csvFile[index][0][(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);
                sy = float.Parse(csvFile[index][0][(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);
                sz = float.Parse(csvFile[index][0][(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);

                v = new UnityEngine.Vector3(sx, sy, sz);

                //local pos of camera
                px = float.Parse(csvFile[index][0][(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
                py = float.Parse(csvFile[index][0][(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
                pz = float.Parse(csvFile[index][0][(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);

                pos = new UnityEngine.Vector3(px, py, pz);

                //local Rot of camera
                rx = float.Parse(csvFile[index][0][(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
                ry = float.Parse(csvFile[index][0][(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
                rz = float.Parse(csvFile[index][0][(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);

                rot = UnityEngine.Quaternion.Euler(rx, ry, rz);

                // Create zoom
                g = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("1env/Common_Prefabs/zoom"), pos, rot) as UnityEngine.GameObject;
                g.name = "zoom";

                // Must be set before the camera block runs, because that block reads zoom's
                // children.
                zoom = g;

                g.transform.localScale = v;
                #endregion ZoomCameraL4

                #region CameraL4
                // The camera row sits directly after the zoom row.
                index++;
                //local scale of camera
                sx = float.Parse(csvFile[index][0][(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);
                sy = float.Parse(csvFile[index][0][(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);
                sz = float.Parse(csvFile[index][0][(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);

                v = new UnityEngine.Vector3(sx, sy, sz);

                //local pos of camera
                px = float.Parse(csvFile[index][0][(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
                py = float.Parse(csvFile[index][0][(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
                pz = float.Parse(csvFile[index][0][(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);

                pos = new UnityEngine.Vector3(px, py, pz);

                //local Rot of camera
                rx = float.Parse(csvFile[index][0][(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
                ry = float.Parse(csvFile[index][0][(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
                rz = float.Parse(csvFile[index][0][(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);

                rot = UnityEngine.Quaternion.Euler(rx, ry, rz);

                // Create Game Object
                g = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("1env/Common_Prefabs/Camera"), pos, rot) as UnityEngine.GameObject;
                g.name = "Camera";
                g.transform.localScale = v;

                // The zoom rig's first two children feed the camera's two zoom targets here as
                // well.
                g.GetComponent<zoooomcamera>().assaultzoom = zoom.transform.GetChild(0);
                g.GetComponent<zoooomcamera>().sniperzoom = zoom.transform.GetChild(1);
                #endregion CameraL4

                #region DemoCameraL4
                // The demo camera's row.
                index++;
                UnityEngine.Debug.Log("index" + index);

                //local scale of camera
                sx = float.Parse(csvFile[index][0][(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);
                sy = float.Parse(csvFile[index][0][(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);
                sz = float.Parse(csvFile[index][0][(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);

                v = new UnityEngine.Vector3(sx, sy, sz);

                //local pos of camera
                px = float.Parse(csvFile[index][0][(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
                py = float.Parse(csvFile[index][0][(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
                pz = float.Parse(csvFile[index][0][(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);

                pos = new UnityEngine.Vector3(px, py, pz);

                UnityEngine.Debug.Log("vec" + pos);
                //local Rot of camera
                rx = float.Parse(csvFile[index][0][(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
                ry = float.Parse(csvFile[index][0][(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
                rz = float.Parse(csvFile[index][0][(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);

                rot = UnityEngine.Quaternion.Euler(rx, ry, rz);

                // Create Game Object
                g = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("1env/Common_Prefabs/DemoCam"), pos, rot) as UnityEngine.GameObject;
                g.name = "DemoCam";

                // The field of view again comes from the child-count cell.
                g.GetComponent<UnityEngine.Camera>().fieldOfView = float.Parse(csvFile[index][0][(int)co.child], System.Globalization.CultureInfo.InvariantCulture);

                g.transform.localScale = v;
                #endregion DemoCameraL4

                #region DemoObjectL4
                // The demo object's row.
                index++;
                UnityEngine.Debug.Log("index" + index);
                //local scale
                sx = float.Parse(csvFile[index][0][(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);
                sy = float.Parse(csvFile[index][0][(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);
                sz = float.Parse(csvFile[index][0][(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);

                v = new UnityEngine.Vector3(sx, sy, sz);

                //local pos
                px = float.Parse(csvFile[index][0][(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
                py = float.Parse(csvFile[index][0][(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
                pz = float.Parse(csvFile[index][0][(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);

                pos = new UnityEngine.Vector3(px, py, pz);

                UnityEngine.Debug.Log("vec" + pos);
                //local Rot
                rx = float.Parse(csvFile[index][0][(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
                ry = float.Parse(csvFile[index][0][(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
                rz = float.Parse(csvFile[index][0][(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);

                rot = UnityEngine.Quaternion.Euler(rx, ry, rz);

                // There is no level check in this case, so every desert level uses DemoObjectL1.
                g = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("T8_Prefabs/DemoObjectL1"), pos, rot) as UnityEngine.GameObject;
                g.name = "DemoObject";

                // The root and child 0 share this row's world pose.
                g.transform.GetChild(0).position = pos;
                g.transform.GetChild(0).rotation = rot;
                #endregion DemoObjectL4

                #region Child1DemoL4
                // Child 1's row is the last one this case reads before the player_pos setup.
                index++;
                UnityEngine.Debug.Log("index" + index);
                //local scale of child1
                sx = float.Parse(csvFile[index][0][(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);
                sy = float.Parse(csvFile[index][0][(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);
                sz = float.Parse(csvFile[index][0][(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);

                v = new UnityEngine.Vector3(sx, sy, sz);

                //local pos
                px = float.Parse(csvFile[index][0][(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
                py = float.Parse(csvFile[index][0][(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
                pz = float.Parse(csvFile[index][0][(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);

                pos = new UnityEngine.Vector3(px, py, pz);

                UnityEngine.Debug.Log("vec" + pos);
                //local Rot
                rx = float.Parse(csvFile[index][0][(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
                ry = float.Parse(csvFile[index][0][(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
                rz = float.Parse(csvFile[index][0][(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);

                rot = UnityEngine.Quaternion.Euler(rx, ry, rz);

                // g still refers to the demo object, so this row's pose targets its second child.
                g.transform.GetChild(1).position = pos;
                g.transform.GetChild(1).rotation = rot;

                #endregion Child1DemoL4

                #region PlayerPosEnumL4
                // The same player_pos setup as in the other environments, with pt3 holding the
                // component.
                g = UnityEngine.GameObject.Find("player_pos");
                g2[0] = g.transform.GetChild(0).gameObject;
                g2[0].AddComponent<drawGizmo>();
                playertype pt3 = g.AddComponent<playertype>();
                pt3.position_features = new properties_play[2];
                try
                {
                    UnityEngine.Debug.Log("playertype" + pt3.position_features.Length);
                }
                catch (System.Exception e)
                {
                    UnityEngine.Debug.Log(e.StackTrace);
                }
                // One pass, which fills slot 0.
                for (int i = 0; i < 1; i++)
                {
                    pt3.position_features[i] = new properties_play();
                    UnityEngine.Debug.Log("pt.pos " + pt3.position_features[i].positions);
                    pt3.position_features[i].positions = g2[i].transform;
                    pt3.position_features[i].positiontype = 3;
                }
                #endregion PlayerPosEnumL4

                // Ends the desert case.
                break;

            // After END, the ocean sequence is ten rows: zoom rig, main camera, demo camera, demo
            // object, its children 1 and 2, then four rows for the player platform's children 0 to
            // 3.
            case EnvironmentType.T8Ocean:

                gameLevelType = PlayGameType.singlePlayGameTypeLevel;
                g2 = new UnityEngine.GameObject[2];
                // Reset so the first look-ahead checks row 1 of this file.
                index = 0;

                #region Level0Read
                // Level 6, for example, reads "T8L6_positions".
                string file1 = "T8L" + gameLevelType + "_positions";
                csvFile = CsvData.ReadAndParseCSV(file1);

                // Stops once the next row's first cell is END.
                while (csvFile[index + 1][0][0] != "END")
                {
                    UnityEngine.Debug.Log("inside while loop");
                    Init(null);
                }

                #endregion Level0

                #region ZoomCameraL2
                // Skips END and lands on the zoom row.
                index = index + 2;

                //local scale of camera
                sx = float.Parse(csvFile[index][0][(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);
                sy = float.Parse(csvFile[index][0][(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);
                sz = float.Parse(csvFile[index][0][(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);

                v = new UnityEngine.Vector3(sx, sy, sz);

                //local pos of camera
                px = float.Parse(csvFile[index][0][(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
                py = float.Parse(csvFile[index][0][(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
                pz = float.Parse(csvFile[index][0][(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);

                pos = new UnityEngine.Vector3(px, py, pz);

                //local Rot of camera
                rx = float.Parse(csvFile[index][0][(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
                ry = float.Parse(csvFile[index][0][(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
                rz = float.Parse(csvFile[index][0][(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);

                rot = UnityEngine.Quaternion.Euler(rx, ry, rz);

                // Create zoom
                g = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("1env/Common_Prefabs/zoom"), pos, rot) as UnityEngine.GameObject;
                g.name = "zoom";

                // Holds the rig for the camera wiring two blocks on.
                zoom = g;

                g.transform.localScale = v;
                #endregion ZoomCameraL0

                #region CameraL2
                // The main camera's row.
                index++;
                //local scale of camera
                sx = float.Parse(csvFile[index][0][(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);
                sy = float.Parse(csvFile[index][0][(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);
                sz = float.Parse(csvFile[index][0][(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);

                v = new UnityEngine.Vector3(sx, sy, sz);

                //local pos of camera
                px = float.Parse(csvFile[index][0][(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
                py = float.Parse(csvFile[index][0][(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
                pz = float.Parse(csvFile[index][0][(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);

                pos = new UnityEngine.Vector3(px, py, pz);

                //local Rot of camera
                rx = float.Parse(csvFile[index][0][(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
                ry = float.Parse(csvFile[index][0][(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
                rz = float.Parse(csvFile[index][0][(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);

                rot = UnityEngine.Quaternion.Euler(rx, ry, rz);

                // Create Game Object
                g = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("1env/Common_Prefabs/Camera"), pos, rot) as UnityEngine.GameObject;
                g.name = "Camera";
                g.transform.localScale = v;

                // Child 0 of the rig becomes the assault zoom and child 1 the sniper zoom.
                g.GetComponent<zoooomcamera>().assaultzoom = zoom.transform.GetChild(0);
                g.GetComponent<zoooomcamera>().sniperzoom = zoom.transform.GetChild(1);
                #endregion CameraL0

                #region DemoCameraL2
                // The demo camera's row.
                index++;
                UnityEngine.Debug.Log("index" + index);

                //local scale of camera
                sx = float.Parse(csvFile[index][0][(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);
                sy = float.Parse(csvFile[index][0][(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);
                sz = float.Parse(csvFile[index][0][(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);

                v = new UnityEngine.Vector3(sx, sy, sz);

                //local pos of camera
                px = float.Parse(csvFile[index][0][(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
                py = float.Parse(csvFile[index][0][(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
                pz = float.Parse(csvFile[index][0][(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);

                pos = new UnityEngine.Vector3(px, py, pz);

                UnityEngine.Debug.Log("vec" + pos);
                //local Rot of camera
                rx = float.Parse(csvFile[index][0][(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
                ry = float.Parse(csvFile[index][0][(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
                rz = float.Parse(csvFile[index][0][(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);

                rot = UnityEngine.Quaternion.Euler(rx, ry, rz);

                // Create Game Object
                g = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("1env/Common_Prefabs/DemoCam"), pos, rot) as UnityEngine.GameObject;
                g.name = "DemoCam";

                // The child-count cell is used as the field of view.
                g.GetComponent<UnityEngine.Camera>().fieldOfView = float.Parse(csvFile[index][0][(int)co.child], System.Globalization.CultureInfo.InvariantCulture);

                g.transform.localScale = v;
                #endregion DemoCameraL2

                #region DemoObjectL2
                // The demo object's root row.
                index++;
                UnityEngine.Debug.Log("index" + index);
                //local scale
                sx = float.Parse(csvFile[index][0][(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);
                sy = float.Parse(csvFile[index][0][(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);
                sz = float.Parse(csvFile[index][0][(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);

                v = new UnityEngine.Vector3(sx, sy, sz);

                //local pos
                px = float.Parse(csvFile[index][0][(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
                py = float.Parse(csvFile[index][0][(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
                pz = float.Parse(csvFile[index][0][(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);

                pos = new UnityEngine.Vector3(px, py, pz);

                UnityEngine.Debug.Log("vec" + pos);
                //local Rot
                rx = float.Parse(csvFile[index][0][(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
                ry = float.Parse(csvFile[index][0][(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
                rz = float.Parse(csvFile[index][0][(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);

                rot = UnityEngine.Quaternion.Euler(rx, ry, rz);
                // Levels 6, 7, 9 and 5 each load DemoObjectL6. Level 5 also appears in the
                // grassland case, so which prefab level 5 gets depends on the environment.
                if (PlayGameType.singlePlayGameTypeLevel == 6)
                {
                    g = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("T8_Prefabs/DemoObjectL6"), pos, rot) as UnityEngine.GameObject;
                }
                else if (PlayGameType.singlePlayGameTypeLevel == 7)
                {
                    g = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("T8_Prefabs/DemoObjectL6"), pos, rot) as UnityEngine.GameObject;
                }
                else if (PlayGameType.singlePlayGameTypeLevel == 9)
                {
                    g = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("T8_Prefabs/DemoObjectL6"), pos, rot) as UnityEngine.GameObject;
                }
                else if (PlayGameType.singlePlayGameTypeLevel == 5)
                {
                    g = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("T8_Prefabs/DemoObjectL6"), pos, rot) as UnityEngine.GameObject;
                }
                g.name = "DemoObject";

                // Child 0 is placed at the root's own world pose.
                g.transform.GetChild(0).position = pos;
                g.transform.GetChild(0).rotation = rot;
                #endregion DemoObjectL2


                #region Child1DemoL2
                // The demo object's child 1 row.
                index++;
                UnityEngine.Debug.Log("index" + index);
                //local scale of child1
                sx = float.Parse(csvFile[index][0][(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);
                sy = float.Parse(csvFile[index][0][(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);
                sz = float.Parse(csvFile[index][0][(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);

                v = new UnityEngine.Vector3(sx, sy, sz);
                
                //local pos
                px = float.Parse(csvFile[index][0][(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
                py = float.Parse(csvFile[index][0][(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
                pz = float.Parse(csvFile[index][0][(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);

                pos = new UnityEngine.Vector3(px, py, pz);

                UnityEngine.Debug.Log("vec" + pos);
                //local Rot
                rx = float.Parse(csvFile[index][0][(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
                ry = float.Parse(csvFile[index][0][(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
                rz = float.Parse(csvFile[index][0][(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);

                // g is still the demo object, so this pose goes to its second child.
                rot = UnityEngine.Quaternion.Euler(rx, ry, rz);

                // Sack1;
                g.transform.GetChild(1).position = pos;
                g.transform.GetChild(1).rotation = rot;

                #endregion Child1DemoL2

                #region Child2DemoL2
                // Child 2's row; the DemoObjectL6 prefab needs at least three children.
                index++;
                UnityEngine.Debug.Log("index" + index);
                //local scale of child2
                sx = float.Parse(csvFile[index][0][(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);
                sy = float.Parse(csvFile[index][0][(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);
                sz = float.Parse(csvFile[index][0][(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);

                v = new UnityEngine.Vector3(sx, sy, sz);
                
                //local pos
                px = float.Parse(csvFile[index][0][(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
                py = float.Parse(csvFile[index][0][(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
                pz = float.Parse(csvFile[index][0][(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);

                pos = new UnityEngine.Vector3(px, py, pz);

                UnityEngine.Debug.Log("vec" + pos);
                //local Rot
                rx = float.Parse(csvFile[index][0][(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
                ry = float.Parse(csvFile[index][0][(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
                rz = float.Parse(csvFile[index][0][(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);

                // Applied to the third child of the demo object.
                rot = UnityEngine.Quaternion.Euler(rx, ry, rz);

                // Sack2
                g.transform.GetChild(2).position = pos;
                g.transform.GetChild(2).rotation = rot;

                #endregion Child2DemoL2

                #region AdhocL2

                // The first platform row.
                index++;
                UnityEngine.Debug.Log("index" + index);

                //local scale
                sx = float.Parse(csvFile[index][0][(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);
                sy = float.Parse(csvFile[index][0][(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);
                sz = float.Parse(csvFile[index][0][(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);

                v = new UnityEngine.Vector3(sx, sy, sz);

                //local pos
                px = float.Parse(csvFile[index][0][(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
                py = float.Parse(csvFile[index][0][(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
                pz = float.Parse(csvFile[index][0][(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);

                pos = new UnityEngine.Vector3(px, py, pz);

                UnityEngine.Debug.Log("vec" + pos);
                //local Rot
                rx = float.Parse(csvFile[index][0][(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
                ry = float.Parse(csvFile[index][0][(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
                rz = float.Parse(csvFile[index][0][(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);

                rot = UnityEngine.Quaternion.Euler(rx, ry, rz);

                // Create Game Object
                g = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("T9_Prefabs/PlayerPlatform2")) as UnityEngine.GameObject;
                // The platform is instantiated without a pose, so it keeps the prefab's own
                // position and rotation. This row's pose goes to child 0 instead of to the root.
                g.name = "PlayerPlatform";

                // position and rotation are world space, so child 0 lands at this row's pose
                // whatever the root's transform is.
                g.transform.GetChild(0).position = pos;
                g.transform.GetChild(0).rotation = rot;
                #endregion AdhocL2

                #region Child1AdhocL2

                // The platform's child 1 row.
                index++;
                UnityEngine.Debug.Log("index" + index);
                //local scale of child1
                sx = float.Parse(csvFile[index][0][(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);
                sy = float.Parse(csvFile[index][0][(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);
                sz = float.Parse(csvFile[index][0][(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);

                v = new UnityEngine.Vector3(sx, sy, sz);

                //local pos
                px = float.Parse(csvFile[index][0][(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
                py = float.Parse(csvFile[index][0][(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
                pz = float.Parse(csvFile[index][0][(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);

                pos = new UnityEngine.Vector3(px, py, pz);

                UnityEngine.Debug.Log("vec" + pos);
                //local Rot
                rx = float.Parse(csvFile[index][0][(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
                ry = float.Parse(csvFile[index][0][(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
                rz = float.Parse(csvFile[index][0][(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);

                rot = UnityEngine.Quaternion.Euler(rx, ry, rz);

                // g is now the platform, so this row and the next two move its children 1 to 3.
                g.transform.GetChild(1).position = pos;
                g.transform.GetChild(1).rotation = rot;
                #endregion Child1AdhocL2


                #region Child2AdhocL2

                // The platform's child 2 row.
                index++;
                UnityEngine.Debug.Log("index" + index);
                //local scale of child2
                sx = float.Parse(csvFile[index][0][(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);
                sy = float.Parse(csvFile[index][0][(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);
                sz = float.Parse(csvFile[index][0][(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);

                v = new UnityEngine.Vector3(sx, sy, sz);

                //local pos
                px = float.Parse(csvFile[index][0][(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
                py = float.Parse(csvFile[index][0][(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
                pz = float.Parse(csvFile[index][0][(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);

                pos = new UnityEngine.Vector3(px, py, pz);

                UnityEngine.Debug.Log("vec" + pos);
                //local Rot
                rx = float.Parse(csvFile[index][0][(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
                ry = float.Parse(csvFile[index][0][(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
                rz = float.Parse(csvFile[index][0][(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);

                rot = UnityEngine.Quaternion.Euler(rx, ry, rz);

                g.transform.GetChild(2).position = pos;
                g.transform.GetChild(2).rotation = rot;
                #endregion Child1AdhocL2

                #region CubeAdhocL2

                // The cube row is the last in this case's sequence. The platform prefab needs at
                // least four children.
                index++;
                UnityEngine.Debug.Log("index" + index);
                //local scale
                sx = float.Parse(csvFile[index][0][(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);
                sy = float.Parse(csvFile[index][0][(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);
                sz = float.Parse(csvFile[index][0][(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);

                v = new UnityEngine.Vector3(sx, sy, sz);

                //local pos
                px = float.Parse(csvFile[index][0][(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
                py = float.Parse(csvFile[index][0][(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
                pz = float.Parse(csvFile[index][0][(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);

                pos = new UnityEngine.Vector3(px, py, pz);

                UnityEngine.Debug.Log("vec" + pos);
                //local Rot
                rx = float.Parse(csvFile[index][0][(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
                ry = float.Parse(csvFile[index][0][(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
                rz = float.Parse(csvFile[index][0][(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);

                rot = UnityEngine.Quaternion.Euler(rx, ry, rz);

                // Places the platform's fourth child.
                g.transform.GetChild(3).position = pos;
                g.transform.GetChild(3).rotation = rot;
                #endregion CubeAdhocL2

                #region PlayerPosEnumL0
                // The same player_pos lookup; the object must exist in the scene when Awake runs.
                g = UnityEngine.GameObject.Find("player_pos");
                g2[0] = g.transform.GetChild(0).gameObject;
                g2[0].AddComponent<drawGizmo>();
                playertype pt1 = g.AddComponent<playertype>();
                pt1.position_features = new properties_play[2];
                try
                {
                    UnityEngine.Debug.Log("playertype" + pt1.position_features.Length);
                }
                catch (System.Exception e)
                {
                    UnityEngine.Debug.Log(e.StackTrace);
                }
                // Runs once and assigns slot 0 of pt1's array.
                for (int i = 0; i < 1; i++)
                {
                    pt1.position_features[i] = new properties_play();
                    UnityEngine.Debug.Log("pt.pos " + pt1.position_features[i].positions);
                    pt1.position_features[i].positions = g2[i].transform;
                    pt1.position_features[i].positiontype = 3;
                }
                #endregion PlayerPosEnumL0

                // Ends the ocean case.
                break;

            // After END, the moon sequence is seven rows: zoom rig, main camera, demo camera, demo
            // object, its children 1 and 2, then a standalone sack.
            case EnvironmentType.T8Moon:

                gameLevelType = PlayGameType.singlePlayGameTypeLevel;
                g2 = new UnityEngine.GameObject[2];
                // Reset to read this case's file from row 1.
                index = 0;

                #region Level0Read
                // Level 8, for example, reads "T8L8_positions".
                string file2 = "T8L" + gameLevelType + "_positions";
                csvFile = CsvData.ReadAndParseCSV(file2);

                // The tree section ends at the END row, as in the other cases.
                while (csvFile[index + 1][0][0] != "END")
                {
                    UnityEngine.Debug.Log("inside while loop");
                    Init(null);
                }

                #endregion Level0

                #region ZoomCameraL3
                // Skips over END to the zoom row.
                index = index + 2;

                //local scale of camera
                sx = float.Parse(csvFile[index][0][(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);
                sy = float.Parse(csvFile[index][0][(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);
                sz = float.Parse(csvFile[index][0][(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);

                v = new UnityEngine.Vector3(sx, sy, sz);

                //local pos of camera
                px = float.Parse(csvFile[index][0][(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
                py = float.Parse(csvFile[index][0][(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
                pz = float.Parse(csvFile[index][0][(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);

                pos = new UnityEngine.Vector3(px, py, pz);

                //local Rot of camera
                rx = float.Parse(csvFile[index][0][(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
                ry = float.Parse(csvFile[index][0][(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
                rz = float.Parse(csvFile[index][0][(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);

                rot = UnityEngine.Quaternion.Euler(rx, ry, rz);

                // Create zoom
                g = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("1env/Common_Prefabs/zoom"), pos, rot) as UnityEngine.GameObject;
                g.name = "zoom";

                // Kept so the camera block can read the rig's children.
                zoom = g;

                g.transform.localScale = v;
                #endregion ZoomCameraL0

                #region CameraL3
                // The main camera's row.
                index++;
                //local scale of camera
                sx = float.Parse(csvFile[index][0][(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);
                sy = float.Parse(csvFile[index][0][(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);
                sz = float.Parse(csvFile[index][0][(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);

                v = new UnityEngine.Vector3(sx, sy, sz);

                //local pos of camera
                px = float.Parse(csvFile[index][0][(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
                py = float.Parse(csvFile[index][0][(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
                pz = float.Parse(csvFile[index][0][(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);

                pos = new UnityEngine.Vector3(px, py, pz);

                //local Rot of camera
                rx = float.Parse(csvFile[index][0][(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
                ry = float.Parse(csvFile[index][0][(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
                rz = float.Parse(csvFile[index][0][(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);

                rot = UnityEngine.Quaternion.Euler(rx, ry, rz);

                // Create Game Object
                g = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("1env/Common_Prefabs/Camera"), pos, rot) as UnityEngine.GameObject;
                g.name = "Camera";
                g.transform.localScale = v;

                // The zoom rig must have at least two children for this wiring.
                g.GetComponent<zoooomcamera>().assaultzoom = zoom.transform.GetChild(0);
                g.GetComponent<zoooomcamera>().sniperzoom = zoom.transform.GetChild(1);
                #endregion CameraL0

                #region DemoCameraL3
                // The demo camera's row.
                index++;
                UnityEngine.Debug.Log("index" + index);

                //local scale of camera
                sx = float.Parse(csvFile[index][0][(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);
                sy = float.Parse(csvFile[index][0][(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);
                sz = float.Parse(csvFile[index][0][(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);

                v = new UnityEngine.Vector3(sx, sy, sz);

                //local pos of camera
                px = float.Parse(csvFile[index][0][(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
                py = float.Parse(csvFile[index][0][(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
                pz = float.Parse(csvFile[index][0][(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);

                pos = new UnityEngine.Vector3(px, py, pz);

                UnityEngine.Debug.Log("vec" + pos);
                //local Rot of camera
                rx = float.Parse(csvFile[index][0][(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
                ry = float.Parse(csvFile[index][0][(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
                rz = float.Parse(csvFile[index][0][(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);

                rot = UnityEngine.Quaternion.Euler(rx, ry, rz);

                // Create Game Object
                g = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("1env/Common_Prefabs/DemoCam"), pos, rot) as UnityEngine.GameObject;
                g.name = "DemoCam";

                // The field of view is taken from the child-count cell.
                g.GetComponent<UnityEngine.Camera>().fieldOfView = float.Parse(csvFile[index][0][(int)co.child], System.Globalization.CultureInfo.InvariantCulture);

                g.transform.localScale = v;
                #endregion DemoCameraL3

                #region DemoObjectL3
                // The demo object's row.
                index++;
                UnityEngine.Debug.Log("index" + index);
                //local scale
                sx = float.Parse(csvFile[index][0][(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);
                sy = float.Parse(csvFile[index][0][(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);
                sz = float.Parse(csvFile[index][0][(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);

                v = new UnityEngine.Vector3(sx, sy, sz);

                //local pos
                px = float.Parse(csvFile[index][0][(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
                py = float.Parse(csvFile[index][0][(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
                pz = float.Parse(csvFile[index][0][(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);

                pos = new UnityEngine.Vector3(px, py, pz);

                UnityEngine.Debug.Log("vec" + pos);
                //local Rot
                rx = float.Parse(csvFile[index][0][(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
                ry = float.Parse(csvFile[index][0][(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
                rz = float.Parse(csvFile[index][0][(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);

                rot = UnityEngine.Quaternion.Euler(rx, ry, rz);

                // Levels 8 and 10 both load DemoObjectL6 at this row's pose.
                if (PlayGameType.singlePlayGameTypeLevel == 8)
                {
                    g = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("T8_Prefabs/DemoObjectL6"), pos, rot) as UnityEngine.GameObject;
                }
                else if (PlayGameType.singlePlayGameTypeLevel == 10)
                {
                    g = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("T8_Prefabs/DemoObjectL6"), pos, rot) as UnityEngine.GameObject;
                }
                g.name = "DemoObject";

                // Child 0 matches the root's world pose.
                g.transform.GetChild(0).position = pos;
                g.transform.GetChild(0).rotation = rot;
                #endregion DemoObjectL3


                #region Child1DemoL3
                // The demo object's child 1 row.
                index++;
                UnityEngine.Debug.Log("index" + index);
                //local scale of child1
                sx = float.Parse(csvFile[index][0][(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);
                sy = float.Parse(csvFile[index][0][(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);
                sz = float.Parse(csvFile[index][0][(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);

                v = new UnityEngine.Vector3(sx, sy, sz);

                //local pos
                px = float.Parse(csvFile[index][0][(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
                py = float.Parse(csvFile[index][0][(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
                pz = float.Parse(csvFile[index][0][(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);

                pos = new UnityEngine.Vector3(px, py, pz);

                UnityEngine.Debug.Log("vec" + pos);
                //local Rot
                rx = float.Parse(csvFile[index][0][(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
                ry = float.Parse(csvFile[index][0][(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
                rz = float.Parse(csvFile[index][0][(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);

                // No object is created in this block, so g still names the demo object.
                rot = UnityEngine.Quaternion.Euler(rx, ry, rz);

                // Sack1;
                g.transform.GetChild(1).position = pos;
                g.transform.GetChild(1).rotation = rot;

                #endregion Child1DemoL3

                #region Child2DemoL3
                // The demo object's child 2 row.
                index++;
                UnityEngine.Debug.Log("index" + index);
                //local scale of child2
                sx = float.Parse(csvFile[index][0][(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);
                sy = float.Parse(csvFile[index][0][(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);
                sz = float.Parse(csvFile[index][0][(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);

                v = new UnityEngine.Vector3(sx, sy, sz);

                //local pos
                px = float.Parse(csvFile[index][0][(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
                py = float.Parse(csvFile[index][0][(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
                pz = float.Parse(csvFile[index][0][(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);

                pos = new UnityEngine.Vector3(px, py, pz);

                UnityEngine.Debug.Log("vec" + pos);
                //local Rot
                rx = float.Parse(csvFile[index][0][(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
                ry = float.Parse(csvFile[index][0][(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
                rz = float.Parse(csvFile[index][0][(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);

                // Applied to the third child.
                rot = UnityEngine.Quaternion.Euler(rx, ry, rz);

                // Sack2
                g.transform.GetChild(2).position = pos;
                g.transform.GetChild(2).rotation = rot;

                #endregion Child2DemoL3


                #region AdhocL3
                // The standalone sack's row, the last in this sequence.
                index++;

                UnityEngine.Debug.Log("index" + index);
                //local scale
                sx = float.Parse(csvFile[index][0][(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);
                sy = float.Parse(csvFile[index][0][(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);
                sz = float.Parse(csvFile[index][0][(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);

                v = new UnityEngine.Vector3(sx, sy, sz);

                //local pos
                px = float.Parse(csvFile[index][0][(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
                py = float.Parse(csvFile[index][0][(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
                pz = float.Parse(csvFile[index][0][(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);

                pos = new UnityEngine.Vector3(px, py, pz);

                UnityEngine.Debug.Log("vec" + pos);
                //local Rot
                rx = float.Parse(csvFile[index][0][(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
                ry = float.Parse(csvFile[index][0][(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
                rz = float.Parse(csvFile[index][0][(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);

                rot = UnityEngine.Quaternion.Euler(rx, ry, rz);

                // Create Game Object
                g = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("T16_Prefabs/SackE2"), pos, rot) as UnityEngine.GameObject;
                // The clone is named Sack, as in grassland.
                g.name = "Sack";

                g.transform.position = pos;
                g.transform.rotation = rot;
                #endregion AdhocL3

                #region PlayerPosEnumL0
                // player_pos must be active in the scene for Find to return it.
                g = UnityEngine.GameObject.Find("player_pos");
                g2[0] = g.transform.GetChild(0).gameObject;
                g2[0].AddComponent<drawGizmo>();
                // The playertype component is added to player_pos, with pt2 holding it.
                playertype pt2 = g.AddComponent<playertype>();
                pt2.position_features = new properties_play[2];
                try
                {
                    UnityEngine.Debug.Log("playertype" + pt2.position_features.Length);
                }
                catch (System.Exception e)
                {
                    UnityEngine.Debug.Log(e.StackTrace);
                }
                // Assigns slot 0 only.
                for (int i = 0; i < 1; i++)
                {
                    pt2.position_features[i] = new properties_play();
                    UnityEngine.Debug.Log("pt.pos " + pt2.position_features[i].positions);
                    pt2.position_features[i].positions = g2[i].transform;
                    pt2.position_features[i].positiontype = 3;
                }
                #endregion PlayerPosEnumL0

                // Ends the moon case.
                break;


            // Environments without a case build nothing and load no file.
            default:break;
        }
    }

    /// <summary>
    /// Unity calls OnDestroy when this component or its GameObject is destroyed. The objects Awake
    /// built are unparented scene roots, so they are not removed along with it.
    /// </summary>
    void OnDestroy()
    {
        // Drops this component's reference to the table, so the garbage collector can reclaim it
        // once nothing else holds it.
        csvFile = null;
    }

    /// <summary>
    /// Reads one row and, recursively, every row below it, building the subtree depth-first. Each
    /// row gives its child count, and those children follow it directly, each with its own subtree.
    /// Example: A with 2, B with 0, C with 1, D with 0 puts B and C under A and D under C. That
    /// uses four rows and leaves index on D.
    /// </summary>
    void Init(UnityEngine.GameObject prev)
    {

        // index is advanced first, so on entry it points at the previous row and on exit at the
        // last row this subtree used.
        index++;
        UnityEngine.Debug.Log("index value: " + index);

        // Duplicate names are allowed, because objects are created here rather than looked up.
        n = csvFile[index][0][(int)co.name];

        // new GameObject creates an empty object with only a Transform, at the origin of the
        // active scene.
        UnityEngine.GameObject g = new UnityEngine.GameObject(n);

        UnityEngine.Debug.Log("current gameobject value: " + g);

        // Roots stay unparented; a non-null prev is the caller's newly made object.
        if (prev != null)
        {
            // Parenting happens before the local values below are set, so those values are read
            // relative to prev rather than the world.
            g.transform.parent = prev.transform;
        }

        //local scale
        sx = float.Parse(csvFile[index][0][(int)co.sc_x], System.Globalization.CultureInfo.InvariantCulture);
        // Parsed with the invariant culture, as in Awake; "1.25" gives 1.25.
        sy = float.Parse(csvFile[index][0][(int)co.sc_y], System.Globalization.CultureInfo.InvariantCulture);
        sz = float.Parse(csvFile[index][0][(int)co.sc_z], System.Globalization.CultureInfo.InvariantCulture);

        //local pos
        px = float.Parse(csvFile[index][0][(int)co.pos_x], System.Globalization.CultureInfo.InvariantCulture);
        py = float.Parse(csvFile[index][0][(int)co.pos_y], System.Globalization.CultureInfo.InvariantCulture);
        pz = float.Parse(csvFile[index][0][(int)co.pos_z], System.Globalization.CultureInfo.InvariantCulture);

        //local Rot
        rx = float.Parse(csvFile[index][0][(int)co.rot_x], System.Globalization.CultureInfo.InvariantCulture);
        ry = float.Parse(csvFile[index][0][(int)co.rot_y], System.Globalization.CultureInfo.InvariantCulture);
        rz = float.Parse(csvFile[index][0][(int)co.rot_z], System.Globalization.CultureInfo.InvariantCulture);

        // With a parent these are offsets from it. A child at position 0,1,0 under an unrotated,
        // unit-scale parent at 5,0,0 ends up at 5,1,0 in the world.
        g.transform.localScale = new UnityEngine.Vector3(sx, sy, sz);
        g.transform.localPosition = new UnityEngine.Vector3(px, py, pz);
        g.transform.localRotation = UnityEngine.Quaternion.Euler(rx, ry, rz);

        // int.Parse uses the current culture and accepts no decimals, so the cell must be a whole
        // number such as 2; "2.0" throws FormatException.
        int childSize = int.Parse(csvFile[index][0][(int)co.child]);

        // A count of zero or less skips the loop and makes this row a leaf.
        for(int i=1; i<=childSize; i++)
        {
            // Each call moves index past the child's whole subtree, so the next iteration starts
            // at the next sibling's row. The recursion depth equals the tree's nesting depth.
            Init(g);
        }

    }
}
