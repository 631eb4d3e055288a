/*
 * Checks the loadout GlobalScript.SetGunConfig derives from selections, upgrade levels and
 * purchases, and the bow and armour recommendation systems that read it. The arrays and selections
 * are statics, so ResetLoadout runs in the constructor and again in Dispose. StartGlobalScript
 * spawns GlobalScript and steps a frame before the first SetGunConfig call.
 */
using System;
using UnityHost;
using Xunit;

public class LoadoutTests : EngineTest, IDisposable
{
	static GlobalScript StartGlobalScript()
	{
		GlobalScript global = Spawn<GlobalScript>();
		Engine.Step();
		return global;
	}

	public LoadoutTests() { ResetLoadout(); }

	public void Dispose() { ResetLoadout(); }

	/// <summary>Every item at upgrade 0, the first of each category owned and equipped, single player.</summary>
	static void ResetLoadout()
	{
		GlobalScript.selectionGridBowInt = GlobalScript.selectionGridArmorInt = GlobalScript.selectionGridSpearInt = 0;
		GlobalScript.selectionGridCatapultInt = GlobalScript.selectionGridSquadInt = GlobalScript.mainBotWeaponLevel = 0;
		GlobalScript.level = 0;
		Array.Clear(GlobalScript.equippedWeaponValues, 0, GlobalScript.equippedWeaponValues.Length);
		foreach (int[][] perItem in new[] { GlobalScript.purchasedBowValues, GlobalScript.purchasedArmorValues, GlobalScript.purchasedSpearValues, GlobalScript.purchasedCatValues, GlobalScript.purchasedSquadValues })
			foreach (int[] row in perItem)
				Array.Clear(row, 0, row.Length);
		foreach (int[] row in GlobalScript.purchasedWeaponValues)
		{
			Array.Clear(row, 0, row.Length);
			// Only the first cell of each purchasedWeaponValues row is set, to 2; the others stay
			// 0.
			row[0] = 2;
		}
		BIOMenu.gameType = GameType.SinglePlayer;
	}

	[Fact]
	public void SetGunConfigFillsTheLoadoutAndArmourSystemReadsThePurchasedArmours()
	{
		GlobalScript global = StartGlobalScript();
		// Bow 1 at upgrade 2 gives Short Bow with fire power 21, reload 1.9 and quiver 12. The
		// other categories stay at their first item.
		GlobalScript.selectionGridBowInt = 1;
		GlobalScript.equippedWeaponValues[0, 0] = 2;
		GlobalScript.level = 10;

		global.SetGunConfig();

		Assert.Equal("Short Bow", gunconfiguration.Name_Bow);
		Assert.Equal(21f, gunconfiguration.FirePower_Bow);
		Assert.Equal(1.9f, gunconfiguration.ReloadTime_Bow);
		Assert.Equal(12f, gunconfiguration.QuiverSize_Bow);
		Assert.Equal(100f, gunconfiguration.Health_Arm);
		Assert.Equal("Leather Armour", gunconfiguration.Name_Arm);
		Assert.Equal(12f, gunconfiguration.Damage_Sp);
		Assert.Equal(20f, gunconfiguration.Damage_Cat);
		Assert.Equal(100f, gunconfiguration.Health_Sq);
		// The bot: Short Bow at a level near the player's (15 + 3 a level) and armour Ar1..Ar3 at that level.
		int botLevel = (int)(MainBotGunConfig.damage_AR - 15) / 3;
		// For example, damage 21 gives bot level 2; with Ar2 its health is then 100 + 60 + 2 * 25
		// = 210.
		int armour = MainBotGunConfig.ArmorIndex;
		Assert.InRange(botLevel, 0, 2);
		Assert.InRange(armour, 1, 3);
		Assert.Equal(100 + 60 * (armour - 1) + botLevel * (20 + 5 * (armour - 1)), MainBotGunConfig.Health_Arm);

		// Level 10 wants health 300, beyond Leather Armour: buy Chain Armour (Ar3, 310 at upgrade 3).
		ArmourSystem.ArmourController();
		Assert.Equal(RecomType.Purchase, ArmourSystem.weaponDetails.popUpType);
		Assert.Equal(2, ArmourSystem.weaponDetails.weaponNum);

		// getPlayerArmours rereads the owned armours before the next advice, which then becomes
		// Switch to index 2.
		StoreItemProperties.setItemPurchased("Ar3", true, 1, 2);
		ArmourSystem.getPlayerArmours();
		ArmourSystem.ArmourController();
		Assert.Equal(RecomType.Switch, ArmourSystem.weaponDetails.popUpType);
		Assert.Equal(2, ArmourSystem.weaponDetails.weaponNum);
	}

	[Fact]
	public void MultiplayerBonusesRaiseFirePowerAndHealth()
	{
		GlobalScript global = StartGlobalScript();
		// Bonuses FpInr 50 and HInr 10 are stored under the player's keys. In multiplayer they
		// give bow fire power 15, spear damage 18, and armour health and current armour count 110.
		AppPrefsNew.SetInt(GlobalScript.playerId + "FpInr", 50);
		AppPrefsNew.SetInt(GlobalScript.playerId + "HInr", 10);
		BIOMenu.gameType = GameType.MultiPlayer;

		global.SetGunConfig();

		Assert.Equal(15f, gunconfiguration.FirePower_Bow);
		Assert.Equal(18f, gunconfiguration.Damage_Sp);
		Assert.Equal(110f, gunconfiguration.Health_Arm);
		Assert.Equal(110, GlobalScript.currentArmorCount);
	}

	[Fact]
	public void BowRecommendationPrefersTheOwnedBowNeedingFewestUpgrades()
	{
		GlobalScript global = StartGlobalScript();
		// At level 1 the owned first bow only needs upgrading.
		GlobalScript.level = 1;
		global.SetGunConfig();
		BowSystem.BowController();
		Assert.Equal(RecomType.Upgrade, BowSystem.weaponDetails.popUpType);
		Assert.Equal(0, BowSystem.weaponDetails.weaponNum);

		// Level 10 wants fire power 30: Hunter Bow never gets there, Short Bow first does at its last upgrade.
		GlobalScript.level = 10;
		BowSystem.BowController();
		Assert.Equal(RecomType.Purchase, BowSystem.weaponDetails.popUpType);
		Assert.Equal(1, BowSystem.weaponDetails.weaponNum);

		// With B3 and B4 bought and the loadout rebuilt, the advice is to switch to bow index 3.
		StoreItemProperties.setItemPurchased("B3", true, 0, 2);
		StoreItemProperties.setItemPurchased("B4", true, 0, 3);
		global.SetGunConfig();
		BowSystem.BowController();
		Assert.Equal(RecomType.Switch, BowSystem.weaponDetails.popUpType);
		Assert.Equal(3, BowSystem.weaponDetails.weaponNum);
	}
}
