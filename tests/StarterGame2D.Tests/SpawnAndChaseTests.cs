/*
 * Exercises the spawn-area and chase components by building scene objects, advancing the game with
 * Play.Step and inspecting results. Each object cloned from a spawn template carries a Probe,
 * whose static Registered list lets the spawn tests see every spawned object's position and count.
 * The chase tests instead use Play.ToLevel and Play.Enemy, then read the enemy's physics velocity
 * after one tick.
 */
using GarageGames.Torque.Core;
using GarageGames.Torque.T2D;
using Microsoft.Xna.Framework;
using Xunit;

namespace StarterGame2D.Tests
{
    public class SpawnAndChaseTests
    {
        /// <summary>
        /// A spawn area at (100, 50), 200 by 100, that fires every 4 ticks, registered as the
        /// scene loader registers the level's.
        /// </summary>
        private static ai_SpawnArea SpawnArea(int count, bool enabled)
        {
            Play.Start();
            T2DSceneObject template = new T2DSceneObject();
            // The template's Probe is what makes each spawned copy appear in Probe.Registered.
            template.Components.AddComponent(new Probe());
            T2DSceneObject area = new T2DSceneObject();
            area.Position = new Vector2(100, 50);
            area.Size = new Vector2(200, 100);
            ai_SpawnArea spawn = new ai_SpawnArea();
            spawn.SpawnObject = template;
            spawn.SpawnCount = count;
            spawn.SpawnTime = 0.1f;
            spawn.SpawnVariance = 0;
            spawn.SpawnEnabled = enabled;
            area.Components.AddComponent(spawn);
            TorqueObjectDatabase.Instance.Register(area);
            // Cleared after registering the area, so the list holds only objects spawned by later
            // steps.
            Probe.Registered.Clear();
            return spawn;
        }

        [Fact]
        public void SpawnsLandInTheAreaOnAnEdgeOrAtTheCentre()
        {
            ai_SpawnArea spawn = SpawnArea(100, true);
            Play.Step("40");
            Assert.NotEmpty(Probe.Registered);
            foreach (T2DSceneObject spawned in Probe.Registered)
            {
                // An area centred at (100, 50) with size 200 by 100 spans x from 0 to 200 and y
                // from 0 to 100.
                Assert.InRange(spawned.Position.X, 0, 200);
                Assert.InRange(spawned.Position.Y, 0, 100);
            }

            spawn.SpawnLocation = ai_SpawnArea.SpawnSide.Edges;
            Probe.Registered.Clear();
            Play.Step("40");
            Assert.NotEmpty(Probe.Registered);
            foreach (T2DSceneObject spawned in Probe.Registered)
            {
                Vector2 p = spawned.Position;
                // On an edge, at least one coordinate sits exactly on a bound of that 0–200 by
                // 0–100 box.
                Assert.True(p.X == 0 || p.X == 200 || p.Y == 0 || p.Y == 100, "not on an edge: " + p);
            }

            spawn.SpawnLocation = ai_SpawnArea.SpawnSide.Center;
            Probe.Registered.Clear();
            Play.Step("8");
            // The centre is the area's own position.
            Assert.Equal(new Vector2(100, 50), Probe.Registered[0].Position);
        }

        [Fact]
        public void SpawningStopsAtSpawnCountAndNothingSpawnsWhileDisabled()
        {
            SpawnArea(3, true);
            Play.Step("100");
            // At one spawn every 4 ticks, 100 ticks would allow about 25 spawns, so exactly 3
            // shows the count cap holds.
            Assert.Equal(3, Probe.Registered.Count);

            ai_SpawnArea spawn = SpawnArea(3, false);
            Play.Step("20");
            Assert.Empty(Probe.Registered);
            spawn.SpawnEnabled = true;
            Play.Step("1");
            // Exactly one spawn after enabling shows the 20 disabled ticks built up no backlog.
            Assert.Single(Probe.Registered);
        }

        [Fact]
        public void EnemyVelocityPointsAtItsTargetAtItsSpeed()
        {
            Play.ToLevel();
            T2DSceneObject enemy = Play.Enemy(300, -400);
            Play.Step("1");
            // The level's enemy chases the player at (0, 0) at 200.
            Assert.Equal(-120, enemy.Physics.VelocityX, 3);
            Assert.Equal(160, enemy.Physics.VelocityY, 3);
        }

        [Fact]
        public void AChaseThatIsDisabledOrHasNoTargetLeavesTheVelocityAlone()
        {
            Play.ToLevel();
            T2DSceneObject enemy = Play.Enemy(300, -400);
            ai_MoveTowards chase = enemy.Components.FindComponent<ai_MoveTowards>();
            // (5, 0) is not a velocity a chase toward (0, 0) would produce, so an unchanged value
            // shows the chase wrote nothing.
            enemy.Physics.Velocity = new Vector2(5, 0);
            chase.Enable = false;
            Play.Step("1");
            Assert.Equal(new Vector2(5, 0), enemy.Physics.Velocity);

            chase.Enable = true;
            chase.Target = null;
            Play.Step("1");
            Assert.Equal(new Vector2(5, 0), enemy.Physics.Velocity);
        }
    }
}
