// Stand-in for the Unity engine, the host that is not here: only the members that the game's
// scripts, the example program and the tests call. It renders nothing. Engine holds the host's
// part: scenes built in code by name, and the frame loop that calls Awake, Start and Update, fires
// Invoke timers and steps coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, an object of an unloaded scene compares equal to null and tests false.
        static Object Live(Object o) => o is not null && !o.destroyed ? o : null;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(Live(a), Live(b));
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Live(o) is not null;
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class GameObject : Object
    {
        bool active = true;
        public readonly Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform.gameObject = this;
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));

        // Runs the routine up to its first yield now, then one step a frame.
        public void StartCoroutine(IEnumerator routine)
        {
            // Whatever the routine yields is never read, so a yielded wait still moves on after
            // one frame, unlike Unity, which waits out the yielded time.
            if (Engine.Step(routine)) Engine.coroutines.Add((this, routine));
        }

        public static void print(object message) => Debug.Log(message);

        internal void Call(string method) => Engine.Catch(() =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null));
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class Sprite : Object { }
    public class Texture : Object { }

    public record struct Vector3(float x, float y, float z)
    {
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public override string ToString() => $"({x}, {y}, {z})";
    }

    // Keeps the Euler angles, each brought into 0-360 as Unity reports them.
    public record struct Quaternion(Vector3 eulerAngles)
    {
        public static Quaternion Euler(float x, float y, float z) => new Quaternion(new Vector3(Wrap(x), Wrap(y), Wrap(z)));
        static float Wrap(float angle) => (angle % 360 + 360) % 360;
        public override string ToString() => eulerAngles.ToString();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Time
    {
        /// <summary>
        /// A plain field that anything may set, unlike Unity's read-only Time.time; Engine.Frame
        /// adds 0.02 × timeScale to it each frame.
        /// </summary>
        public static float time;
        public static float timeScale = 1;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        // The host's part: the key counts as pressed during the next frame only.
        public static void Press(KeyCode key) => down.Add(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        static NetworkReachability? reachability;
        public static int targetFrameRate = -1;
        public static string openedURL;
        public static bool quit;

        // The machine's network state, unless a test or the example has set it.
        public static NetworkReachability internetReachability
        {
            get => reachability ?? (NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable);
            set => reachability = value;
        }

        public static void OpenURL(string url)
        {
            openedURL = url;
            Debug.Log("Opened " + url);
        }

        /// <summary>
        /// Only sets the flag that the example's loop checks, unlike Unity, where Quit closes the
        /// running player.
        /// </summary>
        public static void Quit()
        {
            quit = true;
            Debug.Log("Quit");
        }

        // The current scene goes and the named one is built at the start of the next frame.
        public static void LoadLevel(string name)
        {
            if (Engine.scenes.ContainsKey(name)) Engine.pending = name;
            else Debug.LogError($"Scene '{name}' couldn't be loaded: no scene has that name");
        }
    }

    public static class AudioListener
    {
        static float level = 1;
        public static float volume
        {
            get => level;
            set { level = value; Debug.Log("Volume " + value); }
        }
    }

    public class AudioSource : Component
    {
        public bool playOnAwake = true, isPlaying;
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
    }

    public static class QualitySettings
    {
        static int level;
        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index)
        {
            level = index;
            Debug.Log("Quality level " + index);
        }
    }

    // Keeps the keys in one plain file, a key=value line each, so they last from run to run.
    public static class PlayerPrefs
    {
        static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "bikegame", "PlayerPrefs.txt");
        static Dictionary<string, string> keys;

        public static string file
        {
            get => path;
            set { path = value; keys = null; }
        }

        static Dictionary<string, string> Keys => keys ??= File.Exists(path)
            ? File.ReadAllLines(path).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        public static bool HasKey(string key) => Keys.ContainsKey(key);
        /// <summary>
        /// Values are all kept as text, so GetInt reads a number saved with SetString, and
        /// GetString reads one saved with SetInt, unlike Unity, which keeps ints and strings apart.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) => Keys.TryGetValue(key, out var value) && int.TryParse(value, out var number) ? number : defaultValue;
        public static string GetString(string key) => Keys.TryGetValue(key, out var value) ? value : "";
        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void SetString(string key, string value)
        {
            Keys[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            // The whole file is rewritten on every set, where Unity writes to disk on Save or on
            // quit.
            File.WriteAllLines(path, Keys.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pending;
        public static string scene { get; private set; }

        public static void AddScene(string name, Action build) => scenes[name] = build;

        // Runs as many 50 Hz frames as make up that many seconds.
        public static void Run(float seconds)
        {
            for (int frame = 0; frame < seconds * 50; frame++) Frame();
        }

        public static void Frame()
        {
            if (pending != null) Load();
            var live = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (var behaviour in live.Where(b => !b.awoken).ToList())
            {
                behaviour.awoken = true;
                behaviour.Call("Awake");
            }
            foreach (var behaviour in live.Where(b => !b.started).ToList())
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (var behaviour in live.Where(b => b.gameObject.activeInHierarchy)) behaviour.Call("Update");
            foreach (var due in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(due);
                if (due.owner) due.owner.Call(due.method);
            }
            // A coroutine ends only when it finishes, when it throws or when its owner is
            // destroyed; deactivating its object does not stop it here, unlike Unity.
            coroutines.RemoveAll(c => !c.owner || !Step(c.routine));
            Input.down.Clear();
            Time.time += 0.02f * Time.timeScale;
        }

        static void Load()
        {
            foreach (var g in objects)
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            scene = pending;
            pending = null;
            scenes[scene]();
            Debug.Log("Loaded scene " + scene);
        }

        internal static bool Step(IEnumerator routine)
        {
            bool more = false;
            Catch(() => more = routine.MoveNext());
            return more;
        }

        // As in Unity, a script's exception is logged and the frame goes on.
        public static void Catch(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.LogError($"{e.GetType().Name}: {e.Message}"); }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class RawImage : Component
    {
        public Texture texture;
    }

    public class Slider : Component
    {
        float current;
        public float maxValue = 1;
        public float value
        {
            get => current;
            set => current = Math.Clamp(value, 0, maxValue);
        }
    }
}

namespace UnityEngine.Video
{
    public class VideoClip : Object { }
    public enum VideoSource { VideoClip, Url }
    public enum VideoAudioOutputMode { None, AudioSource, Direct }

    // Decodes nothing: Prepare gives it a texture named after the clip.
    public class VideoPlayer : Component
    {
        public bool playOnAwake = true, isPrepared, isPlaying, isLooping;
        public VideoSource source;
        public VideoAudioOutputMode audioOutputMode;
        public VideoClip clip;
        public Texture texture;

        /// <summary>
        /// Both do nothing here, unlike Unity, where they enable an audio track and route it to an
        /// AudioSource.
        /// </summary>
        public void EnableAudioTrack(ushort trackIndex, bool enabled) { }
        public void SetTargetAudioSource(ushort trackIndex, AudioSource source) { }

        /// <summary>
        /// The player is ready on return and raises no prepareCompleted event, unlike Unity's
        /// Prepare, which completes later.
        /// </summary>
        public void Prepare()
        {
            texture = new Texture { name = clip.name };
            isPrepared = true;
        }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("Video " + clip.name + " playing");
        }

        public void Stop()
        {
            isPlaying = false;
            Debug.Log("Video " + clip.name + " stopped");
        }
    }
}
