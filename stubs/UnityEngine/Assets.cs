// Stands in for UnityEngine's asset types: Texture, Texture2D, Sprite, Shader, Material, Mesh,
// AudioClip, Font, TextAsset and Gradient. They hold values; nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public enum TextureFormat
    {
        Alpha8 = 1,
        ARGB4444 = 2,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5,
        RGB565 = 7,
        BGRA32 = 14,
        RGBAFloat = 20,
        DXT1 = 10,
        DXT5 = 12,
        ETC_RGB4 = 34,
        ETC2_RGBA8 = 47
    }

    public enum FilterMode
    {
        Point = 0,
        Bilinear = 1,
        Trilinear = 2
    }

    public enum TextureWrapMode
    {
        Repeat = 0,
        Clamp = 1,
        Mirror = 2,
        MirrorOnce = 3
    }

    public class Texture : Object
    {
        internal int m_Width;
        internal int m_Height;

        public virtual int width { get { return m_Width; } set { m_Width = value; } }
        public virtual int height { get { return m_Height; } set { m_Height = value; } }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
        public int anisoLevel { get; set; } = 1;
        public float mipMapBias { get; set; }
        public Vector2 texelSize { get { return new Vector2(m_Width == 0 ? 0f : 1f / m_Width, m_Height == 0 ? 0f : 1f / m_Height); } }

        public IntPtr GetNativeTexturePtr() { return IntPtr.Zero; }
    }

    public sealed class Texture2D : Texture
    {
        Color32[] m_Pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height, textureFormat, mipChain, false) { }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
        {
            m_Width = width;
            m_Height = height;
            format = textureFormat;
            mipmapCount = mipChain ? 1 : 1;
        }

        public TextureFormat format { get; private set; }
        public int mipmapCount { get; private set; }
        public bool isReadable { get { return true; } }

        public static Texture2D whiteTexture { get { return Filled(Color.white); } }
        public static Texture2D blackTexture { get { return Filled(Color.black); } }

        static Texture2D Filled(Color c)
        {
            Texture2D t = new Texture2D(4, 4);
            Color32[] pixels = new Color32[16];
            for (int i = 0; i < pixels.Length; i++) pixels[i] = c;
            t.m_Pixels = pixels;
            return t;
        }

        Color32[] Pixels
        {
            get
            {
                if (m_Pixels == null || m_Pixels.Length != m_Width * m_Height) m_Pixels = new Color32[Math.Max(0, m_Width * m_Height)];
                return m_Pixels;
            }
        }

        internal override Object CloneAsset()
        {
            Texture2D clone = (Texture2D)base.CloneAsset();
            if (m_Pixels != null) clone.m_Pixels = (Color32[])m_Pixels.Clone();
            return clone;
        }

        public Color GetPixel(int x, int y)
        {
            if (m_Width == 0 || m_Height == 0) return Color.clear;
            x = Mathf.Clamp(x, 0, m_Width - 1);
            y = Mathf.Clamp(y, 0, m_Height - 1);
            return Pixels[y * m_Width + x];
        }

        public Color GetPixelBilinear(float u, float v)
        {
            return GetPixel(Mathf.FloorToInt(u * m_Width), Mathf.FloorToInt(v * m_Height));
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= m_Width || y >= m_Height) return;
            Pixels[y * m_Width + x] = color;
        }

        public Color[] GetPixels()
        {
            Color32[] p = Pixels;
            Color[] result = new Color[p.Length];
            for (int i = 0; i < p.Length; i++) result[i] = p[i];
            return result;
        }

        public Color32[] GetPixels32() { return (Color32[])Pixels.Clone(); }

        public void SetPixels(Color[] colors)
        {
            Color32[] p = Pixels;
            for (int i = 0; i < p.Length && i < colors.Length; i++) p[i] = colors[i];
        }

        public void SetPixels32(Color32[] colors)
        {
            Color32[] p = Pixels;
            for (int i = 0; i < p.Length && i < colors.Length; i++) p[i] = colors[i];
        }

        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }

        public bool Resize(int width, int height)
        {
            m_Width = width;
            m_Height = height;
            m_Pixels = null;
            return true;
        }

        public void ReadPixels(Rect source, int destX, int destY) { }

        // Takes the size from a PNG's header; the pixels stay blank.
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
            m_Width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
            m_Height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            m_Pixels = null;
            return true;
        }

        // A real PNG (8-bit RGBA) of the texture's size and pixels.
        public byte[] EncodeToPNG()
        {
            Color32[] p = Pixels;
            byte[] raw = new byte[m_Height * (m_Width * 4 + 1)];
            int k = 0;
            for (int y = m_Height - 1; y >= 0; y--)
            {
                raw[k++] = 0;
                for (int x = 0; x < m_Width; x++)
                {
                    Color32 c = p[y * m_Width + x];
                    raw[k++] = c.r;
                    raw[k++] = c.g;
                    raw[k++] = c.b;
                    raw[k++] = c.a;
                }
            }
            MemoryStream compressed = new MemoryStream();
            using (ZLibStream z = new ZLibStream(compressed, CompressionLevel.Optimal, true)) z.Write(raw, 0, raw.Length);
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            byte[] header = new byte[13];
            WriteBigEndian(header, 0, m_Width);
            WriteBigEndian(header, 4, m_Height);
            header[8] = 8;
            header[9] = 6;
            WriteChunk(png, "IHDR", header);
            WriteChunk(png, "IDAT", compressed.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void WriteBigEndian(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        static void WriteChunk(Stream s, string type, byte[] data)
        {
            byte[] length = new byte[4];
            WriteBigEndian(length, 0, data.Length);
            s.Write(length, 0, 4);
            byte[] body = new byte[4 + data.Length];
            for (int i = 0; i < 4; i++) body[i] = (byte)type[i];
            Array.Copy(data, 0, body, 4, data.Length);
            s.Write(body, 0, body.Length);
            byte[] crc = new byte[4];
            WriteBigEndian(crc, 0, (int)Crc32(body));
            s.Write(crc, 0, 4);
        }

        static uint Crc32(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return ~crc;
        }
    }

    public enum SpriteMeshType
    {
        FullRect = 0,
        Tight = 1
    }

    public sealed class Sprite : Object
    {
        // A blank sprite is this many world units square.
        internal const float BlankSize = 4f;
        const float BlankPixelsPerUnit = 100f;

        Texture2D m_Texture;
        Rect m_Rect;
        Vector2 m_Pivot;
        float m_PixelsPerUnit = 100f;
        Vector4 m_Border;

        Sprite() { }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f, 0, SpriteMeshType.Tight, Vector4.zero); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) { return Create(texture, rect, pivot, pixelsPerUnit, 0, SpriteMeshType.Tight, Vector4.zero); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude) { return Create(texture, rect, pivot, pixelsPerUnit, extrude, SpriteMeshType.Tight, Vector4.zero); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType) { return Create(texture, rect, pivot, pixelsPerUnit, extrude, meshType, Vector4.zero); }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType, Vector4 border)
        {
            Sprite s = new Sprite();
            s.m_Texture = texture;
            s.m_Rect = rect;
            s.m_Pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
            s.m_PixelsPerUnit = pixelsPerUnit;
            s.m_Border = border;
            return s;
        }

        internal static Sprite Blank(string name)
        {
            int pixels = (int)(BlankSize * BlankPixelsPerUnit);
            Texture2D texture = new Texture2D(pixels, pixels);
            texture.name = name;
            Sprite s = Create(texture, new Rect(0f, 0f, pixels, pixels), new Vector2(0.5f, 0.5f), BlankPixelsPerUnit);
            s.name = name;
            return s;
        }

        public Texture2D texture { get { return m_Texture; } }
        public Rect rect { get { return m_Rect; } }
        public Rect textureRect { get { return m_Rect; } }
        public Vector2 textureRectOffset { get { return Vector2.zero; } }
        public Vector2 pivot { get { return m_Pivot; } }
        public float pixelsPerUnit { get { return m_PixelsPerUnit; } }
        public Vector4 border { get { return m_Border; } }
        public bool packed { get { return false; } }

        public Bounds bounds
        {
            get
            {
                Vector2 size = m_Rect.size / m_PixelsPerUnit;
                Vector2 center = (m_Rect.size * 0.5f - m_Pivot) / m_PixelsPerUnit;
                return new Bounds(new Vector3(center.x, center.y, 0f), new Vector3(size.x, size.y, 0f));
            }
        }

        public Vector2[] vertices
        {
            get
            {
                Bounds b = bounds;
                return new[] { new Vector2(b.min.x, b.min.y), new Vector2(b.min.x, b.max.y), new Vector2(b.max.x, b.max.y), new Vector2(b.max.x, b.min.y) };
            }
        }

        public ushort[] triangles { get { return new ushort[] { 0, 1, 2, 2, 3, 0 }; } }

        public Vector2[] uv { get { return new[] { new Vector2(0f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f), new Vector2(1f, 0f) }; } }
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
        static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();
        static readonly List<string> s_Names = new List<string>();

        Shader() { }

        internal static void Reset() { s_Shaders.Clear(); }

        public static Shader Find(string name)
        {
            Shader s;
            if (!s_Shaders.TryGetValue(name, out s) || s == null)
            {
                s = new Shader();
                s.name = name;
                s_Shaders[name] = s;
            }
            return s;
        }

        public static int PropertyToID(string name)
        {
            int id;
            if (!s_Ids.TryGetValue(name, out id))
            {
                id = s_Names.Count;
                s_Names.Add(name);
                s_Ids[name] = id;
            }
            return id;
        }

        internal static string NameOf(int id) { return id >= 0 && id < s_Names.Count ? s_Names[id] : id.ToString(); }

        public int renderQueue { get { return 2000; } }
        public bool isSupported { get { return true; } }
    }

    public class Material : Object
    {
        Shader m_Shader;
        Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
        Dictionary<string, Vector4> m_Vectors = new Dictionary<string, Vector4>();
        Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();
        Dictionary<string, Vector2> m_Offsets = new Dictionary<string, Vector2>();
        Dictionary<string, Vector2> m_Scales = new Dictionary<string, Vector2>();
        HashSet<string> m_Keywords = new HashSet<string>();

        public Material(Shader shader)
        {
            m_Shader = shader;
            name = "";
        }

        public Material(Material source)
        {
            name = source.name;
            CopyPropertiesFromMaterial(source);
        }

        internal override Object CloneAsset()
        {
            Material clone = (Material)base.CloneAsset();
            clone.CopyPropertiesFromMaterial(this);
            return clone;
        }

        public void CopyPropertiesFromMaterial(Material mat)
        {
            m_Shader = mat.m_Shader;
            m_Floats = new Dictionary<string, float>(mat.m_Floats);
            m_Colors = new Dictionary<string, Color>(mat.m_Colors);
            m_Vectors = new Dictionary<string, Vector4>(mat.m_Vectors);
            m_Textures = new Dictionary<string, Texture>(mat.m_Textures);
            m_Offsets = new Dictionary<string, Vector2>(mat.m_Offsets);
            m_Scales = new Dictionary<string, Vector2>(mat.m_Scales);
            m_Keywords = new HashSet<string>(mat.m_Keywords);
            renderQueue = mat.renderQueue;
        }

        public Shader shader { get { return m_Shader; } set { m_Shader = value; } }
        public int renderQueue { get; set; } = -1;
        public string[] shaderKeywords { get { return new List<string>(m_Keywords).ToArray(); } set { m_Keywords = new HashSet<string>(value ?? new string[0]); } }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
        public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

        public bool HasProperty(string name)
        {
            return m_Floats.ContainsKey(name) || m_Colors.ContainsKey(name) || m_Vectors.ContainsKey(name) || m_Textures.ContainsKey(name) || name == "_Color" || name == "_MainTex";
        }

        public bool HasProperty(int nameID) { return HasProperty(Shader.NameOf(nameID)); }

        public void SetFloat(string name, float value) { m_Floats[name] = value; }
        public void SetFloat(int nameID, float value) { SetFloat(Shader.NameOf(nameID), value); }
        public float GetFloat(string name) { float v; return m_Floats.TryGetValue(name, out v) ? v : 0f; }
        public float GetFloat(int nameID) { return GetFloat(Shader.NameOf(nameID)); }
        public void SetInt(string name, int value) { m_Floats[name] = value; }
        public void SetInt(int nameID, int value) { SetInt(Shader.NameOf(nameID), value); }
        public int GetInt(string name) { return (int)GetFloat(name); }
        public int GetInt(int nameID) { return GetInt(Shader.NameOf(nameID)); }
        public void SetColor(string name, Color value) { m_Colors[name] = value; }
        public void SetColor(int nameID, Color value) { SetColor(Shader.NameOf(nameID), value); }
        public Color GetColor(string name) { Color v; return m_Colors.TryGetValue(name, out v) ? v : Color.white; }
        public Color GetColor(int nameID) { return GetColor(Shader.NameOf(nameID)); }
        public void SetVector(string name, Vector4 value) { m_Vectors[name] = value; }
        public void SetVector(int nameID, Vector4 value) { SetVector(Shader.NameOf(nameID), value); }
        public Vector4 GetVector(string name) { Vector4 v; return m_Vectors.TryGetValue(name, out v) ? v : Vector4.zero; }
        public Vector4 GetVector(int nameID) { return GetVector(Shader.NameOf(nameID)); }
        public void SetTexture(string name, Texture value) { m_Textures[name] = value; }
        public void SetTexture(int nameID, Texture value) { SetTexture(Shader.NameOf(nameID), value); }
        public Texture GetTexture(string name) { Texture v; return m_Textures.TryGetValue(name, out v) ? v : null; }
        public Texture GetTexture(int nameID) { return GetTexture(Shader.NameOf(nameID)); }
        public void SetTextureOffset(string name, Vector2 value) { m_Offsets[name] = value; }
        public void SetTextureOffset(int nameID, Vector2 value) { SetTextureOffset(Shader.NameOf(nameID), value); }
        public Vector2 GetTextureOffset(string name) { Vector2 v; return m_Offsets.TryGetValue(name, out v) ? v : Vector2.zero; }
        public void SetTextureScale(string name, Vector2 value) { m_Scales[name] = value; }
        public void SetTextureScale(int nameID, Vector2 value) { SetTextureScale(Shader.NameOf(nameID), value); }
        public Vector2 GetTextureScale(string name) { Vector2 v; return m_Scales.TryGetValue(name, out v) ? v : Vector2.one; }
        public void EnableKeyword(string keyword) { m_Keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { m_Keywords.Remove(keyword); }
        public bool IsKeywordEnabled(string keyword) { return m_Keywords.Contains(keyword); }
        public bool SetPass(int pass) { return true; }
    }

    public enum MeshTopology
    {
        Triangles = 0,
        Quads = 2,
        Lines = 3,
        LineStrip = 4,
        Points = 5
    }

    public sealed class Mesh : Object
    {
        Vector3[] m_Vertices = new Vector3[0];
        Vector3[] m_Normals = new Vector3[0];
        Vector4[] m_Tangents = new Vector4[0];
        Vector2[] m_UV = new Vector2[0];
        Vector2[] m_UV2 = new Vector2[0];
        Color[] m_Colors = new Color[0];
        List<int[]> m_SubMeshes = new List<int[]> { new int[0] };
        Bounds m_Bounds;

        public Mesh() { name = ""; }

        internal override Object CloneAsset()
        {
            Mesh clone = (Mesh)base.CloneAsset();
            clone.m_SubMeshes = new List<int[]>();
            foreach (int[] sub in m_SubMeshes) clone.m_SubMeshes.Add((int[])sub.Clone());
            return clone;
        }

        static T[] Copy<T>(T[] a) { return a == null ? new T[0] : (T[])a.Clone(); }

        public Vector3[] vertices
        {
            get { return Copy(m_Vertices); }
            set
            {
                m_Vertices = Copy(value);
                RecalculateBounds();
            }
        }

        public Vector3[] normals { get { return Copy(m_Normals); } set { m_Normals = Copy(value); } }
        public Vector4[] tangents { get { return Copy(m_Tangents); } set { m_Tangents = Copy(value); } }
        public Vector2[] uv { get { return Copy(m_UV); } set { m_UV = Copy(value); } }
        public Vector2[] uv2 { get { return Copy(m_UV2); } set { m_UV2 = Copy(value); } }
        public Color[] colors { get { return Copy(m_Colors); } set { m_Colors = Copy(value); } }

        public Color32[] colors32
        {
            get
            {
                Color32[] result = new Color32[m_Colors.Length];
                for (int i = 0; i < result.Length; i++) result[i] = m_Colors[i];
                return result;
            }
            set
            {
                Color[] result = new Color[value == null ? 0 : value.Length];
                for (int i = 0; i < result.Length; i++) result[i] = value[i];
                m_Colors = result;
            }
        }

        public int[] triangles
        {
            get
            {
                List<int> all = new List<int>();
                foreach (int[] sub in m_SubMeshes) all.AddRange(sub);
                return all.ToArray();
            }
            set
            {
                m_SubMeshes = new List<int[]> { Copy(value) };
            }
        }

        public int vertexCount { get { return m_Vertices.Length; } }

        public int subMeshCount
        {
            get { return m_SubMeshes.Count; }
            set
            {
                while (m_SubMeshes.Count < value) m_SubMeshes.Add(new int[0]);
                while (m_SubMeshes.Count > value && m_SubMeshes.Count > 1) m_SubMeshes.RemoveAt(m_SubMeshes.Count - 1);
            }
        }

        public Bounds bounds { get { return m_Bounds; } set { m_Bounds = value; } }
        public bool isReadable { get { return true; } }

        public void Clear() { Clear(true); }

        public void Clear(bool keepVertexLayout)
        {
            m_Vertices = new Vector3[0];
            m_Normals = new Vector3[0];
            m_Tangents = new Vector4[0];
            m_UV = new Vector2[0];
            m_UV2 = new Vector2[0];
            m_Colors = new Color[0];
            m_SubMeshes = new List<int[]> { new int[0] };
            m_Bounds = new Bounds();
        }

        public void RecalculateBounds()
        {
            if (m_Vertices.Length == 0)
            {
                m_Bounds = new Bounds();
                return;
            }
            Bounds b = new Bounds(m_Vertices[0], Vector3.zero);
            foreach (Vector3 v in m_Vertices) b.Encapsulate(v);
            m_Bounds = b;
        }

        public void RecalculateNormals()
        {
            Vector3[] n = new Vector3[m_Vertices.Length];
            for (int i = 0; i < n.Length; i++) n[i] = Vector3.back;
            m_Normals = n;
        }

        public void RecalculateTangents() { m_Tangents = new Vector4[m_Vertices.Length]; }
        public void MarkDynamic() { }
        public void Optimize() { }
        public void UploadMeshData(bool markNoLongerReadable) { }

        public void SetVertices(List<Vector3> inVertices) { vertices = inVertices.ToArray(); }
        public void GetVertices(List<Vector3> vertices) { vertices.Clear(); vertices.AddRange(m_Vertices); }
        public void SetNormals(List<Vector3> inNormals) { m_Normals = inNormals.ToArray(); }
        public void SetColors(List<Color> inColors) { m_Colors = inColors.ToArray(); }

        public void SetUVs(int channel, List<Vector2> uvs)
        {
            if (channel == 0) m_UV = uvs.ToArray();
            else if (channel == 1) m_UV2 = uvs.ToArray();
        }

        public void GetUVs(int channel, List<Vector2> uvs)
        {
            uvs.Clear();
            uvs.AddRange(channel == 0 ? m_UV : channel == 1 ? m_UV2 : new Vector2[0]);
        }

        public void SetTriangles(int[] triangles, int submesh)
        {
            subMeshCount = Math.Max(subMeshCount, submesh + 1);
            m_SubMeshes[submesh] = Copy(triangles);
        }

        public void SetTriangles(int[] triangles, int submesh, bool calculateBounds) { SetTriangles(triangles, submesh); }
        public void SetTriangles(List<int> triangles, int submesh) { SetTriangles(triangles.ToArray(), submesh); }
        public void SetTriangles(List<int> triangles, int submesh, bool calculateBounds) { SetTriangles(triangles.ToArray(), submesh); }
        public int[] GetTriangles(int submesh) { return Copy(m_SubMeshes[submesh]); }
        public void SetIndices(int[] indices, MeshTopology topology, int submesh) { SetTriangles(indices, submesh); }
        public int[] GetIndices(int submesh) { return GetTriangles(submesh); }
    }

    public sealed class AudioClip : Object
    {
        AudioClip() { }

        internal static AudioClip Blank(string name)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            return clip;
        }

        public float length { get { return 1f; } }
        public int samples { get { return 44100; } }
        public int frequency { get { return 44100; } }
        public int channels { get { return 1; } }
        public bool LoadAudioData() { return true; }
    }

    public sealed class Font : Object
    {
        public Font() { name = ""; }
        public Font(string name) { this.name = name; }

        public bool dynamic { get { return true; } }
        public int fontSize { get { return 14; } }
        public Material material { get; set; }

        public static Font CreateDynamicFontFromOSFont(string fontname, int size) { return new Font(fontname); }
    }

    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;

        public TextAsset() : this("") { }

        public TextAsset(string text)
        {
            m_Bytes = System.Text.Encoding.UTF8.GetBytes(text ?? "");
        }

        internal TextAsset(byte[] bytes) { m_Bytes = bytes; }

        public string text { get { return System.Text.Encoding.UTF8.GetString(m_Bytes); } }
        public byte[] bytes { get { return (byte[])m_Bytes.Clone(); } }
        public long dataSize { get { return m_Bytes.Length; } }

        public override string ToString() { return text; }
    }

    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color col, float time) { color = col; this.time = time; }
    }

    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;

        public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
    }

    [Serializable]
    public class Gradient
    {
        public GradientColorKey[] colorKeys = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
        public GradientAlphaKey[] alphaKeys = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            this.colorKeys = colorKeys;
            this.alphaKeys = alphaKeys;
        }

        public Color Evaluate(float time)
        {
            Color c = Color.white;
            if (colorKeys.Length > 0)
            {
                c = colorKeys[colorKeys.Length - 1].color;
                if (time <= colorKeys[0].time) c = colorKeys[0].color;
                for (int i = 0; i < colorKeys.Length - 1; i++)
                {
                    GradientColorKey a = colorKeys[i], b = colorKeys[i + 1];
                    if (time >= a.time && time <= b.time)
                    {
                        c = Color.Lerp(a.color, b.color, b.time == a.time ? 0f : (time - a.time) / (b.time - a.time));
                        break;
                    }
                }
            }
            float alpha = 1f;
            if (alphaKeys.Length > 0)
            {
                alpha = alphaKeys[alphaKeys.Length - 1].alpha;
                if (time <= alphaKeys[0].time) alpha = alphaKeys[0].alpha;
                for (int i = 0; i < alphaKeys.Length - 1; i++)
                {
                    GradientAlphaKey a = alphaKeys[i], b = alphaKeys[i + 1];
                    if (time >= a.time && time <= b.time)
                    {
                        alpha = Mathf.Lerp(a.alpha, b.alpha, b.time == a.time ? 0f : (time - a.time) / (b.time - a.time));
                        break;
                    }
                }
            }
            c.a = alpha;
            return c;
        }
    }
}
