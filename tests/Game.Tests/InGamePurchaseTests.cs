/*
 * Opens the in-battle shop popup for one pack and presses its buttons. Each test then checks gems
 * (GlobalScript.Coin), item counts, the saved gem total and which screens are left. Shop wires the
 * popup's toolkits, 3D camera and centre point before calling start, then steps one frame so the
 * popup is up before BUY is pressed.
 */
using System;
using UnityEngine;
using UnityHost;
using Xunit;

/// <summary>The shop the battle's pause menu opens for one consumable, paid in gems.</summary>
public class InGamePurchaseTests : EngineTest, IDisposable
{
	/// <summary>The popup leaves the battle paused and muted for the pause menu to undo.</summary>
	public void Dispose() => FirstAnimatorScript.Game_Pause = FirstAnimatorScript.mute_Audio = false;

	/// <summary>The popup as the pause menu opens it, for a pack (an elixir pack unless named).</summary>
	static InGamePurchase Shop(string item = "ammo0")
	{
		GameObject go = new GameObject("InGamePurchase");
		InGamePurchase shop = go.AddComponent<InGamePurchase>();
		shop.ButtonToolkit = Child(go, "Buttons").AddComponent<UIToolkit>();
		shop.TextToolkit = Child(go, "Texts").AddComponent<UIToolkit>();
		shop.ButtonAtlas = Child(go, "Atlas").AddComponent<UIToolkit>();
		shop.camera3d = Child(go, "Camera3d").AddComponent<Camera>();
		shop.centerpoint = Child(go, "Center").transform;
		// The pack name is the second argument to start; ammo0 is the default.
		shop.start("finalguns", item);
		Engine.Step();
		return shop;
	}

	[Fact]
	public void APackBoughtWithGemsAddsItsItemsElseTheGemStoreOpens()
	{
		GlobalScript.Coin = 15;
		GlobalScript.rockets = 1;
		Spawn<HUD>();
		// The gem store is built inactive, wired, activated for one frame and then hidden, so the
		// second purchase has a store to reopen.
		GameObject store = new GameObject("InAppPurchases");
		store.SetActive(false);
		InAppPurchases inApp = store.AddComponent<InAppPurchases>();
		inApp.buttonToolkit = Child(store, "Buttons").AddComponent<UIToolkit>();
		inApp.textToolkit = Child(store, "Texts").AddComponent<UIToolkit>();
		store.SetActive(true);
		Engine.Step();
		inApp.hideGameObject(true);

		InGamePurchase shop = Shop();
		// The popup pauses the battle by setting timeScale to 0.
		Assert.Equal(0f, Time.timeScale);
		Engine.Press("BUY");
		Engine.Step(2);
		// 15 gems minus 10 leaves 5, and rockets go from 1 to 3. The new total is saved under the
		// player's _coin key. The popup destroys itself and the pause menu prefab is cloned back.
		Assert.Equal(5, GlobalScript.Coin);
		Assert.Equal(3, GlobalScript.rockets);
		Assert.Equal(5, AppPrefsNew.GetInt(GlobalScript.playerId + "_coin"));
		Assert.Contains("ELIXIR 3", UIToolkit.shownTexts);
		Assert.False(shop);
		Assert.NotNull(GameObject.Find("PauseLanlerio(Clone)"));

		// With 5 gems the pack can't be paid. BUY asks first, and YES opens the gem store on its
		// coin tab. Nothing is taken and the popup stays.
		shop = Shop();
		Engine.Press("BUY");
		Engine.Step(2);
		Engine.Press("YES");
		Engine.Step(2);
		Assert.True(inApp.isActiveAndEnabled);
		Assert.Equal(InAppPurchaseType.COIN, InAppPurchases.inapptype);
		Assert.Equal(5, GlobalScript.Coin);
		Assert.Equal(3, GlobalScript.rockets);
		Assert.True(shop);
	}

	[Fact]
	public void DivineStrikesAirSupportAndMedicalPacksAreBoughtWithGemsToo()
	{
		GlobalScript.Coin = 30;
		GlobalScript.grenades = GlobalScript.drones = GlobalScript.medikalkits = 1;
		Spawn<HUD>();
		foreach (string item in new[] { "ammo2", "drone0", "armor3" })
		{
			InGamePurchase shop = Shop(item);
			Engine.Press("BUY");
			Engine.Step(2);
			Assert.False(shop);
		}
		// Three packs bought from 30 gems leave 2, so together they cost 28. Each count goes from
		// 1 to 3.
		Assert.Equal(2, GlobalScript.Coin);
		Assert.Equal(3, GlobalScript.grenades);
		Assert.Equal(3, GlobalScript.drones);
		Assert.Equal(3, GlobalScript.medikalkits);
		Assert.Contains("DIVINE STRIKE 3", UIToolkit.shownTexts);
	}
}
