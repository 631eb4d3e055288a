/*
 * Each frame, reads the static UpperHeader.menuFlowScreen and adjusts the scene to match it. It
 * shows go only on the listed menu screens. In mission mode it swaps the background plane for the
 * horse environment and changes the lighting and camera pose, restoring them once after leaving
 * that mode.
 */
using UnityEngine;

public class HandleMenuEffect : MonoBehaviour {

	public GameObject go;
	public GameObject horseEnvironment;
	public Camera camera;
	public GameObject BGplane;
	bool once = false;



	void Start () {
		
	}   //START()
	
	// Update is called once per frame
	void Update () {
	
	
		if(UpperHeader.menuFlowScreen == MenuFlowScreens.GAME_SCREEN_HOME ||
			UpperHeader.menuFlowScreen == MenuFlowScreens.PAGE_CHOOSE_YOUR_LEAGUE || 
			UpperHeader.menuFlowScreen == MenuFlowScreens.PAGE_CHOOSE_YOUR_DIVISION ||
			UpperHeader.menuFlowScreen == MenuFlowScreens.DIVISION_MODE || 
			UpperHeader.menuFlowScreen == MenuFlowScreens.WEAPON_RECOMENDED_INFO_SCREEN ||
			UpperHeader.menuFlowScreen == MenuFlowScreens.VETS_CONTACT_SCREEN) 
		{
			// The activeInHierarchy checks avoid calling SetActive every frame when the state
			// already matches.
			if(!go.activeInHierarchy)
			{
				go.SetActive(true);

			}

			
		}  
		
		else
		{
			if(go.activeInHierarchy)
			{
				
				go.SetActive(false);
			}
		}
		
		// The mission setup is reapplied every frame while in MISSION_MODE. once records that it
		// was applied, so the restore below runs only on the first frame after leaving.
		if(UpperHeader.menuFlowScreen == MenuFlowScreens.MISSION_MODE) 
		{
			BGplane.SetActive(false);
			
			horseEnvironment.SetActive(true);
			
			RenderSettings.ambientLight = new Color(0.6397059f,0.6397059f,0.6397059f);
			
			
			camera.transform.position = new Vector3(6.3f,-0.2f,2.82f);
			camera.transform.rotation = Quaternion.Euler(new Vector3(340f,257f,0f));
			
			camera.fieldOfView = 40f;
			
            once = true;
		}
        else if(once == true)
		{
            once = false;
			
		    BGplane.SetActive(true);

		    // Restores the non-mission state: darker ambient gray, camera at (4, 1.68, 25) facing
		    // 90 degrees yaw, and field of view 58.
		    RenderSettings.ambientLight = new Color(0.3921569f,0.3921569f,0.3921569f); 

		    horseEnvironment.SetActive(false);

		    camera.transform.position = new Vector3(4f,1.68f,25f);
		    camera.transform.rotation = Quaternion.Euler(new Vector3(0f,90f,0f));
			
		    camera.fieldOfView = 58f;
		}

	}
}
