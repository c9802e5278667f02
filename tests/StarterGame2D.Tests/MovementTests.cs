using GarageGames.Torque.T2D;
using Microsoft.Xna.Framework;
using Xunit;

namespace StarterGame2D.Tests
{
    public class MovementTests
    {
        [Fact]
        public void EscapeOrStartPausesOnlyWhileAliveInALoadedLevel()
        {
            Play.ToLevel();
            Assert.Contains("resume_but", Play.Step("Escape"));
            Assert.Equal(0, Game.Instance.Engine.GameTimeScale);

            Play.ToLevel();
            Assert.Contains("resume_but", Play.Step("gamepad0.Start"));

            Play.ToLevel();
            Game.Instance.IsDead = true;
            Assert.DoesNotContain("resume_but", Play.Step("Escape"));
            Assert.Equal(1, Game.Instance.Engine.GameTimeScale);

            Play.ToLevel();
            Game.Instance.SceneLoader.Unload(Level.LevelScene);
            Assert.DoesNotContain("resume_but", Play.Step("Escape"));
            Assert.Equal(1, Game.Instance.Engine.GameTimeScale);
        }

        [Fact]
        public void JumpsOnlyOnTheGroundByGravityPlusJumpForce()
        {
            Play.ToLevel();
            T2DSceneObject player = Play.Find("player");
            Play.Step("Space");
            Assert.Equal(-22, player.Physics.VelocityY);

            MovementComponent.Air(null, player);
            Play.Step("gamepad0.A");
            Assert.Equal(-22, player.Physics.VelocityY);
        }

        [Fact]
        public void StickXSetsTheHorizontalSpeed()
        {
            Play.ToLevel();
            T2DSceneObject player = Play.Find("player");
            Play.Step("gamepad0.LeftThumbX=0.5 10");
            Assert.Equal(200, player.Physics.VelocityX);
            Assert.Equal(64, player.Position.X, 3);
        }

        [Fact]
        public void StickDownSlidesOnlyOnTheGround()
        {
            Play.ToLevel();
            T2DAnimatedSprite player = (T2DAnimatedSprite)Play.Find("player");
            Play.Step("gamepad0.LeftThumbY=-1");
            Assert.Equal("slide", player.AnimationData.Name);
            Assert.Equal(new Vector2(200, 92), Play.Movement.CollisionBox.Size);

            MovementComponent.Air(null, player);
            Play.Step("gamepad0.LeftThumbY=-1");
            Assert.Equal("jump", player.AnimationData.Name);
            Assert.Equal(new Vector2(92.172f, 253.952f), Play.Movement.CollisionBox.Size);
        }

        [Fact]
        public void HandgunNeverSpendsAmmo()
        {
            Play.ToLevel();
            Play.ClearLineOfFire();
            Game.Instance.Ammo = 5;
            Assert.Equal(2, Play.Count(Play.Step("T 20"), "sound: handgunshot"));
            Assert.Equal(5, Game.Instance.Ammo);
        }

        [Fact]
        public void ShotgunAndMachineGunSpendAmmoWithTheirCooldownsAndAreDroppedAtZero()
        {
            Play.ToLevel();
            Play.ClearLineOfFire();
            Game.Instance.HasShotGun = true;
            Game.Instance.Ammo = 2;
            // 0.55 s is 18 ticks.
            Assert.Equal(1, Play.Count(Play.Step("T 18"), "sound: shotgun"));
            Assert.Equal(1, Game.Instance.Ammo);
            Assert.Equal(1, Play.Count(Play.Step("T"), "sound: shotgun"));
            Assert.Equal(0, Game.Instance.Ammo);
            Assert.False(Game.Instance.HasShotGun);

            Play.Step("20");
            Game.Instance.HasMachineGun = true;
            Game.Instance.Ammo = 2;
            // 0.1 s is 4 ticks.
            Assert.Equal(1, Play.Count(Play.Step("T 4"), "sound: machinegun"));
            Assert.Equal(1, Game.Instance.Ammo);
            Assert.Equal(1, Play.Count(Play.Step("T"), "sound: machinegun"));
            Assert.Equal(0, Game.Instance.Ammo);
            Assert.False(Game.Instance.HasMachineGun);
        }
    }
}
