// Stand-in for Unity's player loop: the live objects, Awake/Main/OnEnable/Start, the frame (FixedUpdate, Update, coroutines, LateUpdate), destruction and scene loads. The host drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal sealed class PendingInvoke
        {
            public MonoBehaviour owner;
            public string method;
            public float at, repeat;
        }

        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<string> levels = new List<string>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly Dictionary<string, Type> typesByName = new Dictionary<string, Type>();
        static bool building, makingPrefab, instantiating;
        static string pendingLevel;
        static float fixedTime;

        /// <summary>Where log lines go; the host's standard output unless a test takes them.</summary>
        public static TextWriter Out = Console.Out;

        /// <summary>Run after each FixedUpdate pass: the physics stand-in's step.</summary>
        public static Action PhysicsStep;

        /// <summary>Run when the engine is reset, for the stand-ins that keep state between scenes.</summary>
        public static Action OnReset;

        /// <summary>Forgets every object, the prefs and the clock, reads the device's facts from the machine and the prefs of that data folder.</summary>
        public static void Reset(string dataPath)
        {
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            builders.Clear();
            levels.Clear();
            pendingLevel = null;
            GameObject.ForgetPlaceholders();
            fixedTime = 0;
            Time.Reset();
            Screen.Reset();
            Application.persistentDataPath = dataPath;
            Application.systemLanguage = Application.MachineLanguage();
            Application.loadedLevel = -1;
            Application.loadedLevelName = "";
            PlayerPrefs.Load();
            OnReset?.Invoke();
        }

        /// <summary>Registers a scene builder; the order of registration gives the level index.</summary>
        public static void AddScene(string name, Action builder)
        {
            builders[name] = builder;
            if (!levels.Contains(name)) levels.Add(name);
        }

        /// <summary>Builds an object that is not in the scene (a prefab for Resources.Load or Instantiate).</summary>
        public static GameObject MakePrefab(string name, Action<GameObject> build)
        {
            makingPrefab = true;
            try
            {
                var go = new GameObject(name);
                build(go);
                return go;
            }
            finally { makingPrefab = false; }
        }

        internal static IEnumerable<GameObject> Live() { return objects.Where(o => !o.destroyed).ToList(); }

        internal static void Register(GameObject go)
        {
            if (!makingPrefab) objects.Add(go);
        }

        internal static bool InScene(GameObject go) { return !makingPrefab && objects.Contains(go); }

        public static Type TypeByName(string name)
        {
            if (typesByName.TryGetValue(name, out Type t)) return t;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
                if (t != null) break;
            }
            return typesByName[name] = t;
        }

        internal static MethodInfo Method(Type type, string name, int args)
        {
            var key = (type, name, args);
            if (methods.TryGetValue(key, out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(AnyInstance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length == args && !mi.IsGenericMethod);
            return methods[key] = m;
        }

        /// <summary>Calls a lifecycle or message method if the script has it; a returned IEnumerator runs as a coroutine.</summary>
        internal static bool Call(MonoBehaviour b, string name, params object[] args)
        {
            MethodInfo m = Method(b.GetType(), name, args.Length);
            if (m == null) return false;
            object result;
            try { result = m.Invoke(b, args.Length == 0 ? null : args); }
            catch (TargetInvocationException e) { LogException(e.InnerException, b, name); return true; }
            if (result is IEnumerator routine) b.StartCoroutine(routine);
            return true;
        }

        internal static void LogException(Exception e, Object context, string where)
        {
            Out.WriteLine(e.GetType().Name + ": " + e.Message + " (" + context.GetType().Name + "." + where + " on " + context.name + ")");
            if (Environment.GetEnvironmentVariable("GAME_TRACE") != null) Out.WriteLine(e.StackTrace);
        }

        /// <summary>SendMessage: every script of the object that has the method takes it, with or without the argument.</summary>
        internal static bool Deliver(GameObject go, string name, object value)
        {
            bool any = false;
            if (go.isPlaceholder) return false;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (value != null && Method(b.GetType(), name, 1) is MethodInfo one && one.GetParameters()[0].ParameterType.IsInstanceOfType(value))
                    any |= Call(b, name, value);
                else if (Method(b.GetType(), name, 0) != null) any |= Call(b, name);
                else if (value == null && Method(b.GetType(), name, 1) is MethodInfo def && !def.GetParameters()[0].ParameterType.IsValueType)
                    any |= Call(b, name, new object[] { null });
            }
            return any;
        }

        /// <summary>Unity's serializer never leaves an inspector string, array or list null.</summary>
        internal static void SerializedDefaults(Component c)
        {
            if (!(c is MonoBehaviour)) return;
            // Only public fields get these defaults here. Unity also fills [SerializeField]
            // private fields and fields of [Serializable] classes, and never leaves those null.
            for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly || f.GetValue(c) != null) continue;
                    if (f.FieldType == typeof(string)) f.SetValue(c, "");
                    else if (f.FieldType.IsArray && f.FieldType.GetArrayRank() == 1) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                    else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
                }
        }

        internal static void Added(Component c)
        {
            if (building || !InScene(c.gameObject) || !c.gameObject.activeInHierarchy) return;
            if (c is MonoBehaviour b) Wake(b);
        }

        static void Wake(MonoBehaviour b)
        {
            if (b.awoken || b.destroyed) return;
            b.awoken = true;
            Call(b, "Awake");
            // UnityScript's Main runs with Start; a copy that Instantiate wakes gets it there, after the caller has named it.
            if (instantiating) b.mainPending = true;
            else Call(b, "Main");
            if (b.enabled && !b.destroyed) Call(b, "OnEnable");
        }

        /// <summary>Wakes every script of a hierarchy that has just come into an active scene.</summary>
        internal static void Activate(GameObject root)
        {
            if (building || !InScene(root)) return;
            foreach (MonoBehaviour b in ScriptsIn(root, true)) Wake(b);
        }

        /// <summary>Wakes an instantiated copy: Awake and OnEnable now, Main just before the first Start pass.</summary>
        internal static void ActivateCopy(GameObject copy)
        {
            instantiating = true;
            try { Activate(copy); }
            finally { instantiating = false; }
        }

        static List<MonoBehaviour> ScriptsIn(GameObject root, bool activeOnly)
        {
            return root.GetComponentsInChildren(typeof(MonoBehaviour), !activeOnly).Cast<MonoBehaviour>().ToList();
        }

        internal static void ActivityChanged(GameObject go, bool nowActive)
        {
            if (building || !InScene(go)) return;
            foreach (MonoBehaviour b in ScriptsIn(go, nowActive))
            {
                if (!nowActive)
                {
                    if (b.awoken && b.enabled) Call(b, "OnDisable");
                    coroutines.ForEach(c => { if (c.owner == b) c.finished = true; });
                }
                else if (!b.awoken) Wake(b);
                else if (b.enabled) Call(b, "OnEnable");
            }
        }

        internal static void EnabledChanged(Behaviour behaviour, bool value)
        {
            if (behaviour is MonoBehaviour b && b.awoken && b.gameObject.activeInHierarchy && !building)
                Call(b, value ? "OnEnable" : "OnDisable");
        }

        internal static void ScheduleDestroy(Object o, float at) { destroys.Add(new KeyValuePair<Object, float>(o, at)); }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                // Only OnDestroy is sent here; Unity first sends OnDisable to scripts that are
                // enabled on an active object.
                foreach (MonoBehaviour b in ScriptsIn(go, false))
                    if (b.awoken) Call(b, "OnDestroy");
                foreach (Component c in go.GetComponentsInChildren(typeof(Component), true)) c.destroyed = true;
                foreach (Transform t in go.GetComponentsInChildren(typeof(Transform), true)) t.gameObject.destroyed = true;
                go.transform.parentTransform?.children.Remove(go.transform);
                objects.RemoveAll(x => x.destroyed);
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour b && b.awoken) Call(b, "OnDestroy");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
            coroutines.ForEach(co => { if (co.owner.destroyed) co.finished = true; });
        }

        /// <summary>Application.LoadLevel: the level loads at the end of this frame.</summary>
        internal static void RequestLevel(string name) { pendingLevel = name; }

        internal static string LevelName(int index) { return index >= 0 && index < levels.Count ? levels[index] : null; }

        /// <summary>Destroys every object not kept by DontDestroyOnLoad, builds the named scene and wakes it.</summary>
        public static void LoadLevelNow(string name)
        {
            pendingLevel = null;
            if (!builders.TryGetValue(name, out Action build))
            {
                Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (GameObject go in Live().Where(g => g.transform.parent == null && !g.keepOnLoad)) DestroyNow(go);
            destroys.RemoveAll(d => d.Key.destroyed);
            invokes.RemoveAll(i => i.owner.destroyed);
            GameObject.ForgetPlaceholders();
            Out.WriteLine("[scene] " + name);
            Application.loadedLevel = levels.IndexOf(name);
            Application.loadedLevelName = name;
            Time.timeSinceLevelLoad = 0;
            building = true;
            try { build(); }
            finally { building = false; }
            foreach (GameObject go in Live().Where(g => g.transform.parent == null && g.activeInHierarchy)) Activate(go);
            foreach (GameObject go in Live())
                foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                    if (b.awoken) Call(b, "OnLevelWasLoaded", Application.loadedLevel);
        }

        static IEnumerable<MonoBehaviour> Running()
        {
            return Live().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>().ToList())
                .Where(b => b.enabled && b.awoken && !b.destroyed).ToList();
        }

        static void CallAll(string name)
        {
            foreach (MonoBehaviour b in Running())
                if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy) Call(b, name);
        }

        /// <summary>Resumes the coroutines waiting for this moment, in the order they yielded.</summary>
        static void Resume(Coroutine.Wait phase)
        {
            foreach (Coroutine c in coroutines.OrderBy(c => c.yieldOrder).ToList())
                if (c.Ready(phase)) c.Step();
            coroutines.RemoveAll(c => c.finished);
        }

        /// <summary>One frame of the player loop, of Time.frameDuration seconds of game time.</summary>
        public static void Frame()
        {
            Time.BeginFrame();
            DestroyDue(); // what was destroyed since the last frame, in an Awake among others, gets no Start and no updates
            foreach (MonoBehaviour b in Running().Where(b => b.mainPending))
            {
                b.mainPending = false;
                Call(b, "Main");
            }
            foreach (MonoBehaviour b in Running())
                if (!b.started && !b.destroyed)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            fixedTime += Time.deltaTime;
            // Nothing caps the number of fixed steps in one frame here; Unity stops catching up
            // once Time.maximumDeltaTime is spent.
            while (Time.timeScale > 0 && fixedTime >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedTime -= Time.fixedDeltaTime;
                float frameDelta = Time.deltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                CallAll("FixedUpdate");
                PhysicsStep?.Invoke();
                Resume(Coroutine.Wait.FixedUpdate);
                Time.deltaTime = frameDelta;
            }
            CallAll("Update");
            Resume(Coroutine.Wait.Frame);
            foreach (PendingInvoke i in invokes.Where(i => Time.time >= i.at).ToList())
            {
                if (i.repeat > 0) i.at += i.repeat;
                else invokes.Remove(i);
                if (!i.owner.destroyed) Call(i.owner, i.method);
            }
            CallAll("LateUpdate");
            // OnGUI runs once a frame here; Unity calls it once for each GUI event, with at least
            // a layout pass and a repaint pass.
            CallAll("OnGUI");
            Resume(Coroutine.Wait.EndOfFrame);
            DestroyDue();
            if (pendingLevel != null) LoadLevelNow(pendingLevel);
        }

        static void DestroyDue()
        {
            foreach (var d in destroys.Where(d => Time.time >= d.Value).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.Key);
            }
        }

        /// <summary>Runs frames for that many seconds of unscaled game time.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / Time.frameDuration);
            for (int i = 0; i < frames; i++) Frame();
        }
    }
}
