// Stands in for UnityEngine.MonoBehaviour, coroutines and their yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Only the lifecycle messages, coroutines and Invoke without a repeat exist here. Unity's
    /// MonoBehaviour also has InvokeRepeating and StopCoroutine.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal override void DoAwake() { Engine.SendLifecycle(this, Messages.Awake); }

        internal override void DoOnEnable() { Engine.SendLifecycle(this, Messages.OnEnable); }

        internal override void DoOnDisable() { Engine.SendLifecycle(this, Messages.OnDisable); }

        internal override void DoOnDestroy() { Engine.SendLifecycle(this, Messages.OnDestroy); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            IEnumerator routine = Engine.CallForEnumerator(this, methodName, value);
            if (routine == null) return null;
            return Engine.StartCoroutine(this, routine, methodName);
        }

        public void StopAllCoroutines() { Engine.StopAllCoroutines(this); }

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }

        public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal object m_Wait;
        internal double m_ResumeAt;
        internal int m_LastStepFrame;
        internal int m_YieldPhase;
        internal bool m_Done;

        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;

        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current { get { return null; } }

        public bool MoveNext() { return keepWaiting; }

        public virtual void Reset() { }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;

        public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }

        public override bool keepWaiting { get { return m_Predicate(); } }
    }

    /// <summary>
    /// This has no isDone or progress here, unlike Unity's AsyncOperation, which reports both.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
    }
}
