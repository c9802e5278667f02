using System;
using System.Collections.Generic;
using System.IO;
using GarageGames.Torque.Core;
using GarageGames.Torque.GameUtil;
using GarageGames.Torque.T2D;
using Xunit;

// The engine is made of singletons, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace StarterGame2D.Tests
{
    /// <summary>
    /// Starts the game as the program does, through Game.Main with empty standard input, and
    /// drives it with the stand-in's steps, returning what each printed. The level is built by
    /// the example's builder, as the example registers it.
    /// </summary>
    internal static class Play
    {
        private static StringWriter _out;

        static Play()
        {
            SceneLoader.SceneLoaded += Level.Build;
        }

        public static string Start()
        {
            _out = new StringWriter();
            Console.SetOut(_out);
            Console.SetIn(new StringReader(""));
            Game.Main();
            return Take();
        }

        public static string Step(params string[] lines)
        {
            foreach (string line in lines)
                Game.Instance.Step(line);
            return Take();
        }

        /// <summary>
        /// What was printed since the last step.
        /// </summary>
        public static string Take()
        {
            string printed = _out.ToString();
            _out.GetStringBuilder().Clear();
            return printed;
        }

        public static string ToMainMenu()
        {
            Start();
            return Step("100", "100", "Enter");
        }

        /// <summary>
        /// From the main menu through the help screen into the level, then lets the guns cool.
        /// </summary>
        public static void ToLevel()
        {
            ToMainMenu();
            Step("Enter", "Enter", "20");
        }

        public static T2DSceneObject Find(string name)
        {
            return TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>(name);
        }

        public static MovementComponent Movement
        {
            get { return Find("player").Components.FindComponent<MovementComponent>(); }
        }

        /// <summary>
        /// A clone of the level's flying enemy at a position, registered.
        /// </summary>
        public static T2DSceneObject Enemy(float x, float y)
        {
            T2DSceneObject template = Find("flyingspawn").Components.FindComponent<ai_SpawnArea>().SpawnObject;
            T2DSceneObject enemy = (T2DSceneObject)template.Clone();
            enemy.Position = new Microsoft.Xna.Framework.Vector2(x, y);
            TorqueObjectDatabase.Instance.Register(enemy);
            return enemy;
        }

        /// <summary>
        /// Takes the pickups out of the line of fire.
        /// </summary>
        public static void ClearLineOfFire()
        {
            foreach (string name in new[] { "shotgun", "machinegun", "cross" })
                TorqueObjectDatabase.Instance.Unregister(Find(name));
        }

        public static int Count(string printed, string text)
        {
            return (printed.Length - printed.Replace(text, "").Length) / text.Length;
        }
    }

    /// <summary>
    /// Records each object that registers with it, clones of a template too.
    /// </summary>
    internal class Probe : TorqueComponent
    {
        public static readonly List<T2DSceneObject> Registered = new List<T2DSceneObject>();

        protected override bool _OnRegister(TorqueObject owner)
        {
            Registered.Add((T2DSceneObject)owner);
            return base._OnRegister(owner);
        }
    }
}
