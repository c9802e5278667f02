/*
 * Builds a four-row music menu over a background bitmap and lets the player move a highlight
 * through it, play one of four music cues, stop the music, change music volume or leave the
 * screen. Each row is a plain bitmap with a highlight bitmap at the same spot. Only the highlight
 * bitmaps go into _list, and each row's handler goes into _actionList at the same index, so
 * _currentSelection picks both the visible highlight and the action that Select runs. The
 * constructor fills both arrays before SetupInputMap binds input, and the pad it binds is the one
 * recorded as Player1ControllerIndex on the start screen.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using GarageGames.Torque.MathUtil;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Core;
using GarageGames.Torque.Sim;
using GarageGames.Torque.GUI;
using GarageGames.Torque.XNA;

namespace StarterGame2D
{
    /// <summary>
    /// A gui to control the music
    /// </summary>
    public class GuiMusicPlayer : GUIBitmap, IGUIScreen
    {
        #region declarations
        /// <summary>
        /// Parameterless handler type, stored once per menu row and run by Select.
        /// </summary>
        public delegate void _action();

        GUIBitmap _biteBut;
        GUIBitmap _hitchBut;
        GUIBitmap _kakaBut;
        GUIBitmap _purseBut;

        /// <summary>
        /// Counts rows as they are built. It ends at 4 after the constructor and then serves as the
        /// row count for wrapping in MoveDown and MoveUp.
        /// </summary>
        int index;
        /// <summary>
        /// Index into _list and _actionList of the highlighted row. It starts at 0, which is why
        /// only the first highlight bitmap starts visible.
        /// </summary>
        int _currentSelection;

        /// <summary>
        /// Both arrays hold exactly four entries, so a fifth row would need larger arrays.
        /// </summary>
        GUIBitmap[] _list = new GUIBitmap[4];
        _action[] _actionList = new _action[4];
        #endregion

        #region setup
        public GuiMusicPlayer()
        {
            Name = "GuiMusicPlayer";
            this.Style = new GarageGames.Torque.GUI.GUIBitmapStyle();
            this.Bitmap = "data\\images\\UI\\MusicPlayerScreen";

            //lets setup the control buttons
            Vector2 _controlposition = new Vector2(240, 198);
            Vector2 _controlsize = new Vector2(732, 84);
            // Vertical step between rows, so the rows sit at Y 198, 254, 310 and 366.
            int ydelta = 56;

            GUIBitmapStyle _buttonstyle = new GUIBitmapStyle();
            _buttonstyle.SizeToBitmap = true;
            _buttonstyle.PreserveAspectRatio = true;

            //bitethepil button
            GUIBitmap _but1 = new GUIBitmap();
            _but1.Style = _buttonstyle;
            _but1.Bitmap = "data\\images\\UI\\titles\\bite_but";
            _but1.Size = _controlsize;
            _but1.Position = _controlposition;
            _but1.Visible = true;
            _but1.Folder = this;

            // The highlight shares the plain button's position and size. It starts visible because
            // row 0 is the initial selection; the other three highlights start hidden.
            _biteBut = new GUIBitmap();
            _biteBut.Style = _buttonstyle;
            _biteBut.Bitmap = "data\\images\\UI\\titles\\bite_but_hi";
            _biteBut.Position = _controlposition;
            _biteBut.Size = _controlsize;
            _biteBut.Visible = true;
            _biteBut.Folder = this;
            // The highlight and its handler are stored at the same index. Then the next row moves
            // down by ydelta and index advances.
            _list[index] = _biteBut;
            _actionList[index] = On_Option1_Select;
            _controlposition.Y = _controlposition.Y + ydelta;
            index++;

            //hitch button
            GUIBitmap _but2 = new GUIBitmap();
            _but2.Style = _buttonstyle;
            _but2.Bitmap = "data\\images\\UI\\titles\\hitch_but";
            _but2.Size = _controlsize;
            _but2.Position = _controlposition;
            _but2.Visible = true;
            _but2.Folder = this;

            _hitchBut = new GUIBitmap();
            _hitchBut.Style = _buttonstyle;
            _hitchBut.Bitmap = "data\\images\\UI\\titles\\hitch_but_hi";
            _hitchBut.Size = _controlsize;
            _hitchBut.Position = _controlposition;
            _hitchBut.Visible = false;
            _hitchBut.Folder = this;
            _list[index] = _hitchBut;
            _actionList[index] = On_Option2_Select;
            _controlposition.Y = _controlposition.Y + ydelta;
            index++;

            //kaka button
            GUIBitmap _but3 = new GUIBitmap();
            _but3.Style = _buttonstyle;
            _but3.Bitmap = "data\\images\\UI\\titles\\kaka_but";
            _but3.Size = _controlsize;
            _but3.Position = _controlposition;
            _but3.Visible = true;
            _but3.Folder = this;

            _kakaBut = new GUIBitmap();
            _kakaBut.Style = _buttonstyle;
            _kakaBut.Bitmap = "data\\images\\UI\\titles\\kaka_but_hi";
            _kakaBut.Size = _controlsize;
            _kakaBut.Position = _controlposition;
            _kakaBut.Visible = false;
            _kakaBut.Folder = this;
            _list[index] = _kakaBut;
            _actionList[index] = On_Option3_Select;
            _controlposition.Y = _controlposition.Y + ydelta;
            index++;

            //purse button
            GUIBitmap _but4 = new GUIBitmap();
            _but4.Style = _buttonstyle;
            _but4.Bitmap = "data\\images\\UI\\titles\\purse_but";
            _but4.Size = _controlsize;
            _but4.Position = _controlposition;
            _but4.Visible = true;
            _but4.Folder = this;

            _purseBut = new GUIBitmap();
            _purseBut.Style = _buttonstyle;
            _purseBut.Bitmap = "data\\images\\UI\\titles\\purse_but_hi";
            _purseBut.Size = _controlsize;
            _purseBut.Position = _controlposition;
            _purseBut.Visible = false;
            _purseBut.Folder = this;
            _list[index] = _purseBut;
            _actionList[index] = On_Option4_Select;
            _controlposition.Y = _controlposition.Y + ydelta;
            index++;

            // Bindings are made last, after both arrays are filled, because the bound commands
            // index into them.
            SetupInputMap();
        }

        public void OnMainScreenWake(GUIControl mainGUI)
        {
        }

        private void SetupInputMap()
        {
            // GamePad movement
            int xbox360pad = InputManager.Instance.FindDevice("gamepad" + Game.Instance.Player1ControllerIndex);
            // Stick and D-pad up/down use the first delegate slot, so they act on press. The
            // remaining commands use the second slot and act on release.
            InputMap.BindCommand(xbox360pad, (int)XGamePadDevice.GamePadObjects.LeftThumbUp, MoveUp, null);
            InputMap.BindCommand(xbox360pad, (int)XGamePadDevice.GamePadObjects.LeftThumbDown, MoveDown, null);
            InputMap.BindCommand(xbox360pad, (int)XGamePadDevice.GamePadObjects.Up, MoveUp, null);
            InputMap.BindCommand(xbox360pad, (int)XGamePadDevice.GamePadObjects.Down, MoveDown, null);
            InputMap.BindCommand(xbox360pad, (int)XGamePadDevice.GamePadObjects.Left, null, VolumeDown);
            InputMap.BindCommand(xbox360pad, (int)XGamePadDevice.GamePadObjects.Right, null, VolumeUp);
            InputMap.BindCommand(xbox360pad, (int)XGamePadDevice.GamePadObjects.A, null, Select);
            InputMap.BindCommand(xbox360pad, (int)XGamePadDevice.GamePadObjects.B, null, null);
            InputMap.BindCommand(xbox360pad, (int)XGamePadDevice.GamePadObjects.Start, null, BackOut);
            InputMap.BindCommand(xbox360pad, (int)XGamePadDevice.GamePadObjects.Y, null, Stopmusic);

            //lets add the keyboard movement, too
            int keyboardId = InputManager.Instance.FindDevice("keyboard");
            InputMap.BindCommand(keyboardId, (int)Microsoft.Xna.Framework.Input.Keys.Down, null, MoveDown);
            InputMap.BindCommand(keyboardId, (int)Microsoft.Xna.Framework.Input.Keys.Up, null, MoveUp);
            InputMap.BindCommand(keyboardId, (int)Microsoft.Xna.Framework.Input.Keys.Enter, null, Select);
            InputMap.BindCommand(keyboardId, (int)Microsoft.Xna.Framework.Input.Keys.Right, null, VolumeUp);
            InputMap.BindCommand(keyboardId, (int)Microsoft.Xna.Framework.Input.Keys.Left, null, VolumeDown);
            InputMap.BindCommand(keyboardId, (int)Microsoft.Xna.Framework.Input.Keys.Escape, null, BackOut);
        }
        #endregion

        #region a bunch of stuff
        private void MoveDown()
        {
            Game.Instance.SoundGroup.PlaySound("menuClick");
            _list[_currentSelection].Visible = false;
            // Pre-increment, then wrap: from row 3, 4 % 4 gives 0, so moving down past the last
            // row returns to the first. The old highlight is hidden before the new one is shown,
            // which keeps exactly one visible.
            _currentSelection = ++_currentSelection % index;
            _list[_currentSelection].Visible = true;
        }

        private void MoveUp()
        {
            Game.Instance.SoundGroup.PlaySound("menuClick");
            _list[_currentSelection].Visible = false;
            // Moving up from row 0 wraps to index - 1, which is row 3, the last row.
            _currentSelection = (_currentSelection > 0) ? --_currentSelection : index - 1;
            _list[_currentSelection].Visible = true;
        }

        public override void OnRender(Vector2 offset, RectangleF updateRect)
        {
            base.OnRender(offset, updateRect);

        }

        public void VolumeUp()
        {
            // The level is kept in Game.Instance.MusicVol and applied to the whole "Music" audio
            // category, so it reaches whichever cue is playing.
            AudioCategory musicCategory = Game.Instance.Engine.SFXDevice.GetCategory("Music");
            Game.Instance.MusicVol += 0.1f;

            // The volume is capped at 2.0 before it is applied.
            if (Game.Instance.MusicVol >= 2)
                Game.Instance.MusicVol = 2.0f;
            // Each press adds 0.1. For example, 1.95 becomes 2.05, which is clamped to 2.0 before
            // being applied.
            musicCategory.SetVolume(Game.Instance.MusicVol);
        }

        public void VolumeDown()
        {
            AudioCategory musicCategory = Game.Instance.Engine.SFXDevice.GetCategory("Music");
            Game.Instance.MusicVol -= 0.1f;

            // The volume is floored at 0.1 before it is applied.
            if (Game.Instance.MusicVol <= .1f)
                Game.Instance.MusicVol = 0.1f;
            // For example, 0.15 becomes 0.05, which is raised to 0.1, so this control never takes
            // the music below 0.1.
            musicCategory.SetVolume(Game.Instance.MusicVol);

        }

        void Stopmusic()
        {
            // This only stops the cue; MusicCue keeps referring to the stopped cue until an option
            // replaces it.
            Game.Instance.MusicCue.Stop(AudioStopOptions.Immediate);
        }

        void BackOut()
        {
            // Returns to the pause menu while a game is in progress, otherwise to the main menu.
            if (Game.Instance.GameisPlaying == true)
            {
                Game.Instance.SoundGroup.PlaySound("menuClick");
                guiPausemenu pausemenu = new guiPausemenu();
                GUICanvas.Instance.SetContentControl(pausemenu);
            }
            else
            {
                Game.Instance.SoundGroup.PlaySound("menuClick");
                GuiMainMenu menu = new GuiMainMenu();
                GUICanvas.Instance.SetContentControl(menu);
            }
        }

        void Select()
        {
            // Runs the handler stored for the highlighted row; for example, row 2 plays "kaka".
            _actionList[_currentSelection]();
        }

        void On_Option1_Select()
        {
            // Stopping first keeps two songs from overlapping. The returned cue is stored so that
            // later stops reach the new song.
            Game.Instance.MusicCue.Stop(AudioStopOptions.Immediate);
            Game.Instance.MusicCue = Game.Instance.SoundGroup.PlaySound("bitethepil");
        }

        void On_Option2_Select()
        {
            Game.Instance.MusicCue.Stop(AudioStopOptions.Immediate);
            Game.Instance.MusicCue = Game.Instance.SoundGroup.PlaySound("hitch");
        }

        void On_Option3_Select()
        {
            Game.Instance.MusicCue.Stop(AudioStopOptions.Immediate);
            Game.Instance.MusicCue = Game.Instance.SoundGroup.PlaySound("kaka");
        }

        void On_Option4_Select()
        {
            Game.Instance.MusicCue.Stop(AudioStopOptions.Immediate);
            Game.Instance.MusicCue = Game.Instance.SoundGroup.PlaySound("purse");
        }
        #endregion
    }
}
