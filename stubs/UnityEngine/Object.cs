// Stand-in for the Unity engine's Object base (fake null, Instantiate, Destroy, Find); a plain stand-in, not the engine itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
#pragma warning disable SYSLIB0050 // [NonSerialized]/[Serializable] flags are read as the engine's serializer would

namespace UnityEngine
{
    public class Object
    {
        string objName = "";
        internal bool destroyed;

        public virtual string name { get => objName; set => objName = value; }

        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name + " (" + GetType().FullName + ")";
        internal static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Clone(original, position, rotation);

        public static void Destroy(Object obj, float t = 0f)
        {
            if (!IsNull(obj)) Engine.destroys.Add((obj, Time.time + t));
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject g in Engine.ActiveObjects())
            {
                if (g is T tg) return tg;
                foreach (Component c in g.components) if (c is T t && !c.destroyed) return t;
            }
            return null;
        }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> r = new List<T>();
            foreach (GameObject g in Engine.ActiveObjects())
            {
                if (g is T tg) r.Add(tg);
                foreach (Component c in g.components) if (c is T t && !c.destroyed) r.Add(t);
            }
            return r.ToArray();
        }

        // Instantiate: clones the whole tree of the original's GameObject, re-points references inside it.
        static Object Clone(Object original, Vector3 pos, Quaternion rot)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null)
            {
                Object copy = (Object)NewInstance(original.GetType());
                Dictionary<object, object> m = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
                CopyFields(original, copy, m, original.GetType());
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<(Component, Component)> pairs = new List<(Component, Component)>();
            GameObject root = CloneNode(src, map, pairs);
            root.name = src.name + "(Clone)";
            foreach ((Component s, Component d) in pairs) CopyFields(s, d, map, s.GetType());
            Transform rt = root.transform;
            rt.localPosition = pos; rt.localRotation = rot;
            Engine.SyncTree(root);
            return (Object)map[original];
        }

        static GameObject CloneNode(GameObject src, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            GameObject g = new GameObject(src.name) { tag = src.tag };
            g.activeSelf = src.activeSelf;
            map[src] = g;
            Transform st = src.transform, dt = g.transform;
            map[st] = dt;
            dt.localPosition = st.localPosition; dt.localRotation = st.localRotation; dt.localScale = st.localScale;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component n = (Component)NewInstance(c.GetType());
                n.gameObject = g;
                if (c is Behaviour b) ((Behaviour)n).enabledField = b.enabledField;
                g.components.Add(n);
                map[c] = n;
                pairs.Add((c, n));
            }
            foreach (Transform child in st.children.ToArray())
                if (!child.gameObject.destroyed) CloneNode(child.gameObject, map, pairs).transform.Attach(dt);
            return g;
        }

        internal static object NewInstance(Type t)
        {
            ConstructorInfo ci = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return ci != null ? ci.Invoke(null) : RuntimeHelpers.GetUninitializedObject(t);
        }

        static readonly HashSet<Type> engineTypes = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform), typeof(GameObject), typeof(object) };

        static void CopyFields(object s, object d, Dictionary<object, object> map, Type t)
        {
            // Every instance field not marked NonSerialized is copied, private and readonly ones
            // included, whereas Unity's Instantiate copies only serialized fields (public ones, or
            // private ones with SerializeField) and leaves the rest as the constructor set them.
            for (; t != null && !engineTypes.Contains(t); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.Attributes & FieldAttributes.NotSerialized) == 0) f.SetValue(d, CopyValue(f.GetValue(s), map));
        }

        static object CopyValue(object v, Dictionary<object, object> map)
        {
            if (v == null || v is string || v.GetType().IsValueType || v is Delegate) return v;
            if (map.TryGetValue(v, out object m)) return m;
            if (v is Object) return v;
            Type t = v.GetType();
            if (v is Array a)
            {
                Array c = (Array)a.Clone();
                map[v] = c;
                if (!t.GetElementType().IsValueType) for (int i = 0; i < c.Length; i++) c.SetValue(CopyValue(a.GetValue(i), map), i);
                return c;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList l = (IList)Activator.CreateInstance(t);
                map[v] = l;
                foreach (object e in (IList)v) l.Add(CopyValue(e, map));
                return l;
            }
            if (t.IsClass && (t.Attributes & TypeAttributes.Serializable) != 0 && t.Namespace?.StartsWith("System") != true)
            {
                object c = NewInstance(t);
                map[v] = c;
                CopyFields(v, c, map, t);
                return c;
            }
            // Any other reference, such as a Dictionary, ends up shared by the original and the
            // clone, whereas in Unity such a field is not serialized and the clone keeps its own
            // initial value.
            return v;
        }
    }
}
