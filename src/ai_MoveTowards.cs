/*
 * Steers the owning 2D scene object toward another scene object on every simulation tick.
 * Registration accepts only a T2DSceneObject owner, caches it, and adds the component to the tick
 * process list. ProcessTick then sets the owner's physics velocity toward the target at the
 * configured speed. CopyTo carries Target, Speed and Enable over to clones.
 */
using System;
using GarageGames.Torque.Core;
using GarageGames.Torque.MathUtil;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Sim;


namespace StarterGame2D
{
    [TorqueXmlSchemaType]
    public class ai_MoveTowards : TorqueComponent, ITickObject
    {
        /// <summary>
        /// Assigned only in _OnRegister, and ProcessTick reads it, so ticking assumes registration
        /// succeeded.
        /// </summary>
        private T2DSceneObject _sceneObject;
        public T2DSceneObject SceneObject { get { return Owner as T2DSceneObject; } }

        private T2DSceneObject _target;
        public T2DSceneObject Target
        {
            get { return _target; }
            set { _target = value; }
        }

        private float _speed;
        
        /// <summary>
        /// The schema default of 10 applies to values loaded from XML; set from code, the backing
        /// field starts at zero.
        /// </summary>
        [TorqueXmlSchemaType(DefaultValue = "10")]
        public float Speed
        {
            get { return _speed; }
            set { _speed = value; }
        }

        private bool _enable = true;
        [TorqueXmlSchemaType(DefaultValue = "true")]
        public bool Enable
        {
            get { return _enable; }
            set { _enable = value; }
        }

      

        public virtual void ProcessTick(GarageGames.Torque.Sim.Move move, float dt)
        {
            // Velocity is rebuilt every tick from both current positions, so a moving target is
            // followed rather than its starting point. A disabled component, or one with no
            // target, leaves the velocity as it is.
            if (_enable && _target != null)
                _sceneObject.Physics.Velocity = T2DVectorUtil.VelocityFromTarget(_sceneObject.Position, _target.Position, _speed);
        }

        public virtual void InterpolateTick(float k)
        {
            
        }

        #region TorqueComponent Overrides

        public override void CopyTo(TorqueComponent obj)
        {
            base.CopyTo(obj);
            ai_MoveTowards c = obj as ai_MoveTowards;

            // The clone pursues the same target object, since the reference is assigned directly.
            c.Target = Target;
            c.Speed = Speed;
            c.Enable = Enable;
        }

        protected override bool _OnRegister(GarageGames.Torque.Core.TorqueObject owner)
        {
            // Non-scene-object owners are refused because ProcessTick needs their Position and
            // Physics.
            if (!base._OnRegister(owner) || !(owner is T2DSceneObject))
                return false;

            _sceneObject = (T2DSceneObject)owner;
            // Without this callback, ProcessTick is never called and the owner never moves toward
            // the target.
            GarageGames.Torque.Sim.ProcessList.Instance.AddTickCallback( Owner, this );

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

        #endregion TorqueComponent Overrides
    }
}
