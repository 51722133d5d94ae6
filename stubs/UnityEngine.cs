// Stand-in for the Unity engine (UnityEngine), which is not on these machines: only the members that
// the game's scripts call, with no renderer and no physics, plus the host's part (Engine: loading a
// level and running its frames; Input.Press; Screen's size).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name;

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (!a && !b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c);

        /// <summary>
        /// Only a GameObject can be copied here; passing a component throws NullReferenceException.
        /// Unity would clone that component's whole object and return the copy's component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => (original as GameObject).Clone() as T;

        /// <summary>
        /// Destruction takes effect at once here. Unity's Destroy waits until the end of the
        /// current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject g)
                g.Remove();
            else if (obj is Component c)
                c.gameObject.components.Remove(c);
            obj.destroyed = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Deactivating calls no OnDisable here, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeSelf;
            activeSelf = value;
            if (value && !was)
                foreach (var b in Behaviours())
                    Engine.Enable(b, true);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour b)
                Engine.Enable(b, false);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Calls the named method on every script of this object, as the physics does.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                b.Call(methodName, value);
        }

        internal List<MonoBehaviour> Behaviours() =>
            components.OfType<MonoBehaviour>().Concat(transform.children.SelectMany(t => t.gameObject.Behaviours())).ToList();

        public T GetComponentInChildren<T>() where T : Component =>
            !activeInHierarchy ? null : GetComponent<T>() ?? transform.children.Select(t => t.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        /// <summary>
        /// Components are copied shallowly and children are not copied at all. Unity's Instantiate
        /// copies the whole hierarchy and remaps the references inside it.
        /// </summary>
        internal GameObject Clone()
        {
            var copy = new GameObject(name + "(Clone)") { tag = tag, activeSelf = activeSelf };
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            copy.transform.localEulerAngles = transform.localEulerAngles;
            foreach (var c in components.Where(c => c != transform))
                copy.components.Add(c.CopyTo(copy));
            foreach (var b in copy.components.OfType<MonoBehaviour>().ToList())
                Engine.Enable(b, false);
            return copy;
        }

        internal void Remove()
        {
            destroyed = true;
            Engine.objects.Remove(this);
            transform.parent?.children.Remove(transform);
            foreach (var c in components)
                c.destroyed = true;
            foreach (var t in transform.children.ToList())
                t.gameObject.Remove();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
        public bool CompareTag(string tag) => gameObject.tag == tag;

        internal Component CopyTo(GameObject to)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = to;
            if (c is MonoBehaviour b)
                b.awoken = b.started = false;
            return c;
        }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                bool was = on;
                on = value;
                if (value && !was && this is MonoBehaviour b)
                    Engine.Enable(b, true);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal void Call(string method, params object[] args) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    }

    /// <summary>
    /// The host's part: loads a level as the engine loads a scene, and runs its frames.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static bool loading;

        /// <summary>Ends the level that runs, builds the next one, then wakes its scripts.</summary>
        public static void Load(Action build)
        {
            foreach (var g in objects.ToList())
                Object.Destroy(g);
            loading = true;
            build();
            loading = false;
            foreach (var b in Behaviours())
                Enable(b, false);
        }

        /// <summary>One frame: Start where it is due, then Update on each active, enabled script.</summary>
        public static void Frame(float unscaledDeltaTime)
        {
            Time.unscaledDeltaTime = unscaledDeltaTime;
            var live = Behaviours().Where(b => b.awoken && b.enabled && b.gameObject.activeInHierarchy).ToList();
            foreach (var b in live.Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (var b in live)
                if (b && b.enabled && b.gameObject.activeInHierarchy)
                    b.Call("Update");
            Input.keys.Clear();
        }

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        internal static void Enable(MonoBehaviour b, bool again)
        {
            if (loading || !b || !b.gameObject.activeInHierarchy)
                return;
            if (!b.awoken)
            {
                b.awoken = true;
                b.Call("Awake");
            }
            else if (!again)
                return;
            if (b && b.enabled)
                b.Call("OnEnable");
        }
    }

    public class Transform : Component
    {
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// In this stub, localEulerAngles and rotation are stored separately and never update each
        /// other. In Unity both describe the same rotation.
        /// </summary>
        Vector3 euler;
        public Vector3 localPosition;
        public Quaternion rotation;

        /// <summary>Keeps the world position, as the engine does.</summary>
        public Transform parent
        {
            get => up;
            set
            {
                Vector3 p = position;
                up?.children.Remove(this);
                up = value;
                up?.children.Add(this);
                position = p;
            }
        }

        /// <summary>
        /// Parent rotation and scale are ignored here: the world position is the parent's position
        /// plus the local one. Unity applies the parent's full transform.
        /// </summary>
        public Vector3 position
        {
            get => up == null ? localPosition : up.position + localPosition;
            set => localPosition = up == null ? value : value - up.position;
        }

        /// <summary>Read back in 0 to 360, as the engine reports it.</summary>
        public Vector3 localEulerAngles
        {
            get => euler;
            set => euler = new Vector3(Degrees(value.x), Degrees(value.y), Degrees(value.z));
        }

        static float Degrees(float a) => (a % 360 + 360) % 360;

        public void SetSiblingIndex(int index)
        {
            up.children.Remove(this);
            up.children.Insert(index, this);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color yellow => new Color(1f, 0.92f, 0.016f);

        public static Color Lerp(Color from, Color to, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
        }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)Math.Floor(f);
        public static int CeilToInt(float f) => (int)Math.Ceiling(f);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class Material
    {
        public Color color = new Color(1f, 1f, 1f);
    }

    public class MeshRenderer : Component
    {
        Material own;
        public Material material => own ??= new Material();
    }

    public class Collision
    {
        public Vector3 impactForceSum;
    }

    public class Collider : Component { }

    public class Rigidbody : Component { }

    public enum ConfigurableJointMotion { Locked, Limited, Free }

    public class Joint : Component
    {
        public Rigidbody connectedBody;
        public float breakForce = float.PositiveInfinity, breakTorque = float.PositiveInfinity;
    }

    public class ConfigurableJoint : Joint
    {
        public ConfigurableJointMotion xMotion, yMotion, zMotion, angularXMotion, angularYMotion, angularZMotion;
    }

    public class CharacterJoint : Joint { }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Returns the first Camera on an active object and ignores tags. Unity's Camera.main looks
        /// for an enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Object.FindObjectOfType<Camera>();
    }

    public class Canvas : Behaviour { }

    public static class Time
    {
        public static float timeScale = 1f, unscaledDeltaTime, fixedDeltaTime = 0.02f;
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    /// <summary>Records and logs what it was asked to open or load.</summary>
    public static class Application
    {
        public static string openedURL;
        public static int loadedLevel = -1;

        public static void OpenURL(string url)
        {
            openedURL = url;
            Debug.Log("Open URL " + url);
        }

        /// <summary>
        /// Only records and logs the index; no scene is loaded, unlike Unity.
        /// </summary>
        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            Debug.Log("Load level " + index);
        }
    }

    /// <summary>Kept in a plain file of key=value lines, so a save outlives the process.</summary>
    public static class PlayerPrefs
    {
        static string file = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        /// <summary>The device's save file; setting it reads the save anew, as a new process would.</summary>
        public static string path
        {
            get => file;
            set
            {
                file = value;
                values = null;
            }
        }

        static Dictionary<string, int> Values => values ??= !File.Exists(file) ? new Dictionary<string, int>() :
            File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void Save() => File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
    }

    public enum KeyCode { Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9, U }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

        /// <summary>The host's part: the key is down for the next frame.</summary>
        public static void Press(KeyCode key) => keys.Add(key);
    }

    /// <summary>The screen's size, which the host sets.</summary>
    public static class Screen
    {
        /// <summary>
        /// These are fixed defaults that tests overwrite, where Unity reports the real display's
        /// size.
        /// </summary>
        public static int width = 1024, height = 768;
    }
}
