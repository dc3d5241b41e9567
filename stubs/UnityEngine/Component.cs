// Stand-in for the Unity engine's Component, Behaviour and MonoBehaviour (messages, coroutines, Invoke); a plain stand-in, not the engine itself.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get => go; internal set => go = value; }
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        /// <summary>
        /// The tag can only be read through a component here, whereas Unity's Component.tag also
        /// sets the object's tag.
        /// </summary>
        public string tag { get => go.tag; }
        public bool CompareTag(string t) => go.tag == t;

        public T GetComponent<T>()
        {
            foreach (Component c in go.components) if (c is T t && !c.destroyed) return t;
            return default;
        }
        public Component GetComponent(Type type)
        {
            foreach (Component c in go.components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }
        public T[] GetComponents<T>()
        {
            List<T> r = new List<T>();
            foreach (Component c in go.components) if (c is T t && !c.destroyed) r.Add(t);
            return r.ToArray();
        }
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default;
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> r = new List<T>();
            Collect(go.transform, includeInactive, r);
            return r.ToArray();
        }
        static void Collect<T>(Transform t, bool includeInactive, List<T> r)
        {
            GameObject g = t.gameObject;
            if (g.destroyed || (!includeInactive && !g.activeInHierarchy)) return;
            foreach (Component c in g.components) if (c is T x && !c.destroyed) r.Add(x);
            foreach (Transform ch in t.children) Collect(ch, includeInactive, r);
        }
        public T GetComponentInParent<T>()
        {
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                foreach (Component c in t.gameObject.components) if (c is T x && !c.destroyed) return x;
            }
            return default;
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true;
        public bool enabled
        {
            get => enabledField;
            set { if (enabledField == value) return; enabledField = value; (this as MonoBehaviour)?.Sync(); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        // Brings the behaviour's message state in line with its object: Awake once active, OnEnable/OnDisable on changes.
        internal void Sync()
        {
            if (destroyed || go.IsAsset) return;
            bool act = go.activeInHierarchy;
            if (act && !awoken)
            {
                awoken = true;
                Engine.Call(this, "Awake");
                if (destroyed) return;
                act = go.activeInHierarchy;
            }
            bool want = act && enabledField && awoken;
            if (want != live) { live = want; Engine.Call(this, want ? "OnEnable" : "OnDisable"); }
            if (!go.activeInHierarchy) StopAllCoroutines();
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (destroyed || !go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + go.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(this, routine);
            co.Advance();
            if (!co.done) Engine.coroutines.Add(co);
            return co;
        }
        public void StopAllCoroutines()
        {
            foreach (Coroutine co in Engine.coroutines) if (co.owner == this) co.done = true;
        }

        public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.InvokeCall { owner = this, method = methodName, due = Time.time + time, rate = -1f });
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.invokes.Add(new Engine.InvokeCall { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
        public void CancelInvoke(string methodName) { foreach (Engine.InvokeCall c in Engine.invokes) if (c.owner == this && c.method == methodName) c.cancelled = true; }

    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        int waitFrame;
        float waitUntil;
        Coroutine waitFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

        internal bool Ready => !done && Time.frameCount > waitFrame && Time.time + Time.Epsilon >= waitUntil && (waitFor == null || waitFor.done);

        // Runs the routine up to its next yield (nested enumerators run inline; a finished one resumes its caller).
        internal void Advance()
        {
            waitFor = null;
            while (!done)
            {
                if (owner.destroyed) { done = true; return; }
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); done = true; return; }
                if (done) return;
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator inner) { stack.Push(inner); continue; }
                waitFrame = Time.frameCount;
                waitUntil = 0f;
                if (y is WaitForSeconds w) waitUntil = Time.time + w.seconds;
                else if (y is Coroutine c && !c.done) waitFor = c;
                return;
            }
        }
    }
}
