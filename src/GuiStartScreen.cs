/*
 * Shows the title bitmap and waits for A or Start on any of four gamepads, or Enter on the
 * keyboard. It then records the device that answered as player one and opens the main menu.
 */
using System;
using GarageGames.Torque.Core;
using GarageGames.Torque.GUI;
using GarageGames.Torque.MathUtil;
using GarageGames.Torque.Sim;
using GarageGames.Torque.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;

namespace StarterGame2D
{
    /// <summary>
    /// Controller to Start Screen.
    /// </summary>
    partial class GuiStartScreen : GUIBitmap, IGUIScreen
    {
        #region Setup

        public GuiStartScreen()
        {
            Name = "GuiStartScreen";
            this.Style = new GarageGames.Torque.GUI.GUIBitmapStyle();
            this.Bitmap = "data\\images\\UI\\StartScreen";

            SetupInputMap();
        }

        public void OnMainScreenWake(GUIControl mainGUI)
        {
        }

        private void SetupInputMap()
        {
            // Every pad and the keyboard can confirm, on release, so whichever device the player
            // uses here becomes player one.
            for (int pad = 0; pad < 4; pad++)
            {
                int padDeviceID = InputManager.Instance.FindDevice("gamepad" + pad);
                InputMap.BindCommand(padDeviceID, (int)XGamePadDevice.GamePadObjects.A, null, Select);
                InputMap.BindCommand(padDeviceID, (int)XGamePadDevice.GamePadObjects.Start, null, Select);
            }

            int keyDeviceID = InputManager.Instance.FindDevice("keyboard");
            InputMap.BindCommand(keyDeviceID, (int)Keys.Enter, null, Select);
        }
        #endregion

        #region Input and Action Commands
        private void Select()
        {
            // InputMap.DeviceNumber comes from the input that fired this command. Storing it in
            // Player1ControllerIndex lets later screens, such as the music player, build the
            // "gamepad" name they bind to.
            Game.Instance.Player1ControllerIndex = InputMap.DeviceNumber;
            
            // Setting the canvas content replaces this screen with the main menu.
            GuiMainMenu menu = new GuiMainMenu();
            GUICanvas.Instance.SetContentControl(menu);
        }

        #endregion
    }
}
