// Stand-in for the Unity engine's on-screen keyboard (UnityEngine.TouchScreenKeyboard): Open gives
// a keyboard that takes what the host types (UnityHost.Engine.Type) as its text, read while the
// GUI is drawn; the host's Return key is its Done key. Nothing is shown, so its area is empty.
using UnityHost;

namespace UnityEngine
{
    public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

    public class TouchScreenKeyboard
    {
        public static bool hideInput;
        public static Rect area => new Rect(0f, 0f, 0f, 0f);
        public static bool visible => shown != null && shown.active;
        static TouchScreenKeyboard shown;

        string typedText;
        public bool active;

        TouchScreenKeyboard(string text)
        {
            typedText = text ?? "";
            active = true;
            shown = this;
        }

        public static TouchScreenKeyboard Open(string text) => new TouchScreenKeyboard(text);

        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert, string textPlaceholder) =>
            new TouchScreenKeyboard(text);

        public string text
        {
            get { if (active) typedText = Engine.TakeTyped(typedText); return typedText; }
            set { typedText = value ?? ""; }
        }

        public bool done => active && Input.GetKeyDown(KeyCode.Return);
    }
}
