// Stands in for UnityEngine.EventSystems: the EventSystem (nothing is ever selected).
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void OnEnable() { }
        protected virtual void OnDisable() { }
    }

    public class EventSystem : UIBehaviour
    {
        static readonly List<EventSystem> s_Systems = new List<EventSystem>();
        static EventSystem s_Fallback;

        GameObject m_Selected;

        internal static void Reset()
        {
            s_Systems.Clear();
            s_Fallback = null;
        }

        // The enabled EventSystem, or a built-in one outside the scene when the scene has none.
        public static EventSystem current
        {
            get
            {
                if (s_Systems.Count > 0) return s_Systems[s_Systems.Count - 1];
                if (s_Fallback == null)
                {
                    GameObject go = new GameObject("EventSystem", false, true, null);
                    s_Fallback = go.AddComponent<EventSystem>();
                }
                return s_Fallback;
            }
            // Assigning current is ignored in this stub, whereas in Unity the assigned EventSystem
            // becomes the current one.
            set { }
        }

        public GameObject currentSelectedGameObject { get { return m_Selected; } }

        protected override void OnEnable() { s_Systems.Add(this); }

        protected override void OnDisable() { Engine.RemoveRef(s_Systems, this); }
    }
}
