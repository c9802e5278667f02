// Stand-in for Torque X 2D (GarageGames.Torque.T2D): not the real engine. Scene objects and their
// components, with only the members that the game, the example and the tests call. Nothing is
// drawn: a tick applies forces, moves objects by their velocity within their world limits (or, for
// a limit with CallOnWorldLimit, calls the owner's OnCollision with no other object when its box
// reaches a limit, whether or not collisions are enabled), keeps mounted objects on their mounts,
// ends objects past their Lifetime, calls the triggers of boxes that begin or stop to overlap and
// the collision delegates of overlapping boxes.
using System;
using System.Collections.Generic;
using GarageGames.Torque.Core;
using GarageGames.Torque.Materials;
using Microsoft.Xna.Framework;

namespace GarageGames.Torque.T2D
{
    public delegate void T2DOnCollisionDelegate(T2DSceneObject ourObject, T2DSceneObject theirObject, T2DCollisionInfo info,
        ref T2DResolveCollisionDelegate resolve, ref T2DCollisionMaterial physicsMaterial);

    public delegate void T2DResolveCollisionDelegate(T2DSceneObject ourObject, T2DSceneObject theirObject, T2DCollisionInfo info);

    public delegate void T2DTriggerComponentOnEnterDelegate(T2DSceneObject ourObject, T2DSceneObject theirObject);

    public delegate void T2DTriggerComponentOnLeaveDelegate(T2DSceneObject ourObject, T2DSceneObject theirObject);

    public class T2DCollisionInfo
    {
    }

    public class T2DSceneObject : TorqueObject
    {
        private T2DSceneObject _mount;
        private float _age;

        public T2DSceneObject()
        {
            Visible = true;
            CollisionsEnabled = true;
        }

        public Vector2 Position { get; set; }

        public Vector2 Size { get; set; }

        /// <summary>
        /// The type that a collision component's CollidesWith names.
        /// </summary>
        public string ObjectType { get; set; }

        public bool Visible { get; set; }

        /// <summary>
        /// Only objects with this set and a collision component collide.
        /// </summary>
        public bool CollisionsEnabled { get; set; }

        /// <summary>
        /// Seconds of game time after which the object deletes itself; 0 lives for ever.
        /// </summary>
        public float Lifetime { get; set; }

        public T2DPhysicsComponent Physics
        {
            get { return Components.FindComponent<T2DPhysicsComponent>(); }
        }

        public T2DCollisionComponent Collision
        {
            get { return Components.FindComponent<T2DCollisionComponent>(); }
        }

        public T2DWorldLimitComponent WorldLimit
        {
            get { return Components.FindComponent<T2DWorldLimitComponent>(); }
        }

        public void Mount(T2DSceneObject mountee, string linkPoint, bool ownedByMount)
        {
            _mount = mountee;
            Position = mountee.Position;
        }

        public override TorqueObject Clone()
        {
            T2DSceneObject copy = (T2DSceneObject)base.Clone();
            copy._mount = null;
            copy._age = 0;
            return copy;
        }

        internal virtual string _Describe()
        {
            return (Name ?? GetType().Name) + " " + Position;
        }

        /// <summary>
        /// One tick of the scene: forces, movement, world limits, mounts, lifetimes, triggers,
        /// collisions, then deletes.
        /// </summary>
        internal static void _AdvanceScene(float dt)
        {
            List<T2DSceneObject> scene = new List<T2DSceneObject>();
            foreach (TorqueObject obj in TorqueObjectDatabase.Instance.Objects)
            {
                T2DSceneObject sceneObject = obj as T2DSceneObject;
                if (sceneObject != null && !sceneObject.IsTemplate)
                    scene.Add(sceneObject);
            }

            foreach (T2DSceneObject obj in scene)
            {
                if (obj.Physics != null)
                {
                    T2DForceComponent forces = obj.Components.FindComponent<T2DForceComponent>();
                    if (forces != null)
                        forces._Apply(obj.Physics, dt);
                    obj.Position += obj.Physics.Velocity * dt;
                }
                if (obj.WorldLimit != null)
                    obj.WorldLimit._Keep(obj);
            }

            foreach (T2DSceneObject obj in scene)
            {
                if (obj._mount != null)
                    obj.Position = obj._mount.Position;
                if (obj.Lifetime > 0)
                {
                    obj._age += dt;
                    if (obj._age >= obj.Lifetime)
                        obj.MarkForDelete = true;
                }
            }

            foreach (T2DSceneObject obj in scene)
            {
                T2DTriggerComponent trigger = obj.Components.FindComponent<T2DTriggerComponent>();
                if (trigger != null)
                    trigger._Check(scene);
            }

            List<T2DSceneObject> colliders = scene.FindAll(o => o.CollisionsEnabled && o.Collision != null);
            foreach (T2DSceneObject ours in colliders)
            {
                foreach (T2DSceneObject theirs in colliders)
                {
                    if (ours == theirs || ours.MarkForDelete || theirs.MarkForDelete || !ours.IsRegistered || !theirs.IsRegistered)
                        continue;
                    if (!_Overlap(ours, theirs) || !ours.Collision._CollidesWith(theirs))
                        continue;
                    T2DCollisionInfo info = new T2DCollisionInfo();
                    T2DResolveCollisionDelegate resolve = ours.Collision.ResolveCollision;
                    T2DCollisionMaterial material = null;
                    if (ours.Collision.OnCollision != null)
                        ours.Collision.OnCollision(ours, theirs, info, ref resolve, ref material);
                    if (resolve != null)
                        resolve(ours, theirs, info);
                }
            }

            foreach (TorqueObject obj in TorqueObjectDatabase.Instance.Objects.ToArray())
            {
                if (obj.MarkForDelete)
                    TorqueObjectDatabase.Instance.Unregister(obj);
            }
        }

