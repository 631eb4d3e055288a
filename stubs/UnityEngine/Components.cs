// Stand-in for the Unity engine's built-in components (UnityEngine): renderers, colliders,
// rigidbodies, cameras, lights, audio, animation and particles keep the state that is set;
// Physics.Raycast hits the colliders in the scene by their bounds; Gizmos draw nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityHost;

namespace UnityEngine
{
    /// <summary>
    /// Keeps the state scripts set on renderers, colliders, bodies, cameras, audio and animation,
    /// and answers queries from it. Raycasts and overlaps test collider bounds boxes, and camera
    /// projections use the Screen size. Renderer bounds are a box at the transform position sized
    /// by lossy scale, unlike Unity, which bounds the mesh.
    /// </summary>
    public class Renderer : Component
    {
        Material sharedMat = new Material();
        Material instanceMat;
        public bool enabled = true;
        public bool isVisible = true;
        public int sortingOrder;
        public string sortingLayerName = "Default";
        public Material material { get => instanceMat ??= new Material(sharedMat); set => instanceMat = value; }
        public Material sharedMaterial { get => instanceMat ?? sharedMat; set { sharedMat = value; instanceMat = null; } }
        /// <summary>
        /// Only one material is returned or kept, unlike Unity, which gives one per submesh.
        /// </summary>
        public Material[] materials { get => new[] { material }; set => material = value.FirstOrDefault(); }
        public Material[] sharedMaterials { get => new[] { sharedMaterial }; set => sharedMaterial = value.FirstOrDefault(); }
        public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
        public bool castShadows, receiveShadows;
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh = new Mesh(); }
    public class LineRenderer : Renderer
    {
        public void SetPosition(int i, Vector3 p) { }
        public void SetVertexCount(int n) { }
    }
    public class TrailRenderer : Renderer { public float time; }
    public class MeshFilter : Component
    {
        public Mesh mesh = new Mesh();
        public Mesh sharedMesh { get => mesh; set => mesh = value; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public PhysicMaterial material;
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
        public virtual Bounds bounds => new Bounds(transform.position, transform.lossyScale);
    }
    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale));
    }
    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public override Bounds bounds => new Bounds(transform.TransformPoint(center), transform.lossyScale * (radius * 2));
    }
    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f, height = 2f;
        public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.Scale(new Vector3(radius * 2, height, radius * 2), transform.lossyScale));
    }
    public class MeshCollider : Collider { public Mesh sharedMesh; public bool convex; }
    public class CharacterController : Collider
    {
        public bool isGrounded = true;
        public Vector3 velocity;
        /// <summary>
        /// Moves by the whole motion with no collision and always returns None, unlike Unity, which
        /// stops at colliders and reports the sides hit.
        /// </summary>
        public CollisionFlags Move(Vector3 motion) { transform.position += motion; return CollisionFlags.None; }
        /// <summary>
        /// Adds speed times deltaTime and returns true, unlike Unity, which ignores the y of speed,
        /// applies gravity and returns isGrounded.
        /// </summary>
        public bool SimpleMove(Vector3 speed) { transform.position += speed * Time.deltaTime; return true; }
    }
    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public float mass = 1, drag, angularDrag = 0.05f;
        public bool isKinematic, useGravity = true, detectCollisions = true;
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
        public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
        /// <summary>
        /// Velocity changes at once, and Acceleration is divided by mass as Force is, unlike Unity,
        /// where Acceleration ignores mass. Example: mass 2, fixedDeltaTime 0.02 and force (10,0,0)
        /// in Force mode add (0.1,0,0).
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode) => velocity += mode == ForceMode.Impulse || mode == ForceMode.VelocityChange ? force / (mode == ForceMode.Impulse ? mass : 1) : force * Time.fixedDeltaTime / mass;
        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
        public void AddRelativeForce(Vector3 force) => AddForce(transform.TransformDirection(force));
        public void AddTorque(Vector3 torque) => angularVelocity += torque * Time.fixedDeltaTime / mass;
        public void AddExplosionForce(float force, Vector3 position, float radius) => AddExplosionForce(force, position, radius, 0);
        /// <summary>
        /// Radius and upwards are ignored, so the full force pushes at any distance, unlike Unity,
        /// which weakens it with distance and skips bodies outside the radius.
        /// </summary>
        public void AddExplosionForce(float force, Vector3 position, float radius, float upwards) => AddForce((transform.position - position).normalized * force);
        public void MovePosition(Vector3 p) => transform.position = p;
        public void MoveRotation(Quaternion q) => transform.rotation = q;
        public void Sleep() => velocity = Vector3.zero;
        public void WakeUp() { }
        public int solverIterations = 6;
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform => collider ? collider.transform : null;
        public Rigidbody rigidbody => collider ? collider.attachedRigidbody : null;
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject => collider ? collider.gameObject : null;
        public Transform transform => collider ? collider.transform : null;
        public Rigidbody rigidbody => collider ? collider.attachedRigidbody : null;
        public Vector3 relativeVelocity;
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };
        /// <summary>
        /// Only three built-in names are known, so layers a project defines give -1, unlike Unity.
        /// LayerToName gives "" for every layer but 0.
        /// </summary>
        public static int NameToLayer(string name) => name == "Default" ? 0 : name == "UI" ? 5 : name == "Ignore Raycast" ? 2 : -1;
        public static string LayerToName(int layer) => layer == 0 ? "Default" : "";
        public static int GetMask(params string[] names) => names.Select(NameToLayer).Where(l => l >= 0).Aggregate(0, (m, l) => m | (1 << l));
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        public const int DefaultRaycastLayers = -5;

        /// <summary>
        /// Hits are tested against bounds boxes rather than shapes, and the normal is always the
        /// reversed ray direction, unlike Unity. Results come sorted by distance, which Unity's
        /// RaycastAll does not promise.
        /// </summary>
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            var hits = new List<RaycastHit>();
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                if (c.bounds.IntersectRay(ray, out float d) && d <= maxDistance)
                    hits.Add(new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d), normal = -ray.direction });
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) =>
            RaycastAll(new Ray(origin, direction), maxDistance, layerMask);
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            RaycastHit[] all = RaycastAll(ray, maxDistance, layerMask);
            hit = all.FirstOrDefault();
            return all.Length > 0;
        }
        public static bool Raycast(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) => RaycastAll(ray, maxDistance, layerMask).Length > 0;
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) =>
            Raycast(new Ray(origin, direction), out hit, maxDistance, layerMask);
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) =>
            RaycastAll(new Ray(origin, direction), maxDistance, layerMask).Length > 0;
        /// <summary>
        /// A collider counts when its bounds center lies within radius plus its extents' length, a
        /// looser test than Unity's shape overlap.
        /// </summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = DefaultRaycastLayers) =>
            Object.FindObjectsOfType<Collider>().Where(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 && Vector3.Distance(c.bounds.center, position) <= radius + c.bounds.extents.magnitude).ToArray();
        public static void IgnoreCollision(Collider a, Collider b, bool ignore = true) { }
        public static void IgnoreLayerCollision(int a, int b, bool ignore = true) { }
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit, int layerMask = DefaultRaycastLayers) =>
            Raycast(start, end - start, out hit, (end - start).magnitude, layerMask);
    }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        static Camera explicitMain;
        public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, depth, orthographicSize = 5f, aspect = 16f / 9f;
        public bool orthographic;
        public int cullingMask = -1;
        public Color backgroundColor;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public Rect rect = new Rect(0, 0, 1, 1);
        public RenderTexture targetTexture;
        public static Camera main
        {
            get => explicitMain ? explicitMain : FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));
            internal set => explicitMain = value;
        }
        public static Camera[] allCameras => FindObjectsOfType<Camera>().Where(c => c.enabled).ToArray();
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;
        /// <summary>
        /// Always projects in perspective over the whole Screen, ignoring orthographic and rect,
        /// unlike Unity; a point on the camera's z=0 plane maps to the screen centre.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 local = transform.InverseTransformPoint(p);
            float f = Screen.height / 2f / Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            return local.z == 0 ? new Vector3(Screen.width / 2f, Screen.height / 2f, 0) : new Vector3(Screen.width / 2f + local.x / local.z * f, Screen.height / 2f + local.y / local.z * f, local.z);
        }
        public Vector3 WorldToViewportPoint(Vector3 p) { Vector3 s = WorldToScreenPoint(p); return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z); }
        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            float f = Screen.height / 2f / Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            return transform.TransformPoint(new Vector3((s.x - Screen.width / 2f) / f * s.z, (s.y - Screen.height / 2f) / f * s.z, s.z));
        }
        public Vector3 ViewportToWorldPoint(Vector3 v) => ScreenToWorldPoint(new Vector3(v.x * Screen.width, v.y * Screen.height, v.z));
        public Vector3 ScreenToViewportPoint(Vector3 s) => new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
        public Ray ScreenPointToRay(Vector3 s) => new Ray(transform.position, ScreenToWorldPoint(new Vector3(s.x, s.y, 1)) - transform.position);
        public Ray ViewportPointToRay(Vector3 v) => ScreenPointToRay(new Vector3(v.x * Screen.width, v.y * Screen.height, 0));
        public void Render() { }
    }

    public enum LightType { Spot, Directional, Point }
    public enum LightShadows { None, Hard, Soft }
    public class Light : Behaviour
    {
        public LightType type = LightType.Directional;
        public Color color = Color.white;
        public float intensity = 1, range = 10, spotAngle = 30;
        public LightShadows shadows;
        public int cullingMask = -1;
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
        public static bool pause;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1, time, spatialBlend, minDistance = 1, maxDistance = 500;
        public bool loop, mute, playOnAwake = true;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop or Pause, even after a non-looping clip would end,
        /// unlike Unity; PlayOneShot plays nothing.
        /// </summary>
        public void Play() => isPlaying = clip != null;
        public void Play(ulong delay) => Play();
        public void PlayDelayed(float delay) => Play();
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
        public void UnPause() => Play();
        public void PlayOneShot(AudioClip c) { }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
        public static void PlayClipAtPoint(AudioClip c, Vector3 p) { }
        public static void PlayClipAtPoint(AudioClip c, Vector3 p, float v) { }
        public AudioRolloffMode rolloffMode;
    }

    public enum AudioRolloffMode { Logarithmic, Linear, Custom }

    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum QueueMode { CompleteOthers, PlayNow = 2 }
    public enum AnimationBlendMode { Blend, Additive }

    public class AnimationState
    {
        public string name;
        public float speed = 1, time, weight, length = 1, normalizedTime;
        public bool enabled;
        public WrapMode wrapMode;
        public int layer;
        public AnimationBlendMode blendMode;
        public AnimationClip clip = new AnimationClip();
        public void AddMixingTransform(Transform mix) { }
        public void AddMixingTransform(Transform mix, bool recursive) { }
    }

    public class Animation : Behaviour, IEnumerable
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationClip clip;
        public WrapMode wrapMode;
        public bool playAutomatically = true, animatePhysics;
        /// <summary>The clips played, in order (what a script can observe of the animation).</summary>
        public readonly List<string> played = new List<string>();
        /// <summary>
        /// An unknown name adds a new state, unlike Unity, which returns null.
        /// </summary>
        public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : states[name] = new AnimationState { name = name };
        public bool isPlaying => states.Values.Any(s => s.enabled);
        public bool IsPlaying(string name) => states.TryGetValue(name, out AnimationState s) && s.enabled;
        public bool Play() => true;
        public bool Play(string name) => Play(name, PlayMode.StopSameLayer);
        /// <summary>
        /// Every state stops whatever the mode or layer, unlike Unity's StopSameLayer. CrossFade
        /// and the queued calls below play at once, with no fade or queue.
        /// </summary>
        public bool Play(string name, PlayMode mode)
        {
            foreach (AnimationState s in states.Values) s.enabled = false;
            this[name].enabled = true; this[name].time = 0;
            played.Add(name);
            return true;
        }
        public void CrossFade(string name) => Play(name);
        public void CrossFade(string name, float fade) => Play(name);
        public void CrossFade(string name, float fade, PlayMode mode) => Play(name);
        public AnimationState CrossFadeQueued(string name) { Play(name); return this[name]; }
        public AnimationState CrossFadeQueued(string name, float fade, QueueMode q) { Play(name); return this[name]; }
        public AnimationState PlayQueued(string name) { Play(name); return this[name]; }
        public AnimationState PlayQueued(string name, QueueMode q) { Play(name); return this[name]; }
        public void Blend(string name) => this[name].enabled = true;
        public void Blend(string name, float weight) => this[name].enabled = true;
        public void Blend(string name, float weight, float fade) => this[name].enabled = true;
        public void Stop() { foreach (AnimationState s in states.Values) s.enabled = false; }
        public void Stop(string name) => this[name].enabled = false;
        public void Rewind(string name) => this[name].time = 0;
        public void Sample() { }
        public void AddClip(AnimationClip c, string name) => this[name].clip = c;
        public AnimationState GetState(string name) => this[name];
        public IEnumerator GetEnumerator() => states.Values.ToList().GetEnumerator();
    }

    public struct AnimatorStateInfo
    {
        public int nameHash, fullPathHash, shortNameHash;
        public float normalizedTime, length;
        public bool IsName(string name) => Animator.StringToHash(name) == nameHash || Animator.StringToHash(name) == shortNameHash;
        public bool IsTag(string tag) => false;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
        public float speed = 1;
        public bool applyRootMotion;
        public RuntimeAnimatorController runtimeAnimatorController;
        /// <summary>The state each layer is in, by full path hash (set through Play or by the host).</summary>
        public readonly Dictionary<int, int> currentStates = new Dictionary<int, int>();
        public static int StringToHash(string name)
        {
            unchecked
            {
                int h = (int)2166136261;
                foreach (char c in name) h = (h ^ c) * 16777619;
                return h;
            }
        }
        public void SetBool(string name, bool v) => parameters[StringToHash(name)] = v;
        public void SetBool(int id, bool v) => parameters[id] = v;
        public bool GetBool(string name) => GetBool(StringToHash(name));
        public bool GetBool(int id) => parameters.TryGetValue(id, out object v) && v is bool b && b;
        public void SetFloat(string name, float v) => parameters[StringToHash(name)] = v;
        public void SetFloat(int id, float v) => parameters[id] = v;
        public void SetFloat(string name, float v, float damp, float dt) => SetFloat(name, v);
        public float GetFloat(string name) => GetFloat(StringToHash(name));
        public float GetFloat(int id) => parameters.TryGetValue(id, out object v) && v is float f ? f : 0f;
        public void SetInteger(string name, int v) => parameters[StringToHash(name)] = v;
        public void SetInteger(int id, int v) => parameters[id] = v;
        public int GetInteger(string name) => GetInteger(StringToHash(name));
        public int GetInteger(int id) => parameters.TryGetValue(id, out object v) && v is int i ? i : 0;
        /// <summary>
        /// A trigger stays set until ResetTrigger, unlike Unity, where a transition consumes it.
        /// </summary>
        public void SetTrigger(string name) => parameters[StringToHash(name)] = true;
        public void SetTrigger(int id) => parameters[id] = true;
        public void ResetTrigger(string name) => parameters.Remove(StringToHash(name));
        public void SetLayerWeight(int layer, float w) { }
        public void Play(string state) => Play(state, 0);
        /// <summary>
        /// A name without a dot is stored under "Base Layer." plus the name, and the state info
        /// copies that hash into all three fields. So after Play("Run"), IsName("Base Layer.Run")
        /// is true but IsName("Run") is false, unlike Unity.
        /// </summary>
        public void Play(string state, int layer) => currentStates[layer] = StringToHash(state.Contains(".") ? state : "Base Layer." + state);
        public void Play(int hash, int layer = 0) => currentStates[layer] = hash;
        public void CrossFade(string state, float t) => Play(state);
        public void CrossFade(string state, float t, int layer) => Play(state, layer);
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
        {
            int h = currentStates.TryGetValue(layer, out int s) ? s : 0;
            return new AnimatorStateInfo { nameHash = h, fullPathHash = h, shortNameHash = h, length = 1 };
        }
        /// <summary>
        /// No transitions happen: the next state info is empty and IsInTransition is always false.
        /// </summary>
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layer) => default;
        public bool IsInTransition(int layer) => false;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public bool loop, playOnAwake = true, enableEmission = true;
        public float duration = 1, startLifetime = 1, startSpeed = 1, startSize = 1, emissionRate = 10, playbackSpeed = 1;
        public Color startColor = Color.white;
        public void Play() => isPlaying = true;
        public void Play(bool withChildren) => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Stop(bool withChildren) => isPlaying = false;
        public void Pause() => isPlaying = false;
        public void Clear() { }
        public void Emit(int count) { }
        public bool IsAlive() => isPlaying;
    }

    public static class Gizmos
    {
        public static Color color = Color.white;
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawLine(Vector3 a, Vector3 b) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawRay(Vector3 from, Vector3 direction) { }
        public static void DrawIcon(Vector3 center, string name) { }
    }

    /// <summary>Static batching: marks the combined objects static under the root (no rendering here).</summary>
    public static class StaticBatchingUtility
    {
        public static void Combine(GameObject root) => Combine(root.GetComponentsInChildren<MeshRenderer>().Select(r => r.gameObject).ToArray(), root);
        public static void Combine(GameObject[] gos, GameObject staticBatchRoot)
        {
            foreach (GameObject go in gos) go.isStatic = true;
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount, antiAliasing, pixelLightCount = 4, masterTextureLimit;
        public static float shadowDistance = 150;
        static int level = 3;
        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index) => level = index;
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = index;
        public static string[] names => new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
    }

    public enum FogMode { Linear = 1, Exponential, ExponentialSquared }
    public static class RenderSettings
    {
        public static bool fog;
        public static Color fogColor, ambientLight;
        public static float fogDensity, fogStartDistance, fogEndDistance = 300;
        public static FogMode fogMode = FogMode.ExponentialSquared;
        public static Material skybox;
    }
}
