using System;
using UnityEngine;
using UnityHost;

/// <summary>
/// The menu scene as its scene file would hold it (scenes are not written): the mode menu, the
/// turntable with a showcase of item models per store category, and the menu's screens, each with
/// the toolkits and parts its inspector fields name. Each screen's object is filled while inactive
/// and then activated, as a scene load does.
/// </summary>
public class MenuScene
{
	/// <summary>Item models per store category: bows, armours, spears, catapults, battle packs, squads.</summary>
	static readonly int[] showcaseItems = { 10, 8, 5, 4, 6, 10 };

	public BIOMenu menu;
	public EquippedGuns hub;
	public StoreItemsLanlerio store;
	public UpgradeItems upgrade;
	public SpeedUp speedUp;
	public SquadSelectionScript squad;
	public MapSelectionLanlerio map;
	public InAppPurchases inApp;

	/// <summary>
	/// A new player's loadout (the first item of each category owned, equipped and at upgrade 0) with
	/// the cash, gems and energy given, on the store's first category; billing unpaid.
	/// </summary>
	public static void NewPlayer(int cash, int gems, int energy = 10)
	{
		GlobalScript.selectionGridBowInt = GlobalScript.selectionGridArmorInt = GlobalScript.selectionGridSpearInt = 0;
		GlobalScript.selectionGridCatapultInt = GlobalScript.selectionGridSquadInt = 0;
		Array.Clear(GlobalScript.equippedWeaponValues, 0, GlobalScript.equippedWeaponValues.Length);
		foreach (int[][] perItem in new[] { GlobalScript.purchasedBowValues, GlobalScript.purchasedArmorValues, GlobalScript.purchasedSpearValues, GlobalScript.purchasedCatValues, GlobalScript.purchasedSquadValues, GlobalScript.purchasedWeaponValues })
			foreach (int[] row in perItem)
				Array.Clear(row, 0, row.Length);
		foreach (int[] row in GlobalScript.purchasedWeaponValues)
			row[0] = 2;
		GlobalScript.Cash = cash;
		GlobalScript.Coin = gems;
		GlobalScript.energy = energy;
		GlobalScript.rockets = GlobalScript.grenades = 0;
		StoreItemProperties.currentItem = EquippedGuns.startShowItem = 0;
		BIOMenu.gameType = GameType.SinglePlayer;
		Prime31.StoreKitBinding.paid = false;
	}

	/// <summary>A saved game's missions (as the server keeps them): episode 1 with the first won missions ("1"), the next open ("0") and the rest locked ("2").</summary>
	public static void SaveMissions(int won)
	{
		GlobalScript.missionStatusList.Clear();
		var missions = new System.Collections.Generic.List<string>();
		for (int i = 0; i < 25; i++)
			missions.Add(i < won ? "1" : i == won ? "0" : "2");
		GlobalScript.missionStatusList.Add(missions);
		GlobalScript.episodeStatusList = new System.Collections.Generic.List<string> { "0" };
		GlobalScript.playedTillEpisode = 1;
	}

	/// <summary>The menu scene, for a player past the starting tutorial unless asked.</summary>
	public static MenuScene Load(bool startingTutorial = false)
	{
		if (!startingTutorial)
			AppPrefsNew.SetBool("IsStartingTut", false);
		var scene = new MenuScene();
		new GameObject("GlobalScript").AddComponent<GlobalScript>();
		GameObject sound = new GameObject("SoundAnima");
		sound.AddComponent<AudioSource>();
		sound.AddComponent<LoadingSound>();
		new GameObject("UI").AddComponent<UI>();

		var showcases = new StoreItemShowCase[showcaseItems.Length];
		var models = new GameObject[showcaseItems.Length];
		for (int c = 0; c < showcases.Length; c++)
		{
			models[c] = new GameObject("Showcase" + c);
			for (int i = 0; i < showcaseItems[c]; i++)
				new GameObject("Item" + i).transform.SetParent(models[c].transform, false);
			showcases[c] = models[c].AddComponent<StoreItemShowCase>();
		}
		Add<StoreItemsReferences>("StoreItemsReferences", (s, go) => s.itemShowCases = showcases);
		Add<UpdateStorePosition>("Turntable", (s, go) => { s.storeItems = models; s.menuLight = go.AddComponent<Light>(); });

		scene.menu = Add<BIOMenu>("BIOMenu", (s, go) => { s.buttonToolkit = Kit(go); s.textToolkit = Kit(go); });
		scene.hub = Add<EquippedGuns>("EquippedGuns", (s, go) => { s.buttonToolkit = Kit(go); s.textToolkit = Kit(go); s.commonToolkit = Kit(go); s.glowPosition = go.transform; });
		scene.store = Add<StoreItemsLanlerio>("StoreItemsLanlerio", (s, go) => { s.buttonToolkit = Kit(go); s.textToolkit = Kit(go); s.commonToolkit = Kit(go); s.offersToolkit = Kit(go); });
		scene.upgrade = Add<UpgradeItems>("UpgradeItems", (s, go) => { s.buttonToolkit = Kit(go); s.textToolkit = Kit(go); s.commonToolkit = Kit(go); });
		scene.speedUp = Add<SpeedUp>("SpeedUp", (s, go) => { s.buttonToolkit = Kit(go); s.buttonToolkit1 = Kit(go); s.textToolkit = Kit(go); Part<Camera>(go, "UICamera"); });
		UnityEngine.Object.Instantiate(Resources.Load("Reccomendation"));
		scene.squad = Add<SquadSelectionScript>("SquadSelection", (s, go) => { s.buttonToolkit = Kit(go); s.textToolkit = Kit(go); s.commonToolkit = Kit(go); s.glowPosition = go.transform; });
		scene.map = Add<MapSelectionLanlerio>("MapSelection", (s, go) => { s.buttonToolkit = Kit(go); s.textToolkit = Kit(go); s.commonToolkit = Kit(go); });
		scene.inApp = Add<InAppPurchases>("InAppPurchases", (s, go) => { s.buttonToolkit = Kit(go); s.textToolkit = Kit(go); });
		Engine.Step(2);
		return scene;
	}

	static T Add<T>(string name, Action<T, GameObject> fill) where T : Component
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		T script = go.AddComponent<T>();
		fill(script, go);
		go.SetActive(true);
		return script;
	}

	static int kits;

	static UIToolkit Kit(GameObject screen) => Part<UIToolkit>(screen, "Toolkit" + kits++);

	static T Part<T>(GameObject screen, string name) where T : Component
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(screen.transform, false);
		return child.AddComponent<T>();
	}

	/// <summary>Presses a control, then runs frames for what it starts.</summary>
	public static void Press(string control, int frames = 2)
	{
		Engine.Press(control);
		Engine.Step(frames);
	}
}
