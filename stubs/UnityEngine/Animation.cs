// Stands in for UnityEngine.Animator and ParticleSystem. The Animator remembers the state it
// plays and raises the clip events listed in Resources/animations.json a short time after Play.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Animator : Behaviour
    {
        // Every state's clip lasts this long, and its listed events come at its end.
        internal const float ClipLength = 0.25f;

        [NonSerialized] string m_State;
        [NonSerialized] readonly List<Engine.Timer> m_Pending = new List<Engine.Timer>();

        // The state last played, for the host and the tests.
        public string CurrentState { get { return m_State; } }

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }

        /// <summary>
        /// The layer and normalizedTime arguments are ignored in this stub, unlike Unity, which
        /// uses them to pick the layer and the point in the state to start from.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
            m_State = stateName;
            foreach (Engine.Timer t in m_Pending) t.Cancelled = true;
            m_Pending.Clear();
            string objectName = gameObject.name.Replace("(Clone)", "");
            foreach (EngineData.ClipEvents clip in EngineData.ClipsFor(stateName))
            {
                if (clip.Object != null && clip.Object != objectName) continue;
                EngineData.ClipEvents entry = clip;
                m_Pending.Add(Engine.Schedule(this, clip.Delay ?? ClipLength, () => RaiseEvents(entry)));
            }
        }

        // The events wait while the Animator is disabled or inactive, as a stopped clip would.
        void RaiseEvents(EngineData.ClipEvents clip)
        {
            m_Pending.RemoveAll(t => t.Cancelled);
            if (!isActiveAndEnabled)
            {
                m_Pending.Add(Engine.Schedule(this, 0f, () => RaiseEvents(clip)));
                return;
            }
            Type type = Engine.FindType(clip.Component, typeof(Component));
            if (type == null)
            {
                Debug.LogWarning("animations.json names an unknown component: " + clip.Component);
                return;
            }
            Component receiver = gameObject.GetComponent(type);
            if (receiver == null) return;
            foreach (string method in clip.Events)
            {
                if (receiver.m_Destroyed || m_Destroyed) return;
                MethodInfo m = FindEvent(type, method);
                if (m == null)
                {
                    Debug.LogError("'" + gameObject.name + "' AnimationEvent '" + method + "' has no receiver! Are you missing a component?");
                    continue;
                }
                ParameterInfo[] ps = m.GetParameters();
                object[] args = null;
                if (ps.Length == 1)
                {
                    Type pt = ps[0].ParameterType;
                    args = new[] { pt == typeof(string) ? "" : pt.IsValueType ? Activator.CreateInstance(pt) : null };
                }
                Engine.CallSafe(receiver, m, args);
            }
        }

        static MethodInfo FindEvent(Type type, string name)
        {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (m.Name == name && m.GetParameters().Length <= 1) return m;
                }
            }
            return null;
        }

        /// <summary>
        /// Does nothing in this stub, unlike Unity, where StopPlayback ends the Animator's playback
        /// mode.
        /// </summary>
        public void StopPlayback() { }
    }

    public enum ParticleSystemStopBehavior
    {
        /// <summary>
        /// Unity also declares StopEmittingAndClear as 0; this stub declares only StopEmitting.
        /// </summary>
        StopEmitting = 1
    }

    // Playing and stopping change nothing.
    public sealed class ParticleSystem : Component
    {
        public void Play() { Play(true); }

        public void Play(bool withChildren) { }

        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { Stop(withChildren, ParticleSystemStopBehavior.StopEmitting); }

        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior) { }
    }
}
