// The Unity stand-in's player loop, driven by the start (player/) or a test: boots the first scene,
// runs frames at a fixed step (Start, Update, Invoke, coroutines, animator clips, LateUpdate,
// end-of-frame coroutines, destroys, scene load) and keeps the live objects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameStep = 1f / 30f;
        public static bool IsQuit { get; internal set; }
        // called with (path, root) after Resources.Load built a prefab, so the scene content can adjust it
        public static Action<string, GameObject> prefabBuilt;
        // where Debug output and opened URLs go
        public static Action<string> Output = Console.WriteLine;

        static readonly List<GameObject> s_live = new List<GameObject>();
        static readonly List<GameObject> s_pending = new List<GameObject>();   // built while a scene loads
        static readonly List<Object> s_destroy = new List<Object>();
        static readonly List<(MonoBehaviour owner, string method, float at)> s_invokes = new List<(MonoBehaviour, string, float)>();
        static int s_building;
        static bool s_sceneLoading;
        static string s_nextScene;
        static List<Assembly> s_assemblies;
        static bool s_initialized;

        #region driving
        // calls every [RuntimeInitializeOnLoadMethod] once, then loads the first scene
        public static void Boot(string firstScene)
        {
            if (!s_initialized)
            {
                s_initialized = true;
                foreach (Type t in Types())
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute), false)) m.Invoke(null, null);
            }
            LoadScene(firstScene);
        }

        // one frame of FrameStep game time
        public static void Frame()
        {
            if (IsQuit) return;
            Time.Advance(FrameStep);
            Input.BeginFrame();
            List<Behaviour> behaviours = Behaviours();
            foreach (Behaviour b in behaviours)
                if (b.m_enabledSent && !b.m_started && !b.m_destroyed) Lifecycle.Start(b);
            Send(behaviours, "Update");
            RunInvokes();
            Coroutines.Resume(false);
            Animator.Tick();
            Send(behaviours, "LateUpdate");
            Coroutines.Resume(true);
            while (s_destroy.Count > 0)
            {
                Object[] destroy = s_destroy.ToArray();
                s_destroy.Clear();
                foreach (Object d in destroy) DestroyNow(d);
            }
            if (s_nextScene != null)
            {
                string scene = s_nextScene;
                s_nextScene = null;
                LoadScene(scene);
            }
            Input.EndFrame();
        }

        public static void RunFor(float seconds)
        {
            for (float t = 0f; t < seconds - FrameStep / 2f && !IsQuit; t += FrameStep) Frame();
        }

        // sends OnApplicationPause(paused) to every live object, as a phone does going to the background
        public static void Pause(bool paused) { SendToAll("OnApplicationPause", paused); }

        // the mouse (or touch) for the next frame: screen position in pixels and whether it is held
        public static void Mouse(Vector3 screenPosition, bool held) { Input.Set(screenPosition, held); }
        // a key pressed down in the next frame
        public static void Key(KeyCode key) { Input.Press(key); }

        static void Send(List<Behaviour> behaviours, string message)
        {
            foreach (Behaviour b in behaviours)
                if (b.m_enabledSent && b.m_started && !b.m_destroyed && b is MonoBehaviour && Lifecycle.Has(b, message))
                    Lifecycle.Call(b, message);
        }

        internal static void SendToAll(string message, object arg)
        {
            foreach (GameObject go in s_live.ToArray())
                if (!go.m_destroyed) Lifecycle.Send(go, message, arg);
        }

        static List<Behaviour> Behaviours()
        {
            var list = new List<Behaviour>();
            foreach (GameObject go in s_live.ToArray())
                foreach (Component c in go.m_components)
                    if (c is Behaviour b) list.Add(b);
            return list;
        }
        #endregion

        #region objects
        // the live objects (roots and children) in the order they were made
        public static IEnumerable<GameObject> LiveObjects() { return s_live.Where(g => !g.m_destroyed).ToArray(); }
        public static IEnumerable<GameObject> Roots() { return LiveObjects().Where(g => g.transform.parent == null); }
        // names from the root down joined by '/'
        public static string PathOf(GameObject go)
        {
            return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
        }

        // a new object carrying the component type, its fields filled as a prefab's are; live at once
        // (while a scene is being built: when the scene content is done; while a prefab is built: part
        // of the prefab)
        public static GameObject Build(Type componentType, string name)
        {
            GameObject root;
            BeginBuild();
            try { root = Prefabs.Build(componentType, name); }
            finally { EndBuild(); }
            GoLive(root);
            return root;
        }

        // objects made while a prefab or a copy is built stay out of the game until GoLive
        internal static void BeginBuild() { s_building++; }
        internal static void EndBuild() { s_building--; }
        internal static void Created(GameObject go) { if (s_building == 0) MakeLive(go); }
        static void MakeLive(GameObject go)
        {
            if (s_sceneLoading) { s_pending.Add(go); return; }
            go.m_live = true;
            s_live.Add(go);
        }

        // a built (not yet live) hierarchy becomes live: Awake and OnEnable where active (not when it
        // is made while a prefab is built: then it is part of that asset)
        internal static void GoLive(GameObject root)
        {
            if (s_building > 0) return;
            var all = new List<GameObject>();
            Collect(root, all);
            foreach (GameObject go in all) MakeLive(go);
            if (root.m_live) Lifecycle.Refresh(root);
        }
        static void Collect(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.m_transform.m_children) Collect(child.gameObject, all);
        }

        internal static void QueueDestroy(Object obj) { s_destroy.Add(obj); }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_destroyed) return;
            if (obj is GameObject go)
            {
                var all = new List<GameObject>();
                Collect(go, all);
                foreach (GameObject g in all)
                    foreach (Component c in g.m_components.ToArray()) Lifecycle.Destroying(c);
                if (go.transform.parent != null) go.transform.parent.m_children.Remove(go.transform);
                go.transform.m_parent = null;
                foreach (GameObject g in all)
                {
                    g.m_destroyed = true;
                    foreach (Component c in g.m_components) c.m_destroyed = true;
                }
                s_live.RemoveAll(g => g.m_destroyed);
            }
            else if (obj is Component c)
            {
                if (c is Transform) return;
                Lifecycle.Destroying(c);
                c.m_destroyed = true;
                c.m_gameObject.m_components.Remove(c);
            }
            else obj.m_destroyed = true;
        }
        #endregion

        #region invoke
        internal static void AddInvoke(MonoBehaviour owner, string method, float delay) { s_invokes.Add((owner, method, Time.time + delay)); }
        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            s_invokes.RemoveAll(i => ReferenceEquals(i.owner, owner) && (method == null || i.method == method));
        }
        static void RunInvokes()
        {
            foreach (var i in s_invokes.ToArray())
            {
                if (i.at > Time.time || !s_invokes.Remove(i)) continue;
                if (!i.owner.m_destroyed) Lifecycle.Call(i.owner, i.method);
            }
        }
        #endregion

        #region scenes
        internal static void RequestScene(string name) { s_nextScene = name; }

        static void LoadScene(string name)
        {
            foreach (GameObject root in Roots().ToArray())
                if (!root.m_dontDestroyOnLoad) DestroyNow(root);
            s_sceneLoading = true;
            try { SceneManagement.SceneManager.Loaded(name); }
            catch (Exception e) { Debug.LogException(e); }
            finally { s_sceneLoading = false; }
            GameObject[] built = s_pending.ToArray();
            s_pending.Clear();
            foreach (GameObject go in built) { go.m_live = true; s_live.Add(go); }
            foreach (GameObject go in built)
                if (go.transform.parent == null || !built.Contains(go.transform.parent.gameObject)) Lifecycle.Refresh(go);
        }
        #endregion

        // the types of the game's assemblies (those built against the stand-in), loading the entry
        // program's references first
        internal static IEnumerable<Type> Types()
        {
            if (s_assemblies == null)
            {
                Assembly entry = Assembly.GetEntryAssembly();
                if (entry != null)
                    foreach (AssemblyName n in entry.GetReferencedAssemblies())
                        try { Assembly.Load(n); } catch (Exception) { }
            }
            string stubs = typeof(Object).Assembly.GetName().Name;
            s_assemblies = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a.GetName().Name == stubs || a.GetReferencedAssemblies().Any(n => n.Name == stubs)).ToList();
            foreach (Assembly a in s_assemblies)
            {
                Type[] types;
                try { types = a.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (Type t in types) yield return t;
            }
        }
    }
}
