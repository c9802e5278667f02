/*
 * Checks the player's movement component through key and pad steps: pausing, jumping and landing,
 * running speed from stick or keys, sliding, and how each gun spends ammo and cools down.
 * ToLevel's closing 20 ticks let the guns cool first.
 */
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
            // Pausing sets the engine's time scale to 0.
            Assert.Equal(0, Game.Instance.Engine.GameTimeScale);

            Play.ToLevel();
            Assert.Contains("resume_but", Play.Step("gamepad0.Start"));

            Play.ToLevel();
            // A dead player cannot pause, and time keeps its scale of 1.
            Game.Instance.IsDead = true;
            Assert.DoesNotContain("resume_but", Play.Step("Escape"));
            Assert.Equal(1, Game.Instance.Engine.GameTimeScale);

            Play.ToLevel();
            // With the level scene unloaded, Escape does not pause either.
            Game.Instance.SceneLoader.Unload(Level.LevelScene);
            Assert.DoesNotContain("resume_but", Play.Step("Escape"));
            Assert.Equal(1, Game.Instance.Engine.GameTimeScale);
        }

        [Fact]
        public void JumpsOnlyOnTheGroundAndLandsThroughTheGroundsTrigger()
        {
            Play.ToLevel();
            T2DAnimatedSprite player = (T2DAnimatedSprite)Play.Find("player");
            // The impulse is gravity plus jump force, 700 up; a tick of gravity takes 19.2 off.
            Play.Step("Space");
            Assert.Equal(-680.8f, player.Physics.VelocityY, 2);

            // A second jump press in the air adds no impulse: the speed only loses another tick of
            // gravity, 19.2.
            Play.Step("gamepad0.A");
            Assert.Equal("jump", player.AnimationData.Name);
            Assert.Equal(-661.6f, player.Physics.VelocityY, 2);

            // After 100 ticks the player has landed at y 0 through the ground's trigger, with the
            // run animation and no vertical speed.
            Play.Step("100");
            Assert.Equal("run", player.AnimationData.Name);
            Assert.Equal(0, player.Position.Y);
            Assert.Equal(0, player.Physics.VelocityY);
        }

        [Fact]
        public void StickXSetsTheHorizontalSpeed()
        {
            Play.ToLevel();
            T2DSceneObject player = Play.Find("player");
            // Half the stick gives 200, half the keyboard's 400. Ten ticks at 200 move 64, so a
            // tick is 0.032 s.
            Play.Step("gamepad0.LeftThumbX=0.5 10");
            Assert.Equal(200, player.Physics.VelocityX);
            Assert.Equal(64, player.Position.X, 3);
        }

        [Fact]
        public void KeyboardRightRunsAndDownSlides()
        {
            Play.ToLevel();
            T2DAnimatedSprite player = (T2DAnimatedSprite)Play.Find("player");
            Play.Step("Right 10");
            Assert.Equal(400, player.Physics.VelocityX);
            Assert.Equal(128, player.Position.X, 3);

            // Down on the keyboard slides as well.
            Play.Step("Down");
            Assert.Equal("slide", player.AnimationData.Name);
        }

        [Fact]
        public void StickDownSlidesOnlyOnTheGround()
        {
            Play.ToLevel();
            T2DAnimatedSprite player = (T2DAnimatedSprite)Play.Find("player");
            Play.Step("gamepad0.LeftThumbY=-1");
            Assert.Equal("slide", player.AnimationData.Name);
            // Sliding shrinks the collision box to 200 by 92.
            Assert.Equal(new Vector2(200, 92), Play.Movement.CollisionBox.Size);

            // After a jump, the same stick press keeps the jump animation and the standing box
            // size.
            Play.Step("Space");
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
            // Firing across 20 ticks yields two handgun shots, and ammo stays at 5.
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
            // The second shot takes ammo to 0, which drops the shotgun.
            Assert.False(Game.Instance.HasShotGun);

            // Twenty idle ticks pass the cooldown before the machine gun is tried.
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
