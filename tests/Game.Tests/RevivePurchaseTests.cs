using System;
using Prime31;
using UnityEngine;
using UnityHost;
using Xunit;

/// <summary>The battle's revive offers and the in-app store they send the player to.</summary>
public class RevivePurchaseTests : BattleTest, IDisposable
{
	enemy_ji ji;
	InAppPurchases inApp;

	/// <summary>The battle scene at the player's death: the player, its director, its sounds and its in-app store.</summary>
	public RevivePurchaseTests()
	{
		StoreKitBinding.paid = false;
		GlobalScript.Coin = 15;
		Player();
		SoundController sound = new GameObject("SoundController").AddComponent<SoundController>();
		sound.music = sound.gameObject.AddComponent<AudioSource>();
		sound.sounds = new[] { sound.gameObject.AddComponent<AudioSource>() };
		ji = new GameObject("enemy_ji").AddComponent<enemy_ji>();
		ji.enabled = false; // the battle director waits here; its wave logic needs a battle scene
		inApp = Screen<InAppPurchases>((s, go) => { s.buttonToolkit = Kit(go); s.textToolkit = Kit(go); });
	}

	public new void Dispose()
	{
		StoreKitBinding.paid = false;
		base.Dispose();
	}

	/// <summary>A screen as its scene or prefab holds it: filled while inactive, with a UI camera.</summary>
	static T Screen<T>(Action<T, GameObject> fill) where T : Component
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.SetActive(false);
		T screen = go.AddComponent<T>();
		fill(screen, go);
		Child(go, "UICamera").AddComponent<Camera>();
		go.SetActive(true);
		Engine.Step(2);
		return screen;
	}

	static UIToolkit Kit(GameObject screen) => Child(screen, "Toolkit").AddComponent<UIToolkit>();

	static DoctorLanlerio Doctor() => Screen<DoctorLanlerio>((s, go) => { s.ButtonToolkit = Kit(go); s.TextToolkit = Kit(go); });

	static void Press(string control, int frames = 2)
	{
		Engine.Press(control);
		Engine.Step(frames);
	}

	[Fact]
	public void ReviveOffersLetThePlayerDieOrComeBackForTenGemsElseSendToTheGemStore()
	{
		DoctorLanlerio doctor = Doctor();
		Press("MEDICAL");
		Assert.Equal(5, GlobalScript.Coin);
		Assert.True(ji.revived);
		Assert.True(Engine.StepUntil(() => !doctor, 100));

		doctor = Doctor();
		Press("DIE");
		Assert.False(ji.revived);
		Assert.Equal(5, GlobalScript.Coin);
		Assert.True(Engine.StepUntil(() => !doctor, 100));

		// Five gems: the medical aid offer sends the player to the gem store and stays up.
		MedicalAid aid = Screen<MedicalAid>((s, go) => { s.Toolkit1 = Kit(go); s.textToolkit = Kit(go); });
		Press("BUY");
		Press("YES");
		Assert.True(inApp.isActiveAndEnabled);
		Assert.Equal(InAppPurchaseType.COIN, InAppPurchases.inapptype);
		Assert.Equal(5, GlobalScript.Coin);
		Assert.True(aid);
	}

	[Fact]
	public void APaidReviveBringsThePlayerBackWhereTheyFellToBeHitAndKilledAgain()
	{
		Transform rig = cam.transform.parent;
		Vector3 view = rig.position;
		health.ApplyDamage(500);
		Engine.Step(60);
		Assert.True(rotatespine.died);
		Assert.True(rig.position.y > view.y + 1);
		Doctor();
		Press("MEDICAL");
		Assert.Equal(5, GlobalScript.Coin);
		Assert.Equal(200, health.hitPoints);
		Assert.Contains("HEALTH 200/200", UIToolkit.shownTexts);
		Assert.True(FirstAnimatorScript.alive);
		Assert.False(FirstAnimatorScript.dievar || rotatespine.died);
		Near(view, rig.position);
		Assert.True(rig.GetComponent<ShooterGameCamera>().enabled);

		health.ApplyDamage(50);
		Assert.Equal(150, health.hitPoints);
		health.ApplyDamage(500);
		Assert.True(rotatespine.died && FirstAnimatorScript.dievar);
		Assert.Equal(2, enemy_ji.deathsPlayer);
	}

	[Fact]
	public void InAppStoreGrantsAPackOnlyWhenBillingSucceeds()
	{
		Doctor();
		GlobalScript.Coin = 0;
		Press("MEDICAL");
		Press("YES");
		Press("150 GEMS");
		Assert.Equal(0, GlobalScript.Coin);
		Assert.Contains("billing: purchase gem_pack_2 x1", Engine.Log);
		Press("CONTINUE", 20);

		StoreKitBinding.paid = true;
		Press("150 GEMS");
		Assert.Equal(150, GlobalScript.Coin);
		Press("CONTINUE", 20);
		Press("CLOSE");
		Assert.False(inApp.isActiveAndEnabled);
		Assert.True(inApp.inappFalse);
	}
}
