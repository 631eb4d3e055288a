using System;
using UnityEngine;
using UnityHost;

/// <summary>
/// A battle scene: the level tables, a low-end device (2 GB), the HUD, and the player and enemies
/// built as the level scenes lay them out. The battle scripts keep their state in statics, so each
/// test starts them as a new battle does.
/// </summary>
public abstract class BattleTest : EngineTest, IDisposable
{
	protected GameObject player;
	protected SpearFireScript spear;
	protected DamageReciever1 health;
	protected Camera cam;
	protected static readonly AudioClip[] clips = { new AudioClip() };

	protected BattleTest()
	{
		SystemInfo.systemMemorySize = 2048;
		Constant.PopulateTextAssets();
		GlobalScript.level = 3;
		GlobalScript.episode = 0;
		GlobalScript.isTutorial = false;
		BIOMenu.gameType = GameType.SinglePlayer;
		PlayGameType.singlePlayWeapon = SinglePlayWeapon.Spear;
		PlayGameType.singlePlayGameType = SinglePlayGameType.TypeOne;
		gunconfiguration.Health_Arm = 200;
		gunconfiguration.Damage_Sp = 200;
		gunconfiguration.noZoom = false;
		HUD.scorePlayer = HUD.deadCountHUD = HUD.globalbullets = 0;
		HUD.multiplierPlayer = 1;
		HUD.fireenabled = HUD.zoomenabled = HUD.reloadStarted = HUD.reloading = false;
		GameOverScript.gameOver = GameOverScript.win = GameOverScript.resultScreen = false;
		ScoreSinglePlayer.Coins = ScoreSinglePlayer.MissionCoins = ScoreSinglePlayer.AccuracyCoins = ScoreSinglePlayer.Experience = ScoreSinglePlayer.Medals = 0;
		enemy_ai_changed.killed_no = enemy_ai_changed.i = enemy_ai_changed.j = enemy_ai_changed.killcnt = enemy_ai_changed.score = enemy_ai_changed.Total_score = 0;
		enemy_ai_changed.bullets_hit = enemy_ai_changed.bullets_fired = enemy_ai_changed.headshots = enemy_ai_changed.headshots_agg = enemy_ai_changed.cont_kill = 0;
		enemy_ai_changed.dead = enemy_ai_changed.stop = enemy_ai_changed.no_ammo = false;
		enemy_ji.deathsPlayer = 0;
		FirstAnimatorScript.dievar = FirstAnimatorScript.fire = FirstAnimatorScript.Game_Pause = false;
		FirstAnimatorScript.alive = FirstAnimatorScript.reloadcomplete = true;
		rotatespine.died = false;
		SpearThrowScript.machinefire = false;
		FirstHUDScreen.gamestarted = false;
		zoooomcamera.iszoomclicked = false;
		Spawn<HUD>();
		Spawn<GameOverScript>();
	}

	public void Dispose()
	{
		SystemInfo.systemMemorySize = 4096;
	}

	/// <summary>Makes a child with the components, left inactive until its root is switched on.</summary>
	protected static GameObject Part(GameObject parent, string name, params Type[] components)
	{
		GameObject go = parent == null ? new GameObject(name) : Child(parent, name);
		foreach (Type t in components)
			go.AddComponent(t);
		return go;
	}

	/// <summary>The player "hide idle2": health, pose, the camera rig and the spear, aimed along +z.</summary>
	protected void Player()
	{
		player = new GameObject("hide idle2");
		player.SetActive(false);
		player.AddComponent<FirstAnimatorScript>();
		AudioSource hitsound = Part(player, "hitsound", typeof(AudioSource)).GetComponent<AudioSource>();
		GameObject head = player;
		foreach (string bone in "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Neck/Bip01 Head".Split('/'))
			head = Child(head, bone);
		head.AddComponent<SphereCollider>().transform.position = new Vector3(0, 1.7f, -2);
		GameObject rig = Part(player, "Rig", typeof(ShooterGameCamera), typeof(CameraOnDie));
		GameObject camObj = Part(rig, "Camera", typeof(Camera));
		camObj.tag = "MainCamera";
		camObj.transform.position = new Vector3(0, 1.6f, 0);
		cam = camObj.GetComponent<Camera>();
		GameObject spearObj = Part(player, "Spear");
		GameObject shot = Part(spearObj, "gun_shot", typeof(GunParticles));
		Part(spearObj, "chochocho", typeof(ParticleEmitter));
		spearObj.transform.position = new Vector3(0, 1.5f, 0.5f);
		spear = spearObj.AddComponent<SpearFireScript>();
		spear.launchPosition = spearObj;
		spear.shottingParticles = Part(shot, "trace").transform;
		spear.layerMask = 1 << 9;
		spear.bow = new GameObject("thrown spear").AddComponent<SpearScript>();
		health = player.AddComponent<DamageReciever1>();
		health.arrowHitSource = hitsound;
		health.hitsounds = clips;
		Spawn<PowerUpHit>();
		Spawn<aimchangescript>();
		player.SetActive(true);
	}

	/// <summary>An enemy as the levels hold them: a body on layer 9 with the tag, a box collider (on the
	/// part named by colliderPart, which gets its own tag) and the components.</summary>
	protected static GameObject Enemy(string tag, Vector3 position, string colliderPart, string partTag, params Type[] components)
	{
		var go = new GameObject(tag) { tag = tag, layer = 9 };
		go.SetActive(false);
		go.transform.position = position;
		go.AddComponent<Rigidbody>();
		GameObject body = colliderPart == null ? go : Child(go, colliderPart);
		body.layer = 9;
		if (partTag != null)
			body.tag = partTag;
		body.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
		foreach (Type t in components)
			go.AddComponent(t);
		return go;
	}

