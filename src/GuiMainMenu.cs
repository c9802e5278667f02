/*
 * Builds the main menu: a background and a column of entries for help, music, credits, an optional
 * buy entry, and exit, each drawn as a plain image with a highlight overlay at the same spot.
 * Highlights and their handlers go into _list and _actionList at matching positions while index
 * counts the entries, so the buy entry exists only when Guide.IsTrialMode is true at construction.
 * Up and down hide the current highlight, move a wrapping cursor over the filled slots and show
 * the new one. Select runs the handler at the cursor, which either swaps the canvas content or
 * exits.
 */
using GarageGames.Torque.Core;
using GarageGames.Torque.GUI;
using GarageGames.Torque.MathUtil;
using GarageGames.Torque.Materials;
using GarageGames.Torque.Platform;
using GarageGames.Torque.Sim;
using GarageGames.Torque.T2D;
using GarageGames.Torque.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics.PackedVector;


namespace StarterGame2D
{
    public class GuiMainMenu : GUIBitmap, IGUIScreen
    {
        GUIBitmap _playBut;
        GUIBitmap _musicBut;
        GUIBitmap _creditsBut;
        GUIBitmap _buyBut;
        GUIBitmap _exitBut;
        public delegate void _action();

        public GuiMainMenu()
        {
            //Gui Style
            Name = "GuiMainMenu";
            GUIBitmapStyle stylebut = new GUIBitmapStyle();
            Style = stylebut;
            Bitmap = @"data\images\UI\MainMenuScreen";
            // Layout cursor: entries start at y 198 and step down 56 each, giving 198, 254 and
            // 310, then 366 for buy and 422 for exit in trial mode, or 366 for exit otherwise.
            Vector2 offSet = new Vector2(200, 198);
            Vector2 buttonsize = new Vector2(400, 90);
            int butOffset = 56;
            GUIBitmapStyle butstylebut = new GUIBitmapStyle();
            butstylebut.SizeToBitmap = true;
            butstylebut.PreserveAspectRatio = true;

            
            // Plain image, always visible and not kept in a field; the selection shows only by
            // toggling the highlight overlay placed at the same position and size.
            GUIBitmap button1 = new GUIBitmap();
            button1.Style = butstylebut;
            button1.Bitmap = @"data\images\UI\menu_1";
            button1.Size = buttonsize;
            button1.Position = offSet;
            button1.Visible = true;
            button1.Folder = this;

            // The first highlight is visible at start to match _currentSelection 0; every other
            // highlight starts hidden, so only one shows at a time.
            _playBut = new GUIBitmap();
            _playBut.Style = butstylebut;
            _playBut.Bitmap = @"data\images\UI\menu_1_hi";
            _playBut.Position = offSet;
            _playBut.Size = buttonsize;
            _playBut.Visible = true;
            _playBut.Folder = this;
            // Highlight and handler go in at the same index, so Select runs the handler of the
            // entry whose highlight is shown.
            _list[index] = _playBut;
            _actionList[index] = On_Option1_Select;
            offSet.Y += butOffset;
            index++;

            GUIBitmap button2 = new GUIBitmap();
            button2.Style = butstylebut;
            button2.Bitmap = @"data\images\UI\menu_2";
            button2.Size = buttonsize;
            button2.Position = offSet;
            button2.Visible = true;
            button2.Folder = this;

            _musicBut = new GUIBitmap();
            _musicBut.Style = butstylebut;
            _musicBut.Bitmap = @"data\images\UI\menu_2_hi";
            _musicBut.Size = buttonsize;
            _musicBut.Position = offSet;
            _musicBut.Visible = false;
            _musicBut.Folder = this;
            _list[index] = _musicBut;
            _actionList[index] = On_Option2_Select;
            offSet.Y += butOffset;
            index++;

            GUIBitmap button3 = new GUIBitmap();
            button3.Style = butstylebut;
            button3.Bitmap = @"data\images\UI\menu_3";
            button3.Size = buttonsize;
            button3.Position = offSet;
            button3.Visible = true;
            button3.Folder = this;

            _creditsBut = new GUIBitmap();
            _creditsBut.Style = butstylebut;
            _creditsBut.Bitmap = @"data\images\UI\menu_3_hi";
            _creditsBut.Size = buttonsize;
            _creditsBut.Position = offSet;
            _creditsBut.Visible = false;
            _creditsBut.Folder = this;
            _list[index] = _creditsBut;
            _actionList[index] = On_Option3_Select;
            offSet.Y += butOffset;
            index++;

            // Checked once here: outside trial mode the buy entry is skipped, index ends at 4,
            // exit takes slot 3, and the fifth array slot stays null but is never reached because
            // the cursor wraps at index.
            if (Guide.IsTrialMode)
            {
                GUIBitmap button4 = new GUIBitmap();
                button4.Style = butstylebut;
                button4.Bitmap = @"data\images\UI\menu_4";
                button4.Size = buttonsize;
                button4.Position = offSet;
                button4.Visible = true;
                button4.Folder = this;

                _buyBut = new GUIBitmap();
                _buyBut.Style = butstylebut;
                _buyBut.Bitmap = @"data\images\UI\menu_4_hi";
                _buyBut.Size = buttonsize;
                _buyBut.Position = offSet;
                _buyBut.Visible = false;
                _buyBut.Folder = this;
                _list[index] = _buyBut;
                _actionList[index] = On_Option4_Select;
                offSet.Y += butOffset;
                index++;
            }
            GUIBitmap button5 = new GUIBitmap();
            button5.Style = butstylebut;
            button5.Bitmap = @"data\images\UI\menu_5";
            button5.Size = buttonsize;
            button5.Position = offSet;
            button5.Visible = true;
            button5.Folder = this;

            _exitBut = new GUIBitmap();
            _exitBut.Style = butstylebut;
            _exitBut.Bitmap = @"data\images\UI\menu_5_hi";
            _exitBut.Size = buttonsize;
            _exitBut.Position = offSet;
            _exitBut.Visible = false;
            _exitBut.Folder = this;
            _list[index] = _exitBut;
            _actionList[index] = On_Option5_Select;
            offSet.Y += butOffset;
            // After this, index holds the entry count, 4 or 5, which MoveDown and MoveUp use as
            // the wrap bound.
            index++;









            SetupInputMap();
        }

