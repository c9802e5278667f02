// Stand-in for Torque X (GarageGames.Torque.Sim): not the real engine. Tick callbacks, moves, input
// maps, devices and players, with only the members that the game, the example and the tests call.
// The run loop in GameUtil.cs feeds the input maps from lines of standard input.
using System;
using System.Collections.Generic;
using GarageGames.Torque.Core;

namespace GarageGames.Torque.Sim
{
    public interface ITickObject
    {
        void ProcessTick(Move move, float dt);
        void InterpolateTick(float k);
    }

    public class ProcessList
    {
        private class Callback
        {
            public TorqueObject Owner;
            public ITickObject TickObject;
            public bool Removed;
        }

        private readonly List<Callback> _callbacks = new List<Callback>();

        public static ProcessList Instance { get; private set; }

        internal static void _Reset()
        {
            Instance = new ProcessList();
        }

        public void AddTickCallback(TorqueObject owner, ITickObject tickObject)
        {
            Callback callback = new Callback();
            callback.Owner = owner;
            callback.TickObject = tickObject;
            _callbacks.Add(callback);
        }

        internal void _RemoveCallbacks(TorqueObject owner)
        {
            foreach (Callback callback in _callbacks)
            {
                if (callback.Owner == owner)
                    callback.Removed = true;
            }
            _callbacks.RemoveAll(c => c.Owner == owner);
        }

        /// <summary>
        /// Each callback gets the Move of the player that controls its owner, else null.
        /// </summary>
        internal void _Tick(float dt)
        {
            foreach (Callback callback in _callbacks.ToArray())
            {
                if (!callback.Removed)
                    callback.TickObject.ProcessTick(PlayerManager.Instance._MoveFor(callback.Owner), dt);
            }
        }
    }

    public class MoveStick
    {
        public float X;
        public float Y;
    }

    public class MoveButton
    {
        public bool Pushed;
    }

    public class Move
    {
        public MoveStick[] Sticks = { new MoveStick() };
        public MoveButton[] Buttons = { new MoveButton() };
    }

    public enum MoveMapTypes
    {
        Move_X_Axis,
        Move_Y_Axis,
        Move_Primary,
        Move_E_Positive_Axis,
        Move_E_Negative_Axis,
        Move_F_Positive_Axis,
        Move_F_Negative_Axis
    }

    public class InputMap
    {
        public delegate void MakeDelegate();
        public delegate void BreakDelegate();
        public delegate void ActionDelegate(float value);

        private class Binding
        {
            public MakeDelegate Make;
            public BreakDelegate Break;
            public ActionDelegate Action;
            public bool IsMove;
            public MoveMapTypes MoveType;
            public int MoveIndex;
        }

        private readonly Dictionary<KeyValuePair<int, int>, Binding> _bindings = new Dictionary<KeyValuePair<int, int>, Binding>();

        /// <summary>
        /// The device that sent the last input this map handled: N for gamepadN, 0 for the keyboard.
        /// </summary>
        public int DeviceNumber { get; set; }

        /// <summary>
        /// The Move that BindMove feeds: the player's own, null on a control's map.
        /// </summary>
        internal Move Move { get; set; }

        public void BindCommand(int device, int inputObject, MakeDelegate makeDelegate, BreakDelegate breakDelegate)
        {
            Binding binding = new Binding();
            binding.Make = makeDelegate;
            binding.Break = breakDelegate;
            _bindings[new KeyValuePair<int, int>(device, inputObject)] = binding;
        }

        public void BindMove(int device, int inputObject, MoveMapTypes moveType, int index)
        {
            Binding binding = new Binding();
            binding.IsMove = true;
            binding.MoveType = moveType;
            binding.MoveIndex = index;
            _bindings[new KeyValuePair<int, int>(device, inputObject)] = binding;
        }

        public void BindAction(int device, int inputObject, ActionDelegate action)
        {
            Binding binding = new Binding();
            binding.Action = action;
            _bindings[new KeyValuePair<int, int>(device, inputObject)] = binding;
        }

