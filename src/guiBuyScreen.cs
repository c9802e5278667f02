using System;
using Microsoft.Xna.Framework.Graphics;
using GarageGames.Torque.GUI;
using GarageGames.Torque.MathUtil;
using GarageGames.Torque.Materials;
using GarageGames.Torque.Sim;
using GarageGames.Torque.T2D;
using GarageGames.Torque.XNA;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework;

namespace StarterGame2D
{
    public class GuiBuyScreen : GUIBitmap, IGUIScreen
    {
        public GuiBuyScreen()
		{
			Name = "GuiBuyScreen";
			GUIBitmapStyle style = new GUIBitmapStyle();
		    // The control takes the size of the buy-screen image.
		    style.SizeToBitmap = true;
		    Style = style;

			Bitmap = "data\\images\\UI\\BuyScreen";
			
			SetupInputMap();
        }

		/// <summary>
		/// From IGUIScreen.
		/// Called when the main screen wakes,
		/// this way we can still have a body of some form ready, but be able to
		/// jump around between GUIs.
		/// </summary>
		/// <param name="mainGUI"></param>
		public void OnMainScreenWake(GUIControl mainGUI)
		{
			// Do nothing...
		}

        private void SetupInputMap()
		{
			InputMap.BindCommand(Game.Instance.Player1ControllerIndex, (int)XGamePadDevice.GamePadObjects.Start, null, null);
			//if player presses b, goto main menu
			InputMap.BindCommand(Game.Instance.Player1ControllerIndex, (int)XGamePadDevice.GamePadObjects.B, null, new InputMap.BreakDelegate(On_B));
			//if player presses x, goto xbox marketplace and buy full version of game
			InputMap.BindCommand(Game.Instance.Player1ControllerIndex, (int)XGamePadDevice.GamePadObjects.X, null, new InputMap.BreakDelegate(On_X));
			InputMap.BindCommand(Game.Instance.Player1ControllerIndex, (int)XGamePadDevice.GamePadObjects.Y, null, null);
	    
        }

		public override void OnRender(Vector2 offset, RectangleF updateRect)
		{
            // Runs once per exit from a level: the first frame drawn while the level scene is
            // still loaded unloads it, and later frames skip this block because the scene is gone.
            if (Game.Instance.SceneLoader.IsLoaded("data\\levels\\levelData.txscene"))
            {
                Game.Instance.SceneLoader.Unload("data\\levels\\levelData.txscene");
                // Collecting right after the unload reclaims the level's objects before the menu
                // keeps running.
                System.GC.Collect();

                //check to see if the player got a new high score
                if (Game.Instance.PlayerScore > Game.Instance.HighScore)
                {
                    //if he did, set the high score
                    Game.Instance.HighScore = Game.Instance.PlayerScore;
                }

                //make sure we reset everything
                Game.Instance.PlayerScore = 0;
                Game.Instance.IsDead = false;
                Game.Instance.HasShotGun = false;
                Game.Instance.HasMachineGun = false;
                Game.Instance.Ammo = 0;
                Game.Instance.GameisPlaying = false;
                Game.Instance.lightlifeCount = 0;
            }

            base.OnRender(offset, updateRect);
		}


		private void On_A()
		{
            //play click sound
            Game.Instance.SoundGroup.PlaySound("menuClick");
            //goto main menu
            GuiMainMenu mainMenu = new GuiMainMenu();
            GUICanvas.Instance.SetContentControl(mainMenu);
			
		}

        /// <summary>
        /// called when player presses b
        /// </summary>
        private void On_B()
        {
            //play click sound
            Game.Instance.SoundGroup.PlaySound("menuClick");
            //goto main menu
            GuiMainMenu mainMenu = new GuiMainMenu();
            GUICanvas.Instance.SetContentControl(mainMenu);
        }

        /// <summary>
        /// called when player presses x, _goes_ _to_ _XBOX_ _MARKETPLACE_
        /// </summary>
        private void On_X()
        {
            //play click sound
            Game.Instance.SoundGroup.PlaySound("menuClick");

            //goto xbox marketplace

            PlayerIndex player = (PlayerIndex)Game.Instance.Player1ControllerIndex;
            
            //if we can purchase.. purchase
            if (CanBuyGame(player))
            {
                
                // The Marketplace opens as a Guide overlay and this call does not wait for a
                // purchase, so the start screen is set up behind it.
                Guide.ShowMarketplace(player);
                //goto start screen
                GuiStartScreen startScreen = new GuiStartScreen();
                GUICanvas.Instance.SetContentControl(startScreen);
            }
            //otherwise... ask the player to sign in
            else
            {
                // One sign-in pane, limited to Live-enabled profiles, because CanBuyGame requires
                // a Live sign-in.
                Guide.ShowSignIn(1, true);
               

            }
        }

        /// <summary>
        /// False when nobody is signed in on that controller, when the profile is not signed in to
        /// Live, or when it lacks the purchase privilege.
        /// </summary>
        public bool CanBuyGame(PlayerIndex player)
        {
            // The indexer gives null for a controller with no signed-in profile, which the next
            // line handles.
            SignedInGamer gamer = Gamer.SignedInGamers[player];

            if (gamer == null) return false;
            if (!gamer.IsSignedInToLive) return false;
            return gamer.Privileges.AllowPurchaseContent;
        }
    }   
}
