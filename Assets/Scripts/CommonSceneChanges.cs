/*
 * On Start, hides this GameObject unless its name is on the keep list for the current pair of
 * PlayGameType.environmentType and PlayGameType.singlePlayGameType. Several scene objects carry
 * the component, and each one checks only itself, so the objects left visible are the ones whose
 * names are listed for that pair. Both static fields must be set before the scene's Start calls
 * run. A listed name is left as it is, because nothing here calls SetActive(true), and an
 * environment type without a case leaves every object untouched.
 */
using UnityEngine;

//sample commadn to update hirarchy chnages for playgame type...
//set here
public class CommonSceneChanges : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // The outer switch picks the environment, the middle one picks the single-play mode, and
        // the inner one compares gameObject.name. Only AutumnMuddyField, OpenFieldNightTime and
        // AFortifiedCampOnTopOfKajHill have cases, so for any other environment the method ends
        // with no change.
        switch (PlayGameType.environmentType) {
            case EnvironmentType.AutumnMuddyField:
                switch (PlayGameType.singlePlayGameType) {
                    case SinglePlayGameType.AutumnMuddy:
                        // Names are matched as exact strings, including suffixes such as " (2)",
                        // so renaming or duplicating an object in the hierarchy changes whether it
                        // survives.
                        switch (gameObject.name) {
                            case "Evn1_Terrian_8 (2)":
                                        break;
                            case "Evn1_Terrian_02":
                                            break;
                            case "Evn1_Terrian_02 (4)":
                                            break;
                            case "Evn1_Terrian_8 (3)":
                                            break;
                            case "terrians_watermesh_2":
                                            break;
                            // Every name not listed above is deactivated. For example, an object
                            // named "T8" under AutumnMuddy lands here and is hidden.
                            default:
                                            gameObject.SetActive (false);
                                        break;
                        }
                    break;
                    // These four modes share one keep list, which holds only "terrians_watermesh_2
                    // (1)".
                    case SinglePlayGameType.AutumnMuddyL2:
                    case SinglePlayGameType.AutumnMuddyL3:
                    case SinglePlayGameType.AutumnMuddyL4:
                    case SinglePlayGameType.DefendTheFort:
                        switch (gameObject.name) {
                            case "terrians_watermesh_2 (1)":
                                    break;
                            default:
                                            gameObject.SetActive (false);
                                        break;
                        }
                    break;
                    // WintersowL1 keeps T8, T9 and HouseSet. Under WintersowL2, "T8" matches
                    // neither of its two cases and reaches the default branch, so it is hidden
                    // there.
                    case SinglePlayGameType.WintersowL1:
                        switch (gameObject.name) {
                            case "T8":
                                    break;
                            case "HouseSet":
                                    break;
                            case "T9":
                                    break;
                            default:
                                            gameObject.SetActive (false);
                                        break;
                        }
                    break;
                    case SinglePlayGameType.WintersowL2:
                        switch (gameObject.name) {
                            case "T9":
                                    break;
                            case "HouseSet":
                                    break;
                            default:
                                            gameObject.SetActive (false);
                                        break;
                        }
                    break;
                    // Stacked case labels act as one branch, so any of these three names is kept.
                    case SinglePlayGameType.DemonicTower:
                        switch (gameObject.name) {
                            case "HouseSet":
                            case "terrians_watermesh_2":
                            case "terrians_watermesh_2 (2)":
                                    break;
                            default:
                                            gameObject.SetActive (false);
                                        break;
                        }
                    break;
                    case SinglePlayGameType.AfterWar:
                        switch (gameObject.name) {
                            case "HouseSet":
                            case "Evn1_Terrian_02":
                            case "Evn1_Terrian_8 (2)":
                                    break;
                            default:
                                            gameObject.SetActive (false);
                                        break;
                        }
                    break;
                    // Both sunset modes keep only "Evn1_Terrian_02 (1)" in this environment, while
                    // under OpenFieldNightTime the same modes keep "Evn1_Terrian_8 (6)" instead.
                    case SinglePlayGameType.AutumnAutumnSunsetL1:
                    case SinglePlayGameType.AutumnSunset:
                        switch (gameObject.name) {
                            case "Evn1_Terrian_02 (1)":
                                    break;
                            default:
                                            gameObject.SetActive (false);
                                        break;
                        }
                    break;
                    // A single-play mode with no case under this environment hides every object
                    // carrying this component, whatever its name.
                    default:
                        gameObject.SetActive (false);
                    break;
                }
            break;

            // In this environment, AutumnMuddy and AfterWar keep the same three Evn1_Terrian_02
            // pieces but differ in which water mesh survives.
            case EnvironmentType.OpenFieldNightTime:
                switch (PlayGameType.singlePlayGameType) {
                    case SinglePlayGameType.AutumnMuddy:
                        switch (gameObject.name) {
                            case "Evn1_Terrian_02":
                            case "Evn1_Terrian_02 (1)":
                            case "Evn1_Terrian_02 (2)":
                            case "terrians_watermesh_2 (1)":
                                    break;
                            default:
                                            gameObject.SetActive (false);
                                        break;
                        }
                    break;
                    case SinglePlayGameType.AfterWar:
                        switch (gameObject.name) {
                            case "Evn1_Terrian_02":
                            case "Evn1_Terrian_02 (1)":
                            case "Evn1_Terrian_02 (2)":
                            case "terrians_watermesh_2":
                                    break;
                            default:
                                            gameObject.SetActive (false);
                                        break;
                        }
                    break;
                    // DefendTheVillage keeps the three LocalObjects groups only in this
                    // environment. The same mode under AutumnMuddyField falls to that
                    // environment's default and hides every carrier.
                    case SinglePlayGameType.DefendTheVillage:
                        switch (gameObject.name) {
                            case "LocalObjects":
                            case "LocalObjects1":
                            case "LocalObjects2":
                                    break;
                            default:
                                            gameObject.SetActive (false);
                                        break;
                        }
                    break;
                    case SinglePlayGameType.AutumnAutumnSunsetL1:
                    case SinglePlayGameType.AutumnSunset:
                        switch (gameObject.name) {
                            case "Evn1_Terrian_8 (6)":
                                    break;
                            default:
                            {
                                                gameObject.SetActive (false);
                            }
                            break;
                        }
                    break;
                    default:
                        gameObject.SetActive (false);
                        break;
                }
                break;

            // Only CatapultDemoBig keeps anything in this environment, namely the two
            // catapult_tower objects. Every other mode hides all carriers.
            case EnvironmentType.AFortifiedCampOnTopOfKajHill:
                switch (PlayGameType.singlePlayGameType) {
                    case SinglePlayGameType.CatapultDemoBig:
                        switch (gameObject.name) {
                            case "catapult_tower (1)":
                            case "catapult_tower":
                                    break;
                            default:
                                            gameObject.SetActive (false);
                                        break;
                        }
                        break;
                    default:
                        gameObject.SetActive (false);
                        break;
                }
                break;
        }		
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
