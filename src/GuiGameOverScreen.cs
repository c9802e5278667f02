/*
 * Shows the game-over screen: a background image, the current and high score, and a two-entry menu
 * to replay or go back to the main menu. The constructor builds each control, parents it to this
 * screen, and stores each entry's highlight image and handler at matching positions in two
 * parallel arrays before binding input. Up and down moves hide the current highlight, step a
 * wrapping cursor and show the next highlight, while select runs the handler at the cursor. Each
 * render rereads the scores from Game.Instance, so the texts follow it with no other updates.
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
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics.PackedVector;


namespace StarterGame2D
{
    public class guigameOverScreen : GUIBitmap, IGUIScreen
    {
        public delegate void _action();
        GUIBitmap _playBut;
        GUIBitmap _menuBut;
        GUIText _playerScore1;
        GUIText _highscore;
        GUITextStyle styleMain = new GUITextStyle();
        public guigameOverScreen()
        {
            //Gui Style
            Name = "GuiGameOver";

            styleMain = new GUITextStyle();
            styleMain.FontType = "data\\font\\ddfont";
            styleMain.TextColor[CustomColor.ColorBase] = Color.White;
            styleMain.SizeToText = false;
            styleMain.Alignment = TextAlignment.JustifyCenter;
            styleMain.PreserveAspectRatio = true;

            _playerScore1 = new GUIText();
            _playerScore1.Style = styleMain;
            _playerScore1.Position = new Vector2(170, 160);
            _playerScore1.Size = new Vector2(400, 120);
            _playerScore1.Visible = true;
            _playerScore1.Folder = this;
            _highscore = new GUIText();
            _highscore.Style = styleMain;
            _highscore.Position = new Vector2(170, 220);
            _highscore.Size = new Vector2(400, 120);
            _highscore.Visible = true;
            _highscore.Folder = this;



            GUIBitmapStyle stylebut = new GUIBitmapStyle();
            Style = stylebut;
            Bitmap = @"data\images\UI\gameOverScreen";
            // Layout cursor for the menu: the first entry sits at y 320 and each added entry moves
            // it down by butOffset, so the second entry lands at y 420.
            Vector2 offSet = new Vector2(170, 320);
            Vector2 buttonsize = new Vector2(400, 90);
            int butOffset = 100;
            GUIBitmapStyle butstylebut = new GUIBitmapStyle();
            butstylebut.SizeToBitmap = true;
            butstylebut.PreserveAspectRatio = true;


            // Plain button image, always visible and not kept in a field; only the highlight
            // overlay that follows at the same position and size changes with the selection.
            GUIBitmap button1 = new GUIBitmap();
            button1.Style = butstylebut;
            button1.Bitmap = @"data\images\UI\tryagian_but";
            button1.Size = buttonsize;
            button1.Position = offSet;
            button1.Visible = true;
            button1.Folder = this;

            // Highlight for entry 0, visible at start because _currentSelection begins at 0; its
            // slot in _list and its handler's slot in _actionList must share the same index.
            _playBut = new GUIBitmap();
            _playBut.Style = butstylebut;
            _playBut.Bitmap = @"data\images\UI\tryagian_but_hi";
            _playBut.Position = offSet;
            _playBut.Size = buttonsize;
            _playBut.Visible = true;
            _playBut.Folder = this;
            _list[index] = _playBut;
            _actionList[index] = On_Option1_Select;
            offSet.Y += butOffset;
            index++;

            GUIBitmap button2 = new GUIBitmap();
            button2.Style = butstylebut;
            button2.Bitmap = @"data\images\UI\mainmenu_but";
            button2.Size = buttonsize;
            button2.Position = offSet;
            button2.Visible = true;
            button2.Folder = this;

            _menuBut = new GUIBitmap();
            _menuBut.Style = butstylebut;
            _menuBut.Bitmap = @"data\images\UI\mainmenu_but_hi";
            _menuBut.Size = buttonsize;
            _menuBut.Position = offSet;
            _menuBut.Visible = false;
            _menuBut.Folder = this;
            _list[index] = _menuBut;
            _actionList[index] = On_Option2_Select;
            offSet.Y += butOffset;
            index++;










            SetupInputMap();
        }



        public void OnMainScreenWake(GUIControl mainGUI)
        {

        }



        private void SetupInputMap()
        {
            InputMap inputMap = InputMap;
            int padDeviceID = InputManager.Instance.FindDevice("gamepad" + Game.Instance.Player1ControllerIndex);
            // BindCommand takes two delegates; the pad's directions use the first slot, while A
            // and the keyboard keys use the second.
            inputMap.BindCommand(padDeviceID, (int)XGamePadDevice.GamePadObjects.Up, MoveUp, null);
            inputMap.BindCommand(padDeviceID, (int)XGamePadDevice.GamePadObjects.Down, MoveDown, null);
            inputMap.BindCommand(padDeviceID, (int)XGamePadDevice.GamePadObjects.LeftThumbUp, MoveUp, null);
            inputMap.BindCommand(padDeviceID, (int)XGamePadDevice.GamePadObjects.LeftThumbDown, MoveDown, null);
            inputMap.BindCommand(padDeviceID, (int)XGamePadDevice.GamePadObjects.A, null, Select);
            // Start and B are bound with no delegates, so pressing them triggers nothing on this
            // screen.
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
            // Hiding the old highlight before moving keeps exactly one highlight visible, the one
            // at _currentSelection.
            _list[_currentSelection].Visible = false;
            // Pre-increment then modulo wraps the cursor: with index 2, moving down from 1 gives 2
            // % 2 = 0.
            _currentSelection = ++_currentSelection % index;
            _list[_currentSelection].Visible = true;
        }

        void MoveUp()
        {

            Game.Instance.SoundGroup.PlaySound("menuClick");
            _list[_currentSelection].Visible = false;
            // Wraps the other way: from 0 the cursor goes to index - 1, which is 1 for two
            // entries.
            _currentSelection = (_currentSelection > 0 ? _currentSelection - 1 : index - 1);
            _list[_currentSelection].Visible = true;
        }


        public override void OnRender(Vector2 offset, RectangleF updateRect)
        {
            // Rebuilt on every render before the base draw, so the texts show the values in
            // Game.Instance at that moment.
            _playerScore1.Text = "Score:" + Game.Instance.PlayerScore;
            _highscore.Text = "High Score:" + Game.Instance.HighScore;
            base.OnRender(offset, updateRect);
        }

        void Select()
        {
            // The slot is filled because the cursor always stays below index, and every slot below
            // index was set in the constructor.
            _actionList[_currentSelection]();

        }

        void On_Option1_Select()
        {

            Game.Instance.SoundGroup.PlaySound("menuClick");
            // Replaces the canvas content with a new play screen, loads the level scene, and
            // clears the score and death flag so the new run starts from zero.
            GuiPlay play = new GuiPlay();
            GUICanvas.Instance.SetContentControl(play);
            Game.Instance.SceneLoader.Load(@"data\levels\levelData.txscene");
            Game.Instance.PlayerScore = 0;
            Game.Instance.IsDead = false;
        }

        void On_Option2_Select()
        {

            Game.Instance.SoundGroup.PlaySound("menuClick");
            // Besides resetting the score and death flag like the replay path, this also clears
            // GameisPlaying before the main menu takes over the canvas.
            GuiMainMenu mainMenu = new GuiMainMenu();
            GUICanvas.Instance.SetContentControl(mainMenu);
            Game.Instance.PlayerScore = 0;
            Game.Instance.GameisPlaying = false;
            Game.Instance.IsDead = false;
        }




        int index;
        int _currentSelection = 0;
        /// <summary>
        /// Both arrays hold two slots, one per entry; adding an entry means enlarging them along
        /// with the new index.
        /// </summary>
        GUIBitmap[] _list = new GUIBitmap[2];
        _action[] _actionList = new _action[2];
    }
}
