/*
 * Checks how damage passes between projectiles, pickups, enemies, the player's collision box and
 * the holy light. Enemies are clones made by Play.Enemy, and a Probe on the projectile template
 * records each fired shot. T fires, and numeric steps let the level run.
 */
using GarageGames.Torque.Core;
using GarageGames.Torque.T2D;
using Xunit;

namespace StarterGame2D.Tests
{
    public class DamageTests
    {
        [Fact]
        public void ProjectilesHurtAnEnemyThenKillItAndAreDeletedOnHit()
        {
            Play.ToLevel();
            Play.ClearLineOfFire();
            // The Probe goes on the projectile template, so each fired clone lands in
            // Probe.Registered. The list is static, so it is cleared here to make index 0 this
            // test's first shot.
            Play.Movement.Projectile.Components.AddComponent(new Probe());
            Probe.Registered.Clear();
            // The enemy is placed in front of the player, in the line of fire, and starts with 2
            // hit points, as the later tests check.
            T2DSceneObject enemy = Play.Enemy(450, -95);
            gp_TakesDamage health = enemy.Components.FindComponent<gp_TakesDamage>();

            // The first shot takes one of two hit points. The enemy lives and bleeds, and the
            // projectile is unregistered on hit.
            string printed = Play.Step("T", "10");
            Assert.Equal(1, health.HitPoints);
            Assert.Contains("sound: fleshhit", printed);
            Assert.Contains("bloodSplat", printed);
            Assert.True(enemy.IsRegistered);
            Assert.False(Probe.Registered[0].IsRegistered);

            // The second shot takes the last point, so the enemy explodes and is unregistered.
            printed = Play.Step("T", "10");
            Assert.Contains("sound: gorekill", printed);
            Assert.Contains("explosion", printed);
            Assert.False(enemy.IsRegistered);
            Assert.False(Probe.Registered[1].IsRegistered);
        }

        [Fact]
        public void PickupsGiveTheirGunsAndTheCrossGivesLightOrLightning()
        {
            Play.ToLevel();
            // With the pickups left in the line of fire, shots meet them in order, the shotgun
            // first, which gives 20 ammo.
            Play.Step("T", "20");
            Assert.Null(Play.Find("shotgun"));
            Assert.True(Game.Instance.HasShotGun);
            Assert.Equal(20, Game.Instance.Ammo);

            // The machine gun replaces the shotgun and sets ammo to 150.
            Play.Step("T", "20");
            Assert.Null(Play.Find("machinegun"));
            Assert.True(Game.Instance.HasMachineGun);
            Assert.False(Game.Instance.HasShotGun);
            Assert.Equal(150, Game.Instance.Ammo);

            string printed = Play.Step("T", "30");
            Assert.Null(Play.Find("cross"));
            // The cross gives one of two outcomes, and the test accepts either, telling them apart
            // by HasLight after the pickup.
            if (Game.Instance.HasLight)
            {
                Assert.Contains("sound: lightsound", printed);
                Assert.Contains("holylight", printed);
            }
            else
            {
                Assert.Contains("sound: lightning", printed);
                Assert.Contains("flashKill", printed);
            }
        }

        [Fact]
        public void EnemyTouchingTheCollisionBoxDeletesThePlayerAndSparesOtherEnemies()
        {
            Play.ToLevel();
            // Two enemies sit on the player's spot. One tick kills the player, while neither enemy
            // loses a hit point.
            T2DSceneObject enemy = Play.Enemy(0, 0);
            T2DSceneObject other = Play.Enemy(0, 0);
            Play.Step("1");
            Assert.True(Game.Instance.IsDead);
            Assert.Null(Play.Find("player"));
            Assert.True(enemy.IsRegistered);
            Assert.Equal(2, enemy.Components.FindComponent<gp_TakesDamage>().HitPoints);
            Assert.Equal(2, other.Components.FindComponent<gp_TakesDamage>().HitPoints);
        }

        [Fact]
        public void AClonedCollisionBoxStillKillsThePlayer()
        {
            Play.ToLevel();
            // The clone, registered and damaged directly, still counts as the player's box, so the
            // player is dead by the next tick.
            T2DSceneObject box = (T2DSceneObject)Play.Find("collisionbox").Clone();
            TorqueObjectDatabase.Instance.Register(box);
            box.Components.FindComponent<gp_TakesDamage>().DoDamage(1);
            Play.Step("1");
            Assert.True(Game.Instance.IsDead);
            Assert.Null(Play.Find("player"));
        }

        [Fact]
        public void HolyLightDestroysAnEnemyThatTouchesItAndSparesThePlayer()
        {
            Play.ToLevel();
            // As the cross gives it.
            Play.Find("holylight").Mount(Play.Find("player"), "LinkPoint1", true);
            Game.Instance.HasLight = true;
            // The enemy is 260 above the player, where the mounted light reaches, and 20 ticks let
            // the two touch.
            T2DSceneObject enemy = Play.Enemy(0, -260);

            Assert.Contains("sound: gorekill", Play.Step("20"));
            Assert.False(enemy.IsRegistered);
            Assert.False(Game.Instance.IsDead);
        }
    }
}
