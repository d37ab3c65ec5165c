// Stand-in for Unity's textures (Texture, Texture2D, RenderTexture), Sprite, TextAsset and ScreenCapture: pixels are kept in memory; the screen is blank (opaque black); JPG/PNG are real image bytes.
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine
{
    public enum TextureFormat
    {
        ARGB32 = 5,
        RGB24 = 3,
        RGBA32 = 4
    }

    public enum TextureWrapMode
    {
        Repeat,
        Clamp,
        Mirror,
        MirrorOnce
    }

    public enum FilterMode
    {
        Point,
        Bilinear,
        Trilinear
    }

    public class Texture : Object
    {
        internal int m_Width;
        internal int m_Height;

        public TextureWrapMode wrapMode;
        public FilterMode filterMode = FilterMode.Bilinear;

        public virtual int width
        {
            get { return m_Width; }
        }

        public virtual int height
        {
            get { return m_Height; }
        }
    }

    public class Texture2D : Texture
    {
        Color32[] m_Pixels;

        public TextureFormat format { get; private set; }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        /// <summary>
        /// This stub ignores mipChain and keeps one level of pixels, whereas Unity builds mipmap
        /// levels when it is true.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            m_Width = Mathf.Max(0, width);
            m_Height = Mathf.Max(0, height);
            format = textureFormat;
            m_Pixels = new Color32[m_Width * m_Height];
        }

        public Color GetPixel(int x, int y)
        {
            if (m_Pixels.Length == 0)
            {
                return new Color(0f, 0f, 0f, 0f);
            }
            return m_Pixels[Wrap(y, m_Height) * m_Width + Wrap(x, m_Width)];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < m_Width && y < m_Height)
            {
                m_Pixels[y * m_Width + x] = color;
            }
        }

        /// <summary>
        /// All pixels, row by row from the bottom.
        /// </summary>
        public Color[] GetPixels()
        {
            Color[] colors = new Color[m_Pixels.Length];
            for (int i = 0; i < colors.Length; i++)
            {
                colors[i] = m_Pixels[i];
            }
            return colors;
        }

        public void SetPixels(Color[] colors)
        {
            if (colors.Length != m_Pixels.Length)
            {
                throw new System.ArgumentException("Array size must be at least width*height");
            }
            for (int i = 0; i < colors.Length; i++)
            {
                m_Pixels[i] = colors[i];
            }
        }

        /// <summary>
        /// Copies a block of the screen here: the screen is blank, so the block becomes opaque black.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true)
        {
            Color32 black = new Color32(0, 0, 0, 255);
            int w = (int)source.width, h = (int)source.height;
            for (int y = Mathf.Max(0, destY); y < Mathf.Min(m_Height, destY + h); y++)
            {
                for (int x = Mathf.Max(0, destX); x < Mathf.Min(m_Width, destX + w); x++)
                {
                    m_Pixels[y * m_Width + x] = black;
                }
            }
        }

        /// <summary>
        /// Empty in this stub, so the pixels stay readable. Unity uploads the changed pixels to the
        /// GPU here and, with makeNoLongerReadable, drops the CPU copy.
        /// </summary>
        public void Apply(bool updateMipmaps = true, bool makeNoLongerReadable = false)
        {
        }

        public byte[] EncodeToPNG()
        {
            ColorComponents components = format == TextureFormat.RGB24 ? ColorComponents.RedGreenBlue : ColorComponents.RedGreenBlueAlpha;
            using (MemoryStream stream = new MemoryStream())
            {
                new ImageWriter().WritePng(TopDownBytes(components), m_Width, m_Height, components, stream);
                return stream.ToArray();
            }
        }

        public byte[] EncodeToJPG(int quality = 75)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new ImageWriter().WriteJpg(TopDownBytes(ColorComponents.RedGreenBlue), m_Width, m_Height, ColorComponents.RedGreenBlue, stream, Mathf.Clamp(quality, 1, 100));
                return stream.ToArray();
            }
        }

        // Image files run from the top row; textures from the bottom.
        byte[] TopDownBytes(ColorComponents components)
        {
            int channels = components == ColorComponents.RedGreenBlue ? 3 : 4;
            byte[] bytes = new byte[m_Pixels.Length * channels];
            int i = 0;
            for (int y = m_Height - 1; y >= 0; y--)
            {
                for (int x = 0; x < m_Width; x++)
                {
                    Color32 c = m_Pixels[y * m_Width + x];
                    bytes[i++] = c.r;
                    bytes[i++] = c.g;
                    bytes[i++] = c.b;
                    if (channels == 4)
                    {
                        bytes[i++] = c.a;
                    }
                }
            }
            return bytes;
        }

        int Wrap(int v, int size)
        {
            if (wrapMode == TextureWrapMode.Repeat)
            {
                return ((v % size) + size) % size;
            }
            return Mathf.Clamp(v, 0, size - 1);
        }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active;

        public int depth;

        public RenderTexture(int width, int height, int depth)
        {
            m_Width = width;
            m_Height = height;
            this.depth = depth;
        }
    }

    public sealed class Sprite : Object
    {
        internal Sprite()
        {
        }

        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        /// <summary>
        /// The pivot in pixels from the rect's corner.
        /// </summary>
        public Vector2 pivot { get; private set; }

        public float pixelsPerUnit { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
        {
            return new Sprite
            {
                texture = texture,
                rect = rect,
                pivot = new Vector2(rect.width * pivot.x, rect.height * pivot.y),
                pixelsPerUnit = pixelsPerUnit
            };
        }
    }

    public class TextAsset : Object
    {
        public TextAsset() : this(string.Empty)
        {
        }

        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; private set; }

        public byte[] bytes
        {
            // This stub gives the UTF-8 encoding of text. Unity gives the asset's raw file bytes,
            // which differ from this for binary files.
            get { return System.Text.Encoding.UTF8.GetBytes(text); }
        }

        public override string ToString()
        {
            return text;
        }
    }

    public static class ScreenCapture
    {
        /// <summary>
        /// The screen as a texture: blank (opaque black) at the screen's size.
        /// </summary>
        public static Texture2D CaptureScreenshotAsTexture()
        {
            Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGBA32, false);
            texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
            return texture;
        }
    }
}
