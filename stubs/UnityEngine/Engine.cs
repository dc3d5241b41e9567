// Stand-in for the Unity engine's player loop (the frame driver used by the host and tests); a plain stand-in, not the engine itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal sealed class InvokeCall { public MonoBehaviour owner; public string method; public float due, rate; public bool cancelled; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<InvokeCall> invokes = new List<InvokeCall>();
        internal static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
        internal static readonly List<(Animator anim, int frame, string message, object arg)> animatorEvents = new List<(Animator, int, string, object)>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pendingScene, activeScene = "";

        public static float FixedStep { get; set; } = 1f / 30f;

        public static void RegisterScene(string name, Action build) => scenes[name] = build;
        internal static bool HasScene(string name) => scenes.ContainsKey(name);

        public static List<GameObject> SceneObjects => objects.FindAll(g => !g.destroyed && !g.IsAsset);
        internal static List<GameObject> ActiveObjects() => objects.FindAll(g => !g.destroyed && !g.IsAsset && g.activeInHierarchy);

        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray()) if (g.transform.parent == null) DestroyNow(g);
            objects.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); animatorEvents.Clear();
            pendingScene = null; activeScene = "";
            Time.Reset(); Input.Reset(); GUI.Labels.Clear();
        }

        public static void Run(float seconds)
        {
            for (float t = 0f; t < seconds - 1e-5f; t += FixedStep) Step();
        }

        public static void Step()
        {
            Time.Advance(FixedStep);
            if (pendingScene != null) LoadPending();
            foreach (MonoBehaviour mb in Behaviours()) if (mb.live && !mb.started) { mb.started = true; Call(mb, "Start"); }
            // Physics advances once per frame by deltaTime and no FixedUpdate message is sent,
            // unlike Unity, which runs FixedUpdate and physics on their own fixed step, zero or
            // more times per frame.
            Physics.Step(Time.deltaTime);
            foreach (MonoBehaviour mb in Behaviours()) if (mb.live && mb.started) Call(mb, "Update");
            foreach (InvokeCall c in invokes.FindAll(c => c.due <= Time.time + Time.Epsilon))
            {
                if (c.cancelled || c.owner.destroyed) { c.cancelled = true; continue; }
                if (c.rate > 0f) c.due += c.rate; else c.cancelled = true;
                if (!Call(c.owner, c.method, null, true)) Debug.LogError("Trying to Invoke method: " + c.owner.GetType().Name + "." + c.method + " couldn't be called.");
            }
            invokes.RemoveAll(c => c.cancelled);
            foreach (Coroutine co in coroutines.ToArray()) if (co.Ready) co.Advance();
            coroutines.RemoveAll(co => co.done);
            foreach (var e in animatorEvents.FindAll(e => e.frame <= Time.frameCount))
            {
                animatorEvents.Remove(e);
                if (e.anim) e.anim.gameObject.SendMessage(e.message, e.arg);
            }
            foreach (MonoBehaviour mb in Behaviours()) if (mb.live && mb.started) Call(mb, "LateUpdate");
            GUI.Labels.Clear();
            // OnGUI runs once per frame here, with the GUI labels cleared just before it, while
            // Unity may call OnGUI several times in a frame, once for each GUI event.
            foreach (MonoBehaviour mb in Behaviours()) if (mb.live && mb.started) Call(mb, "OnGUI");
            foreach (var d in destroys.FindAll(d => d.due <= Time.time + Time.Epsilon)) { destroys.Remove(d); DestroyNow(d.obj); }
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> r = new List<MonoBehaviour>();
            foreach (GameObject g in ActiveObjects()) foreach (Component c in g.components) if (c is MonoBehaviour mb) r.Add(mb);
            return r;
        }

        static void LoadPending()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && !g.IsAsset && g.transform.parent == null) DestroyNow(g);
            activeScene = name;
            Time.timeSinceLevelLoad = 0f;
            scenes[name]();
        }

        internal static void SyncTree(GameObject g)
        {
            if (g.destroyed) return;
            foreach (Component c in g.components.ToArray()) (c as MonoBehaviour)?.Sync();
            foreach (Transform ch in g.transform.children.ToArray()) SyncTree(ch.gameObject);
        }

        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            if (obj is GameObject g)
            {
                List<GameObject> tree = new List<GameObject>();
                Gather(g, tree);
                foreach (GameObject n in tree) foreach (Component c in n.components.ToArray())
                    if (c is MonoBehaviour mb && mb.live) { mb.live = false; Call(mb, "OnDisable"); }
                foreach (GameObject n in tree) foreach (Component c in n.components.ToArray())
                    if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Call(mb, "OnDestroy");
                foreach (GameObject n in tree)
                {
                    n.destroyed = true;
                    foreach (Component c in n.components) c.destroyed = true;
                    objects.Remove(n);
                }
                g.transform.parent?.children.Remove(g.transform);
            }
            else if (obj is Component c)
            {
                if (c is Transform) { Debug.LogError("Can't destroy Transform component of '" + c.name + "'."); return; }
                if (c is MonoBehaviour mb)
                {
                    if (mb.live) { mb.live = false; Call(mb, "OnDisable"); }
                    if (mb.awoken) Call(mb, "OnDestroy");
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }
        static void Gather(GameObject g, List<GameObject> tree)
        {
            tree.Add(g);
            foreach (Transform ch in g.transform.children) Gather(ch.gameObject, tree);
        }

        // Messages: the most derived method of that name (any access); takes the argument when it has a parameter.
        static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();

        static MethodInfo[] Find(Type type, string name)
        {
            if (methodCache.TryGetValue((type, name), out MethodInfo[] ms)) return ms;
            ms = Array.Empty<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                ms = Array.FindAll(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
                    m => m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1);
                if (ms.Length > 0) break;
            }
            methodCache[(type, name)] = ms;
            return ms;
        }

        internal static bool Call(MonoBehaviour mb, string name, object arg = null, bool noArgs = false)
        {
            MethodInfo[] ms = Find(mb.GetType(), name);
            if (ms.Length == 0) return false;
            MethodInfo m = Array.Find(ms, x => x.GetParameters().Length == (noArgs || arg == null ? 0 : 1)) ?? (noArgs ? Array.Find(ms, x => x.GetParameters().Length == 0) : ms[0]);
            if (m == null) return false;
            try
            {
                object r = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
                // Any message or Invoke target that returns IEnumerator is started as a coroutine
                // here, while Unity does this only for certain messages such as Start.
                if (r is IEnumerator e) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (ArgumentException e) { Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name + ": " + e.Message); }
            return true;
        }
    }
}
