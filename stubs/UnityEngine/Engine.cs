// Host side of the Unity engine stand-in: the scene, the frame loop (Awake, OnEnable, Start,
// FixedUpdate, Update, coroutines, Invoke, LateUpdate, OnRenderImage, OnGUI, end of frame, Destroy, scene loads)
// and what the host sets: keys, axes, touches, pressed controls, screen, device and network.
// The example and the tests drive the game through this class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UnityHost
{
    public static class Engine
    {
        internal static readonly List<GameObject> SceneObjects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<(Object obj, float time)> pendingDestroy = new List<(Object, float)>();
        static readonly List<object> pendingLoads = new List<object>();
        static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Every line Debug.Log and the engine printed since the last Reset.</summary>
        public static readonly List<string> Log = new List<string>();
        /// <summary>Scenes loaded since the last Reset, by name or build index, in order.</summary>
        public static readonly List<string> LoadedScenes = new List<string>();
        public static string CurrentScene = "0";
        public static float FrameStep = 0.02f;
        public static bool Quiet;

        internal static readonly HashSet<string> keysDown = new HashSet<string>(), keysHeld = new HashSet<string>(), keysUp = new HashSet<string>();
        static readonly HashSet<string> nextKeys = new HashSet<string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly List<object> pressedControls = new List<object>();
        static readonly List<object> nextPresses = new List<object>();
        internal static bool inGUI;

        /// <summary>Clears the scene, time, input, log and prefs; prefs are read from dataPath.</summary>
        public static void Reset(string dataPath = null)
        {
            foreach (GameObject go in SceneObjects.ToList()) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
            SceneObjects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear();
            pendingDestroy.Clear(); pendingLoads.Clear(); touching.Clear(); Log.Clear(); LoadedScenes.Clear();
            keysDown.Clear(); keysHeld.Clear(); keysUp.Clear(); nextKeys.Clear(); axes.Clear();
            pressedControls.Clear(); nextPresses.Clear(); typed = null;
            CurrentScene = "0"; FrameStep = 0.02f;
            Time.Reset();
            Input.Reset();
            // The screen is fixed at 1334 by 750 at 326 dpi on every Reset, where Unity reports
            // the size and dpi of the real display.
            Screen.width = 1334; Screen.height = 750; Screen.dpi = 326;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Application.persistentDataPath = dataPath ?? Path.Combine(Path.GetTempPath(), "unity-stand-in");
            Directory.CreateDirectory(Application.persistentDataPath);
            PlayerPrefs.Reload();
            Camera.main = null;
        }

        /// <summary>Ends the run as Unity does on quit: OnApplicationQuit, then the prefs are written.</summary>
        public static void Quit()
        {
            // Only OnApplicationQuit is sent here; Unity, on quitting, also destroys the scene, so
            // scripts there get OnDisable and OnDestroy as well.
            foreach (MonoBehaviour mb in behaviours.ToList())
                if (Live(mb)) CallMessage(mb, "OnApplicationQuit", null);
            PlayerPrefs.Save();
        }

        // ---- host input ----
        /// <summary>Holds a key (Unity name, "escape", "q", "space") down for the next frame.</summary>
        public static void PressKey(string key) => nextKeys.Add(key.ToLowerInvariant());
        public static void PressKey(KeyCode key) => PressKey(Input.KeyName(key));
        public static void SetAxis(string name, float value) => axes[name] = value;
        /// <summary>Presses an IMGUI control or a UI button for the next frame: by its label or name, or by a point.</summary>
        public static void Press(string label) => nextPresses.Add(label);
        public static void PressAt(Vector2 point) => nextPresses.Add(point);
        /// <summary>Types text into the next text field or area drawn.</summary>
        public static void Type(string text) => typed = text;
        static string typed;
        internal static string TakeTyped(string current)
        {
            if (!inGUI || typed == null) return current;
            string t = typed;
            typed = null;
            return t;
        }
        internal static bool IsPressed(string label, Rect rect)
        {
            if (!inGUI) return false;
            object hit = pressedControls.FirstOrDefault(p => (p is string s && label != null && s == label) || (p is Vector2 v && rect.Contains(v)));
            if (hit == null) return false;
            pressedControls.Remove(hit);
            return true;
        }
        /// <summary>Takes a pending press whose label is one of names (for UI kits that fire their own handlers).</summary>
        public static bool TakePress(params string[] names)
        {
            object hit = pressedControls.FirstOrDefault(p => p is string s && names.Contains(s));
            if (hit == null) return false;
            pressedControls.Remove(hit);
            return true;
        }

        // ---- frame loop ----
        /// <summary>Runs frames of the game loop.</summary>
        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++) Frame();
        }

        /// <summary>Steps until the condition holds or maxFrames pass; true if it held.</summary>
        public static bool StepUntil(Func<bool> condition, int maxFrames = 500)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition()) return true;
                Frame();
            }
            return condition();
        }

        static void Frame()
        {
            // Time advances by the same FrameStep every frame, so deltaTime is constant, where
            // Unity measures how long the last frame really took.
            Time.Advance(FrameStep);
            keysDown.Clear(); keysUp.Clear();
            foreach (string k in keysHeld) if (!nextKeys.Contains(k)) keysUp.Add(k);
            keysHeld.Clear();
            foreach (string k in nextKeys) { keysDown.Add(k); keysHeld.Add(k); }
            nextKeys.Clear();
            pressedControls.Clear(); pressedControls.AddRange(nextPresses); nextPresses.Clear();

            foreach (MonoBehaviour mb in Running())
                if (!mb.started && Live(mb)) { mb.started = true; CallStart(mb); }
            // FixedUpdate runs exactly once per frame here, unlike Unity, which runs it zero or
            // more times per frame, as many as whole fixed time steps fit in the time that passed.
            foreach (MonoBehaviour mb in Running()) Call(mb, "FixedUpdate");
            CheckTriggers();
            foreach (MonoBehaviour mb in Running()) Call(mb, "Update");
            RunCoroutines(false);
            RunInvokes();
            foreach (MonoBehaviour mb in Running()) Call(mb, "LateUpdate");
            RenderCameras();
            inGUI = true;
            Labels.Clear();
            // OnGUI is called once per frame here, unlike Unity, which calls it at least twice per
            // frame, for layout and for repaint, and again for each input event.
            foreach (MonoBehaviour mb in Running()) Call(mb, "OnGUI");
            inGUI = false;
            RunCoroutines(true);
            // Destroy, even with no delay, takes effect here only at the end of the frame, after
            // rendering and OnGUI; Unity destroys objects after the current Update loop and before
            // rendering.
            RunDestroys();
            RunLoads();
        }

        static List<MonoBehaviour> Running() => behaviours.Where(mb => mb.started || Live(mb)).Where(Live).ToList();
        static bool Live(MonoBehaviour mb) => !mb.destroyed && mb.enabledFlag && mb.gameObject.inScene && mb.gameObject.activeInHierarchy;

        static void CallStart(MonoBehaviour mb)
        {
            object r = CallMethod(mb, "Start", null, out _);
            if (r is IEnumerator e) StartCoroutine(mb, e, "Start");
        }

        static void Call(MonoBehaviour mb, string name)
        {
            if (Live(mb) && mb.started) CallMethod(mb, name, null, out _);
        }

        /// <summary>As after each enabled camera renders: OnRenderImage(source, destination) to the live scripts on its object. Nothing is drawn; the source is blank, the destination the camera's target (null: the screen).</summary>
        static void RenderCameras()
        {
            foreach (Camera cam in FindObjects(typeof(Camera)).Cast<Camera>().Where(c => c.enabled).OrderBy(c => c.depth).ToList())
                foreach (MonoBehaviour mb in cam.gameObject.components.OfType<MonoBehaviour>().Where(mb => Live(mb) && mb.started).ToList())
                {
                    MethodInfo m = FindMethod(mb.GetType(), "OnRenderImage", 2);
                    try { m?.Invoke(mb, new object[] { new RenderTexture(Screen.width, Screen.height, 24), cam.targetTexture }); }
                    catch (TargetInvocationException ex) { Report(mb, "OnRenderImage", ex.InnerException); }
                }
        }

        internal static MethodInfo FindMethod(Type type, string name, int args)
        {
            var key = (type, name + "/" + args);
            if (methodCache.TryGetValue(key, out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
            return methodCache[key] = m;
        }

        /// <summary>Calls a message method by name, with one argument where it takes one.</summary>
        internal static object CallMethod(MonoBehaviour mb, string name, object arg, out bool found)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, 1);
            object[] args = null;
            if (m != null) args = new[] { arg };
            else m = FindMethod(mb.GetType(), name, 0);
            found = m != null;
            if (m == null) return null;
            try { return m.Invoke(mb, args); }
            catch (TargetInvocationException ex) { Report(mb, name, ex.InnerException); return null; }
        }

        internal static bool CallMessage(MonoBehaviour mb, string name, object arg)
        {
            object r = CallMethod(mb, name, arg, out bool found);
            if (r is IEnumerator e) StartCoroutine(mb, e, name);
            return found;
        }

        /// <summary>When set, an exception in a script stops the run (tests); otherwise it is logged, as Unity does.</summary>
        public static bool ThrowOnError = true;
        static void Report(MonoBehaviour mb, string method, Exception ex)
        {
            if (ThrowOnError) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex).Throw();
            Debug.LogError(mb.GetType().Name + "." + method + ": " + ex);
        }

        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>Sends OnTriggerEnter / OnTriggerExit when a trigger collider's bounds start or stop overlapping another's.</summary>
        static void CheckTriggers()
        {
            List<Collider> cols = FindObjects(typeof(Collider)).Cast<Collider>().Where(c => c.enabled).ToList();
            touching.RemoveWhere(p => p.Item1.destroyed || p.Item2.destroyed);
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    // Triggers are found by comparing axis-aligned bounds alone, and neither
                    // object needs a Rigidbody, unlike Unity, where a trigger message needs a
                    // Rigidbody on one side; OnTriggerStay is never sent here.
                    if (!a.isTrigger && !b.isTrigger || a.gameObject == b.gameObject) continue;
                    bool overlap = a.bounds.Intersects(b.bounds);
                    string message = null;
                    if (overlap && touching.Add((a, b))) message = "OnTriggerEnter";
                    else if (!overlap && touching.Remove((a, b))) message = "OnTriggerExit";
                    if (message == null) continue;
                    a.gameObject.SendMessage(message, b, SendMessageOptions.DontRequireReceiver);
                    b.gameObject.SendMessage(message, a, SendMessageOptions.DontRequireReceiver);
                }
        }

        // ---- objects ----
        internal static void Register(GameObject go) => SceneObjects.Add(go);

        internal static Component AddComponent(GameObject go, Type type)
        {
            foreach (RequireComponent rc in type.GetCustomAttributes<RequireComponent>(true))
                foreach (Type req in new[] { rc.m_Type0, rc.m_Type1 })
                    if (req != null && go.GetComponent(req) == null) AddComponent(go, req);
            Component c = (Component)Activator.CreateInstance(type, true);
            c.Attach(go);
            go.components.Add(c);
            if (c is MonoBehaviour mb)
            {
                behaviours.Add(mb);
                if (go.inScene && go.activeInHierarchy) Wake(mb);
            }
            return c;
        }

        static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; CallMessage(mb, "Awake", null); }
            if (!mb.destroyed && mb.enabledFlag && mb.gameObject.activeInHierarchy) CallMessage(mb, "OnEnable", null);
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (!go.inScene) return;
            foreach (Transform t in go.transform.SelfAndDescendants().ToList())
            {
                if (!ActiveUpTo(t, go)) continue;
                foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    if (mb.destroyed) continue;
                    if (nowActive) Wake(mb);
                    else
                    {
                        if (mb.enabledFlag) CallMessage(mb, "OnDisable", null);
                        StopCoroutines(mb, c => true);
                    }
                }
            }
        }

        /// <summary>True when t and every object above it, up to top, is active itself.</summary>
        static bool ActiveUpTo(Transform t, GameObject top)
        {
            for (; t != null && t.gameObject != top; t = t.parent)
                if (!t.gameObject.activeSelf) return false;
            return true;
        }

        internal static void EnabledChanged(Behaviour b, bool enabled)
        {
            if (b is MonoBehaviour mb && mb.gameObject.inScene && mb.gameObject.activeInHierarchy)
            {
                if (enabled) Wake(mb);
                else CallMessage(mb, "OnDisable", null);
            }
        }

        internal static GameObject Find(string path)
        {
            string[] parts = path.TrimStart('/').Split('/');
            foreach (GameObject go in SceneObjects.ToList())
            {
                if (go.destroyed || go.name != parts[0] || !go.activeInHierarchy) continue;
                if (parts.Length == 1) return go;
                if (go.transform.parent != null && path.StartsWith("/")) continue;
                Transform t = go.transform.Find(string.Join("/", parts.Skip(1)));
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        internal static IEnumerable<Object> FindObjects(Type type)
        {
            foreach (GameObject go in SceneObjects.ToList())
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (Component c in go.components.ToList())
                    if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
            }
        }

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation, Transform parent)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null)
            {
                Object copy = (Object)CloneObject(original);
                CopyFields(original, copy, new Dictionary<Object, Object>());
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(src, map);
            clone.name = src.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Value is Component comp && !(comp is Transform)) CopyFields(pair.Key, comp, map);
            if (parent != null) clone.transform.SetParent(parent, false);
            if (position.HasValue) clone.transform.position = position.Value;
            if (rotation.HasValue) clone.transform.rotation = rotation.Value;
            foreach (Transform t in clone.transform.SelfAndDescendants().ToList())
            {
                t.gameObject.inScene = true;
                Register(t.gameObject);
            }
            if (clone.activeInHierarchy) ActiveChanged(clone, true);
            return original is GameObject ? clone : map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, false) { tag = src.tag, layer = src.layer };
            go.activeSelfFlag = src.activeSelfFlag;
            map[src] = go;
            Transform st = src.transform, t = go.transform;
            map[st] = t;
            t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
            foreach (Component c in src.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                Component copy = (Component)CloneObject(c);
                copy.Attach(go);
                go.components.Add(copy);
                if (copy is MonoBehaviour mb) { mb.awoken = false; mb.started = false; behaviours.Add(mb); }
                map[c] = copy;
            }
            foreach (Transform child in st.children.Where(c => !c.destroyed))
                CloneTree(child.gameObject, map).transform.SetParent(t, false);
            return go;
        }

        /// <summary>A copy: the engine's own state as it is; a script made by its class, its serialized fields taken after.</summary>
        static object CloneObject(object src)
        {
            Type type = src.GetType();
            object copy = type.Namespace == "UnityEngine" ? System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type) : Activator.CreateInstance(type, true);
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                if (t.Namespace == "UnityEngine")
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(copy, f.GetValue(src));
            if (copy is Object o) o.id = Object.NewId();
            return copy;
        }

        /// <summary>Sets a copy's fields from the original's, references into the copied tree remapped: the engine's own fields, and a script's fields that Unity serializes.</summary>
        static void CopyFields(object src, object copy, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (t.Namespace == "UnityEngine" || (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsNotSerialized && Serializable(f.FieldType, false))
                        f.SetValue(copy, Copy(f.GetValue(src), map));
        }

        static readonly Type[] engineValues = { typeof(Vector2), typeof(Vector3), typeof(Vector4), typeof(Quaternion), typeof(Color), typeof(Color32), typeof(Rect), typeof(Bounds), typeof(Matrix4x4), typeof(LayerMask) };

        /// <summary>Unity's serializable field types: plain values, the engine's value types, engine objects, [Serializable] classes, and arrays and lists of these.</summary>
        static bool Serializable(Type t, bool element) =>
            t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || engineValues.Contains(t) || Custom(t)
            || !element && t.IsArray && t.GetArrayRank() == 1 && Serializable(t.GetElementType(), true)
            || !element && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0], true);

        /// <summary>A [Serializable] class or struct of the game's own.</summary>
        static bool Custom(Type t) =>
            t.IsSerializable && !t.IsEnum && !t.IsGenericType && !typeof(Delegate).IsAssignableFrom(t) && t.Namespace != "UnityEngine" && !(t.Namespace ?? "").StartsWith("System");

        /// <summary>A value as a copy takes it: an object of the copied tree as its copy, arrays, lists and [Serializable] classes anew.</summary>
        static object Copy(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case Object o: return map.TryGetValue(o, out Object m) ? m : o;
                case Array a:
                    Array na = (Array)a.Clone();
                    for (int i = 0; i < na.Length; i++) na.SetValue(Copy(a.GetValue(i), map), i);
                    return na;
                case IList list when v.GetType().IsGenericType:
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (object e in list) nl.Add(Copy(e, map));
                    return nl;
            }
            if (v == null || !Custom(v.GetType())) return v;
            object copy = Activator.CreateInstance(v.GetType(), true);
            CopyFields(v, copy, map);
            return copy;
        }

        internal static void ScheduleDestroy(Object obj, float delay) => pendingDestroy.Add((obj, Time.time + delay));

        static void RunDestroys()
        {
            foreach (var d in pendingDestroy.Where(d => d.time <= Time.time + 1e-6f).ToList())
            {
                pendingDestroy.Remove(d);
                DestroyNow(d.obj);
            }
        }

        /// <summary>
        /// A Transform passed here destroys its whole GameObject, unlike Unity, which refuses to
        /// destroy a Transform and logs an error.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform t in go.transform.SelfAndDescendants().Reverse().ToList())
                {
                    GameObject g = t.gameObject;
                    bool active = g.inScene && g.activeInHierarchy;
                    foreach (Component c in g.components.ToList()) DestroyComponent(c, active);
                    g.destroyed = true;
                    SceneObjects.Remove(g);
                }
                go.transform.parent?.children.Remove(go.transform);
            }
            else if (obj is Transform tr) DestroyNow(tr.gameObject);
            else if (obj is Component c) DestroyComponent(c, c.gameObject.inScene && c.gameObject.activeInHierarchy);
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c, bool active)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb)
            {
                if (active && mb.enabledFlag) CallMessage(mb, "OnDisable", null);
                StopCoroutines(mb, x => true);
                invokes.RemoveAll(i => i.Owner == mb);
                c.destroyed = true;
                if (mb.awoken) CallMessage(mb, "OnDestroy", null);
                behaviours.Remove(mb);
            }
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }

        // ---- scenes ----
        internal static void RequestLoad(object scene) => pendingLoads.Add(scene);

        static void RunLoads()
        {
            while (pendingLoads.Count > 0)
            {
                object scene = pendingLoads[0];
                pendingLoads.RemoveAt(0);
                LoadNow(scene);
            }
        }

        static void LoadNow(object scene)
        {
            foreach (GameObject go in SceneObjects.Where(g => g.transform.parent == null && !g.dontDestroyOnLoad).ToList())
                DestroyNow(go);
            CurrentScene = scene.ToString();
            LoadedScenes.Add(CurrentScene);
            Time.timeSinceLevelLoad = 0;
            Print("scene: " + CurrentScene);
            foreach (MonoBehaviour mb in behaviours.ToList())
                if (Live(mb)) CallMessage(mb, "OnLevelWasLoaded", scene is int i ? i : -1);
        }

        internal static void Print(string line)
        {
            Log.Add(line);
            if (!Quiet) Console.WriteLine(line);
        }

        // ---- coroutines and Invoke ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var co = new Coroutine { Owner = owner, Routine = routine, MethodName = methodName };
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine co in coroutines.Where(c => c.Owner == owner && which(c)).ToList())
            {
                co.Done = true;
                coroutines.Remove(co);
            }
        }

        /// <summary>Runs a coroutine until it yields something to wait for, or ends.</summary>
        static void Advance(Coroutine co)
        {
            while (!co.Done)
            {
                if (co.Inner != null)
                {
                    if (!co.Inner.Done) return;
                    co.Inner = null;
                }
                bool more;
                try { more = co.Routine.MoveNext(); }
                catch (Exception ex) { co.Done = true; coroutines.Remove(co); Report(co.Owner, co.MethodName ?? "coroutine", ex); return; }
                if (!more) { co.Done = true; coroutines.Remove(co); return; }
                object y = co.Routine.Current;
                switch (y)
                {
                    case IEnumerator nested:
                        co.Inner = StartCoroutine(co.Owner, nested, null);
                        if (co.Inner.Done) { co.Inner = null; continue; }
                        return;
                    case Coroutine other:
                        co.Inner = other;
                        if (other.Done) { co.Inner = null; continue; }
                        return;
                    default:
                        co.Wait = y;
                        co.WaitStart = Time.time;
                        co.WaitStartReal = Time.realtimeSinceStartup;
                        co.WaitFrame = Time.frameCount;
                        return;
                }
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToList())
            {
                if (co.Done || co.Inner != null || co.Owner.destroyed) continue;
                if (!co.Owner.gameObject.activeInHierarchy) continue;
                if (endOfFrame != (co.Wait is WaitForEndOfFrame)) continue;
                if (!Ready(co)) continue;
                co.Wait = null;
                Advance(co);
            }
            foreach (Coroutine co in coroutines.Where(c => c.Inner != null && c.Inner.Done).ToList()) Advance(co);
        }

        static bool Ready(Coroutine co)
        {
            switch (co.Wait)
            {
                case null: return Time.frameCount > co.WaitFrame;
                case WaitForSeconds w: return Time.time - co.WaitStart >= w.seconds - 1e-6f;
                case WaitForSecondsRealtime w: return Time.realtimeSinceStartup - co.WaitStartReal >= w.seconds - 1e-6f;
                case CustomYieldInstruction c: return !c.keepWaiting;
                case WWW www: return Time.frameCount > co.WaitFrame && www.isDone;
                case AsyncOperation op: return op.isDone;
                case WaitForEndOfFrame: return true;
                // Any other yield, WaitForFixedUpdate included, resumes in the next frame after
                // Update, whereas Unity resumes a WaitForFixedUpdate right after FixedUpdate.
                default: return Time.frameCount > co.WaitFrame;
            }
        }

        class InvokeEntry
        {
            public MonoBehaviour Owner;
            public string Method;
            public float Time, Repeat;
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat) =>
            invokes.Add(new InvokeEntry { Owner = owner, Method = method, Time = UnityEngine.Time.time + delay, Repeat = repeat });
        internal static void CancelInvoke(MonoBehaviour owner, string method) =>
            invokes.RemoveAll(i => i.Owner == owner && (method == null || i.Method == method));
        internal static bool IsInvoking(MonoBehaviour owner, string method) =>
            invokes.Any(i => i.Owner == owner && (method == null || i.Method == method));

        static void RunInvokes()
        {
            foreach (InvokeEntry e in invokes.ToList())
            {
                if (!invokes.Contains(e) || e.Time > Time.time + 1e-6f) continue;
                if (e.Repeat > 0) e.Time += e.Repeat; else invokes.Remove(e);
                if (!e.Owner.destroyed && e.Owner.gameObject.activeInHierarchy) CallMessage(e.Owner, e.Method, null);
            }
        }

        // ---- host helpers ----
        /// <summary>Makes a GameObject in the scene with the named MonoBehaviours of the loaded assemblies, all added before any wakes.</summary>
        public static GameObject Spawn(string name, params string[] scripts)
        {
            var go = new GameObject(name);
            go.SetActive(false);
            foreach (string s in scripts) go.AddComponent(FindType(s) ?? throw new ArgumentException("no script " + s));
            go.SetActive(true);
            return go;
        }

        public static Type FindType(string name) =>
            AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
                .FirstOrDefault(t => (t.FullName == name || t.Name == name) && typeof(Component).IsAssignableFrom(t));

        /// <summary>The texts of the IMGUI labels drawn in the last frame.</summary>
        public static readonly List<string> Labels = new List<string>();
    }
}
