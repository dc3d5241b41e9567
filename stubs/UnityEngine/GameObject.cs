// Stand-in for the Unity engine's GameObject; a plain stand-in, not the engine itself.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true, assetSelf;
        readonly Transform trans;

        public GameObject(string name)
        {
            this.name = name;
            trans = new Transform { gameObject = this };
            components.Add(trans);
            Engine.objects.Add(this);
        }

        public Transform transform => trans;
        public GameObject gameObject => this;
        /// <summary>
        /// The setter takes any string, whereas Unity throws when a tag is set that is not defined
        /// in the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool CompareTag(string t) => tag == t;

        // STAND-IN EXTRA: a prefab asset (and everything parented under it) stays out of the scene.
        public bool IsAsset
        {
            get => assetSelf || (trans.parent != null && trans.parent.gameObject.IsAsset);
            set => assetSelf = value;
        }

        public bool activeSelf { get => activeSelfField; internal set => activeSelfField = value; }
        public bool activeInHierarchy => activeSelfField && (trans.parent == null || trans.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value)
        {
            if (activeSelfField == value) return;
            activeSelfField = value;
            Engine.SyncTree(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            Component c = (Component)NewInstance(type);
            c.gameObject = this;
            components.Add(c);
            (c as MonoBehaviour)?.Sync();
            return c;
        }

        public T GetComponent<T>() => trans.GetComponent<T>();
        public Component GetComponent(Type type) => trans.GetComponent(type);
        public T[] GetComponents<T>() => trans.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => trans.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => trans.GetComponentsInChildren<T>(includeInactive);

        public void SendMessage(string methodName, object value = null)
        {
            if (destroyed || IsAsset || !activeInHierarchy) return;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) Engine.Call(mb, methodName, value);
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject g in Engine.ActiveObjects()) if (g.name == name) return g;
            return null;
        }
    }
}
