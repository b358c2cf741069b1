// Stand-in for Unity's player loop and runtime services (UnityEngine, UnityEngine.SceneManagement):
// frames, coroutines by name in scaled time, Time, Input, PlayerPrefs, Application and scene loading.
// Host is not Unity's: it is the small surface through which example/ and the tests do Unity's part
// (register scenes, run frames, press keys, deliver messages, find objects).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static int holdAwake;
        internal static int activeScene = -1, pendingScene = -1;
        internal static AsyncOperation pendingOperation;
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int frameCount;

        // Every line printed for what a person would see or hear.
        public static readonly List<string> printed = new List<string>();

        public static IEnumerable<GameObject> Objects { get { return objects.Where(obj => obj.InScene); } }

        public static IReadOnlyDictionary<string, int> Prefs { get { return PlayerPrefs.values; } }

        public static void RegisterScene(int buildIndex, Action build)
        {
            scenes[buildIndex] = build;
        }

        // PlayerPrefs are read from this file and kept in it.
        public static void UsePrefsFile(string path)
        {
            PlayerPrefs.file = path;
            PlayerPrefs.values.Clear();
            if (File.Exists(path))
            {
                foreach (string[] pair in File.ReadAllLines(path).Select(line => line.Split('=')).Where(pair => pair.Length == 2))
                {
                    PlayerPrefs.values[pair[0]] = int.Parse(pair[1], CultureInfo.InvariantCulture);
                }
            }
        }

        // A prefab: kept out of the scene (no Awake, no Update) until cloned.
        public static GameObject Prefab(string name)
        {
            return new GameObject(name) { prefab = true };
        }

        public static GameObject Find(string name)
        {
            return Objects.FirstOrDefault(obj => obj.name == name);
        }

        public static void PressKey(KeyCode key)
        {
            keysPressed.Add(key);
        }

        public static void Print(string line)
        {
            printed.Add(line);
            Console.WriteLine(line);
        }

        // A button click, pointer event, animation event or trigger contact: calls the method on the object's scripts.
        public static void Send(GameObject target, string method, object value)
        {
            var other = value as GameObject;
            // Unlike Unity, a trigger message here reaches only the target's scripts, not the
            // other object's, and the contact needs no Rigidbody2D on either object.
            if (method.StartsWith("OnTrigger") && new[] { target, other }.Any(obj => obj == null || !obj.activeInHierarchy || !(obj.GetComponent<Collider2D>()?.enabled ?? false)))
            {
                Print("no contact: " + method + " needs two active objects with enabled colliders");
                return;
            }
            if (!target.activeInHierarchy)
            {
                Print(target.name + " is not active");
                return;
            }
            var receivers = target.components.OfType<MonoBehaviour>().Where(script => Method(script.GetType(), method) != null).ToList();
            if (receivers.Count == 0)
            {
                Print(target.name + " has no receiver for " + method);
            }
            foreach (MonoBehaviour receiver in receivers)
            {
                Call(receiver, method, value);
            }
        }

        public static void Frame(float seconds)
        {
            if (pendingScene >= 0)
            {
                LoadScene();
            }
            keysDown = keysPressed;
            keysPressed = new HashSet<KeyCode>();
            frameCount++;
            // Unlike Unity, deltaTime is not capped at Time.maximumDeltaTime, so one long host
            // frame passes its whole scaled length to Update and to coroutine waits.
            Time.deltaTime = seconds * Time.timeScale;
            Time.timeSinceLevelLoad += Time.deltaTime;

            var behaviours = Objects.SelectMany(obj => obj.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started && Runs(b)))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.started && Runs(b)))
            {
                Call(behaviour, "Update");
            }
            foreach (Coroutine routine in routines.ToList().Where(r => r.frame != frameCount))
            {
                routine.wait -= Time.deltaTime;
                if (!routine.done && routine.wait <= 1e-5f)
                {
                    Step(routine);
                }
            }
            routines.RemoveAll(r => r.done);

            foreach (GameObject obj in destroyed.Distinct().ToList())
            {
                foreach (GameObject part in obj.Tree().ToList())
                {
                    part.gone = true;
                    objects.Remove(part);
                    part.components.OfType<Behaviour>().ToList().ForEach(b => StopRoutines(b, null));
                }
                obj.transform.SetParent(null);
            }
            destroyed.Clear();
            keysDown.Clear();
            PlayerPrefs.Save();
        }

        static bool Runs(Behaviour behaviour)
        {
            return behaviour.enabled && behaviour.awoken && behaviour.gameObject.activeInHierarchy && behaviour.gameObject.InScene;
        }

        static void LoadScene()
        {
            int index = pendingScene;
            pendingScene = -1;
            if (!scenes.ContainsKey(index))
            {
                Print("error: scene " + index + " is not in the build");
                return;
            }
            objects.ForEach(obj => obj.gone = true);
            objects.Clear();
            routines.Clear();
            destroyed.Clear();
            activeScene = index;
            Time.timeSinceLevelLoad = 0;
            if (pendingOperation != null)
            {
                // Unlike Unity, an async load reports no progress between the call and the load.
                // Progress stays 0 until the next frame, then jumps to 1, and isDone is set at the
                // same moment.
                pendingOperation.progress = 1f;
                pendingOperation.isDone = true;
                pendingOperation = null;
            }
            holdAwake++;
            scenes[index]();
            holdAwake--;
            Print("scene " + index + " loaded");
            objects.Where(obj => obj.transform.parent == null).ToList().ForEach(obj => obj.Wake());
        }

        static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; method == null && t != null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name);
                }
                methods[(type, name)] = method;
            }
            return method;
        }

        // Calls a method by name, as Unity calls its messages; an exception is reported and the game goes on.
        internal static object Call(Component target, string name, object value = null)
        {
            MethodInfo method = Method(target.GetType(), name);
            if (method == null)
            {
                return null;
            }
            ParameterInfo[] parameters = method.GetParameters();
            try
            {
                return method.Invoke(target, parameters.Length == 0 ? null : new[] { Convert(value, parameters[0].ParameterType) });
            }
            catch (Exception e)
            {
                Exception cause = e is TargetInvocationException ? e.InnerException : e;
                Print("error in " + target.GetType().Name + "." + name + ": " + cause.GetType().Name + ": " + cause.Message);
                return null;
            }
        }

        static object Convert(object value, Type type)
        {
            if (value is GameObject obj && typeof(Component).IsAssignableFrom(type))
            {
                return obj.components.FirstOrDefault(type.IsInstanceOfType);
            }
            if (value == null || type.IsInstanceOfType(value))
            {
                return value;
            }
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, string name, object body)
        {
            if (!(body is IEnumerator))
            {
                Print("error: coroutine " + name + " not found on " + owner.GetType().Name);
                return null;
            }
            var routine = new Coroutine { owner = owner, name = name, body = (IEnumerator)body, frame = frameCount };
            routines.Add(routine);
            Step(routine);
            return routine;
        }

        static void Step(Coroutine routine)
        {
            bool more;
            try
            {
                more = routine.body.MoveNext();
            }
            catch (Exception e)
            {
                Print("error in coroutine " + routine.name + ": " + e.GetType().Name + ": " + e.Message);
                more = false;
            }
            routine.done |= !more;
            // Unlike Unity, only WaitForSeconds delays a coroutine here. Any other yielded value,
            // such as a nested IEnumerator or a started Coroutine, resumes it on the next frame
            // instead of waiting for that routine to finish.
            routine.wait = routine.body.Current is WaitForSeconds delay ? delay.seconds : 0;
        }

        // name null: every coroutine of the owner, but not its InvokeRepeating.
        internal static void StopRoutines(Behaviour owner, string name)
        {
            foreach (Coroutine routine in routines.Where(r => r.owner == owner && r.name != null && (name == null || r.name == name)))
            {
                routine.done = true;
            }
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal string name;
        internal IEnumerator body;
        internal float wait;
        internal int frame;
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static float deltaTime { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public enum KeyCode
    {
        None,
        Escape,
        P
    }

    public static class Input
    {
        // True during the one frame after the host pressed the key.
        public static bool GetKeyDown(KeyCode key)
        {
            return Host.keysDown.Contains(key);
        }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        internal static string file;
        static bool changed;

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            changed = true;
        }

        public static void DeleteAll()
        {
            values.Clear();
            changed = true;
        }

        // Written at the end of a frame where something changed, where the host named a file.
        internal static void Save()
        {
            // Unlike Unity, which keeps PlayerPrefs in its own platform storage and saves on quit
            // or on a PlayerPrefs.Save call, this stub rewrites the named file as key=value lines
            // at the end of any frame where a value changed.
            if (changed && file != null)
            {
                File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
            }
            changed = false;
        }
    }

    public static class Application
    {
        static int frameRate = -1;

        public static int targetFrameRate
        {
            get { return frameRate; }
            set
            {
                frameRate = value;
                Host.Print("target frame rate " + value);
            }
        }

        public static void OpenURL(string url)
        {
            // Unlike Unity, no browser or handler is opened; the URL is only printed.
            Host.Print("open URL " + url);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    // A load takes effect at the start of the next frame.
    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = Host.activeScene };
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Host.pendingScene = sceneBuildIndex;
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            LoadScene(sceneBuildIndex);
            Host.pendingOperation = new AsyncOperation();
            return Host.pendingOperation;
        }
    }
}
