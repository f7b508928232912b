// Stands in for UnityEngine's renderers, camera and colliders.
// They hold their values; nothing is drawn or simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] m_Materials = new Material[0];
        [NonSerialized] bool m_OwnsMaterial;
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        /// <summary>
        /// This stub stores sortingLayerID apart from sortingLayerName; in Unity, setting either
        /// one changes the other.
        /// </summary>
        public int sortingLayerID { get; set; }

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set
            {
                if (m_Materials.Length == 0) m_Materials = new Material[1];
                m_Materials[0] = value;
                m_OwnsMaterial = false;
            }
        }

        // Reading material gives the renderer its own copy of the shared one, as in Unity.
        public Material material
        {
            get
            {
                Material shared = sharedMaterial;
                if (shared == null || m_OwnsMaterial) return shared;
                Material instance = new Material(shared);
                instance.name = shared.name + " (Instance)";
                m_Materials[0] = instance;
                m_OwnsMaterial = true;
                return instance;
            }
            set
            {
                sharedMaterial = value;
                m_OwnsMaterial = value != null;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public sealed class MeshFilter : Component
    {
        Mesh m_Mesh;
        [NonSerialized] bool m_OwnsMesh;

        public Mesh mesh
        {
            get
            {
                if (m_Mesh == null)
                {
                    m_Mesh = new Mesh();
                    m_OwnsMesh = true;
                }
                else if (!m_OwnsMesh)
                {
                    Mesh instance = (Mesh)m_Mesh.CloneAsset();
                    instance.name = m_Mesh.name + " Instance";
                    m_Mesh = instance;
                    m_OwnsMesh = true;
                }
                return m_Mesh;
            }
            set
            {
                m_Mesh = value;
                m_OwnsMesh = value != null;
            }
        }
    }

    public sealed class SpriteRenderer : Renderer
    {
        Sprite m_Sprite;
        Color m_Color = Color.white;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public Color color { get { return m_Color; } set { m_Color = value; } }

        internal override void OnPlaceholderCreated()
        {
            if (m_Sprite == null) m_Sprite = Sprite.Blank(gameObject.name);
        }
    }

    // Orthographic cameras over the full 1080 x 1920 screen; world and screen points agree.
    public sealed class Camera : Behaviour
    {
        // The camera tagged MainCamera, else one named "Main Camera", else the first enabled one.
        public static Camera main
        {
            // Unity returns null when no enabled camera is tagged MainCamera; this stub falls back
            // to a name match and then to any enabled camera.
            get
            {
                Camera first = null, named = null;
                foreach (Object o in Engine.FindObjects(typeof(Camera), false))
                {
                    Camera c = (Camera)o;
                    if (!c.enabled) continue;
                    if (c.gameObject.CompareTag("MainCamera")) return c;
                    if (named == null && c.gameObject.name == "Main Camera") named = c;
                    if (first == null) first = c;
                }
                return named != null ? named : first;
            }
        }
        public float orthographicSize { get; set; } = 5f;
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

        public int pixelWidth { get { return (int)(Screen.width * rect.width); } }
        public int pixelHeight { get { return (int)(Screen.height * rect.height); } }
        public Rect pixelRect { get { return new Rect(Screen.width * rect.x, Screen.height * rect.y, pixelWidth, pixelHeight); } }
        /// <summary>
        /// Setting aspect does nothing in this stub, so the value always comes from the pixel size;
        /// in Unity a set aspect overrides it until ResetAspect is called.
        /// </summary>
        public float aspect { get { return pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight; } set { } }

        Vector2 HalfExtent { get { return new Vector2(orthographicSize * aspect, orthographicSize); } }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector2 half = HalfExtent;
            Vector3 local = new Vector3((position.x * 2f - 1f) * half.x, (position.y * 2f - 1f) * half.y, position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector2 half = HalfExtent;
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3((local.x / half.x + 1f) * 0.5f, (local.y / half.y + 1f) * 0.5f, local.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            Rect r = pixelRect;
            return new Vector3((position.x - r.x) / r.width, (position.y - r.y) / r.height, position.z);
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            Rect r = pixelRect;
            return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }

        public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }
    }

    public class Collider2D : Behaviour
    {
    }

    // An outline left empty at creation takes the sprite's rectangle (a blank sprite's when there is none).
    public sealed class PolygonCollider2D : Collider2D
    {
        List<Vector2[]> m_Paths = new List<Vector2[]> { new Vector2[0] };

        internal override void OnCreated()
        {
            if (GetTotalPointCount() > 0) return;
            SpriteRenderer sr = null;
            foreach (Component c in gameObject.m_Components)
            {
                if (c is SpriteRenderer s && !s.m_Destroyed) sr = s;
            }
            Bounds b = sr != null && sr.sprite != null ? sr.sprite.bounds : new Bounds(Vector3.zero, new Vector3(Sprite.BlankSize, Sprite.BlankSize, 0f));
            Vector3 min = b.min, max = b.max;
            m_Paths = new List<Vector2[]> { new[] { new Vector2(min.x, min.y), new Vector2(max.x, min.y), new Vector2(max.x, max.y), new Vector2(min.x, max.y) } };
        }

        public int pathCount
        {
            get { return m_Paths.Count; }
            set
            {
                while (m_Paths.Count < value) m_Paths.Add(new Vector2[0]);
                while (m_Paths.Count > value) m_Paths.RemoveAt(m_Paths.Count - 1);
            }
        }

        public Vector2[] GetPath(int index)
        {
            if (index < 0 || index >= m_Paths.Count) throw new ArgumentOutOfRangeException("index", "Path " + index + " does not exist.");
            return (Vector2[])m_Paths[index].Clone();
        }

        public void SetPath(int index, Vector2[] points)
        {
            if (index < 0) throw new ArgumentOutOfRangeException("index");
            if (index >= m_Paths.Count) pathCount = index + 1;
            m_Paths[index] = points == null ? new Vector2[0] : (Vector2[])points.Clone();
        }

        public int GetTotalPointCount()
        {
            int n = 0;
            foreach (Vector2[] p in m_Paths) n += p.Length;
            return n;
        }
    }

    public class Collider : Component
    {
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
    }
}
