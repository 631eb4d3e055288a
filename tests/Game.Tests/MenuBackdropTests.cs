/*
 * Builds the menu scene with a HandleMenuEffect wired to a backdrop, a horse environment, a
 * background plane and the main camera. It then checks the camera's first viewpoint and which of
 * those objects show as the player goes from the mode menu to the equipped-items hub.
 */
using UnityEngine;
using Xunit;

/// <summary>The menu's 3D backdrop: the camera's viewpoints and the backdrop switch on the screen shown.</summary>
public class MenuBackdropTests : EngineTest
{
	[Fact]
	public void CameraStartsAtTheFirstViewpointAndTheBackdropHidesOnTheMenusScreens()
	{
		MenuScene.NewPlayer(0, 0);
		MenuScene.SaveMissions(1);
		Camera cam = new GameObject("Main Camera").AddComponent<Camera>();
		cam.gameObject.AddComponent<CameraMovements>();
		GameObject go = new GameObject("Backdrop"), horses = new GameObject("HorseEnvironment"), plane = new GameObject("BGplane");
		HandleMenuEffect effect = Spawn<HandleMenuEffect>();
		effect.go = go;
		effect.horseEnvironment = horses;
		effect.camera = cam;
		effect.BGplane = plane;
		MenuScene.Load();
		// The static must be the CameraMovements on this camera, not another one.
		Assert.Equal(cam.GetComponent<CameraMovements>(), CameraMovements.camMovements);
		Near(new Vector3(4f, 1.68f, 25f), cam.transform.position);
		Near(new Vector3(0f, 90f, 0f), cam.transform.eulerAngles);
		Assert.Equal(58f, cam.fieldOfView);
		Assert.False(go.activeSelf);

		MenuScene.Press("SINGLE PLAYER");
		MenuScene.Press("NEXT");
		Assert.Equal(MenuFlowScreens.EquippedItems, UpperHeader.menuFlowScreen);
		Assert.False(go.activeSelf);
		Assert.True(plane.activeSelf && horses.activeSelf);
		// The hub keeps the camera at the first viewpoint.
		Near(new Vector3(4f, 1.68f, 25f), cam.transform.position);
	}
}