        public void OnMainScreenWake(GUIControl mainGUI)
        {

        }



        private void SetupInputMap()
        {
            InputMap inputMap = InputMap;
            // The pad is chosen by player one's controller index; the d-pad and the left stick map
            // to the same moves.
            int padDeviceID = InputManager.Instance.FindDevice("gamepad" + Game.Instance.Player1ControllerIndex);
            inputMap.BindCommand(padDeviceID, (int)XGamePadDevice.GamePadObjects.Up, MoveUp, null);
            inputMap.BindCommand(padDeviceID, (int)XGamePadDevice.GamePadObjects.Down, MoveDown, null);
            inputMap.BindCommand(padDeviceID, (int)XGamePadDevice.GamePadObjects.LeftThumbUp, MoveUp, null);
            inputMap.BindCommand(padDeviceID, (int)XGamePadDevice.GamePadObjects.LeftThumbDown, MoveDown, null);
            // The pad's directions use the first delegate slot of BindCommand, while A and the
            // keyboard keys use the second.
            inputMap.BindCommand(padDeviceID, (int)XGamePadDevice.GamePadObjects.A, null, Select);
            inputMap.BindCommand(padDeviceID, (int)XGamePadDevice.GamePadObjects.Start, null, null);
            inputMap.BindCommand(padDeviceID, (int)XGamePadDevice.GamePadObjects.B, null, null);

            //KEYBOARD CONTROLS
            int keyDeviceID = InputManager.Instance.FindDevice("keyboard");
            inputMap.BindCommand(keyDeviceID, (int)Keys.Down, null, MoveDown);//keyboard
            inputMap.BindCommand(keyDeviceID, (int)Keys.Up, null, MoveUp);//keyboard
            inputMap.BindCommand(keyDeviceID, (int)Keys.Enter, null, Select);//keyboard

        }

        void MoveDown()
        {
            Game.Instance.SoundGroup.PlaySound("menuClick");
            
            // Hiding the old highlight first keeps exactly one highlight visible, the one at
            // _currentSelection.
            _list[_currentSelection].Visible = false;
            // Pre-increment then modulo wraps the cursor: outside trial mode, with index 4, moving
            // down from exit at 3 gives 4 % 4 = 0.
            _currentSelection = ++_currentSelection % index;
            _list[_currentSelection].Visible = true;
        }

        void MoveUp()
        {
            Game.Instance.SoundGroup.PlaySound("menuClick");
            _list[_currentSelection].Visible = false;
            // From 0 the cursor jumps to index - 1, the exit entry, whether there are 4 or 5
            // entries.
            _currentSelection = (_currentSelection > 0 ? _currentSelection - 1 : index - 1);
            _list[_currentSelection].Visible = true;
        }
        

        /// <summary>
        /// Only defers to the base draw; unlike the game-over screen, this menu has no text to
        /// refresh each frame.
        /// </summary>
        public override void OnRender(Vector2 offset, RectangleF updateRect)
        {
            base.OnRender(offset, updateRect);
        }

        void Select()
        {
            // The slot is filled because the cursor stays below index, and every slot below index
            // was set in the constructor.
            _actionList[_currentSelection]();
            
        }

        /// <summary>
        /// Each option plays its own sound and replaces the canvas content with a newly built
        /// screen; this one opens the help screen.
        /// </summary>
        void On_Option1_Select()
        {
            Game.Instance.SoundGroup.PlaySound("lightning");
            GuiHelpScreen help = new GuiHelpScreen();
            GUICanvas.Instance.SetContentControl(help);
        }

        void On_Option2_Select()
        {
            Game.Instance.SoundGroup.PlaySound("gorekill");
            GuiMusicPlayer music = new GuiMusicPlayer();
            GUICanvas.Instance.SetContentControl(music);
        }

        void On_Option3_Select()
        {
            Game.Instance.SoundGroup.PlaySound("shotgun");
            GuiCreditsScreen creditscreen = new GuiCreditsScreen();
            GUICanvas.Instance.SetContentControl(creditscreen);
        }

        void On_Option4_Select()
        {
            // Rechecks trial mode at selection time; if it is no longer true, nothing plays and
            // the menu stays.
            if (Guide.IsTrialMode)
            {
                Game.Instance.SoundGroup.PlaySound("gorekill");
                GuiBuyScreen buyscreen = new GuiBuyScreen();
                GUICanvas.Instance.SetContentControl(buyscreen);
            }
        }

        void On_Option5_Select()
        {
            Game.Instance.SoundGroup.PlaySound("gorekill");
            // Asks the engine component to exit right after starting the sound.
            TorqueEngineComponent.Instance.Exit();
        }

        int index;
        int _currentSelection = 0;
        /// <summary>
        /// Sized for the largest menu, five entries in trial mode; adding an entry means enlarging
        /// both arrays.
        /// </summary>
        GUIBitmap[] _list = new GUIBitmap[5];
        _action[] _actionList = new _action[5];
    }
}
