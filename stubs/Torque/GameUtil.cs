// Stand-in for Torque X (GarageGames.Torque.GameUtil): not the real engine. The game's run loop
// reads lines of standard input instead of a window's events, and prints the screen, sounds and
// scene changes to standard output instead of drawing and playing them.
//
// A step is a line of tokens: a number N lets N ticks pass (1 when the line has none), and an
// input is [device.]name[=value], the device keyboard (the default) or gamepad0 to gamepad3, the
// name a Keys name or an XGamePadDevice.GamePadObjects name, the value what a stick reads (1 when
// left out). The step presses every input, lets the ticks pass, releases every input and prints
// the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using GarageGames.Torque.Core;
using GarageGames.Torque.GUI;
using GarageGames.Torque.Sim;
using GarageGames.Torque.T2D;
using GarageGames.Torque.XNA;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;

namespace GarageGames.Torque.GameUtil
{
    public class TorqueGame : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Game time that one tick lets pass, in seconds, at a time scale of 1.
        /// </summary>
        private const float TickSeconds = 0.032f;

        private class Input
        {
            public int Device;
            public int Code;
            public float Value;
            public List<InputMap> Maps = new List<InputMap>();
        }

        private readonly TorqueEngineComponent _engine;
        private readonly SceneLoader _sceneLoader = new SceneLoader();

        /// <summary>
        /// Every new game starts a fresh engine with empty singletons.
        /// </summary>
        public TorqueGame()
        {
            TorqueObjectDatabase._Reset();
            ProcessList._Reset();
            InputManager._Reset();
            PlayerManager._Reset();
            GUICanvas._Reset();
            SoundManager._Reset();
            _engine = new TorqueEngineComponent(this);
        }

        public TorqueEngineComponent Engine
        {
            get { return _engine; }
        }

        public SceneLoader SceneLoader
        {
            get { return _sceneLoader; }
        }

        internal override void _RunLoop()
        {
            GUICanvas.Instance._RenderScreen();
            string line;
            while (!HasExited && (line = Console.In.ReadLine()) != null)
                Step(line);
        }

        /// <summary>
        /// Runs one line of input: presses its inputs, lets its ticks pass, releases the inputs and
        /// prints the screen.
        /// </summary>
        public void Step(string line)
        {
            if (HasExited)
                return;

            int ticks = 0;
            bool hasTicks = false;
            List<Input> inputs = new List<Input>();
            foreach (string token in line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int count;
                if (int.TryParse(token, out count))
                {
                    ticks += count;
                    hasTicks = true;
                    continue;
                }
                Input input = _ParseInput(token);
                if (input == null)
                    Console.WriteLine("unknown input: " + token);
                else
                    inputs.Add(input);
            }
            if (!hasTicks)
                ticks = 1;

            foreach (Input input in inputs)
            {
                input.Maps = _Route(input.Device, input.Code);
                foreach (InputMap map in input.Maps)
                    map._Handle(input.Device, input.Code, input.Value);
            }

            for (int i = 0; i < ticks && !HasExited; i++)
                _Tick();

            foreach (Input input in inputs)
            {
                foreach (InputMap map in input.Maps)
                {
                    if (!HasExited)
                        map._Handle(input.Device, input.Code, null);
                }
            }

            if (!HasExited)
                GUICanvas.Instance._RenderScreen();
        }

        private void _Tick()
        {
            float dt = TickSeconds * _engine.GameTimeScale;
            ProcessList.Instance._Tick(dt);
            T2DSceneObject._AdvanceScene(dt);
        }

        private static Input _ParseInput(string token)
        {
            Input input = new Input();
            input.Value = 1;
            string name = token;
            int equals = name.IndexOf('=');
            if (equals >= 0)
            {
                if (!float.TryParse(name.Substring(equals + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out input.Value))
                    return null;
                name = name.Substring(0, equals);
            }

            string device = "keyboard";
            int dot = name.IndexOf('.');
            if (dot >= 0)
            {
                device = name.Substring(0, dot);
                name = name.Substring(dot + 1);
            }

            input.Device = InputManager.Instance.FindDevice(device);
            if (input.Device == InputManager.KeyboardDevice)
            {
                Keys key;
                if (!Enum.TryParse(name, true, out key) || !Enum.IsDefined(typeof(Keys), key))
                    return null;
                input.Code = (int)key;
            }
            else if (input.Device >= 0)
            {
                XGamePadDevice.GamePadObjects button;
                if (!Enum.TryParse(name, true, out button) || !Enum.IsDefined(typeof(XGamePadDevice.GamePadObjects), button))
                    return null;
                input.Code = (int)button;
            }
            else
            {
                return null;
            }
            return input;
        }

        /// <summary>
        /// The content control's map takes an input that it binds; else every player's map that
        /// binds it.
        /// </summary>
        private static List<InputMap> _Route(int device, int code)
        {
            List<InputMap> maps = new List<InputMap>();
            GUIControl content = GUICanvas.Instance.ContentControl;
            if (content != null && content.InputMap._Binds(device, code))
            {
                maps.Add(content.InputMap);
                return maps;
            }
            foreach (TorquePlayer player in PlayerManager.Instance.Players)
            {
                if (player.InputMap._Binds(device, code))
                    maps.Add(player.InputMap);
            }
            return maps;
        }
    }

    public class SceneLoader
    {
        private readonly HashSet<string> _loaded = new HashSet<string>();

        /// <summary>
        /// Raised by Load with the scene's path; it builds the scene in the scene file's place.
        /// </summary>
        public static event Action<string> SceneLoaded;

        public void Load(string path)
        {
            Console.WriteLine("scene loaded: " + path);
            _loaded.Add(path);
            if (SceneLoaded != null)
                SceneLoaded(path);
        }

        /// <summary>
        /// Unregisters every registered object.
        /// </summary>
        public void Unload(string path)
        {
            Console.WriteLine("scene unloaded: " + path);
            foreach (TorqueObject obj in TorqueObjectDatabase.Instance.Objects.ToArray())
                TorqueObjectDatabase.Instance.Unregister(obj);
            _loaded.Remove(path);
        }

        public bool IsLoaded(string path)
        {
            return _loaded.Contains(path);
        }
    }

    public class SoundGroup
    {
        public Cue PlaySound(string cueName)
        {
            Console.WriteLine("sound: " + cueName);
            return new Cue(cueName);
        }
    }

    public class SoundManager
    {
        public static SoundManager Instance { get; private set; }

        internal static void _Reset()
        {
            Instance = new SoundManager();
        }

        public SoundGroup RegisterSoundGroup(string name, string waveBank, string soundBank)
        {
            return new SoundGroup();
        }
    }
}
