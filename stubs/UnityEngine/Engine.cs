// Part of the stand-in for the Unity engine: the frame loop, object registry, messages and host controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// The frame loop and host-facing controls of the engine stand-in.
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int fixedSteps, endOfFramePasses;
        /// Bumped whenever objects, their components or activation change: invalidates the cached
        /// activeInHierarchy values and Active snapshots.
        internal static int version = 1;
        static readonly Dictionary<Type, (int version, object list)> activeCache = new Dictionary<Type, (int, object)>();
        static readonly List<(Object obj, float at)> pendingDestroys = new List<(Object, float)>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static float fixedAccumulator;

        class InvokeEntry
        {
            public MonoBehaviour target;
            public string method;
            public float due, repeat;
        }

        public static event Action<float, float> TweenStep;
        public static event Action Resetting;
        /// Non-null: EventSystem.IsPointerOverGameObject is true and RaycastAll returns it.
        public static GameObject PointerOverUI { get; set; }

        /// Pointer (mouse button 0) state from the next Tick on.
        public static void SetPointer(bool down, Vector2 screenPosition) => Input.SetPointer(down, screenPosition);
        /// GetKeyDown on the next frame, GetKeyUp the frame after.
        public static void PressKey(KeyCode key) => Input.PressKey(key);

        /// The app going to the background (true) or back: OnApplicationPause on every active behaviour.
        public static void ApplicationPause(bool paused) => Broadcast("OnApplicationPause", paused);

        /// One frame: input -> Start -> FixedUpdate + physics -> Update -> coroutines and invokes
        /// -> LateUpdate -> TweenStep -> end-of-frame destroys.
        public static void Tick(float seconds = FrameTime)
        {
            Time.BeginFrame(seconds);
            Input.BeginFrame();
            RunStarts();

            fixedAccumulator += Time.deltaTime;
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f && Time.timeScale > 0)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.inFixed = true;
                ForEachBehaviour(mb => Call(mb, "FixedUpdate"));
                Physics.Step(Time.fixedDeltaTime);
                Physics2D.Step(Time.fixedDeltaTime);
                Time.inFixed = false;
                fixedSteps++;
                RunCoroutines(Coroutine.Phase.Fixed);
            }

            ForEachBehaviour(mb =>
            {
                if (!mb.started) Start(mb);
                Call(mb, "Update");
            }, true);
            RunCoroutines(Coroutine.Phase.Update);
            RunInvokes();
            Animator.StepEvents();
            ForEachBehaviour(mb => Call(mb, "LateUpdate"));
            TweenStep?.Invoke(Time.deltaTime, Time.unscaledDeltaTime);
            endOfFramePasses++;
            RunCoroutines(Coroutine.Phase.EndOfFrame);
            RunDestroys();
        }

        /// Tick(FrameTime) until seconds have passed.
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < frames; i++) Tick(FrameTime);
        }

        /// Destroys every object (DontDestroyOnLoad ones too), resets Time, Input, scene state and the Random
        /// seed, then raises Resetting. PlayerPrefs are kept; scene builders stay registered.
        public static void Reset()
        {
            foreach (GameObject go in Objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
            Objects.Clear();
            version++;
            coroutines.Clear();
            invokes.Clear();
            pendingDestroys.Clear();
            fixedAccumulator = 0;
            fixedSteps = endOfFramePasses = 0;
            PointerOverUI = null;
            Time.Reset();
            Input.Reset();
            Random.Reset();
            SceneManager.Reset();
            Physics.Reset();
            Physics2D.Reset();
            Animator.ResetEvents();
            Application.Reset();
            Resetting?.Invoke();
        }

        internal static void Register(GameObject go)
        {
            if (go.registered) return;
            go.registered = true;
            Objects.Add(go);
            version++;
        }

        static void ForEachBehaviour(Action<MonoBehaviour> action, bool includeUnstarted = false)
        {
            foreach (MonoBehaviour mb in Active<MonoBehaviour>())
                if (!mb.destroyed && mb.enabled && mb.awoken && (mb.started || includeUnstarted) && mb.gameObject.activeInHierarchy)
                    action(mb);
        }

        /// Components of type T on active objects (a snapshot, kept until something changes; read only).
        internal static List<T> Active<T>() where T : Component
        {
            if (activeCache.TryGetValue(typeof(T), out var cached) && cached.version == version) return (List<T>)cached.list;
            var found = new List<T>();
            foreach (GameObject go in Objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is T t) found.Add(t);
            activeCache[typeof(T)] = (version, found);
            return found;
        }

        static void RunStarts() => ForEachBehaviour(mb => { if (!mb.started) Start(mb); }, true);

        static void Start(MonoBehaviour mb)
        {
            mb.started = true;
            Call(mb, "Start");
        }

        /// Awake (first time) and OnEnable for a behaviour on an active object.
        internal static void Awaken(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) SendEnabled(mb, true);
        }

        /// OnEnable or OnDisable, only when the behaviour's enabled-and-active state really changes: a
        /// nested SetActive from an OnEnable/OnDisable has already sent it.
        internal static void SendEnabled(MonoBehaviour mb, bool on)
        {
            if (mb.isEnabledSent == on) return;
            mb.isEnabledSent = on;
            Call(mb, on ? "OnEnable" : "OnDisable");
        }

        /// Applies an activation change (or a fresh hierarchy when isNew) and sends Awake/OnEnable/OnDisable
        /// to the objects whose activeInHierarchy changed; deactivation stops their coroutines.
        internal static void ChangeActivation(GameObject root, Action change, bool isNew = false)
        {
            var tree = GameObject.Tree(root).ToList();
            var before = tree.Select(g => !isNew && g.activeInHierarchy).ToList();
            change?.Invoke();
            version++;
            for (int i = 0; i < tree.Count; i++)
            {
                GameObject g = tree[i];
                if (g.destroyed || g.activeInHierarchy == before[i] || !g.registered) continue;
                bool nowActive = g.activeInHierarchy;
                foreach (Component c in g.components.ToArray())
                {
                    if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                    if (nowActive) Awaken(mb);
                    else
                    {
                        SendEnabled(mb, false);
                        mb.StopAllCoroutines();
                    }
                    if (g.activeInHierarchy != nowActive) break;
                }
            }
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            pendingDestroys.Add((obj, Time.time + delay));
        }

        static void RunDestroys()
        {
            foreach (var (obj, at) in pendingDestroys.ToArray())
            {
                if (at > Time.time) continue;
                pendingDestroys.Remove((obj, at));
                if (obj) DestroyNow(obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is GameObject go)
            {
                var tree = GameObject.Tree(go).ToList();
                foreach (GameObject g in tree)
                    if (g.activeInHierarchy)
                        foreach (Component c in g.components.ToArray())
                            if (c is MonoBehaviour mb && !mb.destroyed) SendEnabled(mb, false);
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.components.ToArray())
                    {
                        if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Call(mb, "OnDestroy");
                        if (c is MonoBehaviour behaviour) behaviour.StopAllCoroutines();
                        c.destroyed = true;
                    }
                    g.destroyed = true;
                    Objects.Remove(g);
                    version++;
                }
                Transform parent = go.transform.parentT;
                if (parent != null) parent.children.Remove(go.transform);
            }
            else if (obj is Component comp)
            {
                if (comp is Transform) return;
                if (comp is MonoBehaviour mb)
                {
                    SendEnabled(mb, false);
                    if (mb.awoken) Call(mb, "OnDestroy");
                    mb.StopAllCoroutines();
                }
                comp.destroyed = true;
                comp.gameObject.components.Remove(comp);
                version++;
            }
            else obj.destroyed = true;
        }

        static void RunCoroutines(Coroutine.Phase phase)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && c.Ready(phase)) c.Step();
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
        {
            invokes.Add(new InvokeEntry { target = target, method = method, due = Time.time + time, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour target, string method) =>
            invokes.RemoveAll(e => e.target == (object)target && (method == null || e.method == method));

        static void RunInvokes()
        {
            foreach (InvokeEntry e in invokes.OrderBy(e => e.due).ToArray())
            {
                if (!invokes.Contains(e)) continue;
                if (e.target.destroyed) { invokes.Remove(e); continue; }
                if (e.due > Time.time) continue;
                if (e.repeat > 0) e.due += e.repeat;
                else invokes.Remove(e);
                Call(e.target, e.method);
            }
        }

        // ---- messages by reflection ----

        static readonly Dictionary<(Type, string), (MethodInfo method, Type arg)> methods = new Dictionary<(Type, string), (MethodInfo, Type)>();

        /// The named instance method (any visibility) on the type or its project base types.
        /// With the type of its one parameter (null when it takes none).
        static (MethodInfo method, Type arg) FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var cached)) return cached;
            MethodInfo found = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
                    .OrderBy(m => m.GetParameters().Length).FirstOrDefault();
            ParameterInfo[] ps = found?.GetParameters();
            return methods[(type, name)] = (found, ps != null && ps.Length == 1 ? ps[0].ParameterType : null);
        }

        /// Calls a message on a behaviour if it has it; an IEnumerator result runs as a coroutine.
        internal static bool Call(MonoBehaviour mb, string name, object arg = null)
        {
            var (m, argType) = FindMethod(mb.GetType(), name);
            if (m == null) return false;
            object result;
            try
            {
                result = m.Invoke(mb, argType == null ? null : new[] { arg ?? (argType.IsValueType ? Activator.CreateInstance(argType) : null) });
            }
            catch (TargetInvocationException ex)
            {
                Debug.LogException(ex.InnerException);
                return true;
            }
            catch (ArgumentException ex)
            {
                Debug.LogException(ex);
                return true;
            }
            if (result is IEnumerator routine && !mb.destroyed && mb.gameObject.activeInHierarchy) mb.StartCoroutine(routine);
            return true;
        }

        /// SendMessage on every behaviour of the object; true if one had the method.
        internal static bool Send(GameObject go, string name, object arg)
        {
            bool any = false;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) any |= Call(mb, name, arg);
            return any;
        }

        /// Sends a message to every active behaviour (OnApplicationPause, OnApplicationQuit...).
        internal static void Broadcast(string name, object arg = null) => ForEachBehaviour(mb => Call(mb, name, arg), true);
    }
}
