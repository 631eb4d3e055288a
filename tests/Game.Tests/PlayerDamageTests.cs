/*
 * Tests how damage is split between shield and health, and what follows a death over the next
 * frames.
 */
using UnityEngine;
using UnityHost;
using Xunit;

public class PlayerDamageTests : BattleTest
{
	[Fact]
	public void HitsTakeTheShieldThenHealthAndZeroHealthKillsThePlayer()
	{
		PlayGameType.singlePlayWeapon = SinglePlayWeapon.Catapult;
		Player();
		Engine.Step();
		Assert.Equal(200, health.hitPoints);
		health.SetShield();
		health.ApplyDamage(10);
		// The shield starts at 25, since 10 damage leaves 15.
		Assert.Equal(15, health.shieldpoints);
		Assert.Equal(200, health.hitPoints);
		health.ApplyDamage(25);
		Assert.Equal(0, health.shieldpoints);
		// 25 damage against a 15 shield: the shield takes 15 and health takes the other 10, so 200
		// becomes 190.
		Assert.Equal(190, health.hitPoints);
		health.ApplyDamage(150);
		Assert.Equal(40, health.hitPoints);
		Assert.False(rotatespine.died);
		health.ApplyDamage(150);
		// 40 − 150 ends at 0 health, not below, and died is set at once.
		Assert.Equal(0, health.hitPoints);
		Assert.True(rotatespine.died);
		// The animator flags, the death count and the death camera follow within 60 frames.
		Engine.Step(60);
		Assert.True(FirstAnimatorScript.dievar);
		Assert.False(FirstAnimatorScript.alive);
		Assert.Equal(1, enemy_ji.deathsPlayer);
		Assert.True(cam.transform.parent.GetComponent<CameraOnDie>().enabled);
	}
}
