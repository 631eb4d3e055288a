/*
 * Tests the notification prefab's popups by pressing their buttons by label: info, confirm, reward
 * and rewarded-video popups and a lone button. It also covers the reconnect popup shown at an
 * offline start.
 */
using UnityEngine;
using UnityHost;
using Xunit;

public class PopupTests : EngineTest
{
	static NotificationScreenScript Open()
	{
		// Instantiates the popup prefab from Resources, so each test works on its own copy.
		GameObject notif = Object.Instantiate(Resources.Load("Notification")) as GameObject;
		return notif.GetComponent<NotificationScreenScript>();
	}

	static void Press(string button)
	{
		Engine.Press(button);
		// One frame after the press, so its handler has run before the asserts.
		Engine.Step();
	}

	[Fact]
	public void InfoPopupContinueRunsTheActionAndCloses()
	{
		bool ran = false;
		NotificationScreenScript popup = Open();
		popup.infoPopup("Congrats", "Tournament Closed", () => ran = true);
		Engine.Step();
		// After one frame, the opened popup is the static instance.
		Assert.Same(popup, NotificationScreenScript.instance);
		Press("CONTINUE");
		Assert.True(ran);
		Assert.True(popup.destroyStarted);
		// Closing takes frames: destroyStarted is set at once, the static instance clears within
		// 50 frames, and the object then tests false as destroyed.
		Assert.True(Engine.StepUntil(() => !NotificationScreenScript.instance, 50));
		Assert.False(popup);
	}

	[Fact]
	public void InfoPopupWithoutActionJustCloses()
	{
		NotificationScreenScript popup = Open();
		popup.infoPopup("SORRY", "Video not available.", null);
		Press("CONTINUE");
		Assert.True(Engine.StepUntil(() => !popup, 50));
	}

	[Fact]
	public void ConfirmPopupRunsTheActionOnYesOnly()
	{
		int runs = 0;
		NotificationScreenScript first = Open();
		first.confirmPopup("INSUFFICIENT FUNDS", "Not Enough Gems.\nWould you like to purchase?", () => runs++);
		Press("NO");
		Assert.True(Engine.StepUntil(() => !first, 50));
		Assert.Equal(0, runs);

		NotificationScreenScript second = Open();
		second.confirmPopup("INSUFFICIENT FUNDS", "Not Enough Gems.\nWould you like to purchase?", () => runs++);
		Press("YES");
		// The second YES press runs nothing more, so runs stays at 1.
		Press("YES");
		Assert.Equal(1, runs);
	}

	[Fact]
	public void RewardPopupCollectRunsTheCallersGrant()
	{
		int coins = GlobalScript.Coin;
		var rank = new[] { new MessageWithColor("Captain", Color.yellow) };
		Open().rewardPopup("CONGRATULATIONS", "You have been promoted to Captain. Collect your reward.", 3, rank, () => GlobalScript.Coin += 3);
		Press("COLLECT");
		Assert.Equal(coins + 3, GlobalScript.Coin);
	}

	[Fact]
	public void RewardedVideoCollectGrantsTheCashShown()
	{
		int cash = GlobalScript.Cash;
		// With 1 as the fourth argument, the 500 is paid as cash.
		Open().rewardingvideoPopup("DON'T MISS OUT!", "COLLECT YOUR REWARD!", 500, 1, true);
		Press("COLLECT");
		Assert.Equal(cash + 500, GlobalScript.Cash);
	}

	[Fact]
	public void RewardedVideoCollectGrantsTheEnergyShown()
	{
		GlobalScript.energy = 4;
		// With 2 as the fourth argument, the 1 is paid as energy, taking 4 to 5.
		Open().rewardingvideoPopup("DON'T MISS OUT!", "COLLECT YOUR REWARD!", 1, 2, true);
		Press("COLLECT");
		Assert.Equal(5, GlobalScript.energy);
	}

	[Fact]
	public void LoneButtonRunsItsActionOnce()
	{
		int runs = 0;
		Open().createButton("SKIP", () => runs++);
		Press("SKIP");
		// The second SKIP press finds no button left to run, and the popup is gone.
		Press("SKIP");
		Assert.Equal(1, runs);
		Assert.False(NotificationScreenScript.instance);
	}

	[Fact]
	public void OfflineBootShowsTheReconnectPopupAndContinueRestarts()
	{
		Application.internetReachability = NetworkReachability.NotReachable;
		Engine.Spawn("GlobalScript", "GlobalScript");
		Engine.Spawn("fullAlive", "fullAlive");
		Engine.Step();
		Assert.Equal(NotificationScreenTypes.RECCONECTING_POPUP, NotificationScreenScript.instance.notificationType);
		// The popup pauses the game with timeScale 0, and no scene loads during ten frames until
		// CONTINUE is pressed.
		Assert.Equal(0f, Time.timeScale);
		Engine.Step(10);
		Assert.Empty(Engine.LoadedScenes);

		Press("CONTINUE");
		Assert.Equal(new[] { "GameStartVideo" }, Engine.LoadedScenes);
	}
}
