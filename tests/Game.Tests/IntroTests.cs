/*
 * Builds the intro and tutorial objects by hand and drives their animators with Play, stepping
 * until a controller sets the parameter that would lead to the next state. StartScene wires horse,
 * rider, bow, arrow prefab, tower, cameras and notification screen into the intro controllers and
 * returns the handles the tests read. The intro changes time scale, so Dispose restores time scale
 * and fixed step for later tests. Engine.Reset in mid-test begins a second launch on the same
 * prefs folder.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityHost;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// The intro cinematic and the tutorial ride. Scenes are not written, so each test lays out the
/// scene's objects, and plays the animator states the controllers' transitions would enter.
/// </summary>
public class IntroTests : EngineTest, IDisposable
{
	public void Dispose()
	{
		// The intro slows time to 0.6 during the charge; these lines put back the defaults.
		Time.timeScale = 1f;
		Time.fixedDeltaTime = 0.02f;
	}

	static Animator Animated(GameObject go) => go.AddComponent<Animator>();

	/// <summary>
	/// Makes children named waypoint1 up to waypoint`count` along +z, `step` apart. Step 2 with
	/// count 4 puts them at z 2, 4, 6 and 8.
	/// </summary>
	static void Waypoints(string parent, float step, int count)
	{
		var root = new GameObject(parent);
		for (int i = 1; i <= count; i++)
			Child(root, "waypoint" + i).transform.position = new Vector3(0, 0, step * i);
	}

	class Intro
	{
		public Animator Horse, Rider;
		public Camera[] Cameras;
		public GameObject Explosion, Tower;
		public StartingBowScript Bow;
	}

	/// <summary>The StartScene: the horse's waypoints, cameras, the rider with his bow and arrow, the target tower.</summary>
	static Intro StartScene()
	{
		new GameObject("UI").AddComponent<UI>();
		Waypoints("waypoints", 2, 4);
		new GameObject("Position").transform.position = new Vector3(0, 0, 10);
		var intro = new Intro { Cameras = Enumerable.Range(0, 4).Select(i => new GameObject("Camera" + i).AddComponent<Camera>()).ToArray() };

		var rider = new GameObject("horseman");
		intro.Rider = Animated(rider);
		var bow = Child(rider, "bow");
		Animated(bow);
		intro.Bow = bow.AddComponent<StartingBowScript>();
		var arrowPrefab = new GameObject("arrowpool");
		foreach (string part in new[] { "lookpos", "pos", "InitialPos" })
			Child(arrowPrefab, part);
		arrowPrefab.AddComponent<Rigidbody>();
		arrowPrefab.AddComponent<AudioSource>();
		// The tower sits on layer 8, the one the shot's mask 1 << 8 selects. It stands at z 60
		// with a 4-unit box collider.
		intro.Tower = new GameObject("tower") { layer = 8 };
		intro.Tower.transform.position = new Vector3(0, 0, 60);
		intro.Tower.AddComponent<BoxCollider>().size = new Vector3(4, 4, 4);
		var chunk = Child(intro.Tower, "chunk");
		// The chunk starts kinematic; after the hit it is expected to be non-kinematic.
		chunk.AddComponent<Rigidbody>().isKinematic = true;
		intro.Explosion = new GameObject("explosion");
		arrowShootStarting shot = rider.AddComponent<arrowShootStarting>();
		shot.arrow = Child(rider, "arrow");
		shot.arrowpoolPrefab = arrowPrefab;
		shot.hitPoint = intro.Tower.transform;
		shot.explosion = intro.Explosion;
		shot.arrowRayEffect = new GameObject("arrowRayEffect");
		shot.mask = 1 << 8;
		shot.chunkRaycast = chunk.AddComponent<FracturedChunk>();
		StartingHorseManController horseman = rider.AddComponent<StartingHorseManController>();
		horseman.arrow = shot.arrow;
		horseman.refOfBow = intro.Bow;
		horseman.refOfarrowMov = shot;

		var horse = new GameObject("horse");
		intro.Horse = Animated(horse);
		StartingHorseController run = horse.AddComponent<StartingHorseController>();
		run.arrayOfCameras = intro.Cameras;
		run.brownEffectImage = new GameObject("brownEffect");
		run.refHorseMan = horseman;
		run.skyBoxRenderer = new GameObject("sky").AddComponent<MeshRenderer>();
		run.newSkyBoxMat = new Material();
		run.lensFlare = new GameObject("lensFlare");
		run.canvas = new GameObject("Canvas").AddComponent<Canvas>();
		// The notification screen is an instance of the Notification resource, taken through its
		// NotificationScreenScript.
		run.buttonRef = (Object.Instantiate(Resources.Load("Notification")) as GameObject).GetComponent<NotificationScreenScript>();
		return intro;
	}

	[Fact]
	public void HorseRunsTheRiderShootsAndTheMenuLoadsAfterTheExplosion()
	{
		Intro intro = StartScene();
		Engine.Step();
		intro.Horse.Play("running");
		intro.Rider.Play("look_around");
		// While running, the controller sets charge, leaves only camera 3 active and slows time to
		// 0.6.
		Assert.True(Engine.StepUntil(() => intro.Rider.GetBool("charge"), 400));
		Assert.True(intro.Cameras[3].gameObject.activeSelf);
		Assert.False(intro.Cameras[0].gameObject.activeSelf || intro.Cameras[1].gameObject.activeSelf || intro.Cameras[2].gameObject.activeSelf);
		Assert.Equal(0.6f, Time.timeScale);

		intro.Rider.Play("charge");
		Assert.True(Engine.StepUntil(() => intro.Rider.GetBool("shoot"), 400));
		intro.Rider.Play("shoot");
		Assert.True(intro.Bow.GetComponent<Animator>().GetBool("takePos"));
		GameObject blast = null;
		// The explosion is cloned at the tower. It frees the chunk's rigidbody and puts time back
		// to 1.
		Assert.True(Engine.StepUntil(() => (blast = GameObject.Find("explosion(Clone)")) != null, 100));
		Near(intro.Tower.transform.position, blast.transform.position);
		Assert.False(intro.Tower.GetComponentInChildren<Rigidbody>().isKinematic);
		Assert.Equal(1f, Time.timeScale);

		// 150 frames after the blast the menu is not loaded yet; it must come within 200 more.
		Engine.Step(150);
		Assert.Empty(Engine.LoadedScenes);
		Assert.True(Engine.StepUntil(() => Engine.LoadedScenes.Count > 0, 200));
		Assert.Equal(new[] { "Menu" }, Engine.LoadedScenes);
	}

	[Fact]
	public void SkipIsOfferedFromTheSecondLaunchAndGoesToTheMenu()
	{
		StartScene();
		// On a first launch SKIP does nothing, and no scene loads within 40 frames.
		Engine.Press("SKIP");
		Engine.Step(40);
		Assert.Empty(Engine.LoadedScenes);

		// Second launch: with StartAnim at 1, the canvas gets a world camera and SKIP loads the
		// menu.
		Engine.Reset(DataPath);
		AppPrefsNew.SetInt("StartAnim", 1);
		StartScene();
		Engine.Step();
		Assert.NotNull(Object.FindObjectOfType<Canvas>().worldCamera);
		Engine.Press("SKIP");
		Assert.True(Engine.StepUntil(() => Engine.LoadedScenes.Count > 0, 100));
		Assert.Equal(new[] { "Menu" }, Engine.LoadedScenes);
	}

	[Fact]
	public void SkipOfflineFreezesTimeBehindTheNetworkPopup()
	{
		AppPrefsNew.SetInt("StartAnim", 1);
		StartScene();
		Engine.Step();
		// With no network, SKIP shows the ADSLOGIN notification and freezes time instead of
		// loading a scene.
		Application.internetReachability = NetworkReachability.NotReachable;
		Engine.Press("SKIP");
		Engine.Step(40);
		Assert.Equal(NotificationScreenTypes.ADSLOGIN, NotificationScreenScript.instance.notificationType);
		Assert.Equal(0f, Time.timeScale);
		Assert.Empty(Engine.LoadedScenes);
	}

	[Fact]
	public void TutorialHorseWalksToItsStopAndTheRiderDismounts()
	{
		// Waypoints at z 1 and 2, with the final stop at z 3.
		Waypoints("WaypointHorseInTut", 1, 2);
		new GameObject("FinalPosHorseTut").transform.position = new Vector3(0, 0, 3);
		var horse = new GameObject("tutorial horse");
		Animator anim = Animated(horse);
		AudioSource sound = horse.AddComponent<AudioSource>();
		GameObject saddle = Child(horse, "saddle");
		GameObject rider = Child(saddle, "supervisor");
		Animator riderAnim = Animated(rider);
		horseInTut ride = horse.AddComponent<horseInTut>();
		ride.refhorseman = rider.AddComponent<HorseManInTut>();
		ride.detachingFromParent = saddle;
		ride.horseSoundSorce = sound;
		ride.horseSoundClips = new[] { new AudioClip(), new AudioClip() };
		Engine.Step();
		anim.Play("Walk");
		Engine.Step();
		// On Walk the horse's source plays and loops.
		Assert.True(sound.isPlaying && sound.loop);
		// The horse sets stop on reaching FinalPosHorseTut at z 3.
		Assert.True(Engine.StepUntil(() => anim.GetBool("stop"), 200));
		Near(new Vector3(0, 0, 3), horse.transform.position);

		// Entering Stop silences the horse, sets the rider's dismount and unparents the rider from
		// the saddle.
		anim.Play("Stop");
		Engine.Step();
		Assert.False(sound.isPlaying);
		Assert.True(riderAnim.GetBool("dismount"));
		Assert.Null(rider.transform.parent);
	}

	[Fact]
	public void TransitionSwapsTheIntroForTheTutorialScene()
	{
		TransTutorial swap = Spawn<TransTutorial>();
		swap.previousStartingAnim = new GameObject("StartingAnim");
		swap.nextMainScene = new GameObject("MainScene");
		swap.nextMainScene.SetActive(false);
		Engine.Step();
		// Sent by name through SendMessage. The intro object is switched off and the main scene
		// on.
		swap.SendMessage("transitionStarted");
		Assert.False(swap.previousStartingAnim.activeSelf);
		Assert.True(swap.nextMainScene.activeSelf);
	}
}
