/*
 * Keeps the game's shared state (score, ammo, weapon and death flags, volumes) on one instance
 * that `Main` creates and exposes through `Instance`. `BeginRun` sets up the audio, starts the
 * music and shows the first splash screen. Two callbacks then each swap the canvas content, one to
 * a second splash screen and the other to the start screen.
 */
using GarageGames.Torque.Core;
using GarageGames.Torque.T2D;
using GarageGames.Torque.XNA;
using GarageGames.Torque.SceneGraph;
using GarageGames.Torque.Math;
using GarageGames.Torque.GameUtil;

namespace StarterGame2D
{
    /// <summary>
    /// This is the main class for your game.
    /// </summary>
    public class Game : TorqueGame
    {
        /// <summary>
        /// These volumes are applied once, in `BeginRun`. Changing a field later does not change
        /// what the categories play at unless `SetVolume` is called again.
        /// </summary>
        public float SFXVol = 0.5f;
        public float MusicVol = 0.7f;

        public SoundGroup SoundGroup;
        /// <summary>
        /// Holds the cue returned for the music started in `BeginRun`.
        /// </summary>
        public Microsoft.Xna.Framework.Audio.Cue MusicCue;
        public int lightlifeCount;
        public int PlayerScore;
        /// <summary>
        /// `MovementComponent` takes one from this for each shotgun or machine gun shot, clamps it
        /// at 0 and clears that weapon's flag when it runs out. Both weapons share this one count.
        /// </summary>
        public int Ammo;
        public int HighScore;

        /// <summary>
        /// Set only in `Main`, so `Instance` is null until `Main` has run.
        /// </summary>
        private static Game _myGame;
        private bool _isDead;
        private bool _hasShotgun;
        private bool _hasmachinegun;
        private bool _hasLight;
        private bool _gameIsPlaying;

        public static Game Instance
        {
            get { return _myGame; }
        }

        public bool IsDead
        {
            get { return _isDead; }
            set { _isDead = value; }
        }

        public bool HasShotGun
        {
            get { return _hasShotgun; }
            set { _hasShotgun = value; }
        }

        public bool HasMachineGun
        {
            get { return _hasmachinegun; }
            set { _hasmachinegun = value; }
        }

        public bool HasLight
        {
            get { return _hasLight; }
            set { _hasLight = value; }
        }

        public bool GameisPlaying
        {
            get { return _gameIsPlaying; }
            set { _gameIsPlaying = value; }
        }

        /// <summary>
        /// Never assigned here, so it stays 0 unless other code sets it. `MovementComponent` reads
        /// it once, when a component instance is constructed.
        /// </summary>
        public int Player1ControllerIndex { get; set; }


        public static void Main()
        {
            _myGame = new Game();
            _myGame.Run();
        }

        public void OnFinishedLoadSplashStudio()
        {

            GuiSplashScreen p = new GuiSplashScreen("data\\images\\UI\\SplashTorque");
            GarageGames.Torque.GUI.GUICanvas.Instance.SetContentControl(p);
        }

        public void OnFinishedLoadSplashGarageGames()
        {

            GuiStartScreen p = new GuiStartScreen();
            GarageGames.Torque.GUI.GUICanvas.Instance.SetContentControl(p);
        }

        protected override void BeginRun()
        {
            base.BeginRun();
            Components.Add(new Microsoft.Xna.Framework.GamerServices.GamerServicesComponent(this));


            
            // Trying this out to preload wav banks into memory for smooth playback
            SoundGroup = SoundManager.Instance.RegisterSoundGroup("Sounds", "data\\sfx\\Wave Bank.xwb", "data\\sfx\\Sound Bank.xsb");

            // The category volumes are set before the music cue is played, so the music starts at
            // `MusicVol` rather than at the category's default.
            Microsoft.Xna.Framework.Audio.AudioCategory cSFX = Instance.Engine.SFXDevice.GetCategory("SFX");
            cSFX.SetVolume(SFXVol);

            Microsoft.Xna.Framework.Audio.AudioCategory cMus = Instance.Engine.SFXDevice.GetCategory("Music");
            cMus.SetVolume(MusicVol);


            // The music is started here, after the sound group is registered; `PlaySound` needs
            // that group to exist.
            MusicCue = SoundGroup.PlaySound("bitethepil");

            // This is the first screen shown; the two callbacks above move on from it.
            GuiSplashScreen p = new GuiSplashScreen("data\\images\\UI\\splashStudio");
            GarageGames.Torque.GUI.GUICanvas.Instance.SetContentControl(p);
        }
    }
}
