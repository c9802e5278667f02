using GarageGames.Torque.GUI;
using GarageGames.Torque.Sim;
using GarageGames.Torque.XNA;
using Microsoft.Xna.Framework.Input;

namespace StarterGame2D
{
    /// <summary>
    /// Help screen, the main menu's first row. Confirming starts the level.
    /// </summary>
    public class GuiHelpScreen : GUIBitmap, IGUIScreen
    {
        #region Setup

        public GuiHelpScreen()
        {
            Name = "GuiHelpScreen";
            Style = new GUIBitmapStyle();
            Bitmap = "data\\images\\UI\\HelpScreen";

            SetupInputMap();
        }

        public void OnMainScreenWake(GUIControl mainGUI)
        {
        }

        private void SetupInputMap()
        {
            // A on player one's pad and Enter confirm on release, as on the other screens.
            int padDeviceID = InputManager.Instance.FindDevice("gamepad" + Game.Instance.Player1ControllerIndex);
            InputMap.BindCommand(padDeviceID, (int)XGamePadDevice.GamePadObjects.A, null, Select);

            int keyDeviceID = InputManager.Instance.FindDevice("keyboard");
            InputMap.BindCommand(keyDeviceID, (int)Keys.Enter, null, Select);
        }
        #endregion

        #region Input and Action Commands

        /// <summary>
        /// Starts the level the way the game-over screen's retry does, and marks a game as being
        /// played so the music player backs out to the pause menu.
        /// </summary>
        private void Select()
        {
            Game.Instance.SoundGroup.PlaySound("menuClick");
            GuiPlay play = new GuiPlay();
            GUICanvas.Instance.SetContentControl(play);
            Game.Instance.SceneLoader.Load(@"data\levels\levelData.txscene");
            Game.Instance.PlayerScore = 0;
            Game.Instance.IsDead = false;
            Game.Instance.GameisPlaying = true;
        }
        #endregion
    }
}
