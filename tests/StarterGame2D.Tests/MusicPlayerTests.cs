using Xunit;

namespace StarterGame2D.Tests
{
    public class MusicPlayerTests
    {
        private static void ToMusicPlayer()
        {
            Play.ToMainMenu();
            Play.Step("Down", "Enter");
        }

        [Fact]
        public void ChoosingATrackStopsThePlayingCueAndYStopsTheMusic()
        {
            ToMusicPlayer();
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
            Assert.Contains("volume Music: 2.05", Play.Step("Right"));
            Assert.Equal(2.0f, Game.Instance.MusicVol);

            Game.Instance.MusicVol = 0.15f;
            Play.Step("Left");
            Assert.Equal(0.1f, Game.Instance.MusicVol);
        }

        [Fact]
        public void BackOutGoesToTheMainMenuWhenNoGameIsOn()
        {
            ToMusicPlayer();
            Assert.Contains("[GuiMainMenu]", Play.Step("Escape"));
        }
    }
}
