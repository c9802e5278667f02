/*
 * Walks the start screen and the main menu: which device becomes player one, how the highlight
 * moves and wraps, which rows exist in a trial, and what each row opens. Each test restarts the
 * game through Play, so the menu is built fresh.
 */
using GarageGames.Torque.GUI;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace StarterGame2D.Tests
{
    public class MenuTests
    {
        [Fact]
        public void StartScreenMakesTheConfirmingDevicePlayerOne()
        {
            Play.Start();
            // Two 100-tick steps pass the start screen's wait before a confirm press is read.
            Play.Step("100", "100");
            // A on the third pad makes that pad player one, index 2.
            Assert.Contains("[GuiMainMenu]", Play.Step("gamepad2.A"));
            Assert.Equal(2, Game.Instance.Player1ControllerIndex);
            // The menu now listens to that pad.
            Assert.Contains("menu_2_hi", Play.Step("gamepad2.Down"));

            Play.Start();
            Play.Step("100", "100");
            // Confirming with the keyboard's Enter gives index 0.
            Assert.Contains("[GuiMainMenu]", Play.Step("Enter"));
            Assert.Equal(0, Game.Instance.Player1ControllerIndex);
        }

        [Fact]
        public void MainMenuHighlightMovesWithWrapAroundAndAClick()
        {
            Play.ToMainMenu();
            // One Down highlights only the second row and plays a click.
            string printed = Play.Step("Down");
            Assert.Contains("sound: menuClick", printed);
            Assert.Contains("menu_2_hi", printed);
            Assert.DoesNotContain("menu_1_hi", printed);

            Assert.Contains("menu_1_hi", Play.Step("Up"));
            // Up from the first row wraps to the fifth, the exit row, and Down from there wraps
            // back to the first.
            Assert.Contains("menu_5_hi", Play.Step("Up"));
            Assert.Contains("menu_1_hi", Play.Step("Down"));
        }

        [Fact]
        public void PurchaseRowIsThereOnlyWhileTheGameIsATrial()
        {
            // In a trial the menu has row 4, the purchase row.
            Assert.Contains("menu_4", Play.ToMainMenu());

            Guide.SimulateTrialMode = false;
            // The third row opens the credits screen. The next Enter brings back the main menu,
            // rebuilt without the purchase row now that the game is paid.
            Play.Step("Down", "Down", "Enter");
            string printed = Play.Step("Enter");
            Assert.Contains("[GuiMainMenu]", printed);
            Assert.DoesNotContain("menu_4", printed);
            // Four rows now: up from the first is the exit row.
            Assert.Contains("menu_5_hi", Play.Step("Up"));
        }

        [Fact]
        public void EachMainMenuRowOpensItsScreenAndTheLastExits()
        {
            // Row n is reached with n Downs from the first row. The exit row is reached by
            // wrapping upward instead.
            string[] screens = { "[GuiHelpScreen]", "[GuiMusicPlayer]", "[GuiCreditsScreen]", "[GuiBuyScreen]" };
            for (int row = 0; row < screens.Length; row++)
            {
                Play.ToMainMenu();
                for (int i = 0; i < row; i++)
                    Play.Step("Down");
                Assert.Contains(screens[row], Play.Step("Enter"));
            }

            Play.ToMainMenu();
            Play.Step("Up");
            Assert.Contains("exit", Play.Step("Enter"));
            Assert.True(Game.Instance.HasExited);
        }

        [Fact]
        public void HelpScreenStartsTheLevel()
        {
            Play.ToMainMenu();
            // The first row opens the help screen. Score and the dead flag are then set so the
            // level start can be seen to reset them.
            Play.Step("Enter");
            Game.Instance.PlayerScore = 7;
            Game.Instance.IsDead = true;

            string printed = Play.Step("Enter");
            Assert.Contains("sound: menuClick", printed);
            Assert.Contains("scene loaded: data\\levels\\levelData.txscene", printed);
            Assert.Contains("[GuiPlay]", printed);
            // On load the player is printed at the origin.
            Assert.Contains("player (0, 0)", printed);
            Assert.True(Game.Instance.GameisPlaying);
            Assert.False(Game.Instance.IsDead);
            Assert.Equal(0, Game.Instance.PlayerScore);
        }

        [Fact]
        public void CreditsScreenGoesBackToTheMainMenu()
        {
            Play.ToMainMenu();
            Assert.Contains("[GuiCreditsScreen] data\\images\\UI\\CreditsScreen", Play.Step("Down", "Down", "Enter"));

            string printed = Play.Step("gamepad0.B");
            Assert.Contains("sound: menuClick", printed);
            Assert.IsType<GuiMainMenu>(GUICanvas.Instance.ContentControl);
        }
    }
}
