// Stand-in for the Unity player loop (not the real engine): the host-facing Engine API, scenes, prefab assets,
// the life cycle of components, the frame loop, coroutines and end-of-frame destruction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static partial class Engine
    {
        public static string ContentRoot = AppContext.BaseDirectory;
        public const float FrameTime = 0.02f;

        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static List<Component> s_Pending;   // non-null while a scene or a clone is being built
        static int s_AssetDepth;            // > 0 while a prefab/asset builder runs
        static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, Func<GameObject>> s_PrefabBuilders = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<string, GameObject> s_Prefabs = new Dictionary<string, GameObject>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> s_Destroys = new List<KeyValuePair<Object, double>>();
        static readonly List<Func<bool>> s_Work = new List<Func<bool>>();
        static string s_PendingScene;
        static LoadSceneMode s_PendingMode;
        static List<MethodInfo> s_Initializers;

        // ---------------- host API ----------------

        public static void RegisterScene(string name, Action build) => s_Scenes[name] = build;

        public static void RegisterPrefab(string key, Func<GameObject> build)
        {
            s_PrefabBuilders[key] = build;
            s_Prefabs.Remove(key);
        }

        public static bool HasPrefab(string key) => key != null && s_PrefabBuilders.ContainsKey(key);
        public static bool HasScene(string name) => name != null && s_Scenes.ContainsKey(name);

        public static GameObject Prefab(string key)
        {
            if (key != null && s_Prefabs.TryGetValue(key, out var go) && go != null) return go;
            if (!HasPrefab(key))
            {
                Debug.LogError("No prefab registered under the key '" + key + "'");
                return null;
            }
            go = Asset(s_PrefabBuilders[key]);
            s_Prefabs[key] = go;
            return go;
        }

        public static GameObject Asset(Func<GameObject> build)
        {
            var outer = s_Pending;
            s_Pending = null;
            s_AssetDepth++;
            try { return build(); }
            catch (Exception e) { Debug.LogException(e); return null; }
            finally { s_AssetDepth--; s_Pending = outer; }
        }

        public static void Start(string scene)
        {
            s_PendingScene = null;
            s_Pending = null;
            s_AssetDepth = 0;
            foreach (var go in s_Objects.ToArray())
                if (!go.m_Destroyed && go.transform.parent == null) DestroyNow(go);
            foreach (var go in s_Objects) go.m_Destroyed = true;
            s_Objects.Clear();
            s_Coroutines.Clear();
            s_Destroys.Clear();
            s_Work.Clear();
            s_Prefabs.Clear();
            Time.s_Time = 0;
            Time.s_Frame = 0;
            Input.Reset();
            Application.isPlaying = true;
            RunInitializers();
            if (!HasScene(scene)) Debug.LogError("Scene '" + scene + "' couldn't be loaded because it is not registered");
            else DoLoadScene(scene, LoadSceneMode.Single);
        }

        /// <summary>
        /// Each step is one frame of exactly 0.02 s of game time, with one FixedUpdate pass and one
        /// physics step. Unity's frames vary in length and run FixedUpdate zero or more times per
        /// frame at their own fixed rate.
        /// </summary>
        public static void Step()
        {
            Time.s_Frame++;
            Time.s_Time = Time.s_Frame * 0.02;
            var frame = FrameReceivers();
            foreach (var (c, m) in frame)
            {
                if (c.m_Started || !Ready(c)) continue;
                c.m_Started = true;
                if (m.Start == null) continue;
                var r = Invoke(c, m.Start, null);
                if (r is IEnumerator routine && c is MonoBehaviour mb && !c.m_Destroyed) mb.StartCoroutine(routine);
            }
            Phase(frame, m => m.FixedUpdate);
            try { Physics.Step(); } catch (Exception e) { Debug.LogException(e); }
            Phase(frame, m => m.Update);
            RunWork();
            RunCoroutines();
            Phase(frame, m => m.LateUpdate);
            EndOfFrame();
            Input.EndFrame();
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / 0.02 - 1e-6);
            for (int i = 0; i < frames; i++) Step();
        }

        public static void LoadScene(string name, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (!HasScene(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it is not registered");
                return;
            }
            s_PendingScene = name;
            s_PendingMode = mode;
        }

        // ---------------- object registry and life cycle ----------------

        internal static GameObject[] LiveObjects() => s_Objects.ToArray();

        // Every scene object (not assets), active or not, in creation order.
        public static GameObject[] SceneObjects() => s_Objects.Where(g => !g.m_Destroyed).ToArray();

        internal static void Register(GameObject go)
        {
            if (s_AssetDepth > 0) go.m_IsAsset = true;
            else s_Objects.Add(go);
        }

        internal static void ComponentAdded(Component c)
        {
            var go = c.m_GameObject;
            if (go.m_IsAsset) return;
            if (s_Pending != null) s_Pending.Add(c);
            else if (go.activeInHierarchy) Wake(c);
        }

        static bool IsEnabled(Component c) => !(c is Behaviour b) || b.m_Enabled;

        static bool Ready(Component c) =>
            !c.m_Destroyed && c.m_Awoken && IsEnabled(c) && c.m_GameObject.activeInHierarchy;

        static void Wake(Component c)
        {
            if (c.m_Destroyed) return;
            if (!c.m_Awoken)
            {
                c.m_Awoken = true;
                Call(c, "Awake");
            }
            if (!c.m_Destroyed && IsEnabled(c) && c.m_GameObject.activeInHierarchy) SendEnable(c);
        }

        static void WakeAll(List<Component> list)
        {
            foreach (var c in list)
                if (!c.m_Destroyed && c.m_GameObject.activeInHierarchy) Wake(c);
        }

        internal static void SendEnable(Component c)
        {
            if (c.m_EnabledState) return;
            c.m_EnabledState = true;
            Call(c, "OnEnable");
        }

        internal static void SendDisable(Component c)
        {
            if (!c.m_EnabledState) return;
            c.m_EnabledState = false;
            Call(c, "OnDisable");
        }

        internal static void ActivationChanged(GameObject go, bool now)
        {
            if (go.m_IsAsset) return;
            foreach (var c in go.m_Components.ToArray())
            {
                if (c.m_Destroyed) continue;
                if (now)
                {
                    if (s_Pending == null || c.m_Awoken) Wake(c);
                }
                else
                {
                    SendDisable(c);
                    if (c is MonoBehaviour mb) StopCoroutines(mb, null);
                }
            }
            foreach (var ch in Children(go))
                if (ch.m_ActiveSelf && !ch.m_Destroyed && ch.activeInHierarchy == now) ActivationChanged(ch, now);
        }

        static List<GameObject> Children(GameObject go)
        {
            var list = new List<GameObject>();
            var t = go.transform;
            for (int i = 0; i < t.childCount; i++) list.Add(t.GetChild(i).gameObject);
            return list;
        }

        static void Build(Action builder)
        {
            var outer = s_Pending;
            var list = s_Pending = new List<Component>();
            try { builder(); }
            catch (Exception e) { Debug.LogException(e); }
            finally { s_Pending = outer; }
            if (outer != null) outer.AddRange(list);
            else WakeAll(list);
        }

        // ---------------- scenes ----------------

        static void DoLoadScene(string name, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
                foreach (var go in s_Objects.ToArray())
                    if (!go.m_Destroyed && !go.m_DontDestroy && go.transform.parent == null) DestroyNow(go);
            // The loaded scene becomes the active one even for LoadSceneMode.Additive, whereas
            // Unity keeps the current active scene active after an additive load.
            SceneManager.s_ActiveScene = name;
            Build(s_Scenes[name]);
        }

        internal static void KeepOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go == null) return;
            var t = go.transform;
            while (t.parent != null) t = t.parent;
            t.gameObject.m_DontDestroy = true;
        }

        // ---------------- destruction ----------------

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (ReferenceEquals(obj, null) || obj.m_Destroyed) return;
            if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                return;
            }
            s_Destroys.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.m_Destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) DisableTree(go);
                DestroyTree(go);
                go.transform.SetParent(null, false);
            }
            else if (obj is Component c)
            {
                if (c is Transform) return;
                SendDisable(c);
                FinishComponent(c);
                c.m_GameObject.m_Components.Remove(c);
            }
            else obj.m_Destroyed = true;
        }

        static void DisableTree(GameObject go)
        {
            if (!go.m_ActiveSelf || go.m_Destroyed) return;
            foreach (var c in go.m_Components.ToArray())
            {
                SendDisable(c);
                if (c is MonoBehaviour mb) StopCoroutines(mb, null);
            }
            foreach (var ch in Children(go)) DisableTree(ch);
        }

        static void DestroyTree(GameObject go)
        {
            if (go.m_Destroyed) return;
            foreach (var c in go.m_Components.ToArray()) FinishComponent(c);
            go.m_Destroyed = true;
            foreach (var ch in Children(go)) DestroyTree(ch);
            s_Objects.Remove(go);
        }

        static void FinishComponent(Component c)
        {
            if (c.m_Destroyed) return;
            if (c is MonoBehaviour mb) StopCoroutines(mb, null);
            if (c.m_Awoken) Call(c, "OnDestroy");
            if (c is MonoBehaviour mb2) StopCoroutines(mb2, null);
            c.m_Destroyed = true;
        }

        static void EndOfFrame()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                var due = s_Destroys.Where(p => p.Value <= Time.s_Time + 1e-6).ToList();
                if (due.Count == 0) break;
                s_Destroys.RemoveAll(p => p.Value <= Time.s_Time + 1e-6);
                foreach (var p in due) DestroyNow(p.Key);
            }
            if (s_PendingScene != null)
            {
                var name = s_PendingScene;
                s_PendingScene = null;
                DoLoadScene(name, s_PendingMode);
            }
        }

        // ---------------- messages ----------------

        static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();
        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // A method of that name with no parameter (or, for SendMessage, at most one), any access, any class in the chain.
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (s_Methods.TryGetValue((type, name), out var mi)) return mi;
            for (var t = type; t != null && mi == null; t = t.BaseType)
                foreach (var m in t.GetMethods(AnyInstance))
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
                    {
                        if (mi == null || m.GetParameters().Length == 0) mi = m;
                    }
            s_Methods[(type, name)] = mi;
            return mi;
        }

        static object Invoke(Component c, MethodInfo mi, object[] args)
        {
            try { return mi.Invoke(c, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
            return null;
        }

        internal static object Call(Component c, string message)
        {
            var mi = FindMethod(c.GetType(), message);
            if (mi == null || mi.GetParameters().Length != 0) return null;
            return Invoke(c, mi, null);
        }

        internal static void SendMessageTo(Component c, string message, object value)
        {
            Type type = c.GetType();
            MethodInfo mi = null;
            for (var t = type; t != null && mi == null; t = t.BaseType)
                foreach (var m in t.GetMethods(AnyInstance))
                    if (m.Name == message && m.GetParameters().Length == 1 && !m.IsGenericMethodDefinition &&
                        (value == null || m.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
                    { mi = m; break; }
            if (mi == null) mi = FindMethod(type, message);
            if (mi == null) return;
            Invoke(c, mi, mi.GetParameters().Length == 0 ? null : new[] { value });
        }

        sealed class FrameMessages
        {
            internal MethodInfo Start, FixedUpdate, Update, LateUpdate;
        }

        static readonly Dictionary<Type, FrameMessages> s_FrameMessages = new Dictionary<Type, FrameMessages>();

        static FrameMessages MessagesOf(Type type)
        {
            if (s_FrameMessages.TryGetValue(type, out var m)) return m;
            MethodInfo Get(string name) { var mi = FindMethod(type, name); return mi != null && mi.GetParameters().Length == 0 ? mi : null; }
            m = new FrameMessages { Start = Get("Start"), FixedUpdate = Get("FixedUpdate"), Update = Get("Update"), LateUpdate = Get("LateUpdate") };
            s_FrameMessages[type] = m;
            return m;
        }

        // Every live component at the start of the frame (the per-frame messages check Ready at call time).
        static List<(Component, FrameMessages)> FrameReceivers()
        {
            var list = new List<(Component, FrameMessages)>();
            foreach (var go in s_Objects.ToArray())
                foreach (var c in go.m_Components)
                    if (!(c is Transform)) list.Add((c, MessagesOf(c.GetType())));
            return list;
        }

        static void Phase(List<(Component, FrameMessages)> frame, Func<FrameMessages, MethodInfo> message)
        {
            foreach (var (c, m) in frame)
            {
                var mi = message(m);
                if (mi != null && c.m_Started && Ready(c)) Invoke(c, mi, null);
            }
        }

        // ---------------- pending completions (Addressables) ----------------

        // The function runs once per frame in the completions phase until it returns true.
        internal static void AddWork(Func<bool> step) => s_Work.Add(step);

        static void RunWork()
        {
            foreach (var w in s_Work.ToArray())
            {
                bool done;
                try { done = w(); }
                catch (Exception e) { Debug.LogException(e); done = true; }
                if (done) s_Work.Remove(w);
            }
        }

        // ---------------- coroutines ----------------

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine(owner, routine);
            s_Coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (var co in s_Coroutines)
                if (ReferenceEquals(co.m_Owner, owner) && (routine == null || ReferenceEquals(co.m_Root, routine)))
                    co.m_Done = true;
        }

        static bool CanResume(Coroutine co)
        {
            if (co.m_WaitFrame >= Time.s_Frame) return false;
            if (Time.s_Time < co.m_WaitUntilTime - 1e-6) return false;
            if (co.m_WaitFor is Coroutine other) return other.m_Done;
            if (co.m_WaitFor is IDoneWaitable w)
            {
                try { return w.IsDone; }
                catch (Exception e) { Debug.LogException(e); return true; }
            }
            return true;
        }

        static void Advance(Coroutine co)
        {
            co.m_WaitFor = null;
            co.m_WaitUntilTime = 0;
            while (!co.m_Done)
            {
                var top = co.m_Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.m_Done = true; return; }
                if (co.m_Done) return;
                if (!moved)
                {
                    co.m_Stack.Pop();
                    if (co.m_Stack.Count == 0) co.m_Done = true;
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator nested) { co.m_Stack.Push(nested); continue; }
                co.m_WaitFrame = Time.s_Frame;
                if (y is WaitForSeconds w) co.m_WaitUntilTime = Time.s_Time + w.m_Seconds;
                else if (y is Coroutine || y is IDoneWaitable) co.m_WaitFor = y;
                return;
            }
        }

        static void RunCoroutines()
        {
            foreach (var co in s_Coroutines.ToArray())
            {
                if (co.m_Done) continue;
                var owner = co.m_Owner;
                if (owner.m_Destroyed || owner.m_GameObject == null || !owner.m_GameObject.activeInHierarchy)
                {
                    co.m_Done = true;
                    continue;
                }
                if (CanResume(co)) Advance(co);
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        // ---------------- start-up ----------------

        static void RunInitializers()
        {
            if (s_Initializers == null)
            {
                Type[] types;
                try { types = typeof(Engine).Assembly.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                s_Initializers = types
                    .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    .Where(m => m.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute), false) && m.GetParameters().Length == 0)
                    .ToList();
            }
            // Each parameterless static method marked with RuntimeInitializeOnLoadMethod, in this
            // assembly only, runs on every Start before the scene is built. Unity calls such
            // methods at the point set by the attribute's load type, by default after the first
            // scene has loaded.
            foreach (var m in s_Initializers)
            {
                try { m.Invoke(null, null); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            }
        }
    }
}
