// Stands in for the Unity player's internals: object registry, lifecycle messages, frame loop
// phases, coroutines, Invoke, deferred destruction, Instantiate and placeholders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal enum Messages
    {
        Awake,
        OnEnable,
        Start,
        Update,
        LateUpdate,
        OnDisable,
        OnDestroy,
        OnApplicationFocus,
        OnApplicationPause,
        OnApplicationQuit,
        Count
    }

    internal static class Engine
    {
        const BindingFlags Declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        const double TimeEpsilon = 1E-06;
        const int MaxGrowDepth = 8;

        sealed class InvokeEntry
        {
            public MonoBehaviour Owner;
            public string Name;
            public double Due;
            public float Rate;
            public bool Cancelled;
        }

        internal sealed class Timer
        {
            public Component Owner;
            public double Due;
            public Action Action;
            public bool Cancelled;
        }

        sealed class PendingDestroy
        {
            public Object Target;
            public double Due;
        }

        static int s_NextId;
        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<GameObject> s_Assets = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> s_StartQueue = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly List<Timer> s_Timers = new List<Timer>();
        static readonly List<PendingDestroy> s_Destroys = new List<PendingDestroy>();
        static readonly Dictionary<Type, MethodInfo[]> s_Messages = new Dictionary<Type, MethodInfo[]>();
        static readonly Dictionary<string, MethodInfo> s_NamedMethods = new Dictionary<string, MethodInfo>();
        static readonly Dictionary<string, Type> s_TypesByName = new Dictionary<string, Type>();
        static int s_Suspend;
        static int s_Phase;
        internal static string s_PendingScene;

        internal static int NextInstanceId() { return ++s_NextId; }

        // List lookups by reference: a destroyed Object equals null, and so every other destroyed one.
        internal static int IndexOfRef<T>(List<T> list, T item) where T : class
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (ReferenceEquals(list[i], item)) return i;
            }
            return -1;
        }

        internal static bool RemoveRef<T>(List<T> list, T item) where T : class
        {
            int i = IndexOfRef(list, item);
            if (i < 0) return false;
            list.RemoveAt(i);
            return true;
        }

        // ---------------------------------------------------------------- registry

        internal static void Clear()
        {
            foreach (GameObject go in s_Objects) MarkDestroyedSilently(go);
            foreach (GameObject go in s_Assets) MarkDestroyedSilently(go);
            s_Objects.Clear();
            s_Assets.Clear();
            s_Behaviours.Clear();
            s_StartQueue.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_Timers.Clear();
            s_Destroys.Clear();
            s_Suspend = 0;
            s_Phase = 0;
            s_PendingScene = null;
        }

        static void MarkDestroyedSilently(GameObject go)
        {
            go.m_Destroyed = true;
            foreach (Component c in go.m_Components) c.m_Destroyed = true;
        }

        internal static void RegisterGameObject(GameObject go)
        {
            if (go.m_Asset) s_Assets.Add(go);
            else s_Objects.Add(go);
        }

        internal static void SetAssetFlag(GameObject go, bool asset)
        {
            if (go.m_Asset == asset) return;
            if (go.m_Asset) RemoveRef(s_Assets, go);
            else RemoveRef(s_Objects, go);
            go.m_Asset = asset;
            RegisterGameObject(go);
            foreach (Transform child in go.m_Transform.m_Children) SetAssetFlag(child.m_GameObject, asset);
        }

        internal static List<GameObject> Roots()
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject go in s_Objects)
            {
                if (!go.m_Destroyed && go.m_Transform.m_Parent == null) roots.Add(go);
            }
            return roots;
        }

        internal static string PathOf(GameObject go)
        {
            string path = go.name;
            for (Transform t = go.m_Transform.m_Parent; t != null; t = t.m_Parent) path = t.m_GameObject.name + "/" + path;
            return path;
        }

        static void Attach(GameObject go, Component c)
        {
            c.m_GameObject = go;
            go.m_Components.Add(c);
            if (c is MonoBehaviour mb) s_Behaviours.Add(mb);
        }

        static void Unregister(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                RemoveRef(s_Behaviours, mb);
                RemoveRef(s_StartQueue, mb);
                StopAllCoroutines(mb);
                CancelInvoke(mb, null);
            }
            foreach (Timer t in s_Timers)
            {
                if (ReferenceEquals(t.Owner, c)) t.Cancelled = true;
            }
        }

        // ---------------------------------------------------------------- components and lifecycle

        internal static Component AddComponent(GameObject go, Type type)
        {
            if ((object)go == null || go.m_Destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
            if (type == null) throw new ArgumentNullException("componentType");
            if (!typeof(Component).IsAssignableFrom(type))
            {
                Debug.LogError("AddComponent asking for invalid type " + type.Name);
                return null;
            }
            if (type == typeof(Transform)) return go.m_Transform;
            if (type == typeof(RectTransform)) return MakeRect(go);
            if (type.IsAbstract || type.IsInterface)
            {
                Debug.LogError("Cannot add component of type '" + type.Name + "' because it is abstract.");
                return null;
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(go, c);
            int childrenBefore = go.m_Transform.m_Children.Count;
            s_Suspend++;
            try
            {
                c.OnCreated();
                if (go.m_Placeholder)
                {
                    c.OnPlaceholderCreated();
                    GrowFields(c);
                    ApplyEntries(go, EngineData.ForType(type.Name));
                }
            }
            finally
            {
                s_Suspend--;
            }
            if (s_Suspend == 0 && go.activeInHierarchy)
            {
                foreach (Component own in go.m_Components.ToArray())
                {
                    if (!own.m_Destroyed && !own.m_Awoken && go.activeInHierarchy) Wake(own);
                }
                List<Transform> children = go.m_Transform.m_Children;
                for (int i = childrenBefore; i < children.Count; i++) Activate(children[i].m_GameObject);
            }
            return c;
        }

        static RectTransform MakeRect(GameObject go)
        {
            if (go.m_Transform is RectTransform existing) return existing;
            Transform old = go.m_Transform;
            RectTransform rt = new RectTransform();
            rt.m_GameObject = go;
            rt.m_LocalPosition = old.m_LocalPosition;
            rt.m_LocalRotation = old.m_LocalRotation;
            rt.m_LocalScale = old.m_LocalScale;
            rt.m_Parent = old.m_Parent;
            rt.m_Awoken = true;
            rt.m_Children.AddRange(old.m_Children);
            foreach (Transform child in rt.m_Children) child.m_Parent = rt;
            if (old.m_Parent != null)
            {
                int i = IndexOfRef(old.m_Parent.m_Children, old);
                old.m_Parent.m_Children[i] = rt;
            }
            go.m_Components[IndexOfRef(go.m_Components, old)] = rt;
            go.m_Transform = rt;
            old.m_Destroyed = true;
            return rt;
        }

        static void Wake(Component c)
        {
            GameObject go = c.m_GameObject;
            if (!c.m_Awoken)
            {
                c.m_Awoken = true;
                c.DoAwake();
            }
            if (!c.m_Destroyed && go.activeInHierarchy && c.IsEnabledForLifecycle && !c.m_EnabledCalled)
            {
                c.m_EnabledCalled = true;
                c.DoOnEnable();
                QueueStart(c);
            }
        }

        static void QueueStart(Component c)
        {
            if (c is MonoBehaviour mb && !mb.m_Started && IndexOfRef(s_StartQueue, mb) < 0) s_StartQueue.Add(mb);
        }

        internal static void Activate(GameObject go)
        {
            if (s_Suspend > 0 || !go.activeInHierarchy) return;
            ActivateWalk(go);
        }

        static void ActivateWalk(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                if (!go.activeInHierarchy) return;
                if (!c.m_Destroyed) Wake(c);
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                if (go.activeInHierarchy && child.m_GameObject.activeInHierarchy) ActivateWalk(child.m_GameObject);
            }
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c.m_EnabledCalled)
                {
                    c.m_EnabledCalled = false;
                    c.DoOnDisable();
                }
                if (c is MonoBehaviour mb) StopAllCoroutines(mb);
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                if (child.m_GameObject.m_Active && !child.m_Destroyed) Deactivate(child.m_GameObject);
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b.m_GameObject == null || !b.m_Awoken || !b.m_GameObject.activeInHierarchy) return;
            if (b.m_Enabled && !b.m_EnabledCalled)
            {
                b.m_EnabledCalled = true;
                b.DoOnEnable();
                QueueStart(b);
            }
            else if (!b.m_Enabled && b.m_EnabledCalled)
            {
                b.m_EnabledCalled = false;
                b.DoOnDisable();
            }
        }

        // ---------------------------------------------------------------- messages

        static readonly string[] s_MessageNames =
        {
            "Awake", "OnEnable", "Start", "Update", "LateUpdate", "OnDisable", "OnDestroy",
            "OnApplicationFocus", "OnApplicationPause", "OnApplicationQuit"
        };

        static MethodInfo[] MessagesOf(Type type)
        {
            MethodInfo[] table;
            if (s_Messages.TryGetValue(type, out table)) return table;
            table = new MethodInfo[(int)Messages.Count];
            for (int i = 0; i < table.Length; i++)
            {
                Messages m = (Messages)i;
                Type[] args = m == Messages.OnApplicationFocus || m == Messages.OnApplicationPause ? new[] { typeof(bool) } : Type.EmptyTypes;
                table[i] = FindDeclared(type, s_MessageNames[i], args);
            }
            s_Messages[type] = table;
            return table;
        }

        static MethodInfo FindDeclared(Type type, string name, Type[] args)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, Declared, null, args, null);
                if (m != null) return m;
            }
            return null;
        }

        // A method found by name for Invoke, StartCoroutine and SendMessage: private ones too.
        static MethodInfo FindNamed(Type type, string name, bool withArgument)
        {
            string key = type.FullName + ":" + name + ":" + withArgument;
            MethodInfo found;
            if (s_NamedMethods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && t != typeof(object) && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Declared))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (n == 0 && (found == null || !withArgument)) found = m;
                    else if (n == 1 && withArgument) found = m;
                    if (found != null && found.GetParameters().Length == (withArgument ? 1 : 0)) break;
                }
            }
            s_NamedMethods[key] = found;
            return found;
        }

        internal static object CallSafe(object target, MethodInfo method, object[] args)
        {
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return null;
        }

        internal static void SendLifecycle(MonoBehaviour mb, Messages message)
        {
            MethodInfo m = MessagesOf(mb.GetType())[(int)message];
            if (m == null) return;
            object result = CallSafe(mb, m, null);
            if (message == Messages.Start && result is IEnumerator routine && !mb.m_Destroyed) StartCoroutine(mb, routine, null);
        }

        static void SendToBehaviours(Messages message, object[] args, bool startedOnly)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Destroyed || !mb.m_GameObject.activeInHierarchy) continue;
                if (startedOnly && (!mb.m_Started || !mb.m_Enabled)) continue;
                if (!startedOnly && !mb.m_Awoken) continue;
                MethodInfo m = MessagesOf(mb.GetType())[(int)message];
                if (m != null) CallSafe(mb, m, args);
            }
        }

        internal static void SendApplicationMessage(Messages message, object argument)
        {
            SendToBehaviours(message, argument == null ? null : new[] { argument }, false);
        }

        internal static bool SendMessageTo(GameObject go, string methodName, object value)
        {
            if (go == null || !go.activeInHierarchy) return false;
            bool received = false;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c.m_Destroyed || !(c is MonoBehaviour)) continue;
                MethodInfo m = FindNamed(c.GetType(), methodName, value != null);
                if (m == null) continue;
                ParameterInfo[] ps = m.GetParameters();
                object[] args = null;
                if (ps.Length == 1)
                {
                    object arg = value;
                    Type pt = ps[0].ParameterType;
                    if (arg == null && pt.IsValueType) arg = Activator.CreateInstance(pt);
                    if (arg != null && !pt.IsInstanceOfType(arg)) continue;
                    args = new[] { arg };
                }
                received = true;
                CallSafe(c, m, args);
            }
            return received;
        }

        // ---------------------------------------------------------------- frame loop

        internal static void Step()
        {
            // Each frame advances by a fixed step of 1/targetFrameRate seconds, or 1/60 when no
            // rate is set, whatever the wall clock does; in Unity deltaTime is the measured frame
            // time. No FixedUpdate, physics or rendering phase runs here.
            float step = Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : 1f / 60f;
            Time.s_FrameCount++;
            Time.s_UnscaledDeltaTime = step;
            Time.s_DeltaTime = step * Time.s_TimeScale;
            Time.s_Time += (double)step * Time.s_TimeScale;
            Time.s_UnscaledTime += step;
            Input.BeginFrame();

            RunStarts();
            RunBehaviours(Messages.Update);
            RunCoroutines(false);
            RunInvokes();
            RunTimers();
            RunBehaviours(Messages.LateUpdate);
            RunCoroutines(true);
            RunDestroys();
            RunSceneLoad();
        }

        static void RunStarts()
        {
            while (s_StartQueue.Count > 0)
            {
                MonoBehaviour mb = s_StartQueue[0];
                s_StartQueue.RemoveAt(0);
                if (mb.m_Destroyed || mb.m_Started || !mb.m_EnabledCalled || !mb.isActiveAndEnabled) continue;
                mb.m_Started = true;
                SendLifecycle(mb, Messages.Start);
            }
        }

        static void RunBehaviours(Messages message)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Destroyed || !mb.m_Started || !mb.m_Enabled || !mb.m_EnabledCalled) continue;
                if (!mb.m_GameObject.activeInHierarchy) continue;
                MethodInfo m = MessagesOf(mb.GetType())[(int)message];
                if (m != null) CallSafe(mb, m, null);
            }
        }

        // ---------------------------------------------------------------- coroutines

        internal static IEnumerator CallForEnumerator(MonoBehaviour owner, string methodName, object value)
        {
            MethodInfo m = FindNamed(owner.GetType(), methodName, value != null);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            object[] args = m.GetParameters().Length == 1 ? new[] { value } : null;
            return CallSafe(owner, m, args) as IEnumerator;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (owner.m_Destroyed) return null;
            if (!owner.m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine();
            co.m_Owner = owner;
            co.m_Stack.Push(routine);
            s_Coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            while (!co.m_Done)
            {
                if (co.m_Stack.Count == 0)
                {
                    co.m_Done = true;
                    return;
                }
                IEnumerator top = co.m_Stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    co.m_Done = true;
                    return;
                }
                if (co.m_Done) return;
                if (!more)
                {
                    co.m_Stack.Pop();
                    continue;
                }
                object yielded = top.Current;
                if (yielded is IEnumerator nested)
                {
                    co.m_Stack.Push(nested);
                    continue;
                }
                co.m_Wait = yielded;
                co.m_LastStepFrame = Time.s_FrameCount;
                co.m_YieldPhase = s_Phase;
                if (yielded is WaitForSeconds wait) co.m_ResumeAt = Time.s_Time + wait.m_Seconds;
                return;
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            s_Phase++;
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Done) continue;
                if (co.m_Owner.m_Destroyed || !co.m_Owner.m_GameObject.activeInHierarchy)
                {
                    co.m_Done = true;
                    continue;
                }
                object wait = co.m_Wait;
                if (wait is WaitForEndOfFrame)
                {
                    if (!endOfFrame || co.m_YieldPhase == s_Phase) continue;
                }
                else
                {
                    if (endOfFrame || co.m_LastStepFrame >= Time.s_FrameCount) continue;
                    if (wait is WaitForSeconds && Time.s_Time + TimeEpsilon < co.m_ResumeAt) continue;
                    if (wait is Coroutine other && !other.m_Done) continue;
                }
                Advance(co);
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in s_Coroutines)
            {
                if (ReferenceEquals(co.m_Owner, owner)) co.m_Done = true;
            }
        }

        // ---------------------------------------------------------------- Invoke and timers

        internal static void AddInvoke(MonoBehaviour owner, string methodName, float time, float repeatRate)
        {
            if (owner.m_Destroyed) return;
            if (repeatRate >= 0f && repeatRate <= 1E-05f)
            {
                Debug.LogError("Invoke repeat rate has to be larger than 0.00001F");
                return;
            }
            InvokeEntry e = new InvokeEntry();
            e.Owner = owner;
            e.Name = methodName;
            e.Due = Time.s_Time + Math.Max(0f, time);
            e.Rate = repeatRate;
            s_Invokes.Add(e);
        }

        internal static void CancelInvoke(MonoBehaviour owner, string methodName)
        {
            foreach (InvokeEntry e in s_Invokes)
            {
                if (ReferenceEquals(e.Owner, owner) && (methodName == null || e.Name == methodName)) e.Cancelled = true;
            }
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (e.Cancelled) continue;
                if (e.Owner.m_Destroyed)
                {
                    e.Cancelled = true;
                    continue;
                }
                int guard = 0;
                while (!e.Cancelled && Time.s_Time + TimeEpsilon >= e.Due && guard++ < 1000)
                {
                    if (e.Rate < 0f) e.Cancelled = true;
                    else e.Due += e.Rate;
                    MethodInfo m = FindNamed(e.Owner.GetType(), e.Name, false);
                    if (m == null || m.GetParameters().Length != 0)
                    {
                        Debug.LogError("Trying to Invoke method: " + e.Owner.GetType().Name + "." + e.Name + " couldn't be called.");
                        e.Cancelled = true;
                        break;
                    }
                    CallSafe(e.Owner, m, null);
                    if (e.Owner.m_Destroyed) e.Cancelled = true;
                }
            }
            s_Invokes.RemoveAll(x => x.Cancelled);
        }

        // Runs an action after a delay in scaled time, unless its owner is destroyed first.
        internal static Timer Schedule(Component owner, float delay, Action action)
        {
            Timer t = new Timer();
            t.Owner = owner;
            t.Due = Time.s_Time + delay;
            t.Action = action;
            s_Timers.Add(t);
            return t;
        }

        static void RunTimers()
        {
            foreach (Timer t in s_Timers.ToArray())
            {
                if (t.Cancelled) continue;
                if ((object)t.Owner != null && t.Owner.m_Destroyed)
                {
                    t.Cancelled = true;
                    continue;
                }
                if (Time.s_Time + TimeEpsilon < t.Due) continue;
                t.Cancelled = true;
                try
                {
                    t.Action();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            s_Timers.RemoveAll(x => x.Cancelled);
        }

        // ---------------------------------------------------------------- destruction

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (obj is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
                return;
            }
            PendingDestroy p = new PendingDestroy();
            p.Target = obj;
            p.Due = t > 0f ? Time.s_Time + t : -1.0;
            s_Destroys.Add(p);
        }

        static void RunDestroys()
        {
            foreach (PendingDestroy p in s_Destroys.ToArray())
            {
                if (p.Due >= 0.0 && Time.s_Time + TimeEpsilon < p.Due) continue;
                s_Destroys.Remove(p);
                DestroyNow(p.Target);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if ((object)obj == null || obj.m_Destroyed) return;
            if (obj is GameObject go) DestroyGameObject(go);
            else if (obj is Transform) ScheduleDestroy(obj, 0f);
            else if (obj is Component c) DestroyComponent(c);
            else obj.m_Destroyed = true;
        }

        static void DestroyGameObject(GameObject go)
        {
            if (go.m_Destroyed) return;
            if (go.activeInHierarchy) Deactivate(go);
            CallOnDestroy(go);
            MarkDestroyed(go);
            Transform parent = go.m_Transform.m_Parent;
            if ((object)parent != null) RemoveRef(parent.m_Children, go.m_Transform);
        }

        static void CallOnDestroy(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c.m_Awoken && !c.m_Destroyed) c.DoOnDestroy();
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray()) CallOnDestroy(child.m_GameObject);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.m_Destroyed = true;
            foreach (Component c in go.m_Components)
            {
                c.m_Destroyed = true;
                Unregister(c);
            }
            foreach (Transform child in go.m_Transform.m_Children) MarkDestroyed(child.m_GameObject);
            if (go.m_Asset) RemoveRef(s_Assets, go);
            else RemoveRef(s_Objects, go);
        }

        static void DestroyComponent(Component c)
        {
            if (c.m_EnabledCalled)
            {
                c.m_EnabledCalled = false;
                c.DoOnDisable();
            }
            if (c is MonoBehaviour mb) StopAllCoroutines(mb);
            if (c.m_Awoken) c.DoOnDestroy();
            c.m_Destroyed = true;
            GameObject go = c.m_GameObject;
            if ((object)go != null)
            {
                RemoveRef(go.m_Components, c);
                if (go.m_Placeholder)
                {
                    if (go.m_Removed == null) go.m_Removed = new HashSet<Type>();
                    go.m_Removed.Add(c.GetType());
                }
            }
            Unregister(c);
        }

        // ---------------------------------------------------------------- scenes

        static void RunSceneLoad()
        {
            if (s_PendingScene == null) return;
            string scene = s_PendingScene;
            s_PendingScene = null;
            foreach (GameObject root in Roots())
            {
                if (!root.m_DontDestroyOnLoad) DestroyGameObject(root);
            }
            // The new scene's objects are all built before any of them wakes, as in a loaded scene.
            s_Suspend++;
            try
            {
                if (EngineHost.SceneLoader != null) EngineHost.SceneLoader(scene);
            }
            finally
            {
                s_Suspend--;
            }
            foreach (GameObject root in Roots()) Activate(root);
            SceneManagement.SceneManager.RaiseSceneLoaded(scene);
        }

        // ---------------------------------------------------------------- finding

        internal static bool ActiveForQuery(GameObject go, bool includeInactive)
        {
            if (includeInactive) return true;
            if (!go.m_Asset) return go.activeInHierarchy;
            for (Transform t = go.m_Transform; t != null; t = t.m_Parent)
            {
                if (!t.m_GameObject.m_Active) return false;
            }
            return true;
        }

        internal static void CollectInChildren(GameObject go, Type type, bool includeInactive, List<Component> found, bool firstOnly)
        {
            if (go.m_Destroyed || !ActiveForQuery(go, includeInactive)) return;
            foreach (Component c in go.m_Components)
            {
                if (c.m_Destroyed || !type.IsInstanceOfType(c)) continue;
                found.Add(c);
                if (firstOnly) return;
            }
            foreach (Transform child in go.m_Transform.m_Children)
            {
                CollectInChildren(child.m_GameObject, type, includeInactive, found, firstOnly);
                if (firstOnly && found.Count > 0) return;
            }
        }

        internal static GameObject FindGameObject(string name)
        {
            if (name == null) throw new ArgumentNullException("name");
            bool rooted = name.StartsWith("/");
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject go in s_Objects)
            {
                if (go.m_Destroyed || !go.activeInHierarchy) continue;
                if (MatchesPath(go, parts, rooted)) return go;
            }
            return null;
        }

        static bool MatchesPath(GameObject go, string[] parts, bool rooted)
        {
            Transform t = go.m_Transform;
            for (int i = parts.Length - 1; i >= 0; i--)
            {
                if (t == null || t.m_GameObject.name != parts[i]) return false;
                t = t.m_Parent;
            }
            return !rooted || t == null;
        }

        internal static List<Object> FindObjects(Type type, bool includeInactive)
        {
            List<Object> result = new List<Object>();
            foreach (GameObject go in s_Objects)
            {
                if (go.m_Destroyed || (!includeInactive && !go.activeInHierarchy)) continue;
                if (type.IsInstanceOfType(go))
                {
                    result.Add(go);
                    continue;
                }
                foreach (Component c in go.m_Components)
                {
                    if (!c.m_Destroyed && type.IsInstanceOfType(c)) result.Add(c);
                }
            }
            return result;
        }

        // A type by its simple or full name, for the data files and for prefab scripts.
        internal static Type FindType(string name, Type baseType)
        {
            string key = baseType.FullName + ":" + name;
            Type found;
            if (s_TypesByName.TryGetValue(key, out found)) return found;
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                foreach (Type t in types)
                {
                    if (t == null || t.IsAbstract || !baseType.IsAssignableFrom(t)) continue;
                    if (t.Name != name && t.FullName != name) continue;
                    if (found == null || (IsEngineType(found) && !IsEngineType(t))) found = t;
                }
            }
            s_TypesByName[key] = found;
            return found;
        }

        internal static bool IsEngineType(Type t)
        {
            string ns = t.Namespace;
            return ns != null && (ns == "UnityEngine" || ns.StartsWith("UnityEngine."));
        }

        // ---------------------------------------------------------------- Instantiate

        internal static Object Instantiate(Object original, Transform parent, bool worldSpace, bool setPose, Vector3 position, Quaternion rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject;
            if (source == null && original is Component comp) source = comp.m_GameObject;
            if (source == null)
            {
                Object asset = original.CloneAsset();
                asset.name = original.name + "(Clone)";
                return asset;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject clone;
            s_Suspend++;
            try
            {
                clone = CloneHierarchy(source, map);
                clone.name = source.name + "(Clone)";
                foreach (KeyValuePair<Object, Object> pair in map)
                {
                    if (pair.Key is Component from && !(from is Transform)) CopyFields(from, pair.Value, from.GetType(), map, 0);
                }
                Transform t = clone.m_Transform;
                if (setPose)
                {
                    if (parent != null) t.SetParent(parent, false);
                    t.position = position;
                    t.rotation = rotation;
                }
                else if (parent != null)
                {
                    if (worldSpace)
                    {
                        t.position = source.m_Transform.position;
                        t.rotation = source.m_Transform.rotation;
                        t.m_LocalScale = source.m_Transform.lossyScale;
                        t.SetParent(parent, true);
                    }
                    else
                    {
                        t.SetParent(parent, false);
                    }
                }
                else if (source.m_Transform.m_Parent != null)
                {
                    t.position = source.m_Transform.position;
                    t.rotation = source.m_Transform.rotation;
                    t.m_LocalScale = source.m_Transform.lossyScale;
                }
            }
            finally
            {
                s_Suspend--;
            }
            Activate(clone);
            if (original is Component c) return map[c];
            return clone;
        }

        static GameObject CloneHierarchy(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name, source.m_Transform is RectTransform, false, null);
            go.m_Active = source.m_Active;
            go.m_Placeholder = source.m_Placeholder;
            go.m_GrowDepth = source.m_GrowDepth;
            go.tag = source.tag;
            go.layer = source.layer;
            map[source] = go;
            Transform from = source.m_Transform, to = go.m_Transform;
            map[from] = to;
            to.m_LocalPosition = from.m_LocalPosition;
            to.m_LocalRotation = from.m_LocalRotation;
            to.m_LocalScale = from.m_LocalScale;
            if (from is RectTransform rf && to is RectTransform rt)
            {
                rt.m_AnchorMin = rf.m_AnchorMin;
                rt.m_AnchorMax = rf.m_AnchorMax;
                rt.m_Pivot = rf.m_Pivot;
                rt.m_SizeDelta = rf.m_SizeDelta;
            }
            foreach (Component c in source.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                Attach(go, n);
                if (c is Behaviour b) ((Behaviour)n).m_Enabled = b.m_Enabled;
                map[c] = n;
            }
            foreach (Transform child in source.m_Transform.m_Children)
            {
                if (child.m_Destroyed) continue;
                GameObject cc = CloneHierarchy(child.m_GameObject, map);
                cc.m_Transform.m_Parent = to;
                to.m_Children.Add(cc.m_Transform);
            }
            return go;
        }

        internal static bool IsSerializedField(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
        }

        static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map, int depth)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                bool engine = IsEngineType(t);
                foreach (FieldInfo f in t.GetFields(Declared))
                {
                    if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (!engine && !IsSerializedField(f)) continue;
                    object value;
                    if (TryCopyValue(f.GetValue(from), map, depth, out value)) f.SetValue(to, value);
                }
            }
        }

        static bool TryCopyValue(object value, Dictionary<Object, Object> map, int depth, out object copy)
        {
            copy = null;
            if (value == null) return true;
            if (value is Object o)
            {
                Object mapped;
                copy = map.TryGetValue(o, out mapped) ? mapped : o;
                return true;
            }
            Type vt = value.GetType();
            if (vt.IsPrimitive || vt.IsEnum || value is string || value is decimal)
            {
                copy = value;
                return true;
            }
            if (value is Delegate) return false;
            if (vt.IsArray)
            {
                if (vt.GetArrayRank() != 1) return false;
                Array source = (Array)value;
                Array array = Array.CreateInstance(vt.GetElementType(), source.Length);
                for (int i = 0; i < source.Length; i++)
                {
                    object item;
                    if (TryCopyValue(source.GetValue(i), map, depth + 1, out item)) array.SetValue(item, i);
                }
                copy = array;
                return true;
            }
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList source = (IList)value;
                IList list = (IList)Activator.CreateInstance(vt);
                foreach (object element in source)
                {
                    object item;
                    list.Add(TryCopyValue(element, map, depth + 1, out item) ? item : null);
                }
                copy = list;
                return true;
            }
            if (vt.IsValueType)
            {
                copy = value;
                return true;
            }
            bool serializable = vt.IsDefined(typeof(SerializableAttribute), false);
            string ns = vt.Namespace ?? "";
            if (depth < 10 && serializable && !vt.IsAbstract && !ns.StartsWith("System") && vt.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                object plain = Activator.CreateInstance(vt, true);
                CopyFields(value, plain, vt, map, depth + 1);
                copy = plain;
                return true;
            }
            return false;
        }

        // ---------------------------------------------------------------- placeholders

        internal static GameObject NewPlaceholder(string name, Transform parent, bool asset)
        {
            GameObject go = new GameObject(name, true, asset, null);
            go.m_Placeholder = true;
            if (parent != null)
            {
                go.m_GrowDepth = parent.m_GameObject.m_GrowDepth;
                s_Suspend++;
                try
                {
                    go.m_Transform.SetParent(parent, false);
                }
                finally
                {
                    s_Suspend--;
                }
            }
            return go;
        }

        internal static GameObject CreatePlaceholder(string name, Transform parent, Type[] components)
        {
            GameObject go;
            s_Suspend++;
            try
            {
                go = NewPlaceholder(name, parent, parent != null && parent.m_GameObject.m_Asset);
                if (components != null)
                {
                    foreach (Type t in components) go.GetComponent(t);
                }
                ApplyEntries(go, EngineData.ForPath(PathOf(go)));
            }
            finally
            {
                s_Suspend--;
            }
            Activate(go);
            return go;
        }

        // A prefab asset: a placeholder outside the scene carrying the game's script of its name.
        internal static GameObject LoadPrefab(string path, string name)
        {
            GameObject go;
            s_Suspend++;
            try
            {
                go = NewPlaceholder(name, null, true);
                Type script = FindType(name, typeof(MonoBehaviour));
                if (script != null && !IsEngineType(script)) go.GetComponent(script);
                ApplyEntries(go, EngineData.ForPath(path));
            }
            finally
            {
                s_Suspend--;
            }
            return go;
        }

        internal static GameObject GrowChild(Transform parent, string name)
        {
            GameObject go = NewPlaceholder(name, parent, parent.m_GameObject.m_Asset);
            Activate(go);
            return go;
        }

        internal static Component Grow(GameObject go, Type type)
        {
            if (type.IsAbstract || type.IsInterface || !typeof(Component).IsAssignableFrom(type)) return null;
            if (go.m_Removed != null && go.m_Removed.Contains(type)) return null;
            return AddComponent(go, type);
        }

        static bool CarriedAbove(GameObject go, Type type)
        {
            for (Transform t = go.m_Transform; t != null; t = t.m_Parent)
            {
                foreach (Component c in t.m_GameObject.m_Components)
                {
                    if (c.GetType() == type && !c.m_Destroyed) return true;
                }
            }
            return false;
        }

        static Transform DirectChild(Transform parent, string name)
        {
            foreach (Transform child in parent.m_Children)
            {
                if (!child.m_Destroyed && child.m_GameObject.name == name) return child;
            }
            return null;
        }

        // Each null GameObject or Component field of a script on a placeholder gets a child placeholder
        // named after it; null strings, arrays, lists and [Serializable] objects get blank values,
        // as Unity's serializer leaves them.
        static void GrowFields(Component c)
        {
            Type type = c.GetType();
            if (!(c is MonoBehaviour) || IsEngineType(type)) return;
            GameObject go = c.m_GameObject;
            bool grow = go.m_GrowDepth < MaxGrowDepth;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && !IsEngineType(t); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Declared))
                {
                    if (!IsSerializedField(f)) continue;
                    Type ft = f.FieldType;
                    object current = f.GetValue(c);
                    if (current == null)
                    {
                        object blank = BlankValue(ft);
                        if (blank != null)
                        {
                            f.SetValue(c, blank);
                            continue;
                        }
                    }
                    // Unity leaves an unassigned GameObject or Component field null. In this stub,
                    // on a placeholder whose growth depth is under MaxGrowDepth, such a field gets
                    // a child placeholder named after the field instead. Fields hidden from the
                    // inspector are skipped, and so are component types already carried by this
                    // object or an ancestor.
                    if (!grow || f.IsDefined(typeof(HideInInspector), true)) continue;
                    bool isObject = ft == typeof(GameObject);
                    bool isComponent = typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract;
                    if (!isObject && !isComponent) continue;
                    if ((current as Object) != null) continue;
                    if (isComponent && ft != typeof(Transform) && ft != typeof(RectTransform) && CarriedAbove(go, ft)) continue;
                    Transform existing = DirectChild(go.m_Transform, f.Name);
                    GameObject child = existing != null ? existing.m_GameObject : NewPlaceholder(f.Name, go.m_Transform, go.m_Asset);
                    if (existing == null) child.m_GrowDepth = go.m_GrowDepth + 1;
                    object value;
                    if (isObject) value = child;
                    else if (ft == typeof(Transform) || ft == typeof(RectTransform)) value = child.m_Transform;
                    else value = child.GetComponent(ft);
                    f.SetValue(c, value);
                }
            }
        }

        static object BlankValue(Type ft)
        {
            if (ft == typeof(string)) return "";
            if (ft.IsArray) return ft.GetArrayRank() == 1 ? Array.CreateInstance(ft.GetElementType(), 0) : null;
            if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(ft);
            if (ft.IsValueType || ft.IsAbstract || ft.IsInterface || typeof(Object).IsAssignableFrom(ft) || typeof(Delegate).IsAssignableFrom(ft)) return null;
            if (!ft.IsDefined(typeof(SerializableAttribute), false) || (ft.Namespace ?? "").StartsWith("System")) return null;
            if (ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
            return Activator.CreateInstance(ft, true);
        }

        static string ElementName(string baseName, int index) { return index == 0 ? baseName : baseName + " (" + index + ")"; }

        internal static void ApplyEntries(GameObject go, List<EngineData.ContentEntry> entries)
        {
            if (entries == null) return;
            foreach (EngineData.ContentEntry e in entries) ApplyEntry(go, e);
        }

        static void ApplyEntry(GameObject go, EngineData.ContentEntry e)
        {
            Transform node = string.IsNullOrEmpty(e.Child) ? go.m_Transform : go.m_Transform.Find(e.Child);
            if (node == null) return;
            foreach (string add in e.Add) GrowNamed(node.m_GameObject, add);
            if (!string.IsNullOrEmpty(e.Field))
            {
                FillField(go, node, e);
                return;
            }
            string baseName = e.Name ?? (e.Components.Count > 0 ? ShortName(e.Components[0]) : "Item");
            for (int i = node.m_Children.Count; i < e.Count; i++)
            {
                GameObject child = NewPlaceholder(ElementName(baseName, i), node, go.m_Asset);
                foreach (string component in e.Components) GrowNamed(child, component);
            }
        }

        static string ShortName(string typeName)
        {
            int dot = typeName.LastIndexOf('.');
            return dot < 0 ? typeName : typeName.Substring(dot + 1);
        }

        static Component GrowNamed(GameObject go, string typeName)
        {
            Type t = FindType(typeName, typeof(Component));
            if (t == null)
            {
                Debug.LogWarning("Content names an unknown component type: " + typeName);
                return null;
            }
            return go.GetComponent(t);
        }

        static void FillField(GameObject go, Transform node, EngineData.ContentEntry e)
        {
            Component owner = null;
            FieldInfo field = null;
            Type wanted = e.Component == null ? null : FindType(e.Component, typeof(Component));
            foreach (Component c in go.m_Components)
            {
                if (c.m_Destroyed || (wanted != null && !wanted.IsInstanceOfType(c))) continue;
                for (Type t = c.GetType(); t != null && field == null; t = t.BaseType) field = t.GetField(e.Field, Declared);
                if (field != null)
                {
                    owner = c;
                    break;
                }
            }
            if (field == null)
            {
                Debug.LogWarning("Content names an unknown field: " + e.Field + " on " + go.name);
                return;
            }
            Type ft = field.FieldType;
            if (ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft))
            {
                field.SetValue(owner, ft == typeof(GameObject) ? (object)node.m_GameObject : node.m_GameObject.GetComponent(ft));
                return;
            }
            Type element = ft.IsArray ? ft.GetElementType() : ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) ? ft.GetGenericArguments()[0] : null;
            if (element == null)
            {
                Debug.LogWarning("Content field is not an array or list: " + e.Field);
                return;
            }
            Array items = Array.CreateInstance(element, e.Count);
            string baseName = e.Name ?? e.Field;
            for (int i = 0; i < e.Count; i++)
            {
                GameObject child = NewPlaceholder(ElementName(baseName, i), node, go.m_Asset);
                foreach (string component in e.Components) GrowNamed(child, component);
                object value = null;
                if (element == typeof(GameObject)) value = child;
                else if (element == typeof(Transform) || element == typeof(RectTransform)) value = child.m_Transform;
                else if (typeof(Component).IsAssignableFrom(element)) value = child.GetComponent(element);
                items.SetValue(value, i);
            }
            if (ft.IsArray)
            {
                field.SetValue(owner, items);
            }
            else
            {
                IList list = (IList)Activator.CreateInstance(ft);
                foreach (object item in items) list.Add(item);
                field.SetValue(owner, list);
            }
        }
    }
}
