using System;
using System.Collections.Generic;
using System.Linq;
using GarageGames.Torque.Core;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using GarageGames.Torque.Sim;
using GarageGames.Torque.Core.Xml;
using GarageGames.Torque.GUI;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Util;

namespace StarterGame2D
{
    /// <summary>
    /// GameManager runs and sets the game
    /// </summary>
    // Inherit from TorqueComponent to make GameManager attachable as a component,
    // and ITickObject so that ProcessTick() is called automatically during ticks.
    [TorqueXmlSchemaType]
    public class GameManager : TorqueComponent, ITickObject
    {
        #region member data
        //members
        private int countUP;
        #endregion 

        #region constants
        #endregion

        #region Torque Object N' Properties
        /// <summary>
        /// Convenience property to get owning SceneObject. 
        /// </summary>
        public T2DSceneObject SceneObject
        {
            get { return Owner as T2DSceneObject; }
        }
        #endregion

        #region Tick Processing

        /// <summary>
        /// Runs once per tick. It times the light pickup, raises the score and switches on spawners
        /// by score. After death it counts down to the game-over screen.
        /// </summary>
        public virtual void ProcessTick(Move move, float dt)
        {
            
            #region Lightning count down
            if (Game.Instance.HasLight == true)
            {
                T2DSceneObject holyLight = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("holylight");
                holyLight.Visible = true;
                holyLight.CollisionsEnabled = true;

                // The light's lifetime advances only at time scale 1, so a pause at scale 0 holds
                // it.
                if (Game.Instance.Engine.GameTimeScale == 1)
                    Game.Instance.lightlifeCount++;
                else if (Game.Instance.Engine.GameTimeScale == 0)
                    Game.Instance.lightlifeCount = Game.Instance.lightlifeCount;
            }

            // After 1100 counted ticks the light is hidden and stops colliding, and its count
            // restarts at 0.
            if (Game.Instance.lightlifeCount >= 1100)
            {
                T2DSceneObject holyLight = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("holylight");
                holyLight.Visible = false;
                holyLight.CollisionsEnabled = false;
                Game.Instance.HasLight = false;
                Game.Instance.lightlifeCount = 0;
            }
            #endregion

            if (!Game.Instance.IsDead)
            {
                // One point per tick at time scale 1. Nothing is added while the time scale is 0.
                if (Game.Instance.Engine.GameTimeScale == 1)
                    Game.Instance.PlayerScore++;
                else if (Game.Instance.Engine.GameTimeScale == 0)
                    Game.Instance.PlayerScore = Game.Instance.PlayerScore;

                // All of these objects must exist in the loaded scene. A name that is not found
                // gives null, which the spawner code below dereferences.
                T2DSceneObject Flyingspawn = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("flyingspawn");
                ai_SpawnArea flyingSpawnArea = Flyingspawn.Components.FindComponent<ai_SpawnArea>();

                T2DSceneObject mspawn = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("mspawn");
                ai_SpawnArea mSpawnArea = mspawn.Components.FindComponent<ai_SpawnArea>();

                T2DSceneObject skullspawn = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("skullspawn");
                ai_SpawnArea skullSpawnArea = skullspawn.Components.FindComponent<ai_SpawnArea>();

                T2DSpawnObject carspawn = TorqueObjectDatabase.Instance.FindObject<T2DSpawnObject>("carspawn");
                T2DSpawnObject truckspawn = TorqueObjectDatabase.Instance.FindObject<T2DSpawnObject>("truckspawn");

                T2DSpawnObject runspawn = TorqueObjectDatabase.Instance.FindObject<T2DSpawnObject>("runspawn");

                // Thresholds are tested again every tick, so each spawner is switched on again on
                // every tick past its mark. These are runspawn and carspawn at 100, flyingspawn at
                // 400, truckspawn at 3500, skullspawn at 4000 and mspawn at 10000.
                if (Game.Instance.PlayerScore >= 100)
                {
                    runspawn.SpawnEnabled = true;
                    carspawn.SpawnEnabled = true;
                }

                if (Game.Instance.PlayerScore >= 400)
                {
                    flyingSpawnArea.SpawnEnabled = true;
                }

                if (Game.Instance.PlayerScore >= 3500)
                {
                    truckspawn.SpawnEnabled = true;
                }

                if (Game.Instance.PlayerScore >= 4000)
                {
                    skullSpawnArea.SpawnEnabled = true;
                }

                if (Game.Instance.PlayerScore >= 10000)
                {
                    mSpawnArea.SpawnEnabled = true;
                }

                // At 5000 the flying spawner's SpawnTime drops to 7, and a trial player is sent to
                // the purchase screen.
                if (Game.Instance.PlayerScore >= 5000)
                {
                    flyingSpawnArea.SpawnTime = 7;
                    if (Guide.IsTrialMode == true)
                    {
                        GuiBuyScreen menu = new GuiBuyScreen();
                        GUICanvas.Instance.SetContentControl(menu);
                    }
                }
            }
            else if (Game.Instance.IsDead)
            {
                Game.Instance.PlayerScore = Game.Instance.PlayerScore;
                //fade in to gameover
                countUP++;

                if (countUP >= 200)
                {
                    // The level is unloaded before the game-over screen is shown. countUP is reset
                    // below, so a later death starts the delay from 0.
                    Game.Instance.SceneLoader.Unload("data\\levels\\levelData.txscene");
                    System.GC.Collect();

                    guigameOverScreen gameover = new guigameOverScreen();
                    GUICanvas.Instance.SetContentControl(gameover);

                    countUP = 0;
                    Game.Instance.HasShotGun = false;
                    Game.Instance.HasMachineGun = false;
                    Game.Instance.Ammo = 0;

                    // The high score changes only when the new score is strictly greater.
                    if (Game.Instance.PlayerScore > Game.Instance.HighScore)
                    {
                        Game.Instance.HighScore = Game.Instance.PlayerScore;
                    }

                }
            }
        }

        /// <summary>
        /// Sets vectors to an interpolated position, creating smooth rendering between Ticks
        /// </summary>
        /// <param name="k">unprocessed part of tick; between 0 and 1</param>
        public virtual void InterpolateTick(float k)
        {
        }
        #endregion

        #region Object Copying

        public override void CopyTo(TorqueComponent obj)
        {
            base.CopyTo(obj);
        }

        #endregion

        #region Registration
        /// <summary>
        /// Handle component Registration (when the component is added to a valid object) for the GameManager.
        /// </summary>
        /// <param name="owner">The object to which we are being attached.</param>
        protected override bool _OnRegister(TorqueObject owner)
        {
            if (!base._OnRegister(owner))
                return false;

            // Check object type
            if (!(owner is T2DSceneObject))
                return false;

            // need to be called so that ProcessTick and InterpolateTick will be called
            ProcessList.Instance.AddTickCallback(Owner, this);

            return true;
        }

        /// <summary>
        /// Handle component unregistration (when the component is removed from its object) for the GameManager.
        /// </summary>
        protected override void _OnUnregister()
        {
            base._OnUnregister();
        }

        /// <summary>
        /// Set any interfaces that the GameManager implements.
        /// </summary>
        /// <param name="owner">The object to which we are being attached.</param>
        protected override void _RegisterInterfaces(TorqueObject owner)
        {
            base._RegisterInterfaces(owner);
        }

        #endregion
    }
}