        internal static bool _Overlap(T2DSceneObject a, T2DSceneObject b)
        {
            return System.Math.Abs(a.Position.X - b.Position.X) * 2 < a.Size.X + b.Size.X
                && System.Math.Abs(a.Position.Y - b.Position.Y) * 2 < a.Size.Y + b.Size.Y;
        }
    }

    public class T2DAnimationData : TorqueObject
    {
    }

    public class T2DAnimatedSprite : T2DSceneObject
    {
        public T2DAnimationData AnimationData { get; private set; }

        public bool IsAnimationPlaying { get; private set; }

        public void PlayAnimation(T2DAnimationData animationData)
        {
            AnimationData = animationData;
            IsAnimationPlaying = false;
        }

        public void PlayAnimation()
        {
            IsAnimationPlaying = AnimationData != null;
        }

        internal override string _Describe()
        {
            return base._Describe() + (AnimationData != null && AnimationData.Name != null ? " " + AnimationData.Name : "");
        }
    }

    public class T2DSpawnObject : T2DSceneObject
    {
        public bool SpawnEnabled { get; set; }
    }

    public class T2DPhysicsComponent : TorqueComponent
    {
        public Vector2 Velocity { get; set; }

        public float VelocityX
        {
            get { return Velocity.X; }
            set { Velocity = new Vector2(value, Velocity.Y); }
        }

        public float VelocityY
        {
            get { return Velocity.Y; }
            set { Velocity = new Vector2(Velocity.X, value); }
        }

        /// <summary>
        /// Resolves a collision by deleting our object.
        /// </summary>
        public static T2DResolveCollisionDelegate KillCollision
        {
            get { return _Kill; }
        }

        public void ApplyImpulse(Vector2 impulse)
        {
            Velocity += impulse;
        }

        public override void CopyTo(TorqueComponent obj)
        {
            base.CopyTo(obj);
            ((T2DPhysicsComponent)obj).Velocity = Velocity;
        }

        private static void _Kill(T2DSceneObject ourObject, T2DSceneObject theirObject, T2DCollisionInfo info)
        {
            ourObject.MarkForDelete = true;
        }
    }

    public class T2DCollisionComponent : TorqueComponent
    {
        private readonly HashSet<string> _collidesWith = new HashSet<string>();

        public T2DOnCollisionDelegate OnCollision { get; set; }

        public T2DResolveCollisionDelegate ResolveCollision { get; set; }

        /// <summary>
        /// The object types that this object collides with; empty for every type.
        /// </summary>
        public ICollection<string> CollidesWith
        {
            get { return _collidesWith; }
        }

        public override void CopyTo(TorqueComponent obj)
        {
            base.CopyTo(obj);
            T2DCollisionComponent collision = (T2DCollisionComponent)obj;
            collision.OnCollision = OnCollision;
            collision.ResolveCollision = ResolveCollision;
            collision._collidesWith.UnionWith(_collidesWith);
        }

        internal bool _CollidesWith(T2DSceneObject theirs)
        {
            return _collidesWith.Count == 0 || (theirs.ObjectType != null && _collidesWith.Contains(theirs.ObjectType));
        }
    }

    public class T2DWorldLimitComponent : TorqueComponent
    {
        public Vector2 MoveLimitMin { get; set; }

        public Vector2 MoveLimitMax { get; set; }

