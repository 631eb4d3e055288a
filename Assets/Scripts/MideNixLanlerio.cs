// The game's own namespace, which GlobalScript names in a using directive; nothing in the first
// commit is declared in it, so it holds one placeholder type.
namespace MideNixLanlerio
{
	public static class Placeholder
	{
	}
}
