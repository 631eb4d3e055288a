// Stand-in for the Unity engine's legacy screen-space GUI components: GUIText and GUITexture keep
// what is set on them; nothing is drawn.
namespace UnityEngine
{
    public class GUIText : Behaviour
    {
        public string text;
        public Color color = Color.white;
        public Rect pixelOffset;
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Color color = Color.white;
        public Rect pixelInset;
    }
}
