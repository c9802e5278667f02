/*
 * Spawns clones of a template scene object at timed, randomized intervals within or along the
 * owning scene object's bounds, up to a count limit. Registration caches the owner, works out a
 * firing window from SpawnTime and SpawnVariance, and adds the component to the tick list. Each
 * tick adds elapsed seconds to a timer. Once the timer passes the drawn firing time, fireSpawn
 * clones the template, places it by SpawnLocation, registers it and draws the next firing time.
 * The window bounds are computed only at registration, so later changes to SpawnTime or
 * SpawnVariance don't alter the timing.
 */
using System;
using GarageGames.Torque.Core;
using GarageGames.Torque.Sim;
using GarageGames.Torque.T2D;
using Microsoft.Xna.Framework;

namespace StarterGame2D
{
    [TorqueXmlSchemaType]
    public class ai_SpawnArea : TorqueComponent, ITickObject
    {
        /// <summary>
        /// Template that is cloned for every spawn; this component never registers the template
        /// itself, and spawning is skipped while it is null.
        /// </summary>
        private T2DSceneObject _spawnObject;

        private int _spawnCount;
        /// <summary>
        /// Number of clones registered so far. It is compared against _spawnCount and never reset
        /// here, so once it reaches the limit this component spawns nothing more.
        /// </summary>
        private int _currentCount;
        private float _spawnTime;
        private float _spawnVariance;
        private SpawnSide _spawnLocation;
		private bool _spawnEnabled = true;
		

        private T2DSceneObject _sceneObject;
        /// <summary>
        /// _currentTime counts seconds since the last spawn, _fireTime is the drawn target,
        /// _minTime is its lower bound and _diffTime is the width of the range it is drawn from.
        /// </summary>
        private float _currentTime;
        private float _minTime;
        private float _fireTime;
        private float _diffTime;

        #region Properties
        public T2DSceneObject SceneObject
        {
            get
            {
                return Owner as T2DSceneObject;
            }
        }

        public T2DSceneObject SpawnObject
        {
            get
            {
                return _spawnObject;
            }
            set
            {
                _spawnObject = value;
            }
        }

        [TorqueXmlSchemaType(DefaultValue = "50")]
        public int SpawnCount
        {
            get
            {
                return _spawnCount;
            }
            set
            {
                _spawnCount = value;
            }
        }

        [TorqueXmlSchemaType(DefaultValue = "2")]
        public float SpawnTime
        {
            get
            {
                return _spawnTime;
            }
            set
            {
                _spawnTime = value;
            }
        }

        [TorqueXmlSchemaType(DefaultValue = "1")]
        public float SpawnVariance
        {
            get
            {
                return _spawnVariance;
            }
            set
            {
                _spawnVariance = value;
            }
        }

        [TorqueXmlSchemaType(DefaultValue = "true")]
        public bool SpawnEnabled
        {
            get
            {
                return _spawnEnabled;
            }
            set
            {
                _spawnEnabled = value;
            }
        }

        [TorqueXmlSchemaType(DefaultValue = "Area")]
        public SpawnSide SpawnLocation
        {
            get
            {
                return _spawnLocation;
            }
            set
            {
                _spawnLocation = value;
            }
        }
        #endregion

        #region Spawn Code
        /// <summary>
        /// The integer values matter: Area 0, Edges 1, Center 2, Top 3 through Bottom 6,
        /// LeftTopRight 7. fireSpawn casts random integers from 3 upward back to this enum, so
        /// reordering members changes which sides Edges and LeftTopRight can pick.
        /// </summary>
        public enum SpawnSide
        {
            Area,
            Edges,
            Center,
            Top,
            Left,
            Right,
            Bottom,
            LeftTopRight,
        }

        /// <summary>
        /// Called each simulation tick once _OnRegister has added the callback. After _currentTime
        /// passes _fireTime, fireSpawn runs on every tick until a spawn actually happens and resets
        /// the timer, so a disabled or full spawner keeps calling it without effect.
        /// </summary>
        public virtual void ProcessTick(Move move, float dt)
        {
            _currentTime += dt;

            if (_currentTime > _fireTime)
            {
                fireSpawn();
            }
        }

        public virtual void InterpolateTick(float k)
        {
        }
        #endregion

        // Copy the values to a new object
        public override void CopyTo(TorqueComponent obj)
        {
            base.CopyTo(obj);
            // obj must be an ai_SpawnArea; any other component makes comp null and the next line
            // throws. Only the configuration is copied; the spawn count and timers are not.
            ai_SpawnArea comp = obj as ai_SpawnArea;

            comp.SpawnObject = SpawnObject;
            comp.SpawnCount = SpawnCount;
            comp.SpawnTime = SpawnTime;
            comp.SpawnVariance = SpawnVariance;
            comp.SpawnEnabled = SpawnEnabled;
            comp.SpawnLocation = SpawnLocation;
        }

