/*
 * Builds a pause screen that shows the score and ammo count above three stacked options: resume,
 * music player and return to the main menu. Each option is drawn as a normal bitmap with a
 * highlighted bitmap at the same spot. Only the highlighted ones are tracked in _list, and the
 * single visible highlight marks the current choice. Up and down inputs move that highlight with
 * wrap-around, and select runs the delegate stored at the same index in _actionList. Each option
 * replaces the canvas content with another screen; the main-menu option also unloads the level and
 * resets game state.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GarageGames.Torque.Core;
using GarageGames.Torque.GUI;
using GarageGames.Torque.Util;
using GarageGames.Torque.MathUtil;
using GarageGames.Torque.Platform;
using GarageGames.Torque.ParticleFX;
using GarageGames.Torque.Sim;
using GarageGames.Torque.T2D;
using GarageGames.Torque.XNA;
using GarageGames.Torque.Materials;

namespace StarterGame2D
{
    public class guiPausemenu : GUISceneview, IGUIScreen
    {
		GUIBitmap _playBut;
		GUIBitmap _musicBut;
		GUIBitmap _menubut;
		GUIText _playerScore1;
		GUIText _ammoLevel;
		
		public delegate void _action();
		
		GUITextStyle styleMain = new GUITextStyle();
		
		/// <summary>
		/// _list and _actionList are parallel arrays filled in the constructor. index counts the
		/// filled slots and ends at 3, which serves as the wrap-around count for navigation.
		/// _currentSelection starts at 0, matching the resume highlight that begins visible.
		/// </summary>
		private GUIBitmap[] _list = new GUIBitmap[3];
		private _action[] _actionList = new _action[3];
		private int index;
		private int _currentSelection;
		
        public guiPausemenu()
        {
            Name = "GuiPausemenu";
			
			GUIStyle bitmapStyle = new GUIStyle();
		    Name = "GuiPlay";
			Style = bitmapStyle;
            Size = new Vector2(1280, 720);
            Folder = GUICanvas.Instance;
			
			styleMain = new GUITextStyle();
            styleMain.FontType = "data\\font\\ddfont";
            styleMain.TextColor[CustomColor.ColorBase] = Color.White;
            styleMain.SizeToText = false;
            styleMain.Alignment = TextAlignment.JustifyCenter;
            styleMain.PreserveAspectRatio = true;
			
			_playerScore1 = new GUIText();
			_playerScore1.Style = styleMain;
			_playerScore1.Position = new Vector2(25, 25);
			_playerScore1.Size = new Vector2(400, 120);
			_playerScore1.Visible = true;
			_playerScore1.Folder = this;
			
			_ammoLevel = new GUIText();
			_ammoLevel.Style = styleMain;
			_ammoLevel.Position = new Vector2(780, 25);
			_ammoLevel.Size = new Vector2(400, 120);
			_ammoLevel.Visible = true;
			_ammoLevel.Folder = this;
			
			// Buttons start at Y 200 and each step adds 100, so the 90-pixel-high buttons sit at
			// 200, 300 and 400 with 10 pixels between them.
			Vector2 modPos = new Vector2(427, 200);
			Vector2 MenuButtonSize = new Vector2(400, 90);
			
			const int BUTTON_OFFSET = 100;
			
			GUIBitmapStyle buttonStyle = new GUIBitmapStyle();
			buttonStyle.SizeToBitmap = true;
			buttonStyle.PreserveAspectRatio = true;
			
			// The plain bitmap stays visible at all times; the highlighted bitmap added next at
			// the same position covers it while that option is selected.
			GUIBitmap resButton = new GUIBitmap();
			resButton.Style = buttonStyle;
			resButton.Bitmap = @"data\images\UI\resume_but";
			resButton.Size = MenuButtonSize;
			resButton.Position = modPos;
			resButton.Visible = true;
			resButton.Folder = this;
			
			_playBut = new GUIBitmap();
			_playBut.Style = buttonStyle;
			_playBut.Bitmap = @"data\images\UI\resume_but_hi";
			_playBut.Position = modPos;
			_playBut.Size = MenuButtonSize;
			_playBut.Visible = true;
			_playBut.Folder = this;
		    // Storing at index before incrementing keeps each highlight and its action in the same
		    // slot.
		    _list[index] = _playBut;
            _actionList[index] = new _action(On_Option1_Select);
			
            modPos.Y += BUTTON_OFFSET;
            index++;
			
			GUIBitmap musicButton = new GUIBitmap();
			musicButton.Style = buttonStyle;
			musicButton.Bitmap = @"data\images\UI\menu_2";
			musicButton.Size = MenuButtonSize;
			musicButton.Position = modPos;
			musicButton.Visible = true;
			musicButton.Folder = this;
			
			_musicBut = new GUIBitmap();
			_musicBut.Style = buttonStyle;
			_musicBut.Bitmap = @"data\images\UI\menu_2_hi";
			_musicBut.Size = MenuButtonSize;
			_musicBut.Position = modPos;
			// Only the first highlight starts visible; the others start hidden so that one choice
			// is shown at a time.
			_musicBut.Visible = false;
			_musicBut.Folder = this;
		    _list[index] = _musicBut;
            _actionList[index] = new _action(On_Option2_Select);
			
            modPos.Y += BUTTON_OFFSET;
            index++;
			
			GUIBitmap quitButton = new GUIBitmap();
			quitButton.Style = buttonStyle;
			quitButton.Bitmap = @"data\images\UI\mainmenu_but_pscreen";
			quitButton.Size = MenuButtonSize;
			quitButton.Position = modPos;
			quitButton.Visible = true;
			quitButton.Folder = this;
			
			_menubut = new GUIBitmap();
			_menubut.Style = buttonStyle;
			_menubut.Bitmap = @"data\images\UI\mainmenu_but_hi";
			_menubut.Size = MenuButtonSize;
			_menubut.Position = modPos;
			_menubut.Visible = false;
			_menubut.Folder = this;
			_list[index] = _menubut;
            _actionList[index] = new _action(On_Option3_Select);
			
            modPos.Y += BUTTON_OFFSET;
            // This final increment brings index to 3, the option count used by MoveDown and
            // MoveUp.
            index++;
			
			SetupInputMap();
			
        }
		
         public void OnMainScreenWake(GUIControl mainGUI)
        {
        }
		
		
		/// <summary>
		/// Uses the gamepad for Player1ControllerIndex. Gamepad direction inputs go in the first
		/// delegate slot, while A and B select through the second. Every keyboard binding uses the
		/// second slot. Start, Back and T are bound with no handlers.
		/// </summary>
		private void SetupInputMap()
        {
            int gamepadDevice = InputManager.Instance.FindDevice("gamepad" + Game.Instance.Player1ControllerIndex);
			InputMap.BindCommand(gamepadDevice, (int)XGamePadDevice.GamePadObjects.LeftThumbUp, MoveUp, null);
            InputMap.BindCommand(gamepadDevice, (int)XGamePadDevice.GamePadObjects.LeftThumbDown, MoveDown, null);
			InputMap.BindCommand(gamepadDevice, (int)XGamePadDevice.GamePadObjects.Up, MoveUp, null);
            InputMap.BindCommand(gamepadDevice, (int)XGamePadDevice.GamePadObjects.Down, MoveDown, null);
            InputMap.BindCommand(gamepadDevice, (int)XGamePadDevice.GamePadObjects.B, null, Select);
            InputMap.BindCommand(gamepadDevice, (int)XGamePadDevice.GamePadObjects.A, null, Select);
            InputMap.BindCommand(gamepadDevice, (int)XGamePadDevice.GamePadObjects.Start, null, null);
            InputMap.BindCommand(gamepadDevice, (int)XGamePadDevice.GamePadObjects.Back, null, null);
			
			int keyboardDevice = InputManager.Instance.FindDevice("keyboard");
            InputMap.BindCommand(keyboardDevice, (int)Keys.Down, null, MoveDown);
            InputMap.BindCommand(keyboardDevice, (int)Keys.Up, null, MoveUp);
            InputMap.BindCommand(keyboardDevice, (int)Keys.Enter, null, Select);
            InputMap.BindCommand(keyboardDevice, (int)Keys.T, null, null);
        }
		
	   private void MoveDown()
		{
			Game.Instance.SoundGroup.PlaySound("menuClick");
       		_list[_currentSelection].Visible = false;
       		// Hides the old highlight, advances modulo the option count and shows the new one.
       		// Example: from 2, the increment gives 3 and 3 % 3 wraps to 0.
       		_currentSelection = ++_currentSelection % index;
        	_list[_currentSelection].Visible = true;
		}

        // select previous button in list
        private void MoveUp()
		{
			Game.Instance.SoundGroup.PlaySound("menuClick");
        	_list[_currentSelection].Visible = false;
        	// Wraps from the first option to the last: 0 becomes index - 1, which is 2.
        	_currentSelection =_currentSelection > 0 ? _currentSelection - 1 : index - 1;
        	_list[_currentSelection].Visible = true;
		}
		public override void OnRender(Vector2 offset, RectangleF updateRect)
		{
			// Labels are refreshed on every render, so they follow score and ammo changes while
			// this screen is up. Zero or negative ammo is shown as INF.
			_playerScore1.Text = "Score:"+ Game.Instance.PlayerScore;
			
			if (Game.Instance.Ammo <= 0)
			{
				_ammoLevel.Text = "Ammo:INF";
			}
			else
			{
			_ammoLevel.Text = "Ammo:"+ Game.Instance.Ammo;
			}
			
			base.OnRender(offset, updateRect);
		
		}



		private void Select()
		{
        	// Runs the action stored in the same slot as the visible highlight.
        	_actionList[_currentSelection].Invoke();
			
		}

        private void On_Option1_Select()
        {
			// A time scale of 0 means play is paused. Resuming restores it to 1 and, while the
			// player has the light, adds one to lightlifeCount. A new GuiPlay then becomes the
			// canvas content in either case.
			if (Game.Instance.Engine.GameTimeScale == 0f)
			{
				if (Game.Instance.HasLight)
				{
				    Game.Instance.lightlifeCount++;
				}
				
				Game.Instance.Engine.GameTimeScale = 1;
			}
            GuiPlay playnow = new GuiPlay();
            GUICanvas.Instance.SetContentControl(playnow);

        }
		
		private void On_Option2_Select()
        {
			Game.Instance.SoundGroup.PlaySound("menuClick");
			GuiMusicPlayer options = new GuiMusicPlayer();
            GUICanvas.Instance.SetContentControl(options);
        }
		
		private void On_Option3_Select()
		{
			// Unloads the level scene before showing the main menu, then requests a garbage
			// collection to reclaim its objects.
			Game.Instance.SceneLoader.Unload("data\\levels\\levelData.txscene");
			System.GC.Collect();
			
            GuiMainMenu mainMenu = new GuiMainMenu();
            GUICanvas.Instance.SetContentControl(mainMenu);
			
			// The high score must be updated before PlayerScore is reset below. Example: a score
			// of 1200 against a high score of 900 raises the high score to 1200, and then the
			// score returns to 0.
			if (Game.Instance.PlayerScore > Game.Instance.HighScore)
			{
				Game.Instance.HighScore = Game.Instance.PlayerScore;
		    }

			Game.Instance.PlayerScore = 0;
			Game.Instance.IsDead = false;
			Game.Instance.HasShotGun = false;
			Game.Instance.HasMachineGun = false;
			Game.Instance.Ammo = 0;
			Game.Instance.GameisPlaying = false;
			Game.Instance.lightlifeCount = 0;


			// The time scale is restored to 1 so the game does not stay paused after leaving this
			// screen.
			Game.Instance.Engine.GameTimeScale = 1;
		}

    }
}
