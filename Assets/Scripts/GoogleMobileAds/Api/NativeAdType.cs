/*
 * Native ad kinds; CustomTemplate is the only value and the default.
 */
namespace GoogleMobileAds.Api
{
	public enum NativeAdType
	{
		CustomTemplate
	}
}