	protected static T Wire<T>(GameObject enemy) where T : Component
	{
		enemy.SetActive(true);
		return enemy.GetComponent<T>();
	}

	/// <summary>Turns the camera on the target and throws one spear from the HUD's fire button, then waits out the fire rate.</summary>
	protected void Throw(Vector3 target)
	{
		cam.transform.LookAt(target);
		int fired = enemy_ai_changed.bullets_fired;
		Engine.Press("fire");
		Engine.StepUntil(() => enemy_ai_changed.bullets_fired > fired, 200);
		Engine.Step(70);
	}

	/// <summary>The level controllers the enemies report to.</summary>
	protected static void Levels()
	{
		new GameObject("KnightLevelController").AddComponent<KnightHorseGenerator>().group_hit = new bool[2];
		new GameObject("soldierGenerator").AddComponent<SoldierGenerator>();
		new GameObject("VkHorseGenerator").AddComponent<VkHorseGeneratorLatest>();
	}

	/// <summary>One enemy of each tag SpearFireScript tells apart, in a row 10 units ahead.</summary>
	protected static GameObject[] EnemiesOfEachTag()
	{
		Levels();
		var enemies = new GameObject[8];
		enemies[0] = Enemy("bloodenemy", At(0), null, null, typeof(DamageReceiver12));
		enemies[1] = Enemy("blood", At(1), null, null, typeof(DamageReceiver));
		enemies[2] = KnightSoldier(2);
		enemies[3] = Infantry(3);
		enemies[4] = Enemy("guard", At(4), null, "boat_guard", typeof(DamageReceiverBoatGuard));
		enemies[5] = Enemy("v_horse", At(5), null, null, typeof(VDamageReceiver));
		enemies[6] = Knight(6);
		enemies[7] = Enemy("horseWithSoldier", At(7), "Knight", "mountedknight", typeof(VkDamageReceiver), typeof(VkHorseController), typeof(VkHorseAnimController));
		Part(enemies[7], "Rider", typeof(VkSoldierAnimController));
		var vk = enemies[7].GetComponent<VkDamageReceiver>();
		vk.healthbar = enemies[7].transform;
		vk.hitsource = enemies[7].AddComponent<AudioSource>();
		vk.hitsounds = clips;
		foreach (GameObject e in enemies)
			e.SetActive(true);
		return enemies;
	}

	/// <summary>A mounted knight (tag knighthorse) with its rider, as the levels hold them.</summary>
	protected static GameObject Knight(int slot)
	{
		GameObject horse = Enemy("knighthorse", At(slot), "Knight", "mountedknight", typeof(KnightDamageReceiver), typeof(HorseAnimController), typeof(Controller), typeof(ArrowOnScreen));
		Part(horse, "Rider", typeof(KnightAnimController));
		var knight = horse.GetComponent<KnightDamageReceiver>();
		knight.knight = knight.healthbar = horse.transform;
		knight.hitsource = horse.AddComponent<AudioSource>();
		knight.hitsounds = clips;
		horse.GetComponent<HorseAnimController>().arrowOnScreen = horse.GetComponent<ArrowOnScreen>();
		horse.GetComponent<Controller>().soldier = new GameObject[0];
		return horse;
	}

	/// <summary>A knights' foot soldier (tag knightsoldiers) as the levels hold them.</summary>
	protected static GameObject KnightSoldier(int slot)
	{
		GameObject soldier = Enemy("knightsoldiers", At(slot), null, null, typeof(DamageReceiverSoldier), typeof(soldier_ai_timing), typeof(KnightSoldierWalk), typeof(RagdoLLinstantiatorNEW));
		soldier.GetComponent<DamageReceiverSoldier>().healthbar = soldier.transform;
		return soldier;
	}

	/// <summary>An infantry soldier (tag p_soldier) with its target arrow, as the levels hold them.</summary>
	protected static GameObject Infantry(int slot)
	{
		GameObject soldier = Enemy("p_soldier", At(slot), null, null, typeof(SoldierDamageController), typeof(SoldierWalk), typeof(VSoldierAiTiming), typeof(RagdoLLinstantiatorNEW), typeof(ArrowOnScreen));
		soldier.GetComponent<SoldierDamageController>().arrowOnScreen = soldier.GetComponent<ArrowOnScreen>();
		return soldier;
	}

	/// <summary>The mission's briefing over the demo camera that START hands over to.</summary>
	protected static FirstHUDScreen Briefing()
	{
		new GameObject("DemoCam").AddComponent<CameraTransitions>();
		var briefing = new GameObject("FirstHUDScreen");
		briefing.SetActive(false);
		FirstHUDScreen screen = briefing.AddComponent<FirstHUDScreen>();
		screen.buttonToolkit = Spawn<UIToolkit>();
		screen.buttonToolkit2 = Spawn<UIToolkit>();
		screen.textToolkit = Spawn<UIToolkit>();
		briefing.SetActive(true);
		return screen;
	}

	protected static Vector3 At(int slot)
	{
		return new Vector3(-14 + 4 * slot, 1, 20);
	}
}
