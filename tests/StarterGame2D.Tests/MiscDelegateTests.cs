/*
 * Checks the small delegates and components the level relies on: a sound played when an object
 * registers, the drifting cloud's wrap, and the world-limit wrap called directly on a bare object.
 */
using GarageGames.Torque.Core;
using GarageGames.Torque.Materials;
using GarageGames.Torque.T2D;
using Microsoft.Xna.Framework;
using Xunit;

namespace StarterGame2D.Tests
{
    public class MiscDelegateTests
    {
        [Fact]
        public void PlaySoundPlaysOnRegistrationAndNoneForNone()
        {
            Play.ToLevel();
            Play.ClearLineOfFire();
            Game.Instance.HasShotGun = true;
            Game.Instance.Ammo = 5;
            // The level's shells carry a PlaySound.
            Assert.Contains("sound: metalhit", Play.Step("T"));

            // A clone of the shell template has its sound set to None and is registered by hand,
            // outside any step.
            T2DSceneObject silent = (T2DSceneObject)Play.Movement.Shells.Clone();
            silent.Components.FindComponent<PlaySound>().Soundtoplay = miscDelegates.GameSounds.None;
            TorqueObjectDatabase.Instance.Register(silent);
            // Take returns what the registration printed, with no step in between.
            Assert.DoesNotContain("sound:", Play.Take());
        }

        [Fact]
        public void TheLevelsCloudWrapsFromTheRightEdgeToTheLeft()
        {
            Play.ToLevel();
            T2DSceneObject cloud = Play.Find("cloud");
            // After one tick from x 1395, the cloud is at -799.9 with its rightward speed of 300
            // unchanged.
            cloud.Position = new Vector2(1395, -700);
            Play.Step("1");
            Assert.Equal(-799.9f, cloud.Position.X, 3);
            Assert.Equal(300, cloud.Physics.VelocityX);
        }

        [Fact]
        public void WorldWrapLimitMovesAnObjectAtALimitToTheOtherSide()
        {
            Play.Start();
            T2DSceneObject obj = new T2DSceneObject();
            // A 4 by 4 object is limited to -50..50 on both axes.
            obj.Size = new Vector2(4, 4);
            T2DWorldLimitComponent limit = new T2DWorldLimitComponent();
            limit.MoveLimitMin = new Vector2(-50, -50);
            limit.MoveLimitMax = new Vector2(50, 50);
            obj.Components.AddComponent(limit);
            T2DResolveCollisionDelegate resolve = null;
            T2DCollisionMaterial material = null;

            // From x 46 the delegate moves the object to -45.9 on the left side.
            obj.Position = new Vector2(46, 0);
            miscDelegates.WorldWrapLimit(obj, null, null, ref resolve, ref material);
            Assert.Equal(-45.9f, obj.Position.X, 3);

            // From y -46 it moves to y 46.
            obj.Position = new Vector2(0, -46);
            miscDelegates.WorldWrapLimit(obj, null, null, ref resolve, ref material);
            Assert.Equal(46, obj.Position.Y, 3);
        }
    }
}
