// Stand-in for Unity's asset types: Texture, Texture2D, Sprite, Font, AudioClip. Art is missing here, so they are blank placeholders that keep their values.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class Texture : Object
    {
        protected int m_Width;
        protected int m_Height;

        public virtual int width { get { return m_Width; } set { m_Width = value; } }
        public virtual int height { get { return m_Height; } set { m_Height = value; } }
    }

    /// <summary>Holds its pixels. LoadImage reads the size of a PNG (pixels stay blank);
    /// EncodeToPNG writes a real, uncompressed PNG of the pixels.</summary>
    public class Texture2D : Texture
    {
        Color[] pixels;

        public Texture2D(int width, int height)
        {
            Resize(width, height);
        }

        void Resize(int w, int h)
        {
            m_Width = Math.Max(w, 0);
            m_Height = Math.Max(h, 0);
            pixels = new Color[m_Width * m_Height];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= m_Width || y >= m_Height) return;
            pixels[y * m_Width + x] = color;
        }

        public void Apply() { }

        /// <summary>Nothing is drawn here, so there are no screen pixels to read: the texture keeps its own.</summary>
        public void ReadPixels(Rect source, int destX, int destY) { }

        /// <summary>Takes the width and height from PNG bytes; other bytes give a 2x2 texture, as a
        /// failed decode does in Unity. Returns true when the bytes were a PNG.</summary>
        public bool LoadImage(byte[] data)
        {
            if (data != null && data.Length >= 24 && data[0] == 0x89 && data[1] == (byte)'P' && data[2] == (byte)'N' && data[3] == (byte)'G')
            {
                Resize(ReadInt(data, 16), ReadInt(data, 20));
                return true;
            }
            Resize(2, 2);
            return data != null && data.Length > 0;
        }

        static int ReadInt(byte[] b, int i) { return (b[i] << 24) | (b[i + 1] << 16) | (b[i + 2] << 8) | b[i + 3]; }

        public byte[] EncodeToPNG()
        {
            MemoryStream raw = new MemoryStream();
            for (int y = m_Height - 1; y >= 0; y--) // PNG rows go top-down; Unity's y goes up.
            {
                raw.WriteByte(0);
                for (int x = 0; x < m_Width; x++)
                {
                    Color c = pixels[y * m_Width + x];
                    foreach (float v in new[] { c.r, c.g, c.b, c.a }) raw.WriteByte((byte)Math.Round(Mathf.Clamp01(v) * 255f));
                }
            }
            MemoryStream z = new MemoryStream();
            using (ZLibStream zs = new ZLibStream(z, CompressionLevel.Fastest, true)) raw.WriteTo(zs);

            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
            byte[] ihdr = new byte[13];
            WriteInt(ihdr, 0, m_Width); WriteInt(ihdr, 4, m_Height);
            ihdr[8] = 8; ihdr[9] = 6; // 8 bits, RGBA
            Chunk(png, "IHDR", ihdr);
            Chunk(png, "IDAT", z.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void WriteInt(byte[] b, int i, int v) { b[i] = (byte)(v >> 24); b[i + 1] = (byte)(v >> 16); b[i + 2] = (byte)(v >> 8); b[i + 3] = (byte)v; }

        static void Chunk(Stream s, string type, byte[] data)
        {
            byte[] head = new byte[8];
            WriteInt(head, 0, data.Length);
            for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
            s.Write(head, 0, 8);
            s.Write(data, 0, data.Length);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < 8; i++) crc = Crc(crc, head[i]);
            foreach (byte bt in data) crc = Crc(crc, bt);
            crc ^= 0xFFFFFFFF;
            byte[] tail = new byte[4];
            WriteInt(tail, 0, (int)crc);
            s.Write(tail, 0, 4);
        }

        static uint Crc(uint crc, byte b)
        {
            crc ^= b;
            for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            return crc;
        }
    }

    public sealed class Sprite : Object
    {
        Texture2D m_Texture;
        Rect m_Rect;
        Vector2 m_Pivot;
        float m_PixelsPerUnit = 100f;

        /// <summary>A blank sprite: what Resources.Load and the reference filler hand out for missing art.</summary>
        public Sprite()
        {
            m_Texture = new Texture2D(1, 1);
            m_Rect = new Rect(0f, 0f, 1f, 1f);
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return Create(texture, rect, pivot, 100f);
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            if (texture == null) throw new ArgumentNullException("texture");
            Sprite s = new Sprite();
            s.m_Texture = texture;
            s.m_Rect = rect;
            s.m_Pivot = new Vector2(rect.width * pivot.x, rect.height * pivot.y);
            s.m_PixelsPerUnit = pixelsPerUnit;
            s.name = texture.name;
            return s;
        }

        public Texture2D texture { get { return m_Texture; } }
    }

    public class Font : Object
    {
        public Font() { }
    }

    public sealed class AudioClip : Object
    {
    }
}
