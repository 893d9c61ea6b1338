// Stand-in for the Unity engine (UnityEngine), which cannot be had here: the player loop that the
// host drives. It keeps the scene, loads levels from the builders the host registers, runs the
// frames (Awake, Start, Update, coroutines and Invokes, physics, OnGUI, deferred Destroy),
// delivers messages and keeps one log of what a player would see and hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        /// <summary>Movies, sounds, objects created and destroyed, levels loaded, ads and script errors, in order.</summary>
        public static readonly List<string> Log = new List<string>();
        /// <summary>Processor count the device reports; null means this machine's.</summary>
        public static int? ProcessorCount;
        static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
        static readonly List<GameObject> doomed = new List<GameObject>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<Coroutine> invokes = new List<Coroutine>();
        static readonly List<KeyValuePair<double, GameObject>> later = new List<KeyValuePair<double, GameObject>>();
        static int? pendingLevel;
        static bool loading, inFrame;
        internal static double time;

        public static void RegisterLevel(int index, Action build) { levels[index] = build; }

        /// <summary>Starts the player afresh on a screen of this size.</summary>
        public static void Boot(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
            KillScene();
            time = 0;
            Time.frameCount = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            Application.targetFrameRate = -1;
            AudioListener.volume = 1;
            ProcessorCount = null;
            Input.Clear();
            GUI.drawn.Clear();
            Log.Clear();
        }

        /// <summary>All objects of the scene, active or not.</summary>
        public static IEnumerable<GameObject> Objects { get { return scene.Where(o => o.alive).ToList(); } }

        /// <summary>Takes a built object and its children out of the scene: it becomes a prefab.</summary>
        public static GameObject Prefab(GameObject root)
        {
            foreach (GameObject o in root.Tree()) { o.inScene = false; scene.Remove(o); }
            return root;
        }

        internal static void Add(GameObject o) { o.inScene = true; scene.Add(o); }

        internal static void LoadLevel(int index)
        {
            if (inFrame) { pendingLevel = index; return; }
            KillScene();
            doomed.Clear();
            routines.Clear();
            invokes.Clear();
            later.Clear();
            Log.Add("level " + index + " loaded");
            loading = true;
            try { levels[index](); }
            finally { loading = false; }
            foreach (GameObject o in scene.Where(o => o.transform.parent == null).ToList()) Awaken(o);
        }

        /// <summary>Awake of every script not yet awake on the active objects of this tree.</summary>
        internal static void Awaken(GameObject root)
        {
            if (loading || !root.inScene) return;
            foreach (GameObject o in root.Tree().ToList())
                foreach (MonoBehaviour mb in o.components.OfType<MonoBehaviour>().ToList())
                {
                    if (mb.awoken || !mb.alive || !o.activeInHierarchy) continue;
                    mb.awoken = true;
                    Call(mb, "Awake");
                }
        }

        /// <summary>Frames a second: targetFrameRate, or 30 when it is unset.</summary>
        public static int FramesPerSecond { get { return Application.targetFrameRate > 0 ? Application.targetFrameRate : 30; } }

        /// <summary>One frame of 1/FramesPerSecond seconds, scaled by Time.timeScale.</summary>
        public static void Frame()
        {
            inFrame = true;
            double dt = 1.0 / FramesPerSecond * Time.timeScale;
            Time.deltaTime = (float)dt;
            time += dt;
            Time.frameCount++;
            foreach (MonoBehaviour mb in Running(false))
            {
                mb.started = true;
                IEnumerator routine = Call(mb, "Start") as IEnumerator;
                if (routine != null) StartCoroutine(mb, routine);
            }
            foreach (MonoBehaviour mb in Running(true)) Call(mb, "Update");
            RunTimers();
            Physics.Step();
            GUI.drawn.Clear();
            foreach (MonoBehaviour mb in Running(true)) { GUI.Reset(); Call(mb, "OnGUI"); }
            foreach (GameObject o in doomed.ToList())
                if (!o.destroyed) { Log.Add("destroyed " + o.name); Kill(o); }
            doomed.Clear();
            inFrame = false;
            Input.Clear();
            if (pendingLevel.HasValue) { int level = pendingLevel.Value; pendingLevel = null; LoadLevel(level); }
        }

        /// <summary>Enabled scripts on active objects, started or not yet, checked again as each is reached.</summary>
        static IEnumerable<MonoBehaviour> Running(bool started)
        {
            foreach (GameObject o in scene.ToList())
                foreach (MonoBehaviour mb in o.components.OfType<MonoBehaviour>().ToList())
                    if (mb.alive && mb.enabled && o.activeInHierarchy && mb.started == started) yield return mb;
        }

        static void RunTimers()
        {
            foreach (Coroutine c in routines.ToList())
            {
                if (!c.owner.alive || !c.owner.gameObject.activeInHierarchy) routines.Remove(c);
                else if (Due(c)) Step(c);
            }
            foreach (Coroutine c in invokes.ToList())
            {
                if (!c.owner.alive) invokes.Remove(c);
                else if (Due(c)) { invokes.Remove(c); Call(c.owner, c.method); }
            }
            foreach (KeyValuePair<double, GameObject> d in later.Where(d => time + 1e-6 >= d.Key).ToList()) { later.Remove(d); Destroy(d.Value); }
        }

        static bool Due(Coroutine c) { return Time.frameCount > c.frame && time + 1e-6 >= c.wakeAt; }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            routines.Add(c);
            Step(c);
            return c;
        }

        /// <summary>Runs a coroutine to its next yield; WaitForSeconds counts in scaled time.</summary>
        static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Error(c.owner, "coroutine", e); more = false; }
            if (!more) { routines.Remove(c); return; }
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            c.frame = Time.frameCount;
            c.wakeAt = time + (wait == null ? 0 : wait.seconds);
        }

        internal static void Invoke(MonoBehaviour owner, string methodName, float seconds)
        {
            invokes.Add(new Coroutine { owner = owner, method = methodName, frame = Time.frameCount, wakeAt = time + seconds });
        }

        static MethodInfo Method(Type type, string name, int arguments)
        {
            for (Type t = type; t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= arguments) return m;
            return null;
        }

        /// <summary>Calls a script's method by name; an exception goes to the log and the frame goes on.</summary>
        internal static object Call(MonoBehaviour mb, string name, object argument = null, bool withArgument = false)
        {
            MethodInfo m = Method(mb.GetType(), name, withArgument ? 1 : 0);
            if (m == null) return null;
            try { return m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { argument } : null); }
            catch (TargetInvocationException e) { Error(mb, name, e.InnerException); }
            catch (ArgumentException e) { Error(mb, name, e); }
            return null;
        }

        static void Error(MonoBehaviour mb, string where, Exception e)
        {
            Log.Add("error: " + mb.GetType().Name + "." + where + ": " + e.GetType().Name + ": " + e.Message);
        }

        internal static void SendMessage(GameObject target, string name, object value, SendMessageOptions options, bool upwards)
        {
            bool received = false;
            for (Transform t = target.transform; t != null; t = upwards ? t.parent : null)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                    if (mb.alive && Method(mb.GetType(), name, 1) != null) { received = true; Call(mb, name, value, true); }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Log.Add("error: SendMessage " + name + " has no receiver");
        }

        internal static void Destroy(Object obj)
        {
            GameObject o = obj as GameObject;
            if ((bool)o && o.inScene) doomed.Add(o);
        }

        /// <summary>Destroys the object once this many seconds of scaled time have passed.</summary>
        internal static void Destroy(GameObject o, float seconds)
        {
            if (seconds <= 0) Destroy(o);
            else later.Add(new KeyValuePair<double, GameObject>(time + seconds, o));
        }

        /// <summary>Destroys every object of the scene, each once: a root takes its children with it.</summary>
        static void KillScene()
        {
            foreach (GameObject o in scene.Where(o => o.transform.parent == null).ToList()) Kill(o);
        }

        static void Kill(GameObject root)
        {
            foreach (GameObject o in root.Tree().ToList())
            {
                o.destroyed = true;
                foreach (Component c in o.components) c.destroyed = true;
                foreach (AudioSource a in o.components.OfType<AudioSource>()) a.Stop();
                scene.Remove(o);
            }
            root.transform.SetParent(null);
        }

        /// <summary>
        /// Copies the original's object tree into the scene: the root is named "Name(Clone)", the
        /// components' fields are copied, and references into the original point at the copy.
        /// </summary>
        internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject root = Copy(source, null, copies);
            root.name = source.name + "(Clone)";
            root.transform.position = position;
            root.transform.rotation = rotation;
            foreach (KeyValuePair<Object, Object> pair in copies.ToList())
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, copies);
            Log.Add("created " + root.name);
            Awaken(root);
            return copies[original];
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject o = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            copies[source] = o;
            copies[source.transform] = o.transform;
            o.transform.SetParent(parent);
            o.transform.localPosition = source.transform.localPosition;
            o.transform.localRotation = source.transform.localRotation;
            o.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                Component copy = (Component)Activator.CreateInstance(c.GetType());
                o.Attach(copy);
                copies[c] = copy;
            }
            foreach (Transform child in source.transform.children) Copy(child.gameObject, o.transform, copies);
            return o;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> copies)
        {
            if (from is Behaviour) ((Behaviour)to).enabled = ((Behaviour)from).enabled;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(from);
                    Object copy;
                    if (value is Object && copies.TryGetValue((Object)value, out copy)) value = copy;
                    f.SetValue(to, value);
                }
        }
    }
}
