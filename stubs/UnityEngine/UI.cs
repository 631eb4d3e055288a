// Stand-in for Unity's UI package: the scripts only name the namespace UnityEngine.UI in a using.
namespace UnityEngine.UI
{
    public class Placeholder { }
}
