// Stand-in for the XNA Framework 3.1 (Microsoft.Xna.Framework): not the real library. Only the
// members that the game, the example and the tests call; it draws nothing and plays nothing.
using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework
{
    public struct Vector2
    {
        public float X;
        public float Y;

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.X + b.X, a.Y + b.Y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.X - b.X, a.Y - b.Y); }
        public static Vector2 operator *(Vector2 a, float f) { return new Vector2(a.X * f, a.Y * f); }
        public static bool operator ==(Vector2 a, Vector2 b) { return a.X == b.X && a.Y == b.Y; }
        public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is Vector2 && (Vector2)obj == this; }
        public override int GetHashCode() { return X.GetHashCode() ^ Y.GetHashCode(); }

        public override string ToString()
        {
            return "(" + X.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) + ", "
                + Y.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) + ")";
        }
    }

    public static class MathHelper
    {
        public static float Max(float a, float b) { return System.Math.Max(a, b); }
    }

    public enum PlayerIndex
    {
        One,
        Two,
        Three,
        Four
    }

    public class GameComponent
    {
        public GameComponent(Game game)
        {
        }
    }

    public class GameComponentCollection
    {
        private readonly List<GameComponent> _components = new List<GameComponent>();

        public void Add(GameComponent component)
        {
            _components.Add(component);
        }
    }

    /// <summary>
    /// Run calls BeginRun and then the run loop that the Torque stand-in adds; Exit prints "exit"
    /// and ends that loop.
    /// </summary>
    public class Game
    {
        private readonly GameComponentCollection _components = new GameComponentCollection();

        public Game()
        {
            // A new game starts unpaid and with nobody signed in.
            GamerServices.Guide.SimulateTrialMode = true;
            GamerServices.Gamer.SignedInGamers = new GamerServices.SignedInGamerCollection();
        }

        public GameComponentCollection Components
        {
            get { return _components; }
        }

        public bool HasExited { get; private set; }

        public void Run()
        {
            BeginRun();
            _RunLoop();
        }

        public void Exit()
        {
            if (HasExited)
                return;
            HasExited = true;
            Console.WriteLine("exit");
        }

        protected virtual void BeginRun()
        {
        }

        internal virtual void _RunLoop()
        {
        }
    }
}
