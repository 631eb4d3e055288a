using System;
using UnityEngine;
using UnityHost;
using Xunit;

/// <summary>The shop the battle's pause menu opens for one consumable, paid in gems.</summary>
public class InGamePurchaseTests : EngineTest, IDisposable
{
	/// <summary>The popup leaves the battle paused and muted for the pause menu to undo.</summary>
	public void Dispose() => FirstAnimatorScript.Game_Pause = FirstAnimatorScript.mute_Audio = false;

	/// <summary>The popup as the pause menu opens it, for an elixir pack.</summary>
	static InGamePurchase Shop()
	{
		GameObject go = new GameObject("InGamePurchase");
		InGamePurchase shop = go.AddComponent<InGamePurchase>();
		shop.ButtonToolkit = Child(go, "Buttons").AddComponent<UIToolkit>();
		shop.TextToolkit = Child(go, "Texts").AddComponent<UIToolkit>();
		shop.ButtonAtlas = Child(go, "Atlas").AddComponent<UIToolkit>();
		shop.camera3d = Child(go, "Camera3d").AddComponent<Camera>();
		shop.centerpoint = Child(go, "Center").transform;
		shop.start("finalguns", "ammo0");
		Engine.Step();
		return shop;
	}

	[Fact]
	public void APackBoughtWithGemsAddsItsItemsElseTheGemStoreOpens()
	{
		GlobalScript.Coin = 15;
		GlobalScript.rockets = 1;
		Spawn<HUD>();
		GameObject store = new GameObject("InAppPurchases");
		store.SetActive(false);
		InAppPurchases inApp = store.AddComponent<InAppPurchases>();
		inApp.buttonToolkit = Child(store, "Buttons").AddComponent<UIToolkit>();
		inApp.textToolkit = Child(store, "Texts").AddComponent<UIToolkit>();
		store.SetActive(true);
		Engine.Step();
		inApp.hideGameObject(true);

		InGamePurchase shop = Shop();
		Assert.Equal(0f, Time.timeScale);
		Engine.Press("BUY");
		Engine.Step(2);
		Assert.Equal(5, GlobalScript.Coin);
		Assert.Equal(3, GlobalScript.rockets);
		Assert.Equal(5, AppPrefsNew.GetInt(GlobalScript.playerId + "_coin"));
		Assert.Contains("ELIXIR 3", UIToolkit.shownTexts);
		Assert.False(shop);
		Assert.NotNull(GameObject.Find("PauseLanlerio(Clone)"));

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
}
