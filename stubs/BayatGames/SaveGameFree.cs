// Stand-in for the Save Game Free plug-in's examples namespace (BayatGames.SaveGameFree.Examples):
// the scripts only name it in a using directive, so it holds one placeholder type.
namespace BayatGames.SaveGameFree.Examples
{
    public static class Placeholder { }
}