        /// <summary>
        /// True to call the owner's OnCollision at a limit instead of stopping it there.
        /// </summary>
        public bool CallOnWorldLimit { get; set; }

        /// <summary>
        /// Keeps the object's box inside the limits; at an edge it stops, its velocity on that
        /// axis 0. With CallOnWorldLimit, a box that reaches a limit is left to OnCollision.
        /// </summary>
        internal void _Keep(T2DSceneObject obj)
        {
            Vector2 half = obj.Size * 0.5f;
            if (CallOnWorldLimit)
            {
                bool reached = obj.Position.X - half.X <= MoveLimitMin.X || obj.Position.X + half.X >= MoveLimitMax.X
                    || obj.Position.Y - half.Y <= MoveLimitMin.Y || obj.Position.Y + half.Y >= MoveLimitMax.Y;
                if (reached && obj.Collision != null && obj.Collision.OnCollision != null)
                {
                    T2DResolveCollisionDelegate resolve = null;
                    T2DCollisionMaterial material = null;
                    obj.Collision.OnCollision(obj, null, new T2DCollisionInfo(), ref resolve, ref material);
                }
                return;
            }
            float x = System.Math.Min(System.Math.Max(obj.Position.X, MoveLimitMin.X + half.X), MoveLimitMax.X - half.X);
            float y = System.Math.Min(System.Math.Max(obj.Position.Y, MoveLimitMin.Y + half.Y), MoveLimitMax.Y - half.Y);
            if (obj.Physics != null && x != obj.Position.X)
                obj.Physics.VelocityX = 0;
            if (obj.Physics != null && y != obj.Position.Y)
                obj.Physics.VelocityY = 0;
            obj.Position = new Vector2(x, y);
        }
    }

    public class T2DTriggerComponent : TorqueComponent
    {
        private HashSet<T2DSceneObject> _inside = new HashSet<T2DSceneObject>();

        public T2DTriggerComponentOnEnterDelegate OnEnter { get; set; }

        public T2DTriggerComponentOnLeaveDelegate OnLeave { get; set; }

        /// <summary>
        /// Calls OnEnter for each object whose box has begun to overlap the owner's, and OnLeave
        /// for each that has stopped.
        /// </summary>
        internal void _Check(List<T2DSceneObject> scene)
        {
            T2DSceneObject owner = (T2DSceneObject)Owner;
            HashSet<T2DSceneObject> inside = new HashSet<T2DSceneObject>();
            foreach (T2DSceneObject obj in scene)
            {
                if (obj != owner && T2DSceneObject._Overlap(owner, obj))
                    inside.Add(obj);
            }
            foreach (T2DSceneObject obj in inside)
            {
                if (!_inside.Contains(obj) && OnEnter != null)
                    OnEnter(owner, obj);
            }
            foreach (T2DSceneObject obj in _inside)
            {
                if (!inside.Contains(obj) && OnLeave != null)
                    OnLeave(owner, obj);
            }
            _inside = inside;
        }
    }

    public class T2DForceComponent : TorqueComponent
    {
        public class MasslessForce
        {
            public float InitialStrength;
            public float MinStrength;
            public float MaxStrength;
            public float ConstantDirection;
            public bool ConstantDirectionIsWorldSpace;
        }

        private readonly List<MasslessForce> _forces = new List<MasslessForce>();

        public void AddForce(MasslessForce force)
        {
            _forces.Add(force);
        }

        /// <summary>
        /// Adds each force to the velocity: InitialStrength units/s² along ConstantDirection,
        /// degrees in world space, 0 pointing down the screen (+Y).
        /// </summary>
        internal void _Apply(T2DPhysicsComponent physics, float dt)
        {
            foreach (MasslessForce force in _forces)
            {
                double angle = force.ConstantDirection * System.Math.PI / 180;
                physics.Velocity += new Vector2((float)System.Math.Sin(angle), (float)System.Math.Cos(angle)) * (force.InitialStrength * dt);
            }
        }
    }

    public static class T2DVectorUtil
    {
        /// <summary>
        /// The unit vector from there to the target, times speed; zero at the target.
        /// </summary>
        public static Vector2 VelocityFromTarget(Vector2 from, Vector2 target, float speed)
        {
            Vector2 delta = target - from;
            float length = (float)System.Math.Sqrt(delta.X * delta.X + delta.Y * delta.Y);
            if (length == 0)
                return new Vector2(0, 0);
            return delta * (speed / length);
        }
    }
}

namespace GarageGames.Torque.Materials
{
    public class T2DCollisionMaterial
    {
    }
}
