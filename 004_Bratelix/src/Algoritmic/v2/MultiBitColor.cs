// Written for 039 (BitmapManager's pixel colour): no file of the tree held it.
using System.Drawing;
using System.Drawing.Imaging;

namespace Bratelix.Algoritmic.v2
{
    /// <summary>
    /// A colour in the byte forms a locked bitmap holds: color24 is B, G, R; color16 the 5-5-5
    /// form of ColorUtils. Empty is no colour.
    /// </summary>
    public struct MultiBitColor
    {
        public byte[] color24;
        public byte[] color16;
        public byte alpha;

        public static readonly MultiBitColor Empty = new MultiBitColor();

        public static MultiBitColor FromColor(Color color)
        {
            MultiBitColor c = new MultiBitColor();
            c.color24 = new byte[] { color.B, color.G, color.R };
            c.color16 = ColorUtils.ToColor16(color);
            c.alpha = color.A;
            return c;
        }

        public static MultiBitColor Col(Color color)
        {
            return FromColor(color);
        }

        /// <summary>
        /// The bytes of one pixel in the given format (32 bits: B, G, R, alpha).
        /// </summary>
        public byte[] GetBytes(PixelFormat format)
        {
            switch (Image.GetPixelFormatSize(format))
            {
                case 32: return new byte[] { color24[0], color24[1], color24[2], alpha };
                case 24: return (byte[])color24.Clone();
                case 16: return (byte[])color16.Clone();
                default: return new byte[] { color24[0] };
            }
        }

        public static bool operator ==(MultiBitColor a, MultiBitColor b)
        {
            if (a.color24 == null || b.color24 == null)
            {
                return a.color24 == null && b.color24 == null;
            }
            return a.color24[0] == b.color24[0] && a.color24[1] == b.color24[1] && a.color24[2] == b.color24[2];
        }

        public static bool operator !=(MultiBitColor a, MultiBitColor b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is MultiBitColor && this == (MultiBitColor)obj;
        }

        public override int GetHashCode()
        {
            return color24 == null ? 0 : (color24[0] | color24[1] << 8 | color24[2] << 16);
        }
    }
}
