// Stand-in for the Unity engine: a plain, small replacement with only the members the game's scripts
// call, behaving as Unity documents them, plus EngineHost, the host's side that runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;
        public virtual string name { get => objectName; set => objectName = value; }

        static bool Alive(Object o) => !(o is null) && !o.destroyed;
        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other && this == other;
        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            Clone(source, map, null, false);
            return (T)map[original];
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Clone(original, map, parent, true);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        // Copies the hierarchy and each component's fields, references inside it pointing at the copy;
        // Awake and OnEnable run once the whole copy exists.
        static GameObject Clone(GameObject source, Dictionary<Object, Object> map, Transform parent, bool hasParent)
        {
            GameObject copy = CopyTree(source, map);
            foreach (var pair in map)
            {
                if (!(pair.Key is Component from) || from is Transform) continue;
                for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (typeof(UnityEventBase).IsAssignableFrom(f.FieldType)) continue;
                        object value = f.GetValue(from);
                        if (value is Object o && map.TryGetValue(o, out Object mapped)) value = mapped;
                        f.SetValue(pair.Value, value);
                    }
                }
            }
            if (hasParent) copy.transform.SetParent(parent, false);
            copy.asset = false;
            EngineHost.Refresh(copy.transform);
            return copy;
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            // The copy keeps the source's name, whereas Unity appends (Clone) to the name of an
            // instantiated root.
            var copy = new GameObject(source.name) { activeSelf = source.activeSelf, asset = true };
            map[source] = copy;
            Transform from = source.transform, to = copy.transform;
            map[from] = to;
            to.localPosition = from.localPosition;
            to.localEulerAngles = from.localEulerAngles;
            to.localScale = from.localScale;
            to.sizeDelta = from.sizeDelta;
            foreach (Component c in source.components.Skip(1)) map[c] = copy.AddComponent(c.GetType());
            foreach (Transform child in from.children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.SetParent(to, false);
                childCopy.asset = false;
            }
            return copy;
        }

        public static void Destroy(Object obj) => EngineHost.pendingDestroy.Add(obj);
        public static void DestroyObject(Object obj) => Destroy(obj);
        public static void DestroyImmediate(Object obj) => EngineHost.DestroyNow(obj);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool asset;
        public bool activeSelf { get; internal set; } = true;
        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent is null ? !asset : transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, while Unity gives objects outside UI a plain
            // Transform.
            components.Add(new RectTransform { gameObject = this });
        }

        public void SetActive(bool value)
        {
            // Deactivating calls no OnDisable here, unlike Unity; reactivating runs OnEnable again
            // through EngineHost.Wake.
            if (activeSelf == value) return;
            activeSelf = value;
            EngineHost.Refresh(transform);
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b) EngineHost.Wake(b);
            return c;
        }

        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
            {
                received |= EngineHost.Call(b, methodName, value);
            }
            if (!received) MonoBehaviour.print("SendMessage " + methodName + " has no receiver! (" + name + ")");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: switching it calls no OnEnable or OnDisable, which Unity's enabled
        /// property does.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;
        public static void print(object message) => Console.WriteLine(message);
        public void StartCoroutine(IEnumerator routine) => EngineHost.StartRoutine(this, routine);
        internal bool isActiveAndEnabled => enabled && !destroyed && gameObject.activeInHierarchy;
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = Vector3.one;
        public Vector2 sizeDelta;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Vector3 position
        {
            // Parent rotation and scale are ignored and the world position is just the sum of
            // local offsets, where Unity applies both.
            get => parent is null ? localPosition : parent.position + localPosition;
            set => localPosition = parent is null ? value : value - parent.position;
        }

        public Quaternion rotation
        {
            // Euler angles are added here, not composed as Unity's rotations are.
            get => new Quaternion { eulerAngles = parent is null ? localEulerAngles : parent.rotation.eulerAngles + localEulerAngles };
            set => localEulerAngles = parent is null ? value.eulerAngles : value.eulerAngles - parent.rotation.eulerAngles;
        }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t is null) return null;
            }
            return t;
        }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 world = position;
            Vector3 worldEuler = rotation.eulerAngles;
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
            // Scale is left as it was, while Unity also adjusts local scale to keep the world
            // scale.
            if (worldPositionStays)
            {
                position = world;
                rotation = new Quaternion { eulerAngles = worldEuler };
            }
            EngineHost.Refresh(this);
        }
    }

    public class RectTransform : Transform { }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 LerpUnclamped(Vector3 a, Vector3 b, float t) => new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class TextAsset : Object { public string text; }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public enum SystemLanguage { Chinese, ChineseSimplified, ChineseTraditional, English, Japanese }

    // Records what would play; nothing is heard.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public readonly List<AudioClip> played = new List<AudioClip>();
        public void Play() => played.Add(clip);
        public void PlayOneShot(AudioClip oneShot) => played.Add(oneShot);
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Application
    {
        /// <summary>
        /// Settable here and taken from the LANG variable: a value starting with zh gives
        /// ChineseSimplified, ja gives Japanese, and anything else gives English. Unity's is
        /// read-only and comes from the system.
        /// </summary>
        public static SystemLanguage systemLanguage { get; set; } = FromLang();
        // What the game last asked of the host (a level to load, a page to open).
        public static string lastRequest;

        internal static SystemLanguage FromLang()
        {
            string lang = Environment.GetEnvironmentVariable("LANG") ?? string.Empty;
            return lang.StartsWith("zh") ? SystemLanguage.ChineseSimplified : lang.StartsWith("ja") ? SystemLanguage.Japanese : SystemLanguage.English;
        }

        /// <summary>
        /// Neither loads nor opens anything; the request is only printed and kept in lastRequest.
        /// </summary>
        public static void LoadLevelAsync(string levelName) => Request("LoadLevelAsync " + levelName);
        public static void OpenURL(string url) => Request("OpenURL " + url);

        static void Request(string request)
        {
            lastRequest = request;
            Console.WriteLine(request);
        }
    }

    // Kept in a plain text file in the working folder, one key=value a line.
    public static class PlayerPrefs
    {
        const string File = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> All => values ??= System.IO.File.Exists(File)
            ? System.IO.File.ReadAllLines(File).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        static string Get(string key) => All.TryGetValue(key, out string v) ? v : null;

        /// <summary>
        /// Rewrites the whole file on every set, while Unity keeps changes until PlayerPrefs.Save
        /// or quitting.
        /// </summary>
        static void Set(string key, string value)
        {
            All[key] = value;
            System.IO.File.WriteAllLines(File, All.Select(p => p.Key + "=" + p.Value));
        }

        public static int GetInt(string key, int defaultValue = 0) => int.TryParse(Get(key), out int v) ? v : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Get(key) ?? defaultValue;
        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, value);

        public static void DeleteAll()
        {
            values = new Dictionary<string, string>();
            System.IO.File.Delete(File);
        }
    }

    // Loads from the Resources folder beside the program: .xml/.txt text, .png sprites, .wav clips,
    // .prefab layouts (see EngineHost.Layout).
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static readonly (string ext, Type type)[] kinds =
            { (".xml", typeof(TextAsset)), (".txt", typeof(TextAsset)), (".png", typeof(Sprite)), (".wav", typeof(AudioClip)), (".prefab", typeof(GameObject)) };

        public static Object Load(string path, Type type = null)
        {
            foreach (var (ext, kind) in kinds)
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
                if ((type != null && !type.IsAssignableFrom(kind)) || !System.IO.File.Exists(file)) continue;
                if (!loaded.TryGetValue(file, out Object asset) || !asset)
                {
                    string name = Path.GetFileName(path);
                    // Sprites and clips are empty objects that carry only the file name.
                    asset = kind == typeof(GameObject) ? EngineHost.Layout(System.IO.File.ReadAllText(file), name)
                        : kind == typeof(TextAsset) ? new TextAsset { text = System.IO.File.ReadAllText(file) }
                        : (Object)Activator.CreateInstance(kind);
                    asset.name = name;
                    loaded[file] = asset;
                }
                return asset;
            }
            return null;
        }
    }

    // The host's side: runs frames as Unity's player loop would, and reads .prefab layouts.
    public static class EngineHost
    {
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float wait)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // One frame: Starts, Updates, coroutines, then the frame's destroys.
        public static void Frame(float deltaTime = 1 / 64f)
        {
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour b in behaviours.ToList())
            {
                if (!b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
            }
            foreach (MonoBehaviour b in behaviours.ToList())
            {
                // Only Start and Update are called; Unity's FixedUpdate and LateUpdate never run
                // here.
                if (b.started && b.isActiveAndEnabled) Call(b, "Update", null);
            }
            var waiting = routines.ToList();
            routines.Clear();
            foreach (var (owner, routine, wait) in waiting)
            {
                // Disabling the owner component drops its coroutines here; Unity stops them only
                // when the object is deactivated or destroyed.
                if (!owner.isActiveAndEnabled) continue;
                if (wait - deltaTime > 0) routines.Add((owner, routine, wait - deltaTime));
                else StartRoutine(owner, routine);
            }
            foreach (Object o in pendingDestroy.ToList()) DestroyNow(o);
            pendingDestroy.Clear();
            behaviours.RemoveAll(b => b.destroyed);
        }

        public static void Run(float seconds, float deltaTime = 1 / 64f)
        {
            for (float t = 0; t < seconds; t += deltaTime) Frame(deltaTime);
        }

        // Clears the world, the loaded assets and PlayerPrefs.
        public static void Reset()
        {
            foreach (MonoBehaviour b in behaviours) DestroyNow(b.gameObject);
            behaviours.Clear();
            routines.Clear();
            pendingDestroy.Clear();
            PlayerPrefs.DeleteAll();
            Application.systemLanguage = Application.FromLang();
            Application.lastRequest = null;
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add((owner, routine, routine.Current is WaitForSeconds w ? w.seconds : 0));
        }

        internal static void DestroyNow(Object obj)
        {
            // Destroying only marks objects, so the OnDisable and OnDestroy that Unity calls never
            // run.
            if (obj is GameObject go)
            {
                go.transform.parent?.children.Remove(go.transform);
                MarkDestroyed(go.transform);
            }
            else if (obj) obj.destroyed = true;
        }

        static void MarkDestroyed(Transform t)
        {
            t.gameObject.destroyed = true;
            foreach (Component c in t.gameObject.components) c.destroyed = true;
            foreach (Transform child in t.children) MarkDestroyed(child);
        }

        // Awake once when first active in the hierarchy, OnEnable each time it becomes active.
        internal static void Wake(MonoBehaviour b)
        {
            if (!b.isActiveAndEnabled)
            {
                b.live = false;
                return;
            }
            if (!b.awoken)
            {
                b.awoken = true;
                behaviours.Add(b);
                Call(b, "Awake", null);
            }
            if (!b.live && b.isActiveAndEnabled)
            {
                b.live = true;
                Call(b, "OnEnable", null);
            }
        }

        internal static void Refresh(Transform t)
        {
            foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToList()) Wake(b);
            foreach (Transform child in t.children.ToList()) Refresh(child);
        }

        // Calls a method by name, of any visibility, with the value or with no argument.
        internal static bool Call(MonoBehaviour b, string methodName, object value)
        {
            if (!methods.TryGetValue((b.GetType(), methodName), out MethodInfo m))
            {
                for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length <= 1);
                }
                methods[(b.GetType(), methodName)] = m;
            }
            if (m == null) return false;
            try
            {
                m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }

        // A .prefab layout: one line an object, its path under the root ('.' is the root), '!' before
        // it for an inactive one, then component type names, then field=value for inspector fields
        // (a path inside the layout for object fields, a literal otherwise). The result is a template.
        public static GameObject Layout(string text, string name)
        {
            var root = new GameObject(name) { asset = true };
            var objects = new Dictionary<string, GameObject> { ["."] = root };
            var fields = new List<(GameObject go, string field)>();
            foreach (string line in text.Split('\n').Where(l => l.Trim().Length > 0))
            {
                string[] tokens = line.Split(' ', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
                string path = tokens[0].TrimStart('!');
                if (!objects.TryGetValue(path, out GameObject go))
                {
                    int cut = path.LastIndexOf('/');
                    go = objects[path] = new GameObject(path.Substring(cut + 1));
                    go.transform.SetParent(cut < 0 ? root.transform : objects[path.Substring(0, cut)].transform, false);
                }
                go.activeSelf = !tokens[0].StartsWith("!");
                foreach (string token in tokens.Skip(1))
                {
                    if (token.Contains('=')) { fields.Add((go, token)); continue; }
                    Component c = go.AddComponent(AppDomain.CurrentDomain.GetAssemblies()
                        .Select(a => a.GetType(token) ?? a.GetType("UnityEngine.UI." + token) ?? a.GetType("UnityEngine." + token)).First(t => t != null));
                    // Unity's serializer gives string fields an empty string.
                    foreach (FieldInfo f in c.GetType().GetFields().Where(f => f.FieldType == typeof(string) && f.GetValue(c) == null)) f.SetValue(c, "");
                }
            }
            foreach (var (go, token) in fields)
            {
                string[] kv = token.Split('=', 2);
                foreach (Component c in go.components)
                {
                    FieldInfo f = c.GetType().GetField(kv[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    if (f == null) continue;
                    f.SetValue(c, !typeof(Object).IsAssignableFrom(f.FieldType) ? Convert.ChangeType(kv[1], f.FieldType, CultureInfo.InvariantCulture)
                        : f.FieldType == typeof(GameObject) ? objects[kv[1]] : objects[kv[1]].GetComponent(f.FieldType));
                }
            }
            return root;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T>(T arg);

    public abstract class UnityEventBase { }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() => listeners.ToList().ForEach(l => l());
    }

    public class UnityEvent<T> : UnityEventBase
    {
        readonly List<UnityAction<T>> listeners = new List<UnityAction<T>>();
        public void AddListener(UnityAction<T> call) => listeners.Add(call);
        public void Invoke(T arg) => listeners.ToList().ForEach(l => l(arg));
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour { public string text = ""; }
    public class ScrollRect : MonoBehaviour { }
    public class Button : MonoBehaviour { public UnityEvent onClick = new UnityEvent(); }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        /// <summary>
        /// Does nothing here; Unity resizes the RectTransform to the sprite's size.
        /// </summary>
        public void SetNativeSize() { }
    }

    public class Slider : MonoBehaviour
    {
        float current;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        public float value
        {
            get => current;
            set
            {
                // No clamping here; Unity's Slider clamps to its range, which is 0 to 1 by
                // default.
                if (current == value) return;
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
