/*
 * Checks the pause menu and the game-over screen: what each prints, the rows that resume, open
 * music or quit, and how quitting, retrying or leaving resets score, guns and flags. Die reaches
 * the game-over screen by placing an enemy on the player.
 */
using GarageGames.Torque.GUI;
using Xunit;

namespace StarterGame2D.Tests
{
    public class PauseAndGameOverTests
    {
        [Fact]
        public void PauseMenuShowsScoreAndAmmoAndResumes()
        {
            Play.ToLevel();
            Game.Instance.PlayerScore = 10;
            string printed = Play.Step("Escape");
            Assert.Contains("Score:10", printed);
            // With 0 ammo, the pause menu shows INF.
            Assert.Contains("Ammo:INF", printed);
            Game.Instance.Ammo = 7;
            // A step of 0 ticks while paused prints the pause text again, now with 7.
            Assert.Contains("Ammo:7", Play.Step("0"));

            // Enter on the first row resumes, putting the time scale back to 1.
            printed = Play.Step("Enter");
            Assert.Equal(1, Game.Instance.Engine.GameTimeScale);
            Assert.IsType<GuiPlay>(GUICanvas.Instance.ContentControl);
        }

        [Fact]
        public void PauseMenuMusicRowOpensTheMusicPlayerWhichBacksOutToThePause()
        {
            Play.ToLevel();
            Play.Step("Escape", "Down");
            Assert.Contains("[GuiMusicPlayer]", Play.Step("Enter"));
            Assert.Contains("resume_but", Play.Step("Escape"));
        }

        [Fact]
        public void PauseMenuQuitUnloadsKeepsTheHighScoreAndResets()
        {
            Play.ToLevel();
            Game.Instance.PlayerScore = 30;
            Game.Instance.HasShotGun = true;
            Game.Instance.Ammo = 3;
            // The third pause row quits.
            Play.Step("Escape", "Down", "Down");
            string printed = Play.Step("Enter");
            Assert.Contains("scene unloaded: data\\levels\\levelData.txscene", printed);
            Assert.Contains("[GuiMainMenu]", printed);
            // The 30 score becomes the high score before the score is reset.
            Assert.Equal(30, Game.Instance.HighScore);
            Assert.Equal(0, Game.Instance.PlayerScore);
            Assert.False(Game.Instance.HasShotGun);
            Assert.Equal(0, Game.Instance.Ammo);
            Assert.False(Game.Instance.GameisPlaying);
            Assert.Equal(1, Game.Instance.Engine.GameTimeScale);
        }

        /// <summary>
        /// Dies to an enemy at a score of 41 and waits for the game-over screen.
        /// </summary>
        private static string Die()
        {
            Play.ToLevel();
            Game.Instance.PlayerScore = 40;
            Play.Enemy(0, 0);
            // 40 plus the one tick on which the enemy kills the player gives 41, and 200 more
            // ticks bring the game-over screen.
            Play.Step("1");
            return Play.Step("200");
        }

        [Fact]
        public void DyingShowsTheScoreAndHighScore()
        {
            string printed = Die();
            Assert.Contains("[GuiGameOver]", printed);
            Assert.Contains("Score:41", printed);
            Assert.Contains("High Score:41", printed);
        }

        [Fact]
        public void RetryLoadsTheLevelAndResetsTheScoreAndTheDeadFlag()
        {
            Die();
            // Enter on the game-over screen's first row retries.
            string printed = Play.Step("Enter");
            Assert.Contains("sound: menuClick", printed);
            Assert.Contains("scene loaded: data\\levels\\levelData.txscene", printed);
            Assert.Contains("player (0, 0)", printed);
            Assert.Equal(0, Game.Instance.PlayerScore);
            Assert.False(Game.Instance.IsDead);
        }

        [Fact]
        public void GameOverMainMenuClearsGameisPlaying()
        {
            Die();
            // GameisPlaying stays true on the game-over screen until its main menu row is chosen.
            Assert.True(Game.Instance.GameisPlaying);
            Assert.Contains("[GuiMainMenu]", Play.Step("Down", "Enter"));
            Assert.False(Game.Instance.GameisPlaying);
        }
    }
}
