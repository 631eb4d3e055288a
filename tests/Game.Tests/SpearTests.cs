using UnityEngine;
using UnityHost;
using Xunit;

public class SpearTests : BattleTest
{
	[Fact]
	public void ThrowsReachTheReceiverOfEachEnemyTag()
	{
		gunconfiguration.Damage_Sp = 60;
		Player();
		GameObject[] enemies = EnemiesOfEachTag();
		Engine.Step();
		foreach (GameObject enemy in enemies)
			Throw(enemy.transform.position);
		Assert.InRange(enemies[0].GetComponent<DamageReceiver12>().hitPoints, 145, 150);
		Assert.Equal(100, enemies[1].GetComponent<DamageReceiver>().hitPoints);
		Assert.Equal(100, enemies[2].GetComponent<DamageReceiverSoldier>().hitPoints);
		Assert.Equal(100, enemies[3].GetComponent<SoldierDamageController>().hitPoints);
		Assert.Equal(100, enemies[4].GetComponent<DamageReceiverBoatGuard>().hitPoints);
		Assert.Equal(100, enemies[5].GetComponent<VDamageReceiver>().hitPoints);
		Assert.Equal(100, enemies[6].GetComponent<KnightDamageReceiver>().hitPoints);
		Assert.Equal(100, enemies[7].GetComponent<VkDamageReceiver>().hitPoints);
	}
}
