/*
 * Hooks a collidable scene object at registration: it installs miscDelegates.DoDamage as the
 * owner's collision callback and, when DeleteOnHit is set, T2DPhysicsComponent.KillCollision as
 * its collision resolver. Its properties can be set through the XML schema and are carried over to
 * copies by CopyTo.
 */
using System;
using System.Collections.Generic;
using GarageGames.Torque.Core;
using GarageGames.Torque.T2D;
using GarageGames.Torque.MathUtil;
using GarageGames.Torque.XNA;


namespace StarterGame2D
{
    [TorqueXmlSchemaType]
    [TorqueXmlSchemaDependency(Type = typeof(T2DCollisionComponent))]
    public class gp_DealsDamage : TorqueComponent
    {
        T2DSceneObject _sceneObject;
        /// <summary>
        /// Starts at 0 in code; the attribute's default of 1 is schema data and does not set the
        /// field.
        /// </summary>
        int _hitPoints;
        T2DSceneObject _collisionEffect;
        bool _deleteOnHit = true;

        public T2DSceneObject SceneObject
        {
            get
            {
                return Owner as T2DSceneObject;
            }
        }
         [TorqueXmlSchemaType(DefaultValue = "1")]
        public int HitPoints
        {
            get { return _hitPoints; }
            set { _hitPoints = value; }
        }
        public T2DSceneObject CollisionEffect
        {
            get { return _collisionEffect; }
            set { _collisionEffect = value; }
        }
        [TorqueXmlSchemaType(DefaultValue = "true")]
        public bool DeleteOnHit
        {
            get { return _deleteOnHit; }
            set { _deleteOnHit = value; }
        }

        public override void CopyTo(TorqueComponent obj)
        {
            base.CopyTo(obj);

            // Assumes obj is a gp_DealsDamage, so copies made from a template keep the same
            // settings.
            gp_DealsDamage t = obj as gp_DealsDamage;
            t.HitPoints = HitPoints;
            t.CollisionEffect = CollisionEffect;
            t.DeleteOnHit = DeleteOnHit;
        }

        protected override bool _OnRegister(TorqueObject owner)
        {
            // Registration fails unless the owner is a T2DSceneObject, since the hooks below are
            // set on its Collision.
            if (!base._OnRegister(owner) || !(owner is T2DSceneObject))
                return false;
            _sceneObject = (T2DSceneObject)owner;
            // Read only once, at registration, so changing DeleteOnHit later neither adds nor
            // removes the resolver.
            if (_deleteOnHit)
            {
                _sceneObject.Collision.ResolveCollision = T2DPhysicsComponent.KillCollision;
            }
            _sceneObject.Collision.OnCollision = miscDelegates.DoDamage;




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
