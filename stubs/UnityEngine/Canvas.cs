// Stands in for UnityEngine.Canvas, CanvasGroup and RectTransformUtility.
// A root Canvas covers the 1080 x 1920 screen in pixels (screen space overlay).
namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
        public int sortingOrder { get; set; }
        public bool overrideSorting { get; set; }

        public bool isRootCanvas
        {
            get
            {
                for (Transform t = transform.parent; t != null; t = t.parent)
                {
                    foreach (Component c in t.gameObject.m_Components)
                    {
                        if (c is Canvas && !c.m_Destroyed) return false;
                    }
                }
                return true;
            }
        }

        internal override void OnCreated()
        {
            RectTransform rt = gameObject.AddComponent<RectTransform>();
            if (!isRootCanvas) return;
            rt.m_AnchorMin = Vector2.zero;
            rt.m_AnchorMax = Vector2.zero;
            rt.m_Pivot = new Vector2(0.5f, 0.5f);
            rt.m_SizeDelta = new Vector2(Screen.width, Screen.height);
            rt.m_LocalRotation = Quaternion.identity;
            rt.m_LocalScale = Vector3.one;
            rt.position = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f);
        }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            // The rectangle's rotation is ignored: the point just keeps its z, where Unity
            // intersects the screen ray with the rectangle's plane.
            float z = rect == null ? 0f : rect.position.z;
            if (cam == null)
            {
                worldPoint = new Vector3(screenPoint.x, screenPoint.y, z);
            }
            else
            {
                Vector3 w = cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, 0f));
                worldPoint = new Vector3(w.x, w.y, z);
            }
            // Always true in this stub; Unity returns false when the screen ray misses the
            // rectangle's plane.
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 world;
            ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out world);
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }
    }
}
