using GarageGames.Torque.Core;
using GarageGames.Torque.GUI;
using GarageGames.Torque.Sim;

namespace StarterGame2D
{
    /// <summary>
    /// Shows a splash bitmap for a few seconds of game time, then hands on down the splash chain:
    /// the studio splash to the Torque splash, and that one to the start screen.
    /// </summary>
    public class GuiSplashScreen : GUIBitmap, IGUIScreen, ITickObject
    {
        #region Setup

        private const float SPLASH_SECONDS = 3.0f;
        private const string STUDIO_SPLASH = "data\\images\\UI\\splashStudio";

        private float _elapsed;
        private bool _finished;

        public GuiSplashScreen(string bitmap)
        {
            Name = "GuiSplashScreen";
            Style = new GUIBitmapStyle();
            Bitmap = bitmap;

            // Time is counted through the tick callback.
            ProcessList.Instance.AddTickCallback(this, this);
        }

        public void OnMainScreenWake(GUIControl mainGUI)
        {
        }
        #endregion

        #region Tick Processing

        public virtual void ProcessTick(Move move, float dt)
        {
            if (_finished)
                return;

            _elapsed += dt;
            if (_elapsed < SPLASH_SECONDS)
                return;

            // Hands on once only.
            _finished = true;
            if (Bitmap == STUDIO_SPLASH)
                Game.Instance.OnFinishedLoadSplashStudio();
            else
                Game.Instance.OnFinishedLoadSplashGarageGames();
        }

        public virtual void InterpolateTick(float k)
        {
        }
        #endregion
    }
}
