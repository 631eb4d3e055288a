// Stand-in for Unity's legacy GUITexture: the scripts only name it as a field type.
namespace UnityEngine
{
    public class GUITexture : Behaviour { }
}
