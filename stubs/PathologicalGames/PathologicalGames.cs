// Stand-in for the PoolManager plug-in's namespace (PathologicalGames): the scripts only name it in
// a using directive, so it holds one placeholder type.
namespace PathologicalGames
{
    public static class Placeholder { }
}