        protected override bool _OnRegister(TorqueObject owner)
        {
            // The owner must be a T2DSceneObject because positions and sizes are read from it.
            // Otherwise registration fails before the tick callback is added, and the component
            // never ticks.
            if (!base._OnRegister(owner) || !(owner is T2DSceneObject))
            {
                return false;
            }

            _sceneObject = (T2DSceneObject)owner;

            // Example: SpawnTime 2 and SpawnVariance 1 give _minTime 1 and _diffTime 2, so each
            // firing time falls in [1, 3) seconds. With SpawnTime 2 and SpawnVariance 3 the
            // minimum clamps to 0 and the range becomes [0, 6), which is no longer centred on
            // SpawnTime.
            _minTime = MathHelper.Max(0, _spawnTime - _spawnVariance);
            _diffTime = _spawnVariance * 2;

            _fireTime = _minTime + _diffTime * (float)miscDelegates.statRand.NextDouble();

            // Set up callback
            ProcessList.Instance.AddTickCallback(Owner, this);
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

        private void fireSpawn()
        {
            // A reached limit, a disabled spawner or a null template leaves the timer running.
            // Spawning therefore resumes on the very next tick once these conditions allow it.
            if (_currentCount < _spawnCount && _spawnEnabled)
            {
                if (_spawnObject == null)
                {
                    return;
                }

                // The next firing time is drawn before the clone is made, from the window fixed at
                // registration, and the timer restarts from zero.
                _fireTime = _minTime + _diffTime * (float)miscDelegates.statRand.NextDouble();
                _currentTime = 0;

                T2DSceneObject spawned = _spawnObject.Clone() as T2DSceneObject;
                // if area, calculate a random XY position within bounds
                SpawnSide side = _spawnLocation;

                // if edges, calculate a random side
                if (_spawnLocation == SpawnSide.Edges)
                {
                    // Edges resolves to one of Top, Left, Right or Bottom: the values 3 to 6, with
                    // 7 as the exclusive upper bound.
                    side = (SpawnSide)miscDelegates.statRand.Next(3, 7);
                }
                if (_spawnLocation == SpawnSide.LeftTopRight)
                {
                    // LeftTopRight resolves to Top, Left or Right (3 to 5), so Bottom is never
                    // chosen.
                    side = (SpawnSide)miscDelegates.statRand.Next(3, 6);
                }

                switch (side)
                {
                    // Position is the owner's centre and Size its full extent, so subtracting half
                    // the size gives the near corner. Example: an owner at (0, 0) with size (100,
                    // 50) yields X in [-50, 50) and Y in [-25, 25).
                    case SpawnSide.Area:
                        spawned.Position = new Vector2(
                            (float)miscDelegates.statRand.NextDouble() * _sceneObject.Size.X + _sceneObject.Position.X -
                                _sceneObject.Size.X / 2,
                            (float)miscDelegates.statRand.NextDouble() * _sceneObject.Size.Y + _sceneObject.Position.Y -
                                _sceneObject.Size.Y / 2);
                        break;
                    case SpawnSide.Center:
                        spawned.Position = _sceneObject.Position;
                        break;
                    // Top and Bottom fix Y on the edge half the height from the centre and
                    // randomize X along it. Left and Right do the same with the axes swapped.
                    case SpawnSide.Top:
                        spawned.Position = new Vector2(
                            (float)miscDelegates.statRand.NextDouble() * _sceneObject.Size.X + _sceneObject.Position.X - _sceneObject.Size.X / 2,
                            _sceneObject.Position.Y - _sceneObject.Size.Y / 2);
                        break;
                    case SpawnSide.Left:
                        spawned.Position = new Vector2(
                            _sceneObject.Position.X - _sceneObject.Size.X / 2,
                            (float)miscDelegates.statRand.NextDouble() * _sceneObject.Size.Y + _sceneObject.Position.Y - _sceneObject.Size.Y / 2);
                        break;
                    case SpawnSide.Right:
                        spawned.Position = new Vector2(
                            _sceneObject.Position.X + _sceneObject.Size.X / 2,
                            (float)miscDelegates.statRand.NextDouble() * _sceneObject.Size.Y + _sceneObject.Position.Y - _sceneObject.Size.Y / 2);
                        break;
                    case SpawnSide.Bottom:
                        spawned.Position = new Vector2(
                            (float)miscDelegates.statRand.NextDouble() * _sceneObject.Size.X + _sceneObject.Position.X - _sceneObject.Size.X / 2,
                            _sceneObject.Position.Y + _sceneObject.Size.Y / 2);
                        break;
                }

                // Registering adds the clone to the scene, and only then does the count go up, so
                // only completed spawns are counted.
                TorqueObjectDatabase.Instance.Register(spawned);
                _currentCount++;
            }
        }
    }
}
