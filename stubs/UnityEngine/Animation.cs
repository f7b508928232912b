// Stands in for UnityEngine.Animator and ParticleSystem. The Animator remembers the state it
// plays and raises the clip events listed in Resources/animations.json a short time after Play.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum AnimatorUpdateMode
    {
        Normal = 0,
        AnimatePhysics = 1,
        UnscaledTime = 2
    }

    public enum AnimatorCullingMode
    {
        AlwaysAnimate = 0,
        CullUpdateTransforms = 1,
        CullCompletely = 2
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public struct AnimatorStateInfo
    {
        internal string m_Name;
        internal float m_NormalizedTime;
        internal float m_Length;
        internal bool m_Loop;

        public bool IsName(string name) { return name == m_Name || (m_Name != null && name.EndsWith("." + m_Name)); }
        public int shortNameHash { get { return Animator.StringToHash(m_Name ?? ""); } }
        public int fullPathHash { get { return Animator.StringToHash("Base Layer." + (m_Name ?? "")); } }
        public int nameHash { get { return fullPathHash; } }
        public float normalizedTime { get { return m_NormalizedTime; } }
        public float length { get { return m_Length; } }
        public float speed { get { return 1f; } }
        public float speedMultiplier { get { return 1f; } }
        public bool loop { get { return m_Loop; } }
        public int tagHash { get { return 0; } }
        public bool IsTag(string tag) { return false; }
    }

    public class AnimationEvent
    {
        public string functionName { get; set; } = "";
        public string stringParameter { get; set; } = "";
        public float floatParameter { get; set; }
        public int intParameter { get; set; }
        public Object objectReferenceParameter { get; set; }
        public float time { get; set; }
    }

    public sealed class Animator : Behaviour
    {
        // Every state's clip lasts this long, and its listed events come at its end.
        internal const float ClipLength = 0.25f;

        static readonly Dictionary<int, string> s_HashNames = new Dictionary<int, string>();

        [NonSerialized] string m_State;
        [NonSerialized] double m_StateStart;
        [NonSerialized] readonly List<Engine.Timer> m_Pending = new List<Engine.Timer>();
        [NonSerialized] readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();

        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public AnimatorUpdateMode updateMode { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public bool keepAnimatorControllerStateOnDisable { get; set; }
        public bool isInitialized { get { return true; } }
        public int layerCount { get { return 1; } }
        public bool hasBoundPlayables { get { return true; } }

        // The state last played, for the host and the tests.
        public string CurrentState { get { return m_State; } }

        public static int StringToHash(string name)
        {
            int hash;
            unchecked
            {
                hash = 17;
                foreach (char c in name) hash = hash * 31 + c;
            }
            s_HashNames[hash] = name;
            return hash;
        }

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
        public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            m_State = stateName;
            m_StateStart = Time.s_Time;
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

        public void Play(int stateNameHash) { Play(NameOfHash(stateNameHash)); }
        public void Play(int stateNameHash, int layer) { Play(NameOfHash(stateNameHash)); }
        public void Play(int stateNameHash, int layer, float normalizedTime) { Play(NameOfHash(stateNameHash)); }
        public void PlayInFixedTime(string stateName) { Play(stateName); }
        public void PlayInFixedTime(string stateName, int layer, float fixedTime) { Play(stateName); }
        public void CrossFade(string stateName, float normalizedTransitionDuration) { Play(stateName); }
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer) { Play(stateName); }
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer, float normalizedTimeOffset) { Play(stateName); }
        public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration) { Play(stateName); }

        static string NameOfHash(int hash)
        {
            string name;
            return s_HashNames.TryGetValue(hash, out name) ? name : hash.ToString();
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
                    args = new[] { pt == typeof(AnimationEvent) ? new AnimationEvent { functionName = method } : pt == typeof(string) ? "" : pt.IsValueType ? Activator.CreateInstance(pt) : null };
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

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            AnimatorStateInfo info = new AnimatorStateInfo();
            info.m_Name = m_State;
            info.m_Length = ClipLength;
            info.m_NormalizedTime = m_State == null ? 0f : (float)((Time.s_Time - m_StateStart) / ClipLength);
            return info;
        }

        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
        public bool IsInTransition(int layerIndex) { return false; }

        public void StopPlayback() { }
        public void StartPlayback() { }
        public void Rebind() { }
        public void Update(float deltaTime) { }

        public void SetTrigger(string name) { m_Parameters[name] = true; }
        public void SetTrigger(int id) { SetTrigger(NameOfHash(id)); }
        public void ResetTrigger(string name) { m_Parameters.Remove(name); }
        public void ResetTrigger(int id) { ResetTrigger(NameOfHash(id)); }
        public void SetBool(string name, bool value) { m_Parameters[name] = value; }
        public void SetBool(int id, bool value) { SetBool(NameOfHash(id), value); }
        public bool GetBool(string name) { object v; return m_Parameters.TryGetValue(name, out v) && v is bool b && b; }
        public bool GetBool(int id) { return GetBool(NameOfHash(id)); }
        public void SetInteger(string name, int value) { m_Parameters[name] = value; }
        public void SetInteger(int id, int value) { SetInteger(NameOfHash(id), value); }
        public int GetInteger(string name) { object v; return m_Parameters.TryGetValue(name, out v) && v is int i ? i : 0; }
        public int GetInteger(int id) { return GetInteger(NameOfHash(id)); }
        public void SetFloat(string name, float value) { m_Parameters[name] = value; }
        public void SetFloat(int id, float value) { SetFloat(NameOfHash(id), value); }
        public void SetFloat(string name, float value, float dampTime, float deltaTime) { SetFloat(name, value); }
        public float GetFloat(string name) { object v; return m_Parameters.TryGetValue(name, out v) && v is float f ? f : 0f; }
        public float GetFloat(int id) { return GetFloat(NameOfHash(id)); }
    }

    public enum ParticleSystemStopBehavior
    {
        StopEmittingAndClear = 0,
        StopEmitting = 1
    }

    public enum ParticleSystemSimulationSpace
    {
        Local = 0,
        World = 1,
        Custom = 2
    }

    public enum ParticleSystemCurveMode
    {
        Constant = 0,
        Curve = 1,
        TwoCurves = 2,
        TwoConstants = 3
    }

    public enum ParticleSystemGradientMode
    {
        Color = 0,
        Gradient = 1,
        TwoColors = 2,
        TwoGradients = 3,
        RandomColor = 4
    }

    // Holds its settings; playing only records the start time.
    public sealed class ParticleSystem : Component
    {
        public struct MinMaxCurve
        {
            public ParticleSystemCurveMode mode { get; set; }
            public float constant { get; set; }
            public float constantMin { get; set; }
            public float constantMax { get; set; }
            public float curveMultiplier { get; set; }
            public AnimationCurve curve { get; set; }

            public MinMaxCurve(float constant) : this()
            {
                this.constant = constant;
                constantMin = constant;
                constantMax = constant;
            }

            public MinMaxCurve(float min, float max) : this()
            {
                mode = ParticleSystemCurveMode.TwoConstants;
                constantMin = min;
                constantMax = max;
                constant = max;
            }

            public float Evaluate(float time) { return mode == ParticleSystemCurveMode.Curve && curve != null ? curve.Evaluate(time) * curveMultiplier : constant; }

            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }

        public struct MinMaxGradient
        {
            public ParticleSystemGradientMode mode { get; set; }
            public Color color { get; set; }
            public Color colorMin { get; set; }
            public Color colorMax { get; set; }
            public Gradient gradient { get; set; }

            public MinMaxGradient(Color color) : this()
            {
                this.color = color;
                colorMin = color;
                colorMax = color;
            }

            public MinMaxGradient(Color min, Color max) : this()
            {
                mode = ParticleSystemGradientMode.TwoColors;
                colorMin = min;
                colorMax = max;
                color = max;
            }

            public Color Evaluate(float time) { return color; }

            public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(color); }
        }

        [Serializable]
        internal sealed class Settings
        {
            public float Duration = 5f;
            public bool Loop = true;
            public bool PlayOnAwake = true;
            public float SimulationSpeed = 1f;
            public int MaxParticles = 1000;
            public MinMaxCurve StartLifetime = 5f;
            public MinMaxCurve StartSpeed = 5f;
            public MinMaxCurve StartSize = 1f;
            public MinMaxCurve StartRotation = 0f;
            public MinMaxCurve StartDelay = 0f;
            public MinMaxCurve GravityModifier = 0f;
            public MinMaxGradient StartColor = Color.white;
            public ParticleSystemSimulationSpace SimulationSpace;
            public bool EmissionEnabled = true;
            public MinMaxCurve RateOverTime = 10f;
        }

        public struct MainModule
        {
            internal Settings s;

            public float duration { get { return s.Duration; } set { s.Duration = value; } }
            public bool loop { get { return s.Loop; } set { s.Loop = value; } }
            public bool playOnAwake { get { return s.PlayOnAwake; } set { s.PlayOnAwake = value; } }
            public float simulationSpeed { get { return s.SimulationSpeed; } set { s.SimulationSpeed = value; } }
            public int maxParticles { get { return s.MaxParticles; } set { s.MaxParticles = value; } }
            public MinMaxCurve startLifetime { get { return s.StartLifetime; } set { s.StartLifetime = value; } }
            public MinMaxCurve startSpeed { get { return s.StartSpeed; } set { s.StartSpeed = value; } }
            public MinMaxCurve startSize { get { return s.StartSize; } set { s.StartSize = value; } }
            public MinMaxCurve startRotation { get { return s.StartRotation; } set { s.StartRotation = value; } }
            public MinMaxCurve startDelay { get { return s.StartDelay; } set { s.StartDelay = value; } }
            public MinMaxCurve gravityModifier { get { return s.GravityModifier; } set { s.GravityModifier = value; } }
            public MinMaxGradient startColor { get { return s.StartColor; } set { s.StartColor = value; } }
            public ParticleSystemSimulationSpace simulationSpace { get { return s.SimulationSpace; } set { s.SimulationSpace = value; } }
        }

        public struct EmissionModule
        {
            internal Settings s;

            public bool enabled { get { return s.EmissionEnabled; } set { s.EmissionEnabled = value; } }
            public MinMaxCurve rateOverTime { get { return s.RateOverTime; } set { s.RateOverTime = value; } }
            public float rateOverTimeMultiplier { get { return s.RateOverTime.constant; } set { s.RateOverTime = value; } }
        }

        Settings m_Settings = new Settings();
        [NonSerialized] bool m_Playing;
        [NonSerialized] bool m_Paused;
        [NonSerialized] double m_StartedAt;

        internal override void DoAwake()
        {
            if (m_Settings.PlayOnAwake) Play();
        }

        public MainModule main { get { return new MainModule { s = m_Settings }; } }
        public EmissionModule emission { get { return new EmissionModule { s = m_Settings }; } }

        public bool isPlaying
        {
            get
            {
                if (!m_Playing || m_Paused) return false;
                if (m_Settings.Loop) return true;
                return Time.s_Time - m_StartedAt < m_Settings.Duration + m_Settings.StartLifetime.constant;
            }
        }

        public bool isStopped { get { return !m_Playing; } }
        public bool isPaused { get { return m_Paused; } }
        public bool isEmitting { get { return isPlaying; } }
        public float time { get { return m_Playing ? (float)(Time.s_Time - m_StartedAt) : 0f; } set { m_StartedAt = Time.s_Time - value; } }
        public int particleCount { get { return 0; } }

        public void Play() { Play(true); }

        public void Play(bool withChildren)
        {
            if (!m_Playing || m_Paused) m_StartedAt = Time.s_Time;
            m_Playing = true;
            m_Paused = false;
            if (withChildren) ForChildren(p => p.Play(false));
        }

        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { Stop(withChildren, ParticleSystemStopBehavior.StopEmitting); }

        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            m_Playing = false;
            m_Paused = false;
            if (withChildren) ForChildren(p => p.Stop(false, stopBehavior));
        }

        public void Pause() { Pause(true); }

        public void Pause(bool withChildren)
        {
            m_Paused = true;
            if (withChildren) ForChildren(p => p.Pause(false));
        }

        public void Clear() { }
        public void Clear(bool withChildren) { }
        public void Emit(int count) { }
        public void Simulate(float t) { }
        public void Simulate(float t, bool withChildren) { }
        public void Simulate(float t, bool withChildren, bool restart) { }
        public bool IsAlive() { return isPlaying; }
        public bool IsAlive(bool withChildren) { return isPlaying; }

        void ForChildren(Action<ParticleSystem> action)
        {
            foreach (ParticleSystem p in gameObject.GetComponentsInChildren<ParticleSystem>(true))
            {
                if (p != this) action(p);
            }
        }
    }
}
