/*
 * Shows the credits bitmap and binds A and B on player one's pad, and Enter and Escape on the
 * keyboard, all to Back. Back plays the click cue and replaces the canvas content with a newly
 * built main menu.
 */
using GarageGames.Torque.GUI;
using GarageGames.Torque.Sim;
using GarageGames.Torque.XNA;
using Microsoft.Xna.Framework.Input;

namespace StarterGame2D
{
    /// <summary>
    /// Credits screen, the main menu's third row. Any of its buttons goes back to the main menu.
    /// </summary>
    public class GuiCreditsScreen : GUIBitmap, IGUIScreen
    {
        #region Setup

        public GuiCreditsScreen()
        {
            Name = "GuiCreditsScreen";
            Style = new GUIBitmapStyle();
            Bitmap = "data\\images\\UI\\CreditsScreen";

            SetupInputMap();
        }

        public void OnMainScreenWake(GUIControl mainGUI)
        {
        }

        private void SetupInputMap()
        {
            // The pad device name is built from the controller index; index 0, for example, gives
            // "gamepad0".
            int padDeviceID = InputManager.Instance.FindDevice("gamepad" + Game.Instance.Player1ControllerIndex);
            InputMap.BindCommand(padDeviceID, (int)XGamePadDevice.GamePadObjects.A, null, Back);
            InputMap.BindCommand(padDeviceID, (int)XGamePadDevice.GamePadObjects.B, null, Back);

            int keyDeviceID = InputManager.Instance.FindDevice("keyboard");
            InputMap.BindCommand(keyDeviceID, (int)Keys.Enter, null, Back);
            InputMap.BindCommand(keyDeviceID, (int)Keys.Escape, null, Back);
        }
        #endregion

        #region Input and Action Commands

        private void Back()
        {
            //play click sound
            Game.Instance.SoundGroup.PlaySound("menuClick");
            //goto main menu
            GuiMainMenu mainMenu = new GuiMainMenu();
            // A new main menu is built on every return; this screen keeps no reference to one.
            GUICanvas.Instance.SetContentControl(mainMenu);
        }
        #endregion
    }
}
