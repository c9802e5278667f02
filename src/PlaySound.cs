/*
 * Plays a chosen game sound once, when its owner is registered, by passing the configured
 * `GameSounds` value to `miscDelegates.PlaySFX`. `None` plays nothing. `CopyTo` carries the
 * selection over to copies, so each registered copy plays the sound again.
 */
using System;
using System.Collections.Generic;
using GarageGames.Torque.Core;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Video;
using GarageGames.Torque.Util;
using GarageGames.Torque.Sim;

namespace StarterGame2D
{
    [TorqueXmlSchemaType]
    public class PlaySound : TorqueComponent, ITickObject
    {
        /// <summary>
        /// Defaults to a new enum value; `_OnRegister` plays nothing only when this equals `None`.
        /// </summary>
        private miscDelegates.GameSounds _sound = new miscDelegates.GameSounds();

        public T2DSceneObject SceneObject
        {
            get { return Owner as T2DSceneObject; }
        }

        public miscDelegates.GameSounds Soundtoplay
        {
            get { return _sound; }
            set { _sound = value; }

        }


        public virtual void ProcessTick(Move move, float dt)
        {
        }

        public virtual void InterpolateTick(float k)
        {
        }

        public override void CopyTo(TorqueComponent obj)
        {
            base.CopyTo(obj);

            // The cast gives null if `obj` is not a `PlaySound`, and the next line dereferences
            // it.
            PlaySound ms = obj as PlaySound;
            // Copy over all your data fields here.
            ms.Soundtoplay = Soundtoplay;
        }

        protected override bool _OnRegister(TorqueObject owner)
        {
            if (!base._OnRegister(owner)) return false;

            if (!(owner is T2DSceneObject))
                return false;

            // The sound plays during registration, after the base and owner-type checks have
            // passed.
            if (_sound != miscDelegates.GameSounds.None)
            {
                miscDelegates.PlaySFX(_sound);
            }
            return true;
        }

        protected override void _OnUnregister()
        {
            base._OnUnregister();
        }

        protected override void _RegisterInterfaces(TorqueObject owner)
        {
            base._RegisterInterfaces(owner);
        }
    }
}
