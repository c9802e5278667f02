/*
 * Checks the music player screen: choosing a track swaps the playing cue, volume steps stay within
 * their caps on keys and pad alike, and backing out leaves for the main menu when no game is on.
 */
using Xunit;

namespace StarterGame2D.Tests
{
    public class MusicPlayerTests
    {
        private static void ToMusicPlayer()
        {
            Play.ToMainMenu();
            // The second main-menu row opens the music player.
            Play.Step("Down", "Enter");
        }

        [Fact]
        public void ChoosingATrackStopsThePlayingCueAndYStopsTheMusic()
        {
            ToMusicPlayer();
            // Picking the second track stops the first cue, which was playing, and starts the new
            // one.
            string printed = Play.Step("Down", "Enter");
            Assert.Contains("stopped: bitethepil", printed);
            Assert.Contains("sound: hitch", printed);

            Assert.Contains("stopped: hitch", Play.Step("gamepad0.Y"));
        }

        [Fact]
        public void VolumeUpAndDownKeepTheirCaps()
        {
            ToMusicPlayer();
            Game.Instance.MusicVol = 1.95f;
            // A step is 0.1, so 1.95 would reach 2.05 and is capped at 2.
            Assert.Contains("volume Music: 2\n", Play.Step("Right"));
            Assert.Equal(2.0f, Game.Instance.MusicVol);

            Game.Instance.MusicVol = 0.15f;
            // 0.15 less a step would be 0.05, which is held at the floor of 0.1.
            Play.Step("Left");
            Assert.Equal(0.1f, Game.Instance.MusicVol);

            // The pad's right raises the volume and its left lowers it, as on the keyboard.
            Play.Step("gamepad0.Right");
            Assert.Equal(0.2f, Game.Instance.MusicVol, 4);
            Play.Step("gamepad0.Left");
            Assert.Equal(0.1f, Game.Instance.MusicVol, 4);
        }

        [Fact]
        public void BackOutGoesToTheMainMenuWhenNoGameIsOn()
        {
            ToMusicPlayer();
            // With no game on, backing out goes to the main menu. PauseAndGameOverTests shows it
            // goes to the pause menu when a game is on.
            Assert.Contains("[GuiMainMenu]", Play.Step("Escape"));
        }
    }
}
