/// <summary>The rewarded-video popup's WATCH, which shows the video through the ads service.</summary>
public partial class NotificationScreenScript
{
	partial void addWatchButton()
	{
		addButton("WATCH", 0.6f, delegate { EvnoRenAds.Instance.ShowRewardBasedVideo(); });
	}
}
