// Stands in for UnityEngine's asset types: Texture, Texture2D, Sprite, Shader, Material and
// Mesh. They hold values; nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public enum TextureFormat
    {
        RGBA32 = 4,
    }

    public class Texture : Object
    {
        internal int m_Width;
        internal int m_Height;
    }

    public sealed class Texture2D : Texture
    {
        Color32[] m_Pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height, textureFormat, mipChain, false) { }

        /// <summary>
        /// Only the size is kept in this stub; textureFormat, mipChain and linear are ignored,
        /// whereas Unity stores pixels in the given format, builds mip levels when mipChain is true
        /// and picks the color space from linear.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
        {
            m_Width = width;
            m_Height = height;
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

        Sprite() { }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) { return Create(texture, rect, pivot, pixelsPerUnit, 0, SpriteMeshType.Tight, Vector4.zero); }

        /// <summary>
        /// Only the texture, rect, pivot and pixelsPerUnit are kept in this stub; extrude, meshType
        /// and border are ignored, whereas Unity uses them to build the sprite's mesh and its
        /// nine-slice border.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType, Vector4 border)
        {
            Sprite s = new Sprite();
            s.m_Texture = texture;
            s.m_Rect = rect;
            s.m_Pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
            s.m_PixelsPerUnit = pixelsPerUnit;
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
        public float pixelsPerUnit { get { return m_PixelsPerUnit; } }

        public Bounds bounds
        {
            get
            {
                Vector2 size = m_Rect.size / m_PixelsPerUnit;
                Vector2 center = (m_Rect.size * 0.5f - m_Pivot) / m_PixelsPerUnit;
                return new Bounds(new Vector3(center.x, center.y, 0f), new Vector3(size.x, size.y, 0f));
            }
        }
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

        Shader() { }

        internal static void Reset() { s_Shaders.Clear(); }

        /// <summary>
        /// Any name gives a shader in this stub, made on the first call and reused after; Unity's
        /// Shader.Find returns null when no shader of that name is available.
        /// </summary>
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
        public int renderQueue { get; set; } = -1;

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }

        public void SetFloat(string name, float value) { m_Floats[name] = value; }
        public void SetColor(string name, Color value) { m_Colors[name] = value; }
        public Color GetColor(string name) { Color v; return m_Colors.TryGetValue(name, out v) ? v : Color.white; }
        public void SetTexture(string name, Texture value) { m_Textures[name] = value; }
        public Texture GetTexture(string name) { Texture v; return m_Textures.TryGetValue(name, out v) ? v : null; }
        public void SetTextureOffset(string name, Vector2 value) { m_Offsets[name] = value; }
        public Vector2 GetTextureOffset(string name) { Vector2 v; return m_Offsets.TryGetValue(name, out v) ? v : Vector2.zero; }
    }

    public sealed class Mesh : Object
    {
        Vector3[] m_Vertices = new Vector3[0];
        Vector2[] m_UV = new Vector2[0];
        List<int[]> m_SubMeshes = new List<int[]> { new int[0] };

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
            }
        }
        /// <summary>
        /// This stub stores a uv array of any length; Unity rejects one whose length differs from
        /// the vertex count and logs an error.
        /// </summary>
        public Vector2[] uv { get { return Copy(m_UV); } set { m_UV = Copy(value); } }

        public int[] triangles
        {
            get
            {
                List<int> all = new List<int>();
                foreach (int[] sub in m_SubMeshes) all.AddRange(sub);
                return all.ToArray();
            }
            // This stub stores the indices without checks; Unity refuses an array whose length is
            // not a multiple of three or whose indices point past the vertices, and logs an error.
            set
            {
                m_SubMeshes = new List<int[]> { Copy(value) };
            }
        }
    }
}
