// Stand-in for the Unity engine's player loop: the host interface that example/ and the tests drive
// (scenes by name in build order, frames of a fixed 1/30 s, queued input), and what Unity does each
// frame: messages, Invoke, coroutines, destruction and scene loads. Not part of Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 1f / 30f;
        /// <summary>Every line a player would see or hear, as printed.</summary>
        public static readonly List<string> Output = new List<string>();
        public static bool Echo = true;

        internal class Pending { public MonoBehaviour owner; public string method; public float at; public int frame; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static bool building;
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static readonly List<Action> queuedInput = new List<Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static int activeScene = -1, pendingScene = -1;
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();

        /// <summary>Clears every object, scene, timer and setting, for a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
            objects.Clear(); destroyQueue.Clear(); invokes.Clear(); coroutines.Clear(); scenes.Clear();
            queuedInput.Clear(); loads.Clear(); Output.Clear();
            activeScene = pendingScene = -1;
            Time.time = 0; Time.frameCount = 0; Time.timeScale = 1; Time.deltaTime = FrameTime;
            Input.Clear();
            PlayerPrefs.Use(null);
        }

        public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }
        public static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }
        internal static string SceneName(int index) { return index >= 0 && index < scenes.Count ? scenes[index].Key : ""; }

        /// <summary>Loads the first scene.</summary>
        public static void Start() { Load(0); }

        /// <summary>Marks an object built by a scene builder as a prefab: outside the scene, copied only by Instantiate.</summary>
        public static T Prefab<T>(T o) where T : Object
        {
            GameObject go = o as GameObject ?? ((Component)(Object)o).gameObject;
            go.prefab = true;
            return o;
        }

        /// <summary>Runs on the next frame, before its scripts: the host's way to press keys and touch the screen.</summary>
        public static void QueueInput(Action apply) { queuedInput.Add(apply); }

        public static void Log(string line)
        {
            Output.Add(line);
            if (Echo) Console.WriteLine(line);
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Mathf.Max(1, Mathf.RoundToInt(seconds / FrameTime)); i++) Step();
        }

        /// <summary>One frame of 1/30 s: input, Start, physics, Update, Invoke and coroutines, LateUpdate, end of frame.</summary>
        public static void Step()
        {
            Time.frameCount++;
            // Every frame lasts exactly FrameTime scaled by timeScale, whereas Unity's deltaTime
            // follows the real length of each frame.
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.Clear();
            List<Action> input = new List<Action>(queuedInput);
            queuedInput.Clear();
            foreach (Action apply in input) apply();

            foreach (MonoBehaviour b in Behaviours())
                if (!b.started && b.isActiveAndEnabled) { b.started = true; Call(b, "Start", null); }
            Physics.Step();
            foreach (MonoBehaviour b in Behaviours()) if (b.started && b.isActiveAndEnabled) Call(b, "Update", null);

            foreach (Pending p in invokes.ToArray())
                if (p.at <= Time.time && p.frame < Time.frameCount && invokes.Remove(p) && !p.owner.destroyed)
                    Call(p.owner, p.method, null);
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && !c.endOfFrame && c.Ready()) Advance(c);

            foreach (MonoBehaviour b in Behaviours()) if (b.started && b.isActiveAndEnabled) Call(b, "LateUpdate", null);
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && c.endOfFrame) { c.endOfFrame = false; Advance(c); }
            coroutines.RemoveAll(c => c.done);

            foreach (Object o in destroyQueue.ToArray()) Kill(o);
            destroyQueue.Clear();
            foreach (AsyncOperation op in loads.ToArray())
                if (op.allowSceneActivation) { loads.Remove(op); pendingScene = op.scene; op.isDone = true; }
            if (pendingScene >= 0) { int next = pendingScene; pendingScene = -1; Load(next); }
        }

        /// <summary>Every active object of the scene, in the order they were made.</summary>
        public static IEnumerable<GameObject> ActiveObjects() { return Live().Where(go => go.activeInHierarchy); }

        internal static IEnumerable<GameObject> Live()
        {
            return objects.Where(go => !go.destroyed && !go.IsPrefab);
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return Live().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
        }

        static void Load(int index)
        {
            foreach (GameObject go in objects.ToArray())
                if (!go.transform.root.gameObject.keep) Kill(go);
            loads.Clear();
            activeScene = index;
            int first = objects.Count;
            building = true;
            try { scenes[index].Value(); }
            finally { building = false; }
            Log("[scene] " + scenes[index].Key);
            foreach (GameObject go in objects.Skip(first).ToArray())
                if (!go.IsPrefab && go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray()) Wake(c);
        }

        /// <summary>
        /// Destroying here calls neither OnDisable nor OnDestroy, both of which Unity calls on a
        /// destroyed behaviour, including when a scene load removes it.
        /// </summary>
        static void Kill(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                for (int i = go.transform.childCount - 1; i >= 0; i--) Kill(go.transform.GetChild(i).gameObject);
                foreach (Component c in go.components.ToArray()) Kill(c);
                go.destroyed = true;
                go.transform.parent = null;
                objects.Remove(go);
                return;
            }
            o.destroyed = true;
            if (o is Component comp && !(o is Transform)) comp.gameObject.components.Remove(comp);
            invokes.RemoveAll(p => p.owner == (object)o);
            foreach (Coroutine c in coroutines) if (c.owner == (object)o) c.done = true;
        }

        /// <summary>Awake, then OnEnable, for a component that has just become active.</summary>
        internal static void Wake(Component c)
        {
            if (c is MonoBehaviour m && !m.awoken) { m.awoken = true; Call(m, "Awake", null); }
            if (c is Behaviour b && b.enabled && b.gameObject.activeInHierarchy) Enable(b);
        }

        internal static void Enable(Behaviour b)
        {
            b.OnEnabled();
            Call(b, "OnEnable", null);
        }

        internal static void ActiveChanged(GameObject go, bool active)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (active) Wake(c);
                else
                {
                    if (c is Behaviour b && b.enabled) Call(b, "OnDisable", null);
                    foreach (Coroutine co in coroutines) if (co.owner == (object)c) co.done = true;
                }
            }
            for (int i = 0; i < go.transform.childCount; i++)
            {
                GameObject child = go.transform.GetChild(i).gameObject;
                if (child.activeSelf) ActiveChanged(child, active);
            }
        }

        internal static MethodInfo Find(Type type, string name, int maxParameters)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo found))
            {
                for (Type t = type; t != null && found == null; t = t.BaseType)
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                methods[(type, name)] = found;
            }
            return found != null && found.GetParameters().Length <= maxParameters ? found : null;
        }

        /// <summary>Calls a message by name, as Unity does; an exception is printed and the frame goes on.</summary>
        internal static bool Call(Component target, string name, object value)
        {
            MethodInfo m = Find(target.GetType(), name, 1);
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = null;
            if (ps.Length == 1)
            {
                Type want = ps[0].ParameterType;
                object arg = value is IConvertible && want.IsPrimitive ? Convert.ChangeType(value, want) : value;
                args = new[] { arg ?? (want.IsValueType ? Activator.CreateInstance(want) : null) };
            }
            try
            {
                object result = m.Invoke(target, args);
                if (result is IEnumerator routine && target is MonoBehaviour mb && name == "Start") mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Exception inner = e.InnerException ?? e;
                Log(inner.GetType().Name + ": " + inner.Message + " (" + target.GetType().Name + "." + name + ")");
            }
            return true;
        }

        internal static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Log(e.GetType().Name + ": " + e.Message + " (" + c.owner.GetType().Name + " coroutine)");
                    c.done = true;
                    return;
                }
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) c.done = true;
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.Wait(current);
                return;
            }
        }

        /// <summary>Copies an object with its children and components; references inside the copy point at the copy.</summary>
        internal static GameObject Clone(GameObject source)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            bool wasBuilding = building;
            building = true;
            GameObject copy = CopyTree(source, null, map);
            building = wasBuilding;
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            if (!building && copy.activeInHierarchy)
                foreach (GameObject go in map.Values.OfType<GameObject>().ToArray())
                    if (go.activeInHierarchy) foreach (Component c in go.components.ToArray()) Wake(c);
            return copy;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeSelfValue = source.activeSelf };
            go.transform.SetParent(parent, false);
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component made = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(made);
                map[c] = made;
            }
            for (int i = 0; i < source.transform.childCount; i++) CopyTree(source.transform.GetChild(i).gameObject, go.transform, map);
            return go;
        }

        /// <summary>
        /// Copies every instance field, including private unserialized ones, and shares lists and
        /// other reference values with the source. Unity's Instantiate copies only serialized
        /// fields, gives the copy its own lists, and leaves other fields at their initial values.
        /// </summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType) || f.Name == "awoken" || f.Name == "started") continue;
                    object value = f.GetValue(from);
                    if (value is Object o && map.TryGetValue(o, out Object mapped)) value = mapped;
                    else if (value is Array array && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                    {
                        Array copy = (Array)array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) copy.SetValue(m, i);
                        value = copy;
                    }
                    f.SetValue(to, value);
                }
        }
    }

    public static class Time
    {
        public static float time, deltaTime = Host.FrameTime, timeScale = 1;
        public static int frameCount;
    }

    public static class Debug
    {
        public static void Log(object message) { Host.Log(message == null ? "Null" : message.ToString()); }
        /// <summary>
        /// Draws nothing in this stub, whereas Unity draws the ray in the Scene view for the given
        /// duration.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
    }

    public static class Application
    {
        /// <summary>
        /// A temp folder here, whereas Unity gives a folder kept for each application.
        /// </summary>
        public static string persistentDataPath = System.IO.Path.GetTempPath();
        /// <summary>
        /// Only prints the address, whereas Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Host.Log("[url] " + url); }

        /// <summary>The scene loads in the background; it replaces the active one at the end of the first frame that allows it.</summary>
        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation op = new AsyncOperation { scene = Host.SceneIndex(name) };
            Host.loads.Add(op);
            return op;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        internal int scene;
        public bool allowSceneActivation = true;
        public bool isDone { get; internal set; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done, endOfFrame;
        object waitingFor;
        float resumeAt;
        int resumeFrame;

        internal void Wait(object current)
        {
            waitingFor = current;
            resumeFrame = Time.frameCount + 1;
            resumeAt = current is WaitForSeconds w ? Time.time + w.seconds : 0;
            endOfFrame = current is WaitForEndOfFrame;
        }

        internal bool Ready()
        {
            if (Time.frameCount < resumeFrame || Time.time < resumeAt) return false;
            if (waitingFor is Coroutine other) return other.done;
            if (waitingFor is AsyncOperation op) return op.isDone;
            return true;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string file;

        /// <summary>Host: keeps the prefs in this file (read now, written on each change), or in memory only when null.</summary>
        public static void Use(string path)
        {
            values.Clear();
            file = path;
            if (file != null && System.IO.File.Exists(file))
                foreach (string line in System.IO.File.ReadAllLines(file))
                {
                    int eq = line.LastIndexOf('=');
                    if (eq > 0) values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
                }
        }

        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out int v) ? v : defaultValue; }
        /// <summary>
        /// Each change rewrites the whole file at once, whereas Unity keeps changes in memory until
        /// PlayerPrefs.Save or the application quits.
        /// </summary>
        public static void SetInt(string key, int value) { values[key] = value; Save(); }
        public static void DeleteAll() { values.Clear(); Save(); }

        static void Save()
        {
            if (file != null) System.IO.File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public enum KeyCode { None, Escape, Return, Space }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1280 by 720 screen, whereas Unity reports the real size.
        /// </summary>
        public static int width = 1280, height = 720;
    }

    /// <summary>What the host queued for this frame.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static bool mouseDown, mouseUp;
        static readonly List<Touch> touchList = new List<Touch>();
        public static Vector3 mousePosition;

        internal static void Clear() { keys.Clear(); mouseDown = mouseUp = false; touchList.Clear(); }

        /// <summary>Host: this key goes down in the current frame (call from Host.QueueInput).</summary>
        public static void PressKey(KeyCode key) { keys.Add(key); }
        /// <summary>Host: the mouse button goes down (or up) at this screen point in the current frame.</summary>
        public static void Mouse(Vector2 position, bool down) { mousePosition = position; if (down) mouseDown = true; else mouseUp = true; }
        /// <summary>Host: a finger touches the screen in the current frame.</summary>
        public static void AddTouch(Touch touch) { touchList.Add(touch); }

        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
        /// <summary>
        /// Only the left button, 0, can report a press here, whereas Unity reports buttons 1 and 2
        /// as well.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
        /// <summary>
        /// Touches last only for the frame they were queued in, so the host must queue a held
        /// finger again each frame. Unity keeps reporting a held finger on every frame until it
        /// lifts.
        /// </summary>
        public static Touch[] touches { get { return touchList.ToArray(); } }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>The load happens at the end of the frame.</summary>
        public static void LoadScene(string name) { Host.pendingScene = Host.SceneIndex(name); }
        public static void LoadScene(int buildIndex) { Host.pendingScene = buildIndex; }
        public static Scene GetActiveScene() { return new Scene { name = Host.SceneName(Host.activeScene), buildIndex = Host.activeScene }; }
    }
}
