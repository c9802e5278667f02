// Stand-in for the XNA Framework 3.1 (Microsoft.Xna.Framework.Graphics): not the real library.
// Nothing is drawn; a colour is only kept.
namespace Microsoft.Xna.Framework.Graphics
{
    public struct Color
    {
        public byte R;
        public byte G;
        public byte B;
        public byte A;

        public Color(byte r, byte g, byte b, byte a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        public static Color White
        {
            get { return new Color(255, 255, 255, 255); }
        }
    }
}

namespace Microsoft.Xna.Framework.Graphics.PackedVector
{
}
