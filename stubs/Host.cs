// Stand-in for the Unity engine's player loop and services (Time, Input, Screen, PlayerPrefs, Physics,
// Debug, GUI, Application, SceneManager), and Host: the one small API through which the host program
// registers scenes, loads one, steps frames, passes input on and quits. No renderer, no physics solver.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        internal static readonly List<GameObject> world = new List<GameObject>();
        internal static readonly List<(double due, Object obj)> destroys = new List<(double, Object)>();
        internal static double now;
        internal static string pendingScene;
        static double fixedTime;

        /// <summary>Every line that Debug.Log (and print, errors, OpenURL) wrote.</summary>
        public static readonly List<string> log = new List<string>();
        /// <summary>The labels that GUI.Label drew this frame.</summary>
        public static readonly List<(Rect rect, string text, GUIStyle style)> labels = new List<(Rect, string, GUIStyle)>();
        public static string scene { get; private set; }

        public static void Register(string name, Action build) => scenes[name] = build;

        /// <summary>Destroys the current scene (OnDestroy) and builds the named one.</summary>
        public static void Load(string name)
        {
            RemoveAll();
            destroys.Clear();
            touching.Clear();
            pendingScene = null;
            if (!scenes.TryGetValue(name, out Action build))
            {
                Debug.LogError($"Scene '{name}' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            scene = name;
            build();
        }

        /// <summary>Takes an object and its children out of the scene: a prefab that Instantiate copies.</summary>
        public static GameObject Prefab(GameObject g)
        {
            g.prefab = true;
            world.Remove(g);
            for (int i = 0; i < g.transform.childCount; i++) Prefab(g.transform.GetChild(i).gameObject);
            return g;
        }

        public static void Key(KeyCode key, bool held) { if (held) Input.keys.Add(key); else Input.keys.Remove(key); }
        public static void Mouse(bool held, Vector3 position) { Input.mouseHeld = held; Input.mousePosition = position; }
        public static void Axis(string name, float value) => Input.axes[name] = value;

        /// <summary>One frame: Start, FixedUpdate and the physics step, Update, Invoke, LateUpdate, OnGUI, Destroy.</summary>
        public static void Step(float seconds)
        {
            Input.mouseDown = Input.mouseHeld && !Input.mouseWasHeld;
            Input.mouseUp = !Input.mouseHeld && Input.mouseWasHeld;
            Input.mouseWasHeld = Input.mouseHeld;
            Time.deltaTime = seconds * Time.timeScale;

            foreach (MonoBehaviour m in Behaviours().Where(m => !m.started).ToList())
                if (Live(m) && !m.started) { m.started = true; Call(m, "Start"); }

            double frameEnd = now + Time.deltaTime;
            while (fixedTime + Time.fixedDeltaTime <= frameEnd + 1e-6)
            {
                fixedTime += Time.fixedDeltaTime;
                now = fixedTime;
                float frameDelta = Time.deltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Send("FixedUpdate");
                PhysicsStep();
                Time.deltaTime = frameDelta;
            }
            now = frameEnd;
            Time.time = (float)now;

            Send("Update");
            var due = Behaviours().SelectMany(m => m.invokes.Where(i => i.due <= now + 1e-5).Select(i => (m, i))).OrderBy(x => x.i.due).ToList();
            foreach (var (m, i) in due)
            {
                if (m.invokes.Remove(i) && m != null)
                {
                    if (Find(m.GetType(), i.method) == null) Debug.LogError($"Trying to Invoke method: {m.GetType().Name}.{i.method} couldn't be called.");
                    else Call(m, i.method);
                }
            }
            Send("LateUpdate");
            labels.Clear();
            Send("OnGUI");

            foreach (var d in destroys.Where(d => d.due <= now + 1e-5).ToList())
            {
                destroys.Remove(d);
                Remove(d.obj);
            }
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                Load(name);
            }
        }

        public static void Quit()
        {
            Send("OnApplicationQuit");
            RemoveAll();
        }

        static void RemoveAll()
        {
            foreach (GameObject g in world.Where(g => g.transform.parent == null).ToList()) Remove(g);
            world.Clear();
        }

        internal static IEnumerable<GameObject> Active() => world.Where(g => !g.destroyed && g.activeInHierarchy);

        static IEnumerable<MonoBehaviour> Behaviours() => world.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList());

        static bool Live(MonoBehaviour m) => m != null && m.enabled && m.gameObject.activeInHierarchy;

        static void Send(string message, GameObject target = null, object argument = null)
        {
            foreach (MonoBehaviour m in target == null ? Behaviours() : target.components.OfType<MonoBehaviour>().ToList())
                if (m.started && Live(m)) Call(m, message, argument);
        }

        static MethodInfo Find(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
                methods[(type, name)] = method;
            }
            return method;
        }

        /// <summary>Calls a script's method by name; its exception is logged and play goes on, as in Unity.</summary>
        public static void Call(MonoBehaviour m, string name, object argument = null)
        {
            MethodInfo method = Find(m.GetType(), name);
            if (method == null) return;
            try { method.Invoke(m, method.GetParameters().Length == 0 ? null : new[] { argument }); }
            catch (TargetInvocationException e) { Debug.LogError($"{e.InnerException.GetType().Name}: {e.InnerException.Message} in {m.GetType().Name}.{name}"); }
        }

        static void Remove(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject g)
            {
                for (int i = g.transform.childCount - 1; i >= 0; i--) Remove(g.transform.GetChild(i).gameObject);
                foreach (Component c in g.components.ToList()) Remove(c);
                g.transform.Attach(null);
                world.Remove(g);
            }
            else if (obj is Component c && c is not Transform)
            {
                // OnDestroy goes only to scripts whose Start has run, whereas Unity also calls it
                // for scripts on an object that was active but not yet started.
                if (c is MonoBehaviour m && m.started) Call(m, "OnDestroy");
                c.gameObject.components.Remove(c);
            }
            obj.destroyed = true;
        }

        static Vector3 Min(Collider c) => c.transform.position - c.size / 2;
        static Vector3 Max(Collider c) => c.transform.position + c.size / 2;

        internal static List<Collider> Colliders() =>
            Active().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();

        // Trigger messages on the first step of an overlap and every step after; collisions once.
        static void PhysicsStep()
        {
            // Boxes stay axis-aligned whatever the rotation, no Rigidbody is needed, disabled
            // scripts get no message, and exit and stay-collision events are never sent. Unity
            // rotates box colliders, needs a Rigidbody on one side, also messages disabled
            // scripts, and sends OnTriggerExit, OnCollisionStay and OnCollisionExit.
            var colliders = Colliders();
            var overlaps = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    Vector3 amin = Min(a), amax = Max(a), bmin = Min(b), bmax = Max(b);
                    if (a.gameObject == b.gameObject || amin.x > bmax.x || bmin.x > amax.x || amin.y > bmax.y || bmin.y > amax.y || amin.z > bmax.z || bmin.z > amax.z)
                        continue;
                    bool first = !touching.Contains((a, b));
                    overlaps.Add((a, b));
                    if (a.isTrigger || b.isTrigger)
                    {
                        string message = first ? "OnTriggerEnter" : "OnTriggerStay";
                        Send(message, a.gameObject, b);
                        Send(message, b.gameObject, a);
                    }
                    else if (first)
                    {
                        Send("OnCollisionEnter", a.gameObject, new Collision { gameObject = b.gameObject });
                        Send("OnCollisionEnter", b.gameObject, new Collision { gameObject = a.gameObject });
                    }
                }
            touching = overlaps;
        }

        internal static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            Vector3 d = direction.normalized;
            hit = default;
            float best = maxDistance;
            foreach (Collider c in Colliders())
            {
                Vector3 min = Min(c), max = Max(c);
                float near = 0, far = float.PositiveInfinity;
                bool inside = true;
                for (int axis = 0; axis < 3; axis++)
                {
                    float o = axis == 0 ? origin.x : axis == 1 ? origin.y : origin.z;
                    float v = axis == 0 ? d.x : axis == 1 ? d.y : d.z;
                    float lo = axis == 0 ? min.x : axis == 1 ? min.y : min.z;
                    float hi = axis == 0 ? max.x : axis == 1 ? max.y : max.z;
                    inside &= o >= lo && o <= hi;
                    if (MathF.Abs(v) < 1e-9f) { if (o < lo || o > hi) far = -1; continue; }
                    float t1 = (lo - o) / v, t2 = (hi - o) / v;
                    near = MathF.Max(near, MathF.Min(t1, t2));
                    far = MathF.Min(far, MathF.Max(t1, t2));
                }
                // A ray that starts inside a collider does not hit it, as in Unity.
                if (!inside && near <= far && near <= best)
                {
                    best = near;
                    hit = new RaycastHit { collider = c, point = origin + d * near, distance = near };
                }
            }
            return hit.collider != null;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
    }

    public enum KeyCode { Alpha1 = 49, Alpha2 = 50, K = 107 }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static bool mouseHeld, mouseWasHeld, mouseDown, mouseUp;
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        /// <summary>
        /// Only button 0 answers here, whereas Unity reports buttons 1 and 2 as well.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
        /// <summary>
        /// An axis that was never set gives 0 here, whereas Unity throws ArgumentException for an
        /// axis not defined in its input settings.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
    }

    public static class Screen
    {
        /// <summary>
        /// These sizes are settable and fixed at 1920 x 1080, whereas in Unity they are read-only
        /// and give the actual screen or window size.
        /// </summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    public static class PlayerPrefs
    {
        // One value a key: reading it as the other type gives 0, as in Unity.
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0;
        /// <summary>
        /// Values live in memory for this run only, whereas Unity also saves them to disk.
        /// </summary>
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity) =>
            Host.Raycast(origin, direction, out hitInfo, maxDistance);

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo) =>
            Host.Raycast(start, end - start, out hitInfo, Vector3.Distance(start, end));
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Host.log.Add(message?.ToString());
            Console.WriteLine(message);
        }
        /// <summary>
        /// An error is marked only by an "Error: " prefix in the same stream, whereas Unity logs it
        /// at error level without changing the text.
        /// </summary>
        public static void LogError(object message) => Log("Error: " + message);
        /// <summary>
        /// Draws nothing, whereas Unity draws the line in the editor's Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public enum TextAnchor { UpperLeft }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        /// <summary>
        /// Records the label instead of drawing it; Step clears the list before each OnGUI pass.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) => Host.labels.Add((position, text, style));
    }

    public static class Application
    {
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        /// <summary>
        /// Logs the address instead of opening it as Unity does.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The load happens at the end of the frame, as in Unity.
        public static void LoadScene(string sceneName) => Host.pendingScene = sceneName;
    }
}
