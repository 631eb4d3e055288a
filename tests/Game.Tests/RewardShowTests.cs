/*
 * Tests the two timed reward popups: what each draws on opening, and that each closes itself after
 * a set run of frames.
 */
using UnityEngine;
using UnityHost;
using Xunit;

/// <summary>The reward popups: a glowing icon with its count, gone after a while.</summary>
public class RewardShowTests : EngineTest
{
	[Fact]
	public void RewardShowShowsTheIconAndCountThenClosesItself()
	{
		RewardShow.Show(RewardShowType.Cash, 500);
		RewardShow popup = Object.FindObjectOfType<RewardShow>();
		// The cash icon is drawn three times, and the count is drawn as x500.
		Assert.Equal(3, popup.buttonToolkit.shown.FindAll(image => image == "Cash icon.png").Count);
		Assert.Contains("x500", popup.textToolkit.shown);
		// Still there after 95 frames and gone within 10 more.
		Engine.Step(95);
		Assert.True(popup);
		Assert.True(Engine.StepUntil(() => !popup, 10));
	}

	[Fact]
	public void RewardShow1ShowsTheGlowThenClosesItself()
	{
		GameObject popup = RewardShow1.Show1(RewardShowType1.surp, 1);
		Assert.Contains("Glow.png", popup.GetComponent<RewardShow1>().buttonToolkit.shown);
		// RewardShow1 outlasts 245 frames, then closes within 10 more.
		Engine.Step(245);
		Assert.True(popup);
		Assert.True(Engine.StepUntil(() => !popup, 10));
	}
}
