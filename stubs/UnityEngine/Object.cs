// Stands in for UnityEngine.Object, Component and Behaviour, and the engine's exception types.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        /// <summary>
        /// Only RequireReceiver is declared here; Unity's enum also has DontRequireReceiver.
        /// </summary>
        RequireReceiver = 0,
    }

    public enum Space
    {
        /// <summary>
        /// Unity also names World as 0. Here 0 has no name, and Transform.Rotate treats every value
        /// other than Self as world space.
        /// </summary>
        Self = 1
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public class Object
    {
        internal int m_InstanceID;
        internal bool m_Destroyed;
        string m_Name = "";

        public Object()
        {
            m_InstanceID = Engine.NextInstanceId();
        }

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName() { return m_Name; }

        internal virtual void SetName(string value) { m_Name = value ?? ""; }

        public override int GetHashCode() { return m_InstanceID; }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (other != null && o == null) return false;
            return this == o;
        }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        static bool IsNull(Object o) { return (object)o == null || o.m_Destroyed; }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = IsNull(x), yNull = IsNull(y);
            if (xNull || yNull) return xNull && yNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }

        public static implicit operator bool(Object exists) { return !IsNull(exists); }

        // Copies what a clone keeps besides the serialized fields (assets such as Material override it).
        internal virtual Object CloneAsset()
        {
            Object clone = (Object)MemberwiseClone();
            clone.m_InstanceID = Engine.NextInstanceId();
            clone.m_Destroyed = false;
            return clone;
        }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            Engine.ScheduleDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }

        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (IsNull(obj)) return;
            // allowDestroyingAssets is ignored here, so assets are destroyed too; Unity logs an
            // error and refuses to destroy an asset unless the flag is true.
            Engine.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            if (IsNull(target)) return;
            GameObject go = target as GameObject;
            if (go == null && target is Component c) go = c.gameObject;
            if (go == null) return;
            if (go.transform.parent != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            go.m_DontDestroyOnLoad = true;
        }

        public static Object Instantiate(Object original)
        {
            return Engine.Instantiate(original, null, false, false, Vector3.zero, Quaternion.identity);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Engine.Instantiate(original, null, false, false, Vector3.zero, Quaternion.identity);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Engine.Instantiate(original, parent, false, false, Vector3.zero, Quaternion.identity);
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)Engine.Instantiate(original, parent, worldPositionStays, false, Vector3.zero, Quaternion.identity);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>(false);
        }

        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
        {
            List<T> result = new List<T>();
            foreach (Object o in Engine.FindObjects(typeof(T), includeInactive)) result.Add((T)o);
            return result.ToArray();
        }

        public static Object FindObjectOfType(Type type)
        {
            List<Object> found = Engine.FindObjects(type, false);
            return found.Count > 0 ? found[0] : null;
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;
        internal bool m_Awoken;
        internal bool m_EnabledCalled;
        internal bool m_Started;

        public GameObject gameObject { get { return m_GameObject; } }

        public Transform transform { get { return (object)m_GameObject == null ? null : m_GameObject.transform; } }

        internal override string GetName() { return (object)m_GameObject == null ? base.GetName() : m_GameObject.name; }

        internal override void SetName(string value)
        {
            if ((object)m_GameObject == null) base.SetName(value);
            else m_GameObject.name = value;
        }

        // Engine hooks, in Unity's order; MonoBehaviour sends the script messages.
        internal virtual void OnCreated() { }
        internal virtual void OnPlaceholderCreated() { }
        internal virtual void DoAwake() { }
        internal virtual void DoOnEnable() { }
        internal virtual void DoOnDisable() { }
        internal virtual void DoOnDestroy() { }
        internal virtual bool IsEnabledForLifecycle { get { return true; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                Engine.EnabledChanged(this);
            }
        }

        internal override bool IsEnabledForLifecycle { get { return m_Enabled; } }

        public bool isActiveAndEnabled { get { return m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy; } }
    }
}
