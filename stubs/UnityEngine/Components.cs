// Stands in for UnityEngine's renderers, camera, colliders, rigidbody and audio components.
// They hold their values; nothing is drawn, simulated or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        int m_Mask;

        public int value { get { return m_Mask; } set { m_Mask = value; } }

        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int intVal) { LayerMask m = new LayerMask(); m.m_Mask = intVal; return m; }

        public static int NameToLayer(string layerName) { return layerName == "Default" ? 0 : layerName == "UI" ? 5 : -1; }
        public static string LayerToName(int layer) { return layer == 0 ? "Default" : layer == 5 ? "UI" : ""; }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames)
            {
                int layer = NameToLayer(n);
                if (layer >= 0) mask |= 1 << layer;
            }
            return mask;
        }
    }

    public struct Ray
    {
        Vector3 m_Origin;
        Vector3 m_Direction;

        public Ray(Vector3 origin, Vector3 direction) { m_Origin = origin; m_Direction = direction.normalized; }

        public Vector3 origin { get { return m_Origin; } set { m_Origin = value; } }
        public Vector3 direction { get { return m_Direction; } set { m_Direction = value.normalized; } }

        public Vector3 GetPoint(float distance) { return m_Origin + m_Direction * distance; }
    }

    public class Renderer : Component
    {
        bool m_Enabled = true;
        Material[] m_Materials = new Material[0];
        [NonSerialized] bool m_OwnsMaterial;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public bool isVisible { get { return m_Enabled && gameObject.activeInHierarchy; } }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingLayerID { get; set; }
        public bool receiveShadows { get; set; }
        public Matrix4x4 localToWorldMatrix { get { return transform.localToWorldMatrix; } }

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

        public Material[] sharedMaterials { get { return (Material[])m_Materials.Clone(); } set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); m_OwnsMaterial = false; } }
        public Material[] materials { get { Material m = material; return (Material[])m_Materials.Clone(); } set { sharedMaterials = value; } }

        public virtual Bounds bounds
        {
            get
            {
                MeshFilter mf = gameObject.GetComponent<MeshFilter>();
                Bounds local = mf != null && mf.sharedMesh != null ? mf.sharedMesh.bounds : new Bounds();
                return WorldBounds(transform, local);
            }
        }

        internal static Bounds WorldBounds(Transform t, Bounds local)
        {
            Vector3 min = local.min, max = local.max;
            Bounds b = new Bounds(t.TransformPoint(min), Vector3.zero);
            b.Encapsulate(t.TransformPoint(new Vector3(min.x, max.y, min.z)));
            b.Encapsulate(t.TransformPoint(new Vector3(max.x, min.y, min.z)));
            b.Encapsulate(t.TransformPoint(new Vector3(max.x, max.y, max.z)));
            b.Encapsulate(t.TransformPoint(new Vector3(min.x, min.y, max.z)));
            b.Encapsulate(t.TransformPoint(new Vector3(max.x, max.y, min.z)));
            return b;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public sealed class MeshFilter : Component
    {
        Mesh m_Mesh;
        [NonSerialized] bool m_OwnsMesh;

        public Mesh sharedMesh
        {
            get { return m_Mesh; }
            set { m_Mesh = value; m_OwnsMesh = false; }
        }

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

    public enum SpriteDrawMode
    {
        Simple = 0,
        Sliced = 1,
        Tiled = 2
    }

    public sealed class SpriteRenderer : Renderer
    {
        Sprite m_Sprite;
        Color m_Color = Color.white;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public Color color { get { return m_Color; } set { m_Color = value; } }
        public bool flipX { get; set; }
        public bool flipY { get; set; }
        public SpriteDrawMode drawMode { get; set; }
        public Vector2 size { get; set; }

        internal override void OnPlaceholderCreated()
        {
            if (m_Sprite == null) m_Sprite = Sprite.Blank(gameObject.name);
        }

        public override Bounds bounds
        {
            get { return m_Sprite == null ? new Bounds(transform.position, Vector3.zero) : WorldBounds(transform, m_Sprite.bounds); }
        }
    }

    public enum LineTextureMode
    {
        Stretch = 0,
        Tile = 1
    }

    public sealed class LineRenderer : Renderer
    {
        Vector3[] m_Positions = new Vector3[2];

        public int positionCount
        {
            get { return m_Positions.Length; }
            set { Array.Resize(ref m_Positions, Math.Max(0, value)); }
        }

        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public float widthMultiplier { get; set; } = 1f;
        public AnimationCurve widthCurve { get; set; } = new AnimationCurve();
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public Gradient colorGradient { get; set; } = new Gradient();
        public bool useWorldSpace { get; set; } = true;
        public bool loop { get; set; }
        public int numCapVertices { get; set; }
        public int numCornerVertices { get; set; }
        public LineTextureMode textureMode { get; set; }

        public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
        public Vector3 GetPosition(int index) { return m_Positions[index]; }

        public void SetPositions(Vector3[] positions)
        {
            for (int i = 0; i < positions.Length && i < m_Positions.Length; i++) m_Positions[i] = positions[i];
        }

        public int GetPositions(Vector3[] positions)
        {
            int n = Math.Min(positions.Length, m_Positions.Length);
            Array.Copy(m_Positions, positions, n);
            return n;
        }

        public void SetWidth(float start, float end)
        {
            startWidth = start;
            endWidth = end;
        }

        public void SetColors(Color start, Color end)
        {
            startColor = start;
            endColor = end;
        }

        public void SetVertexCount(int count) { positionCount = count; }
    }

    public enum CameraClearFlags
    {
        Skybox = 1,
        Color = 2,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4
    }

    // Orthographic cameras over the full 1080 x 1920 screen; world and screen points agree.
    public sealed class Camera : Behaviour
    {
        // The camera tagged MainCamera, else one named "Main Camera", else the first enabled one.
        public static Camera main
        {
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

        public static Camera current { get { return main; } }

        public static Camera[] allCameras
        {
            get
            {
                List<Camera> result = new List<Camera>();
                foreach (Object o in Engine.FindObjects(typeof(Camera), false))
                {
                    if (((Camera)o).enabled) result.Add((Camera)o);
                }
                return result.ToArray();
            }
        }

        public static int allCamerasCount { get { return allCameras.Length; } }

        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; }
        public Color backgroundColor { get; set; } = Color.black;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.SolidColor;
        public int cullingMask { get; set; } = -1;
        public int eventMask { get; set; } = -1;
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public Texture targetTexture { get; set; }
        public bool allowHDR { get; set; }
        public bool allowMSAA { get; set; }

        public int pixelWidth { get { return (int)(Screen.width * rect.width); } }
        public int pixelHeight { get { return (int)(Screen.height * rect.height); } }
        public Rect pixelRect { get { return new Rect(Screen.width * rect.x, Screen.height * rect.y, pixelWidth, pixelHeight); } }
        public float aspect { get { return pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight; } set { } }

        public Matrix4x4 worldToCameraMatrix { get { return transform.worldToLocalMatrix; } }
        public Matrix4x4 cameraToWorldMatrix { get { return transform.localToWorldMatrix; } }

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

        public Ray ScreenPointToRay(Vector3 pos)
        {
            Vector3 origin = ScreenToWorldPoint(new Vector3(pos.x, pos.y, nearClipPlane));
            return new Ray(origin, transform.forward);
        }

        public Ray ViewportPointToRay(Vector3 pos) { return ScreenPointToRay(ViewportToScreenPoint(pos)); }

        public void Render() { }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public bool usedByEffector { get; set; }
        public Vector2 offset { get; set; }
        public float density { get; set; } = 1f;
        public Rigidbody2D attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody2D>(); } }

        // The outline in the object's space; subclasses give theirs.
        internal virtual List<Vector2[]> LocalPaths() { return new List<Vector2[]>(); }

        public Bounds bounds
        {
            get
            {
                List<Vector2[]> paths = LocalPaths();
                bool any = false;
                Bounds b = new Bounds(transform.position, Vector3.zero);
                foreach (Vector2[] path in paths)
                {
                    foreach (Vector2 p in path)
                    {
                        Vector3 w = transform.TransformPoint(p + offset);
                        if (!any)
                        {
                            b = new Bounds(w, Vector3.zero);
                            any = true;
                        }
                        else
                        {
                            b.Encapsulate(w);
                        }
                    }
                }
                return b;
            }
        }

        public bool OverlapPoint(Vector2 point)
        {
            Vector2 local = (Vector2)transform.InverseTransformPoint(point) - offset;
            List<Vector2[]> paths = LocalPaths();
            int crossings = 0;
            foreach (Vector2[] path in paths)
            {
                for (int i = 0, j = path.Length - 1; i < path.Length; j = i++)
                {
                    if ((path[i].y > local.y) != (path[j].y > local.y) && local.x < (path[j].x - path[i].x) * (local.y - path[i].y) / (path[j].y - path[i].y) + path[i].x) crossings++;
                }
            }
            return (crossings & 1) == 1;
        }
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

        internal override List<Vector2[]> LocalPaths() { return m_Paths; }

        public int pathCount
        {
            get { return m_Paths.Count; }
            set
            {
                while (m_Paths.Count < value) m_Paths.Add(new Vector2[0]);
                while (m_Paths.Count > value) m_Paths.RemoveAt(m_Paths.Count - 1);
            }
        }

        public Vector2[] points
        {
            get { return m_Paths.Count > 0 ? (Vector2[])m_Paths[0].Clone() : new Vector2[0]; }
            set
            {
                m_Paths = new List<Vector2[]> { value == null ? new Vector2[0] : (Vector2[])value.Clone() };
            }
        }

        public Vector2[] GetPath(int index)
        {
            if (index < 0 || index >= m_Paths.Count) throw new ArgumentOutOfRangeException("index", "Path " + index + " does not exist.");
            return (Vector2[])m_Paths[index].Clone();
        }

        public int GetPath(int index, List<Vector2> points)
        {
            points.Clear();
            points.AddRange(GetPath(index));
            return points.Count;
        }

        public void SetPath(int index, Vector2[] points)
        {
            if (index < 0) throw new ArgumentOutOfRangeException("index");
            if (index >= m_Paths.Count) pathCount = index + 1;
            m_Paths[index] = points == null ? new Vector2[0] : (Vector2[])points.Clone();
        }

        public void SetPath(int index, List<Vector2> points) { SetPath(index, points.ToArray()); }

        public int GetTotalPointCount()
        {
            int n = 0;
            foreach (Vector2[] p in m_Paths) n += p.Length;
            return n;
        }

        public void CreatePrimitive(int sides) { CreatePrimitive(sides, Vector2.one, Vector2.zero); }

        public void CreatePrimitive(int sides, Vector2 scale) { CreatePrimitive(sides, scale, Vector2.zero); }

        public void CreatePrimitive(int sides, Vector2 scale, Vector2 offset)
        {
            Vector2[] path = new Vector2[sides];
            for (int i = 0; i < sides; i++)
            {
                float a = Mathf.PI * 2f * i / sides + Mathf.PI / 2f;
                path[i] = new Vector2(Mathf.Cos(a) * scale.x * 0.5f, Mathf.Sin(a) * scale.y * 0.5f) + offset;
            }
            m_Paths = new List<Vector2[]> { path };
        }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        public float edgeRadius { get; set; }
        public bool autoTiling { get; set; }

        internal override List<Vector2[]> LocalPaths()
        {
            Vector2 h = size * 0.5f;
            return new List<Vector2[]> { new[] { new Vector2(-h.x, -h.y), new Vector2(h.x, -h.y), new Vector2(h.x, h.y), new Vector2(-h.x, h.y) } };
        }
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        internal override List<Vector2[]> LocalPaths()
        {
            Vector2[] path = new Vector2[32];
            for (int i = 0; i < path.Length; i++)
            {
                float a = Mathf.PI * 2f * i / path.Length;
                path[i] = new Vector2(Mathf.Cos(a), Mathf.Sin(a)) * radius;
            }
            return new List<Vector2[]> { path };
        }
    }

    public sealed class EdgeCollider2D : Collider2D
    {
        Vector2[] m_Points = { new Vector2(-0.5f, 0f), new Vector2(0.5f, 0f) };

        public Vector2[] points { get { return (Vector2[])m_Points.Clone(); } set { m_Points = value == null ? new Vector2[0] : (Vector2[])value.Clone(); } }
        public int pointCount { get { return m_Points.Length; } }
        public int edgeCount { get { return Math.Max(0, m_Points.Length - 1); } }
        public float edgeRadius { get; set; }

        internal override List<Vector2[]> LocalPaths() { return new List<Vector2[]> { m_Points }; }
    }

    public enum RigidbodyType2D
    {
        Dynamic = 0,
        Kinematic = 1,
        Static = 2
    }

    public enum ForceMode2D
    {
        Force = 0,
        Impulse = 1
    }

    public sealed class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; }
        public float gravityScale { get; set; } = 1f;
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public bool isKinematic { get; set; }
        public bool freezeRotation { get; set; }
        public bool simulated { get; set; } = true;
        public RigidbodyType2D bodyType { get; set; }
        public Vector2 position { get { return transform.position; } set { transform.position = value; } }
        public float rotation { get { return transform.eulerAngles.z; } set { transform.eulerAngles = new Vector3(0f, 0f, value); } }

        public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }
        public void AddForce(Vector2 force, ForceMode2D mode) { velocity += mode == ForceMode2D.Impulse ? force / mass : force * Time.fixedDeltaTime / mass; }
        public void AddForceAtPosition(Vector2 force, Vector2 position) { AddForce(force); }
        public void AddForceAtPosition(Vector2 force, Vector2 position, ForceMode2D mode) { AddForce(force, mode); }
        public void AddTorque(float torque) { angularVelocity += torque; }
        public void AddTorque(float torque, ForceMode2D mode) { angularVelocity += torque; }
        public void MovePosition(Vector2 position) { this.position = position; }
        public void MoveRotation(float angle) { rotation = angle; }
        public void Sleep() { }
        public void WakeUp() { }
    }

    public class Collider : Component
    {
        bool m_Enabled = true;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public bool isTrigger { get; set; }

        internal virtual Bounds LocalBounds { get { return new Bounds(); } }

        public Bounds bounds { get { return Renderer.WorldBounds(transform, LocalBounds); } }
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        internal override Bounds LocalBounds { get { return new Bounds(center, size); } }
    }

    public sealed class AudioSource : Behaviour
    {
        [NonSerialized] bool m_Playing;
        [NonSerialized] double m_StartedAt;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float spatialBlend { get; set; }
        public int priority { get; set; } = 128;
        public bool ignoreListenerPause { get; set; }

        public bool isPlaying
        {
            get
            {
                if (!m_Playing) return false;
                if (loop) return true;
                float length = clip == null ? 0f : clip.length;
                return Time.s_UnscaledTime - m_StartedAt < length;
            }
        }

        public float time
        {
            get { return m_Playing ? (float)(Time.s_UnscaledTime - m_StartedAt) : 0f; }
            set { m_StartedAt = Time.s_UnscaledTime - value; }
        }

        public void Play()
        {
            m_Playing = true;
            m_StartedAt = Time.s_UnscaledTime;
        }

        public void Play(ulong delay) { Play(); }
        public void PlayDelayed(float delay) { Play(); }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public void Stop() { m_Playing = false; }
        public void Pause() { m_Playing = false; }
        public void UnPause() { m_Playing = true; }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
}
