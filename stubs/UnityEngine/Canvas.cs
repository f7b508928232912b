// Stands in for UnityEngine.Canvas, CanvasGroup, RectTransformUtility and the text layout enums.
// A root Canvas covers the 1080 x 1920 screen in pixels (screen space overlay).
namespace UnityEngine
{
    public enum RenderMode
    {
        ScreenSpaceOverlay = 0,
        ScreenSpaceCamera = 1,
        WorldSpace = 2
    }

    public enum TextAnchor
    {
        UpperLeft = 0,
        UpperCenter = 1,
        UpperRight = 2,
        MiddleLeft = 3,
        MiddleCenter = 4,
        MiddleRight = 5,
        LowerLeft = 6,
        LowerCenter = 7,
        LowerRight = 8
    }

    public enum FontStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldAndItalic = 3
    }

    public enum HorizontalWrapMode
    {
        Wrap = 0,
        Overflow = 1
    }

    public enum VerticalWrapMode
    {
        Truncate = 0,
        Overflow = 1
    }

    [System.Serializable]
    public class RectOffset
    {
        public RectOffset() { }

        public RectOffset(int left, int right, int top, int bottom)
        {
            this.left = left;
            this.right = right;
            this.top = top;
            this.bottom = bottom;
        }

        public int left;
        public int right;
        public int top;
        public int bottom;

        public int horizontal { get { return left + right; } }
        public int vertical { get { return top + bottom; } }
    }

    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingLayerID { get; set; }
        public bool overrideSorting { get; set; }
        public float planeDistance { get; set; } = 100f;
        public bool pixelPerfect { get; set; }
        public float scaleFactor { get; set; } = 1f;
        public float referencePixelsPerUnit { get; set; } = 100f;
        public int targetDisplay { get; set; }
        public int renderOrder { get { return 0; } }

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

        public Canvas rootCanvas
        {
            get
            {
                Canvas root = this;
                for (Transform t = transform.parent; t != null; t = t.parent)
                {
                    foreach (Component c in t.gameObject.m_Components)
                    {
                        if (c is Canvas canvas && !c.m_Destroyed) root = canvas;
                    }
                }
                return root;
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

        public static void ForceUpdateCanvases() { }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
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
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 world;
            ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out world);
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint) { return RectangleContainsScreenPoint(rect, screenPoint, null); }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            Vector2 local;
            ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out local);
            Rect r = rect.rect;
            return local.x >= r.xMin && local.x <= r.xMax && local.y >= r.yMin && local.y <= r.yMax;
        }

        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            if (cam == null) return new Vector2(worldPoint.x, worldPoint.y);
            return cam.WorldToScreenPoint(worldPoint);
        }

        public static Vector2 PixelAdjustPoint(Vector2 point, Transform elementTransform, Canvas canvas) { return point; }
    }
}
