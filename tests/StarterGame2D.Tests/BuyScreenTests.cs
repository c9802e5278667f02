/*
 * Drives the buy screen and the trial's score cap through Play's steps, checking both what each
 * step prints and the game state it leaves. ToBuyScreen reaches the screen from the main menu. The
 * tests then either push the score over the cap with one tick or press pad buttons on the screen.
 */
using GarageGames.Torque.GUI;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace StarterGame2D.Tests
{
    public class BuyScreenTests
    {
        /// <summary>
        /// Three Downs from the first main-menu row reach the fourth row, which MenuTests shows
        /// opens the buy screen.
        /// </summary>
        private static void ToBuyScreen()
        {
            Play.ToMainMenu();
            Play.Step("Down", "Down", "Down", "Enter");
        }

        [Fact]
        public void TrialAtFiveThousandEndsTheRunOnTheBuyScreen()
        {
            Play.ToLevel();
            // The score sits one short of 5000 with a shotgun and ammo, so a single tick reaches
            // the cap and each reset can be checked. The high score of 100 is below 5000, so it
            // must rise.
            Game.Instance.HighScore = 100;
            Game.Instance.PlayerScore = 4999;
            Game.Instance.HasShotGun = true;
            Game.Instance.Ammo = 4;
            Assert.IsType<GuiPlay>(GUICanvas.Instance.ContentControl);

            // One tick adds a point, taking 4999 to 5000. In a trial that ends the run, unloads
            // the level and zeroes score, gun and ammo.
            string printed = Play.Step("1");
            Assert.Contains("[GuiBuyScreen] data\\images\\UI\\BuyScreen", printed);
            Assert.Contains("scene unloaded: data\\levels\\levelData.txscene", printed);
            Assert.Equal(5000, Game.Instance.HighScore);
            Assert.Equal(0, Game.Instance.PlayerScore);
            Assert.False(Game.Instance.HasShotGun);
            Assert.Equal(0, Game.Instance.Ammo);
            Assert.False(Game.Instance.GameisPlaying);

            // A paid game plays on.
            Play.ToLevel();
            // Set after ToLevel, so only this second run is paid, and the same step to 5000 leaves
            // the play screen up.
            Guide.SimulateTrialMode = false;
            Game.Instance.PlayerScore = 4999;
            Play.Step("2");
            Assert.IsType<GuiPlay>(GUICanvas.Instance.ContentControl);
        }

        [Fact]
        public void BReturnsToTheMainMenu()
        {
            ToBuyScreen();
            string printed = Play.Step("gamepad0.B");
            Assert.Contains("sound: menuClick", printed);
            Assert.Contains("[GuiMainMenu]", printed);
        }

        [Fact]
        public void XAsksForASignInUnlessAGamerMayBuy()
        {
            ToBuyScreen();
            // No gamer is signed in yet, so X asks for a sign-in and the buy screen stays.
            string printed = Play.Step("gamepad0.X");
            Assert.Contains("sign-in", printed);
            Assert.DoesNotContain("marketplace", printed);
            Assert.Contains("[GuiBuyScreen]", printed);

            // A gamer signed in to Live with purchase rights is put on pad One, the pad the
            // marketplace line then names.
            SignedInGamer gamer = new SignedInGamer();
            gamer.IsSignedInToLive = true;
            gamer.Privileges.AllowPurchaseContent = true;
            Gamer.SignedInGamers.Add(PlayerIndex.One, gamer);
            printed = Play.Step("gamepad0.X");
            Assert.Contains("marketplace: One", printed);
            Assert.Contains("[GuiStartScreen]", printed);
            // ShowMarketplace buys nothing, so the game is still a trial afterwards.
            Assert.True(Guide.IsTrialMode);
        }
    }
}
