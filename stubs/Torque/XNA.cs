// Stand-in for Torque X (GarageGames.Torque.XNA): not the real engine. The gamepad's input codes
// and the engine component (time scale, sound device, exit).
using Microsoft.Xna.Framework.Audio;

namespace GarageGames.Torque.XNA
{
    public class XGamePadDevice
    {
        public enum GamePadObjects
        {
            A,
            B,
            X,
            Y,
            Start,
            Back,
            Up,
            Down,
            Left,
            Right,
            LeftThumbX,
            LeftThumbY,
            LeftThumbUp,
            LeftThumbDown,
            LeftShoulder,
            RightShoulder
        }
    }

    public class TorqueEngineComponent
    {
        private readonly Microsoft.Xna.Framework.Game _game;
        private readonly AudioEngine _sfxDevice = new AudioEngine();

        internal TorqueEngineComponent(Microsoft.Xna.Framework.Game game)
        {
            _game = game;
            GameTimeScale = 1;
            Instance = this;
        }

        public static TorqueEngineComponent Instance { get; private set; }

        /// <summary>
        /// Game time passes at this rate: 0 holds it, 1 is normal speed.
        /// </summary>
        public float GameTimeScale { get; set; }

        public AudioEngine SFXDevice
        {
            get { return _sfxDevice; }
        }

        public void Exit()
        {
            _game.Exit();
        }
    }
}
