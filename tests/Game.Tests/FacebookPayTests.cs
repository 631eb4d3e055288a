using UnityHost;
using Xunit;

/// <summary>The Facebook example's Pay screen against the billing stand-in, which answers unpaid.</summary>
public class FacebookPayTests : EngineTest
{
	[Fact]
	public void PayComesBackCancelledAndTheScreenShowsIt()
	{
		Engine.Spawn("Pay", "Facebook.Unity.Example.Pay");
		Engine.Type("gems100");
		Engine.Press("Call Pay");
		Engine.Step();
		Assert.Contains("facebook pay: gems100 x1: cancelled", Engine.Log);
		Assert.Contains(Engine.Log, line => line.StartsWith("Cancelled: ") && line.Contains("gems100"));
	}
}
