// Stand-in for the Unity engine's immediate-mode GUI (UnityEngine.GUI, GUILayout, GUIStyle, ...).
// Nothing is drawn. A button returns true in the frame the host presses it (UnityHost.Engine.Press)
// by its label or image name, or by a point inside its rect.
using System;
using UnityHost;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
    public enum ImagePosition { ImageLeft, ImageAbove, ImageOnly, TextOnly }
    public enum TextClipping { Overflow, Clip }

    public class GUIStyleState
    {
        public Color textColor = Color.black;
        public Texture2D background;
    }

    public class RectOffset
    {
        public int left, right, top, bottom;
        public RectOffset() { }
        public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
    }

    public class GUIStyle
    {
        public string name = "";
        public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState(), focused = new GUIStyleState(),
            onNormal = new GUIStyleState(), onHover = new GUIStyleState(), onActive = new GUIStyleState();
        public int fontSize;
        public Font font;
        public FontStyle fontStyle;
        public TextAnchor alignment;
        public bool wordWrap, richText = true, stretchWidth, stretchHeight;
        public float fixedWidth, fixedHeight, contentOffsetX;
        public Vector2 contentOffset;
        public RectOffset padding = new RectOffset(), margin = new RectOffset(), border = new RectOffset(), overflow = new RectOffset();
        public ImagePosition imagePosition;
        public TextClipping clipping;
        public GUIStyle() { }
        /// <summary>
        /// Copies only name, font settings, alignment, wordWrap and the normal state; Unity copies
        /// every property, so padding, margins, the other states and fixed sizes stay at their
        /// defaults here.
        /// </summary>
        public GUIStyle(GUIStyle other)
        {
            if (other == null) return;
            name = other.name; fontSize = other.fontSize; font = other.font; fontStyle = other.fontStyle; alignment = other.alignment;
            wordWrap = other.wordWrap; normal = new GUIStyleState { textColor = other.normal.textColor, background = other.normal.background };
        }
        public static implicit operator GUIStyle(string name) => new GUIStyle { name = name };
        /// <summary>
        /// Estimates from character count alone: width is length × max(fontSize, 12) × 0.6 and
        /// height max(fontSize, 12) × 1.2, so "Play" at fontSize 0 gives 28.8 by 14.4; Unity
        /// measures the glyphs with the font.
        /// </summary>
        public Vector2 CalcSize(GUIContent c) => new Vector2((c?.text?.Length ?? 0) * Math.Max(fontSize, 12) * 0.6f, Math.Max(fontSize, 12) * 1.2f);
        /// <summary>
        /// Returns one line's height whatever the content and width; Unity wraps the text to the
        /// width when wordWrap is set.
        /// </summary>
        public float CalcHeight(GUIContent c, float width) => Math.Max(fontSize, 12) * 1.2f;
        public static GUIStyle none => new GUIStyle();
    }

    public class GUIContent
    {
        public string text = "", tooltip = "";
        public Texture image;
        public GUIContent() { }
        public GUIContent(string text) { this.text = text; }
        public GUIContent(Texture image) { this.image = image; }
        public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
        public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
        public static GUIContent none => new GUIContent();
        internal string Label => !string.IsNullOrEmpty(text) ? text : image?.name;
    }

    public class GUISkin : Object
    {
        public Font font;
        public GUIStyle box = new GUIStyle(), button = new GUIStyle(), label = new GUIStyle(), textField = new GUIStyle(), textArea = new GUIStyle(),
            toggle = new GUIStyle(), window = new GUIStyle(), horizontalSlider = new GUIStyle(), horizontalSliderThumb = new GUIStyle(),
            verticalSlider = new GUIStyle(), verticalSliderThumb = new GUIStyle(), horizontalScrollbar = new GUIStyle(), verticalScrollbar = new GUIStyle(),
            scrollView = new GUIStyle();
        public GUIStyle[] customStyles = new GUIStyle[0];
        /// <summary>
        /// Searches only customStyles, by exact name, and makes a new style when none matches;
        /// Unity's lookup also finds the built-in styles such as button by name.
        /// </summary>
        public GUIStyle GetStyle(string name) => FindStyle(name) ?? new GUIStyle { name = name };
        public GUIStyle FindStyle(string name) => Array.Find(customStyles, s => s != null && s.name == name);
    }

    public static class GUI
    {
        public static Color color = Color.white, backgroundColor = Color.white, contentColor = Color.white;
        public static GUISkin skin = new GUISkin();
        public static int depth;
        public static bool enabled = true, changed;
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static string tooltip = "";

        static bool Pressed(string label, Rect r) => enabled && Engine.IsPressed(label, r);

        public static bool Button(Rect r, string text) => Pressed(text, r);
        public static bool Button(Rect r, string text, GUIStyle style) => Pressed(text, r);
        public static bool Button(Rect r, Texture image) => Pressed(image?.name, r);
        public static bool Button(Rect r, Texture image, GUIStyle style) => Pressed(image?.name, r);
        public static bool Button(Rect r, GUIContent content) => Pressed(content?.Label, r);
        public static bool Button(Rect r, GUIContent content, GUIStyle style) => Pressed(content?.Label, r);
        /// <summary>
        /// Returns true only in the frame the host presses it, like Button; Unity's RepeatButton
        /// stays true every frame while the mouse is held on it.
        /// </summary>
        public static bool RepeatButton(Rect r, string text) => Pressed(text, r);
        public static bool RepeatButton(Rect r, string text, GUIStyle style) => Pressed(text, r);
        public static bool RepeatButton(Rect r, Texture image, GUIStyle style) => Pressed(image?.name, r);
        public static bool RepeatButton(Rect r, GUIContent content, GUIStyle style) => Pressed(content?.Label, r);
        public static bool Toggle(Rect r, bool value, string text) => Pressed(text, r) ? !value : value;
        public static bool Toggle(Rect r, bool value, string text, GUIStyle style) => Pressed(text, r) ? !value : value;
        public static bool Toggle(Rect r, bool value, Texture image, GUIStyle style) => Pressed(image?.name, r) ? !value : value;
        public static bool Toggle(Rect r, bool value, GUIContent content, GUIStyle style) => Pressed(content?.Label, r) ? !value : value;
        public static void Label(Rect r, string text) => Engine.Labels.Add(text);
        public static void Label(Rect r, string text, GUIStyle style) => Engine.Labels.Add(text);
        public static void Label(Rect r, Texture image) { }
        public static void Label(Rect r, Texture image, GUIStyle style) { }
        public static void Label(Rect r, GUIContent content) { }
        public static void Label(Rect r, GUIContent content, GUIStyle style) { }
        public static void Box(Rect r, string text) { }
        public static void Box(Rect r, string text, GUIStyle style) { }
        public static void Box(Rect r, Texture image) { }
        public static void Box(Rect r, Texture image, GUIStyle style) { }
        public static void Box(Rect r, GUIContent content) { }
        public static void Box(Rect r, GUIContent content, GUIStyle style) { }
        public static void DrawTexture(Rect r, Texture image) { }
        public static void DrawTexture(Rect r, Texture image, ScaleMode mode) { }
        public static void DrawTexture(Rect r, Texture image, ScaleMode mode, bool alphaBlend) { }
        public static void DrawTexture(Rect r, Texture image, ScaleMode mode, bool alphaBlend, float aspect) { }
        public static void DrawTextureWithTexCoords(Rect r, Texture image, Rect texCoords) { }
        public static string TextField(Rect r, string text) => Engine.TakeTyped(text);
        public static string TextField(Rect r, string text, int maxLength) => Engine.TakeTyped(text);
        public static string TextField(Rect r, string text, GUIStyle style) => Engine.TakeTyped(text);
        public static string TextField(Rect r, string text, int maxLength, GUIStyle style) => Engine.TakeTyped(text);
        public static string TextArea(Rect r, string text) => Engine.TakeTyped(text);
        public static string TextArea(Rect r, string text, GUIStyle style) => Engine.TakeTyped(text);
        public static string PasswordField(Rect r, string text, char mask) => text;
        public static float HorizontalSlider(Rect r, float value, float left, float right) => value;
        public static float HorizontalSlider(Rect r, float value, float left, float right, GUIStyle slider, GUIStyle thumb) => value;
        public static float VerticalSlider(Rect r, float value, float top, float bottom) => value;
        public static float VerticalScrollbar(Rect r, float value, float size, float top, float bottom) => value;
        public static int SelectionGrid(Rect r, int selected, string[] texts, int xCount) => selected;
        public static int SelectionGrid(Rect r, int selected, string[] texts, int xCount, GUIStyle style) => selected;
        public static int SelectionGrid(Rect r, int selected, Texture[] images, int xCount, GUIStyle style) => selected;
        public static int Toolbar(Rect r, int selected, string[] texts) => selected;
        public static void BeginGroup(Rect r) { }
        public static void BeginGroup(Rect r, GUIStyle style) { }
        public static void BeginGroup(Rect r, string text, GUIStyle style) { }
        public static void BeginGroup(Rect r, Texture image) { }
        public static void BeginGroup(Rect r, Texture image, GUIStyle style) { }
        public static void EndGroup() { }
        public static Vector2 BeginScrollView(Rect r, Vector2 pos, Rect view) => pos;
        public static Vector2 BeginScrollView(Rect r, Vector2 pos, Rect view, bool h, bool v) => pos;
        public static Vector2 BeginScrollView(Rect r, Vector2 pos, Rect view, GUIStyle h, GUIStyle v) => pos;
        public static Vector2 BeginScrollView(Rect r, Vector2 pos, Rect view, bool ah, bool av, GUIStyle h, GUIStyle v) => pos;
        public static void EndScrollView() { }
        public static void EndScrollView(bool handle) { }
        public delegate void WindowFunction(int id);
        /// <summary>
        /// Runs the window function at once and returns the rect unchanged, so DragWindow never
        /// moves the window as it does in Unity.
        /// </summary>
        public static Rect Window(int id, Rect r, WindowFunction f, string text) { f(id); return r; }
        public static Rect Window(int id, Rect r, WindowFunction f, string text, GUIStyle style) { f(id); return r; }
        public static Rect Window(int id, Rect r, WindowFunction f, GUIContent content) { f(id); return r; }
        public static void DragWindow() { }
        public static void DragWindow(Rect r) { }
        public static void FocusControl(string name) { }
        public static void SetNextControlName(string name) { }
        public static void FocusWindow(int id) { }
        public static void BringWindowToFront(int id) { }
    }

    public class GUILayoutOption { }

    public static class GUILayout
    {
        /// <summary>
        /// A rect at (-1, -1) with zero size holds no point by Rect.Contains (x &gt;= -1 and x &lt;
        /// -1 never both hold), so layout controls can be pressed only by label.
        /// </summary>
        static bool Pressed(string label) => GUI.enabled && Engine.IsPressed(label, new Rect(-1, -1, 0, 0));
        public static bool Button(string text, params GUILayoutOption[] o) => Pressed(text);
        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] o) => Pressed(text);
        public static bool Button(Texture image, params GUILayoutOption[] o) => Pressed(image?.name);
        public static bool Button(Texture image, GUIStyle style, params GUILayoutOption[] o) => Pressed(image?.name);
        public static bool Button(GUIContent content, params GUILayoutOption[] o) => Pressed(content?.Label);
        public static bool Button(GUIContent content, GUIStyle style, params GUILayoutOption[] o) => Pressed(content?.Label);
        public static bool RepeatButton(string text, params GUILayoutOption[] o) => Pressed(text);
        public static bool Toggle(bool value, string text, params GUILayoutOption[] o) => Pressed(text) ? !value : value;
        public static void Label(string text, params GUILayoutOption[] o) { }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] o) { }
        public static void Label(Texture image, params GUILayoutOption[] o) { }
        public static void Label(Texture image, GUIStyle style, params GUILayoutOption[] o) { }
        public static void Label(GUIContent content, GUIStyle style, params GUILayoutOption[] o) { }
        public static void Box(string text, params GUILayoutOption[] o) { }
        public static void Box(string text, GUIStyle style, params GUILayoutOption[] o) { }
        public static void Box(Texture image, GUIStyle style, params GUILayoutOption[] o) { }
        public static string TextField(string text, params GUILayoutOption[] o) => Engine.TakeTyped(text);
        /// <summary>
        /// Returns the text unchanged, unlike the overload above and unlike Unity, where typing
        /// edits it; maxLength is ignored too.
        /// </summary>
        public static string TextField(string text, GUIStyle style, params GUILayoutOption[] o) => text;
        public static string TextField(string text, int maxLength, params GUILayoutOption[] o) => text;
        public static string TextArea(string text, params GUILayoutOption[] o) => text;
        public static float HorizontalSlider(float value, float left, float right, params GUILayoutOption[] o) => value;
        public static int SelectionGrid(int selected, string[] texts, int xCount, params GUILayoutOption[] o) => selected;
        public static int Toolbar(int selected, string[] texts, params GUILayoutOption[] o) => selected;
        public static void Space(float pixels) { }
        public static void FlexibleSpace() { }
        public static void BeginHorizontal(params GUILayoutOption[] o) { }
        public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] o) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] o) { }
        public static void BeginVertical(GUIStyle style, params GUILayoutOption[] o) { }
        public static void EndVertical() { }
        public static void BeginArea(Rect r) { }
        public static void BeginArea(Rect r, GUIStyle style) { }
        public static void BeginArea(Rect r, string text) { }
        public static void BeginArea(Rect r, Texture image) { }
        public static void BeginArea(Rect r, Texture image, GUIStyle style) { }
        public static void EndArea() { }
        public static Vector2 BeginScrollView(Vector2 pos, params GUILayoutOption[] o) => pos;
        public static Vector2 BeginScrollView(Vector2 pos, GUIStyle style, params GUILayoutOption[] o) => pos;
        public static Vector2 BeginScrollView(Vector2 pos, bool h, bool v, params GUILayoutOption[] o) => pos;
        public static Vector2 BeginScrollView(Vector2 pos, GUIStyle h, GUIStyle v, params GUILayoutOption[] o) => pos;
        public static void EndScrollView() { }
        public static GUILayoutOption Width(float w) => new GUILayoutOption();
        public static GUILayoutOption Height(float h) => new GUILayoutOption();
        public static GUILayoutOption MinWidth(float w) => new GUILayoutOption();
        public static GUILayoutOption MaxWidth(float w) => new GUILayoutOption();
        public static GUILayoutOption MinHeight(float h) => new GUILayoutOption();
        public static GUILayoutOption MaxHeight(float h) => new GUILayoutOption();
        public static GUILayoutOption ExpandWidth(bool e) => new GUILayoutOption();
        public static GUILayoutOption ExpandHeight(bool e) => new GUILayoutOption();
    }

    public static class GUIUtility
    {
        public static int hotControl, keyboardControl;
        public static void RotateAroundPivot(float angle, Vector2 pivot) { }
        public static void ScaleAroundPivot(Vector2 scale, Vector2 pivot) { }
        public static Vector2 ScreenToGUIPoint(Vector2 p) => p;
        public static Vector2 GUIToScreenPoint(Vector2 p) => p;
    }

    /// <summary>
    /// Lacks Unity's MouseMove, so MouseDrag through Layout sit one lower than Unity's numbers
    /// (Repaint is 6 here, 7 in Unity) while Used keeps 12.
    /// </summary>
    public enum EventType { MouseDown, MouseUp, MouseDrag, KeyDown, KeyUp, ScrollWheel, Repaint, Layout, Used = 12 }

    public class Event
    {
        public static Event current = new Event();
        public EventType type = EventType.Repaint;
        public Vector2 mousePosition;
        public KeyCode keyCode;
        public char character;
        public void Use() { type = EventType.Used; }
    }

    public struct Matrix4x4
    {
        public float m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23, m30, m31, m32, m33;
        public static Matrix4x4 identity => new Matrix4x4 { m00 = 1, m11 = 1, m22 = 1, m33 = 1 };
        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            Vector3 x = q * new Vector3(s.x, 0, 0), y = q * new Vector3(0, s.y, 0), z = q * new Vector3(0, 0, s.z);
            return new Matrix4x4 { m00 = x.x, m10 = x.y, m20 = x.z, m01 = y.x, m11 = y.y, m21 = y.z, m02 = z.x, m12 = z.y, m22 = z.z, m03 = pos.x, m13 = pos.y, m23 = pos.z, m33 = 1 };
        }
        public Vector3 MultiplyPoint3x4(Vector3 p) => new Vector3(m00 * p.x + m01 * p.y + m02 * p.z + m03, m10 * p.x + m11 * p.y + m12 * p.z + m13, m20 * p.x + m21 * p.y + m22 * p.z + m23);
        /// <summary>
        /// Same as MultiplyPoint3x4, ignoring the bottom row; Unity's MultiplyPoint divides by the
        /// projected w, which differs for perspective matrices.
        /// </summary>
        public Vector3 MultiplyPoint(Vector3 p) => MultiplyPoint3x4(p);
    }
}
