// Stands in for UnityEngine.Events: UnityEvent and UnityAction. Only runtime listeners exist.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
    public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

    public enum UnityEventCallState
    {
        Off = 0,
        EditorAndRuntime = 1,
        RuntimeOnly = 2
    }

    [Serializable]
    public abstract class UnityEventBase
    {
        public int GetPersistentEventCount() { return 0; }
        public string GetPersistentMethodName(int index) { return ""; }
        public Object GetPersistentTarget(int index) { return null; }
        public void SetPersistentListenerState(int index, UnityEventCallState state) { }
        public abstract void RemoveAllListeners();
    }

    [Serializable]
    public abstract class UnityEventBase<TAction> : UnityEventBase where TAction : Delegate
    {
        readonly List<TAction> m_Listeners = new List<TAction>();

        public void AddListener(TAction call)
        {
            if (call != null) m_Listeners.Add(call);
        }

        public void RemoveListener(TAction call) { m_Listeners.Remove(call); }

        public override void RemoveAllListeners() { m_Listeners.Clear(); }

        internal TAction[] Listeners { get { return m_Listeners.ToArray(); } }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase<UnityAction>
    {
        public void Invoke()
        {
            foreach (UnityAction a in Listeners) a();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase<UnityAction<T0>>
    {
        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> a in Listeners) a(arg0);
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase<UnityAction<T0, T1>>
    {
        public void Invoke(T0 arg0, T1 arg1)
        {
            foreach (UnityAction<T0, T1> a in Listeners) a(arg0, arg1);
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase<UnityAction<T0, T1, T2>>
    {
        public void Invoke(T0 arg0, T1 arg1, T2 arg2)
        {
            foreach (UnityAction<T0, T1, T2> a in Listeners) a(arg0, arg1, arg2);
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2, T3> : UnityEventBase<UnityAction<T0, T1, T2, T3>>
    {
        public void Invoke(T0 arg0, T1 arg1, T2 arg2, T3 arg3)
        {
            foreach (UnityAction<T0, T1, T2, T3> a in Listeners) a(arg0, arg1, arg2, arg3);
        }
    }
}
