/*
 * Checks the startup sequence from the text that Play.Start and Play.Step return: the volume
 * settings and sound first, then each splash screen in turn.
 */
using Xunit;

namespace StarterGame2D.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainShowsTheStudioSplashThenTheTorqueSplashThenTheStartScreen()
        {
            string printed = Play.Start();
            Assert.Contains("volume SFX: 0.5", printed);
            Assert.Contains("volume Music: 0.7", printed);
            Assert.Contains("sound: bitethepil", printed);
            Assert.Contains("[GuiSplashScreen] data\\images\\UI\\splashStudio", printed);

            // Three seconds are 94 ticks of 32 ms.
            Assert.Contains("splashStudio", Play.Step("93"));
            // The 94th tick, three seconds in, replaces the studio splash with the Torque splash.
            Assert.Contains("[GuiSplashScreen] data\\images\\UI\\SplashTorque", Play.Step("1"));
            // Another 94 ticks (three seconds) then bring up the start screen.
            Assert.Contains("[GuiStartScreen] data\\images\\UI\\StartScreen", Play.Step("94"));
        }
    }
}
