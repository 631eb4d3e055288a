// Stand-in for the Unity engine's UI namespace (UnityEngine.UI): the scripts only name it in a
// using directive, so it holds one placeholder type.
namespace UnityEngine.UI
{
    public static class Placeholder { }
}
