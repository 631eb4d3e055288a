// The game's namespace of ads data, which EvnoRenAds names in a using directive; nothing in the first
// commit is declared in it, so it holds one placeholder type.
namespace AdsData
{
	public static class Placeholder
	{
	}
}
