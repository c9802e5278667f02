/*
 * Checks the per-tick game manager: scoring, the score thresholds that switch spawners on, the
 * holy light's lifetime and the delay between death and the game-over screen. Each test sets
 * Game.Instance fields directly, then advances single ticks so each threshold is crossed exactly.
 */
using GarageGames.Torque.GUI;
using GarageGames.Torque.T2D;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace StarterGame2D.Tests
{
    public class GameManagerTests
    {
        [Fact]
        public void ScoresAPointATickOnlyAtFullTimeScale()
        {
            Play.ToLevel();
            int score = Game.Instance.PlayerScore;
            Play.Step("10");
            Assert.Equal(score + 10, Game.Instance.PlayerScore);

            // Escape pauses, so the ten ticks after it run at a time scale of 0 and add nothing.
            Play.Step("Escape 10");
            Assert.Equal(score + 10, Game.Instance.PlayerScore);
        }

        [Fact]
        public void SwitchesTheSpawnersOnAtTheirScores()
        {
            Play.ToLevel();
            // Trial mode is turned off so the 5000 cap cannot end the run before the 9999 check.
            Guide.SimulateTrialMode = false;
            ai_SpawnArea flying = Play.Find("flyingspawn").Components.FindComponent<ai_SpawnArea>();
            ai_SpawnArea m = Play.Find("mspawn").Components.FindComponent<ai_SpawnArea>();
            ai_SpawnArea skull = Play.Find("skullspawn").Components.FindComponent<ai_SpawnArea>();
            T2DSpawnObject car = (T2DSpawnObject)Play.Find("carspawn");
            T2DSpawnObject truck = (T2DSpawnObject)Play.Find("truckspawn");
            T2DSpawnObject run = (T2DSpawnObject)Play.Find("runspawn");

            // Each threshold is approached one point early. 98 to 99 enables nothing, and 99 to
            // 100 enables runners and cars, so those spawners start at 100.
            Game.Instance.PlayerScore = 98;
            Play.Step("1");
            Assert.False(run.SpawnEnabled || car.SpawnEnabled);
            Play.Step("1");
            Assert.True(run.SpawnEnabled && car.SpawnEnabled);
            Assert.False(flying.SpawnEnabled);

            // 399 becomes 400, which starts flying enemies while trucks still wait until 3500.
            Game.Instance.PlayerScore = 399;
            Play.Step("1");
            Assert.True(flying.SpawnEnabled);
            Assert.False(truck.SpawnEnabled);

            Game.Instance.PlayerScore = 3499;
            Play.Step("1");
            Assert.True(truck.SpawnEnabled);
            Assert.False(skull.SpawnEnabled);

            Game.Instance.PlayerScore = 3999;
            Play.Step("1");
            Assert.True(skull.SpawnEnabled);
            Assert.False(m.SpawnEnabled);

            // 9999 becomes 10000, which enables the last spawner.
            Game.Instance.PlayerScore = 9999;
            Play.Step("1");
            Assert.True(m.SpawnEnabled);
        }

        [Fact]
        public void HolyLightHidesAfter1100CountedTicks()
        {
            Play.ToLevel();
            T2DSceneObject light = Play.Find("holylight");
            Game.Instance.HasLight = true;
            // From 1098 the next tick counts 1099 and leaves the light on. The tick after reaches
            // 1100, which hides the light, clears HasLight and resets the count to 0.
            Game.Instance.lightlifeCount = 1098;

            Play.Step("1");
            Assert.True(light.Visible && light.CollisionsEnabled);
            Assert.Equal(1099, Game.Instance.lightlifeCount);

            Play.Step("1");
            Assert.False(light.Visible || light.CollisionsEnabled);
            Assert.False(Game.Instance.HasLight);
            Assert.Equal(0, Game.Instance.lightlifeCount);
        }

        [Fact]
        public void DeathEndsTheLevelOnTheGameOverScreen200TicksOn()
        {
            Play.ToLevel();
            Game.Instance.HighScore = 3;
            Game.Instance.PlayerScore = 50;
            // The player is marked dead directly while holding a machine gun and ammo, so their
            // reset at game over can be seen.
            Game.Instance.IsDead = true;
            Game.Instance.HasMachineGun = true;
            Game.Instance.Ammo = 9;

            // 199 ticks still show the play screen, and the 200th unloads the level.
            Play.Step("199");
            Assert.IsType<GuiPlay>(GUICanvas.Instance.ContentControl);

            string printed = Play.Step("1");
            Assert.Contains("scene unloaded: data\\levels\\levelData.txscene", printed);
            Assert.Contains("[GuiGameOver]", printed);
            Assert.False(Game.Instance.HasMachineGun);
            Assert.Equal(0, Game.Instance.Ammo);
            // 50 beats the high score of 3, so it is kept.
            Assert.Equal(50, Game.Instance.HighScore);
        }
    }
}
