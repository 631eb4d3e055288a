// Stand-in for the Unity engine's RectTransform (UnityEngine): the transform of a UI element,
// keeping the anchored position that is set.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector3 anchoredPosition3D;
    }
}
