// Stand-in for the Android platform (Mono.Android): android.graphics.Color, an ARGB colour.
using System;
using System.Globalization;

namespace Android.Graphics
{
    public partial struct Color
    {
        readonly int m_argb;

        public Color(int argb) { m_argb = argb; }
        public Color(byte r, byte g, byte b) : this(r, g, b, 255) { }
        public Color(byte r, byte g, byte b, byte a) { m_argb = (a << 24) | (r << 16) | (g << 8) | b; }

        public byte A { get { return (byte)(m_argb >> 24); } }
        public byte R { get { return (byte)(m_argb >> 16); } }
        public byte G { get { return (byte)(m_argb >> 8); } }
        public byte B { get { return (byte)m_argb; } }
        public int ToArgb() { return m_argb; }

        public static Color Argb(int alpha, int red, int green, int blue) { return new Color((byte)red, (byte)green, (byte)blue, (byte)alpha); }

        /// <summary>Reads "#RRGGBB" or "#AARRGGBB".</summary>
        public static Color ParseColor(string colorString)
        {
            if (colorString == null || colorString.Length < 7 || colorString[0] != '#')
                throw new ArgumentException("Unknown color");
            uint v = uint.Parse(colorString.Substring(1), NumberStyles.HexNumber);
            if (colorString.Length == 7) v |= 0xFF000000;
            else if (colorString.Length != 9) throw new ArgumentException("Unknown color");
            return new Color(unchecked((int)v));
        }

        public static implicit operator int(Color c) { return c.m_argb; }
        public override string ToString() { return string.Format("Color [A={0}, R={1}, G={2}, B={3}]", A, R, G, B); }

        public static Color Black { get { return new Color(unchecked((int)0xFF000000)); } }
        public static Color Blue { get { return new Color(unchecked((int)0xFF0000FF)); } }
        public static Color DarkGreen { get { return new Color(unchecked((int)0xFF006400)); } }
        public static Color ForestGreen { get { return new Color(unchecked((int)0xFF228B22)); } }
        public static Color Gray { get { return new Color(unchecked((int)0xFF808080)); } }
        public static Color Green { get { return new Color(unchecked((int)0xFF008000)); } }
        public static Color GreenYellow { get { return new Color(unchecked((int)0xFFADFF2F)); } }
        public static Color LightGray { get { return new Color(unchecked((int)0xFFD3D3D3)); } }
        public static Color Orange { get { return new Color(unchecked((int)0xFFFFA500)); } }
        public static Color Red { get { return new Color(unchecked((int)0xFFFF0000)); } }
        public static Color White { get { return new Color(unchecked((int)0xFFFFFFFF)); } }
        public static Color Yellow { get { return new Color(unchecked((int)0xFFFFFF00)); } }
    }
}