        internal bool _Binds(int device, int inputObject)
        {
            return _bindings.ContainsKey(new KeyValuePair<int, int>(device, inputObject));
        }

        /// <summary>
        /// Press with a value, or release with null.
        /// </summary>
        internal void _Handle(int device, int inputObject, float? value)
        {
            Binding binding;
            if (!_bindings.TryGetValue(new KeyValuePair<int, int>(device, inputObject), out binding))
                return;
            DeviceNumber = device == InputManager.KeyboardDevice ? 0 : device;
            if (binding.IsMove)
                _ApplyMove(binding, value ?? 0);
            else if (binding.Action != null)
                binding.Action(value ?? 0);
            else if (value != null && binding.Make != null)
                binding.Make();
            else if (value == null && binding.Break != null)
                binding.Break();
        }

        private void _ApplyMove(Binding binding, float value)
        {
            if (Move == null)
                return;
            switch (binding.MoveType)
            {
                case MoveMapTypes.Move_X_Axis:
                    Move.Sticks[binding.MoveIndex].X = value;
                    break;
                case MoveMapTypes.Move_Y_Axis:
                    Move.Sticks[binding.MoveIndex].Y = value;
                    break;
                case MoveMapTypes.Move_Primary:
                    Move.Buttons[binding.MoveIndex].Pushed = value != 0;
                    break;
                // The E and F axes feed the stick at the binding's index: 1 or -1 while held.
                case MoveMapTypes.Move_E_Positive_Axis:
                    Move.Sticks[binding.MoveIndex].X = value != 0 ? 1 : 0;
                    break;
                case MoveMapTypes.Move_E_Negative_Axis:
                    Move.Sticks[binding.MoveIndex].X = value != 0 ? -1 : 0;
                    break;
                case MoveMapTypes.Move_F_Positive_Axis:
                    Move.Sticks[binding.MoveIndex].Y = value != 0 ? 1 : 0;
                    break;
                case MoveMapTypes.Move_F_Negative_Axis:
                    Move.Sticks[binding.MoveIndex].Y = value != 0 ? -1 : 0;
                    break;
            }
        }
    }

    public class InputManager
    {
        internal const int KeyboardDevice = 4;

        public static InputManager Instance { get; private set; }

        internal static void _Reset()
        {
            Instance = new InputManager();
        }

        /// <summary>
        /// gamepad0 to gamepad3 give 0 to 3, keyboard gives 4, any other name -1.
        /// </summary>
        public int FindDevice(string name)
        {
            for (int i = 0; i < 4; i++)
            {
                if (name == "gamepad" + i)
                    return i;
            }
            return name == "keyboard" ? KeyboardDevice : -1;
        }
    }

    public class TorquePlayer
    {
        private readonly InputMap _inputMap = new InputMap();
        private readonly Move _move = new Move();

        internal TorquePlayer()
        {
            _inputMap.Move = _move;
        }

        public TorqueObject ControlObject { get; set; }

        public InputMap InputMap
        {
            get { return _inputMap; }
        }

        internal Move Move
        {
            get { return _move; }
        }
    }

    public class PlayerManager
    {
        private readonly Dictionary<int, TorquePlayer> _players = new Dictionary<int, TorquePlayer>();

        public static PlayerManager Instance { get; private set; }

        internal static void _Reset()
        {
            Instance = new PlayerManager();
        }

        internal IEnumerable<TorquePlayer> Players
        {
            get { return _players.Values; }
        }

        public TorquePlayer GetPlayer(int index)
        {
            TorquePlayer player;
            if (!_players.TryGetValue(index, out player))
            {
                player = new TorquePlayer();
                _players[index] = player;
            }
            return player;
        }

        internal Move _MoveFor(TorqueObject owner)
        {
            foreach (TorquePlayer player in _players.Values)
            {
                if (player.ControlObject == owner)
                    return player.Move;
            }
            return null;
        }
    }
}
