// Stand-in for the Unity engine's assets (UnityEngine): Resources.Load over the build output's
// Resources folder (plain-text prefabs, text assets), and blank placeholders for art: textures,
// materials, shaders, audio clips, fonts, meshes, sprites.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityHost;

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>Where the Resources folder is; the build copies Assets/Resources beside the assemblies.</summary>
        public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static readonly string[] textExtensions = { ".txt", ".csv", ".json", ".bytes", ".xml" };

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type type)
        {
            if (cache.TryGetValue(path + "|" + type.Name, out Object hit) && hit) return hit;
            Object o = LoadFile(path, type);
            // An art asset with no file gives a blank placeholder of the type asked for in this
            // stub, unlike Unity, whose Resources.Load gives null when nothing is found at the
            // path.
            if (o == null && IsArt(type)) o = Placeholder(type, path);
            if (o != null) cache[path + "|" + type.Name] = o;
            return o;
        }
        public static T[] LoadAll<T>(string path) where T : Object
        {
            string dir = Path.Combine(Root, path);
            if (!Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir)
                .Select(f => Load(Path.Combine(path, Path.GetFileNameWithoutExtension(f)).Replace('\\', '/'), typeof(T)) as T)
                .Where(o => o != null).ToArray();
        }
        public static Object[] LoadAll(string path) => LoadAll<Object>(path);
        /// <summary>
        /// Both unload nothing here. Unity's UnloadUnusedAssets frees unreferenced assets and
        /// returns an AsyncOperation, which this void stub does not.
        /// </summary>
        public static void UnloadUnusedAssets() { }
        public static void UnloadAsset(Object o) { }

        static bool IsArt(Type t) => t != typeof(Object) && t != typeof(GameObject) && t != typeof(TextAsset) && !typeof(Component).IsAssignableFrom(t);

        static Object Placeholder(Type type, string path)
        {
            var o = (Object)Activator.CreateInstance(type, true);
            o.name = Path.GetFileName(path);
            // The game's skins carry custom styles, which the scripts index: a blank skin carries blank ones.
            if (o is GUISkin skin) skin.customStyles = Enumerable.Range(0, 18).Select(i => new GUIStyle()).ToArray();
            return o;
        }

        static Object LoadFile(string path, Type type)
        {
            string basePath = Path.Combine(Root, path);
            if ((type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) && File.Exists(basePath + ".prefab"))
            {
                GameObject prefab = ParsePrefab(Path.GetFileName(path), File.ReadAllLines(basePath + ".prefab"));
                return typeof(Component).IsAssignableFrom(type) ? prefab.GetComponent(type) : prefab;
            }
            // A GUI skin asset (PATH.guiskin) loaded without naming its type is a blank skin.
            if (type == typeof(Object) && File.Exists(basePath + ".guiskin"))
                return Placeholder(typeof(GUISkin), path);
            // Likewise a material asset (PATH.mat) is a blank material.
            if (type == typeof(Object) && File.Exists(basePath + ".mat"))
                return Placeholder(typeof(Material), path);
            if (type == typeof(Object) || type == typeof(TextAsset))
                foreach (string ext in textExtensions)
                    if (File.Exists(basePath + ext))
                        return new TextAsset(File.ReadAllBytes(basePath + ext)) { name = Path.GetFileName(path) };
            // A texture asset (PATH.png, empty) loaded without naming its type is a blank texture.
            if (type == typeof(Object) && File.Exists(basePath + ".png"))
                return Placeholder(typeof(Texture2D), path);
            return null;
        }

        /// <summary>
        /// A plain-text prefab: one component class a line, "child PATH [Component ...]" for a child
        /// (PATH may hold '/'), "tag TAG [PATH]" for the root or a child, "layer N" for the root; '#' starts a comment. A
        /// "field=PATH" after a component sets that field of it to the child at PATH ("." the root):
        /// the object, its transform or its component of the field's type, as a prefab's references;
        /// for an art field (a skin, a texture, a sound) PATH is a Resources path, a blank placeholder.
        /// </summary>
        static GameObject ParsePrefab(string name, string[] lines)
        {
            var root = new GameObject(name, false);
            var references = new List<(Component, string)>();
            foreach (string raw in lines)
            {
                string line = raw.Split('#')[0].Trim();
                if (line == "") continue;
                string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (words[0] == "tag") (words.Length > 2 ? root.transform.Find(words[2]).gameObject : root).tag = words[1];
                else if (words[0] == "layer") root.layer = int.Parse(words[1]);
                else if (words[0] == "child")
                {
                    Transform t = root.transform;
                    foreach (string part in words[1].Split('/'))
                    {
                        Transform next = t.Find(part);
                        if (next == null) { next = new GameObject(part, false).transform; next.SetParent(t, false); }
                        t = next;
                    }
                    Component last = null;
                    foreach (string word in words.Skip(2))
                        if (word.Contains('=')) references.Add((last, word));
                        else last = t.gameObject.AddComponent(Type(word));
                }
                else
                {
                    Component c = root.AddComponent(Type(words[0]));
                    foreach (string word in words.Skip(1)) references.Add((c, word));
                }
            }
            foreach ((Component c, string word) in references)
            {
                string[] pair = word.Split('=');
                FieldInfo f = c.GetType().GetField(pair[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (IsArt(f.FieldType)) { f.SetValue(c, Load(pair[1], f.FieldType)); continue; }
                Transform t = pair[1] == "." ? root.transform : root.transform.Find(pair[1]);
                f.SetValue(c, f.FieldType == typeof(GameObject) ? t.gameObject : f.FieldType == typeof(Transform) ? t : (object)t.GetComponent(f.FieldType));
            }
            return root;
        }

        static Type Type(string name) =>
            Engine.FindType(name) ?? throw new InvalidDataException("prefab names an unknown component: " + name);
    }

    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset() : this(new byte[0]) { }
        public TextAsset(string text) : this(System.Text.Encoding.UTF8.GetBytes(text)) { }
        internal TextAsset(byte[] data) { this.data = data; }
        public string text => System.Text.Encoding.UTF8.GetString(data).TrimStart('\uFEFF');
        public byte[] bytes => data;
    }

    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp }

    public class Texture : Object
    {
        public virtual int width { get; set; } = 8;
        public virtual int height { get; set; } = 8;
        public FilterMode filterMode;
        public TextureWrapMode wrapMode;
    }

    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
        public static Texture2D whiteTexture => new Texture2D(4, 4);
        public static Texture2D blackTexture => new Texture2D(4, 4);
        /// <summary>
        /// SetPixel stores nothing and GetPixel always gives Color.clear in this stub, whereas
        /// Unity's texture keeps the pixels that are set.
        /// </summary>
        public void SetPixel(int x, int y, Color c) { }
        public Color GetPixel(int x, int y) => Color.clear;
        public void Apply() { }
        /// <summary>
        /// LoadImage reads none of the data and returns true, and EncodeToPNG returns no bytes.
        /// Unity decodes the image into the texture, resizing it, and encodes the texture's pixels
        /// as PNG.
        /// </summary>
        public bool LoadImage(byte[] data) => true;
        public byte[] EncodeToPNG() => new byte[0];
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
    }

    public class Shader : Object
    {
        public int maximumLOD = 100;
        static readonly HashSet<string> keywords = new HashSet<string>();
        /// <summary>
        /// Any name gives a new shader here, whereas Unity's Shader.Find gives null for a shader it
        /// cannot find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
        public static void EnableKeyword(string keyword) => keywords.Add(keyword);
        public static void DisableKeyword(string keyword) => keywords.Remove(keyword);
        public static bool IsKeywordEnabled(string keyword) => keywords.Contains(keyword);
        public static void SetGlobalFloat(string name, float value) { }
        public static void SetGlobalVector(string name, Vector4 value) { }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        public Shader shader = new Shader();
        public Texture mainTexture;
        public Vector2 mainTextureOffset, mainTextureScale = Vector2.one;
        public int renderQueue;
        public Material() { }
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; color = source.color; foreach (var p in source.properties) properties[p.Key] = p.Value; }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public void SetVector(string name, Vector4 value) => properties[name] = value;
        public Vector4 GetVector(string name) => properties.TryGetValue(name, out object v) ? (Vector4)v : default;
        public void SetColor(string name, Color value) => properties[name] = value;
        public Color GetColor(string name) => properties.TryGetValue(name, out object v) ? (Color)v : Color.white;
        public void SetFloat(string name, float value) => properties[name] = value;
        public float GetFloat(string name) => properties.TryGetValue(name, out object v) ? (float)v : 0f;
        public void SetTexture(string name, Texture value) => properties[name] = value;
        public Texture GetTexture(string name) => properties.TryGetValue(name, out object v) ? (Texture)v : null;
        public bool HasProperty(string name) => properties.ContainsKey(name);
        public void SetTextureOffset(string name, Vector2 v) => properties[name + "_ST"] = v;
        /// <summary>
        /// Material keywords are ignored in this stub, unlike Unity, which turns them on and off
        /// for the material. The static Shader keywords above are kept.
        /// </summary>
        public void EnableKeyword(string k) { }
        public void DisableKeyword(string k) { }
    }

    public class AudioClip : Object
    {
        public float length = 1f;
    }
    public class Font : Object { }
    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public int[] triangles = new int[0];
        public Bounds bounds = new Bounds(Vector3.zero, Vector3.one);
    }
    public class Sprite : Object
    {
        public Texture2D texture = new Texture2D();
        public Rect rect;
        /// <summary>
        /// The pivot is ignored here, unlike Unity, where it sets the sprite's origin.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect };
    }
    public class PhysicMaterial : Object { }
    public class RuntimeAnimatorController : Object { }
    public class AnimationClip : Object
    {
        public float length = 1f;
    }
}
