// Stand-in for the Unity engine's Canvas (UnityEngine): a UI canvas, keeping the camera it is
// drawn for. Nothing is drawn.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }
}
