// Stand-in for the XNA Framework 3.1 (Microsoft.Xna.Framework.Input): not the real library. The
// keys that the game binds, with the key codes of the real enumeration.
namespace Microsoft.Xna.Framework.Input
{
    public enum Keys
    {
        Enter = 13,
        Escape = 27,
        Space = 32,
        Left = 37,
        Up = 38,
        Right = 39,
        Down = 40,
        A = 65,
        D = 68,
        S = 83,
        T = 84,
        W = 87
    }
}
