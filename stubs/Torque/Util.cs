// Stand-in for Torque X (GarageGames.Torque.MathUtil and GarageGames.Torque.Util): not the real
// engine. A rectangle and the fast random number.
using System;

namespace GarageGames.Torque.MathUtil
{
    public struct RectangleF
    {
        public float X;
        public float Y;
        public float Width;
        public float Height;

        public RectangleF(float x, float y, float width, float height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }
    }
}

namespace GarageGames.Torque.Util
{
    public static class TorqueUtil
    {
        private static readonly Random _random = new Random();

        /// <summary>
        /// A random number from 0 to max - 1.
        /// </summary>
        public static int GetFastRandomInt(int max)
        {
            return _random.Next(max);
        }
    }
}
