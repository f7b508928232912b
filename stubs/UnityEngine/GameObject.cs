// Stands in for UnityEngine.GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_Active = true;
        internal bool m_Placeholder;
        internal bool m_Asset;
        internal bool m_DontDestroyOnLoad;
        internal int m_GrowDepth;
        internal HashSet<Type> m_Removed;
        string m_Tag = "Untagged";

        public GameObject(string name) : this(name, false, false, null) { }

        internal GameObject(string name, bool rect, bool asset, Transform parent)
        {
            this.name = name;
            m_Asset = asset;
            m_Transform = rect ? new RectTransform() : new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            Engine.RegisterGameObject(this);
            if (parent != null) m_Transform.SetParent(parent, false);
        }

        public Transform transform { get { return m_Transform; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return m_Active; } }

        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed || m_Asset || !m_Active) return false;
                Transform p = m_Transform.m_Parent;
                return p == null || p.m_GameObject.activeInHierarchy;
            }
        }

        /// <summary>
        /// Any int is stored here, while Unity only accepts layers 0 to 31 and logs an error for
        /// other values.
        /// </summary>
        public int layer { get; set; }

        public string tag
        {
            get { return m_Tag; }
            set { m_Tag = value ?? "Untagged"; }
        }

        public bool CompareTag(string tag) { return m_Tag == tag; }

        public void SetActive(bool value)
        {
            if (m_Active == value) return;
            bool was = activeInHierarchy;
            m_Active = value;
            bool now = activeInHierarchy;
            if (was && !now) Engine.Deactivate(this);
            else if (!was && now) Engine.Activate(this);
        }

        public T AddComponent<T>() where T : Component { return (T)Engine.AddComponent(this, typeof(T)); }

        Component FindComponent(Type type)
        {
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        public T GetComponent<T>()
        {
            object c = GetComponent(typeof(T));
            return c == null ? default(T) : (T)c;
        }

        public Component GetComponent(Type type)
        {
            Component c = FindComponent(type);
            // On a placeholder, a missing component is created on demand here, whereas Unity's
            // GetComponent returns null when the object has none.
            if (c == null && m_Placeholder && !m_Destroyed) c = Engine.Grow(this, type);
            return c;
        }

        public T[] GetComponents<T>()
        {
            List<T> result = new List<T>();
            GetComponents(result);
            return result.ToArray();
        }

        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && c is T t) results.Add(t);
            }
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> result = new List<T>();
            GetComponentsInChildren(includeInactive, result);
            return result.ToArray();
        }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            results.Clear();
            List<Component> found = new List<Component>();
            Engine.CollectInChildren(this, typeof(T), includeInactive, found, false);
            foreach (Component c in found) results.Add((T)(object)c);
        }

        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                if (Engine.SendMessageTo(t.m_GameObject, methodName, value)) received = true;
            }
            if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) { return Engine.FindGameObject(name); }
    }
}
