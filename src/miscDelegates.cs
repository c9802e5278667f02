/*
 * Gathers static helpers for sound and collision. A table maps the GameSounds enum to cue names
 * for PlaySFX, and two collision callbacks, exposed as T2DOnCollisionDelegate properties, wrap
 * objects around the world limits or apply damage on contact. The only state kept is the cue table
 * and a shared Random.
 */
using System;
using GarageGames.Torque.Core;
using GarageGames.Torque.T2D;
using System.Linq;
using GarageGames.Torque.Materials;
using GarageGames.Torque.MathUtil;
using GarageGames.Torque.GUI;
using Microsoft.Xna.Framework;
using GarageGames.Torque.Core.Xml;
using GarageGames.Torque.Sim;

namespace StarterGame2D
{
    /// <summary>
    /// Combat sound delegates. 
    /// a) Centralize the enum list, sound cue-names 
    /// b) Add sound delegates
    /// </summary>
    [TorqueXmlSchemaType]
    public class miscDelegates
    {
        #region Sound Effects and Enum
        public static Random statRand = new Random();

        /// <summary>
        /// Names are looked up by enum value, so position matters: entry 0 pairs with None and
        /// every later name pairs with the enum member at the same position. Both lists hold 18
        /// entries.
        /// </summary>
        private static string[] GameSFX = new string[]{
        "",
        "explosion01",
        "menuClick",
        "handgunshot",
        "shotgun",
        "machinegun",
        "gorekill",
        "fleshhit",
        "gunclick",
        "lightning",
        "metalhit",
        "lightsound",
        "fire",
        "meteorsound",
        "bitethepil",
        "hitch",
        "kaka",
        "purse"
        };

        /// <summary>
        /// Enum for combat sfx.
        /// Warning: This list should match up with the cue-names list above.
        /// </summary>
        public enum GameSounds
        {
            /// <summary>
            /// A member added here needs a name at the same position in GameSFX; otherwise later
            /// members play the wrong cue or index past the end of the array.
            /// </summary>
            None,
            explosion01,
            menuClick,
            handgunshot,
            shotgun,
            machinegun,
            gorekill,
            fleshhit,
            gunclick,
            lightning,
            metalhit,
            lightsound,
            fire,
            meteorsound,
            bitethepil,
            hitch,
            kaka,
            purse
        }

        /// <summary>
        /// Play cue-index from "game" soundbank as specified by the GameSounds enum. 
        /// </summary>
        public static void PlaySFX(GameSounds sfx)
        {
            // Casting the enum to int gives the array index; for example, GameSounds.shotgun is 4
            // and plays "shotgun".
            Game.Instance.SoundGroup.PlaySound(GameSFX[(int)sfx]);
        }

        #endregion

        /// <summary>
        /// Collision callback for Level limit.
        /// </summary>
        [TorqueXmlSchemaType]
        public static T2DOnCollisionDelegate WorldWrapLimit
        {
            // Hands out ReachLimitWrap as a collision delegate. The property is marked for the
            // Torque XML schema so scene data can refer to it.
            get { return ReachLimitWrap; }
        }

        [TorqueXmlSchemaType]
        public static T2DOnCollisionDelegate DoDamage
        {
            get { return ApplyDamage; }
        }

        /// <summary>
        /// Wraps objects that collide with the edge of the level to the opposite edge.
        /// </summary>
        public static void ReachLimitWrap(T2DSceneObject ourObject, T2DSceneObject theirObject, T2DCollisionInfo info,
           ref T2DResolveCollisionDelegate resolve, ref T2DCollisionMaterial physicsMaterial)
        {
            // Each axis is tested at the max side first, then the min side. Example with limits
            // -50..50 and width 10: X 41 reaches 40 and moves to -50 + 10 + 0.1 = -39.9. The extra
            // 0.1 keeps it above the -40 threshold checked next, which would otherwise send it
            // straight back to 40.
            if (ourObject.Position.X >= ourObject.WorldLimit.MoveLimitMax.X - ourObject.Size.X)
            { ourObject.Position = new Vector2(ourObject.WorldLimit.MoveLimitMin.X + ourObject.Size.X + .1f, ourObject.Position.Y); }

            // At or below min + size, the object goes to max - size. For example, -40 goes to 40,
            // which is not re-tested against the max side in this call.
            if (ourObject.Position.X <= ourObject.WorldLimit.MoveLimitMin.X + ourObject.Size.X)
            { ourObject.Position = new Vector2(ourObject.WorldLimit.MoveLimitMax.X - ourObject.Size.X, ourObject.Position.Y); }

            if (ourObject.Position.Y >= ourObject.WorldLimit.MoveLimitMax.Y - ourObject.Size.Y)
            { ourObject.Position = new Vector2(ourObject.Position.X, ourObject.WorldLimit.MoveLimitMin.Y + ourObject.Size.Y + .1f); }

            if (ourObject.Position.Y <= ourObject.WorldLimit.MoveLimitMin.Y + ourObject.Size.Y)
            { ourObject.Position = new Vector2(ourObject.Position.X, ourObject.WorldLimit.MoveLimitMax.Y - ourObject.Size.Y); }

        }


        //--------------------
        //Player Interactions
        //--------------------

        public static void ApplyDamage(T2DSceneObject ourObject, T2DSceneObject theirObject,
           T2DCollisionInfo info, ref T2DResolveCollisionDelegate resolve, ref T2DCollisionMaterial physicsMaterial)
        {
            // Damage is read from our object's gp_DealsDamage and applied to the other object only
            // if it has gp_TakesDamage. Objects without gp_TakesDamage are left untouched and get
            // no effect.
            gp_TakesDamage takesDamage = theirObject.Components.FindComponent<gp_TakesDamage>();
            gp_DealsDamage dealsDamage = ourObject.Components.FindComponent<gp_DealsDamage>();

            if (takesDamage != null)
            {
                takesDamage.DoDamage(dealsDamage.HitPoints);
                if (dealsDamage.CollisionEffect != null)
                {
                    // CollisionEffect acts as a template: a clone is placed at our object's
                    // position and registered so that it enters the scene, and the template itself
                    // stays unchanged.
                    T2DSceneObject collisionEffect = dealsDamage.CollisionEffect.Clone() as T2DSceneObject;
                    collisionEffect.Position = ourObject.Position;
                    TorqueObjectDatabase.Instance.Register(collisionEffect);
                }
            }
        }
    }
}
