/*
 * Drives a player-controlled 2D sprite. On registration it binds gamepad and keyboard input for
 * the player index, asks for tick callbacks and adds a constant world-space gravity force. Each
 * `ProcessTick` picks an animation and collision-box shape from the stick and ground state, and
 * fires weapons through `ShootFunction` while the primary button is held. It also sets horizontal
 * velocity from the stick and adds elapsed time to `_delay`, which serves as the shot cooldown.
 * `_onGround` is written only by the static `Ground` and `Air` trigger callbacks, and weapon
 * choice and ammo live on `Game.Instance`.
 */
using System;
using System.Linq;
using GarageGames.Torque.Core;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Sim;
using GarageGames.Torque.XNA;

namespace StarterGame2D
{
    /// <summary>
    /// This is your game's base movement script.  It is intended
    /// as a base class for your player, AI characters, etc.  It
    /// includes a third-person movement method that polls all player
    /// moves (registered in the ProcessTick method's input polling).
    /// The script can be attached to any object, though it will need
    /// a pointer to the player to move for it to work.
    /// </summary>
    [TorqueXmlSchemaType]
    [TorqueXmlSchemaDependency(Type = typeof(T2DPhysicsComponent))]
    public class MovementComponent : TorqueComponent, GarageGames.Torque.Sim.ITickObject
    {
        /// <summary>
        /// Assigned in `_OnRegister`; `ProcessTick`, `ShootFunction` and `Jump` all dereference it,
        /// so they depend on registration having succeeded first.
        /// </summary>
        private T2DSceneObject _sceneObject;
        private float _jumpForce;
        private float _gravityForce;
        private float _totalJumpingForce;
        /// <summary>
        /// Starts false, so the object counts as airborne until a trigger's enter callback reaches
        /// `Ground`.
        /// </summary>
        private bool _onGround;
        /// <summary>
        /// Seconds accumulated since the last shot. A shot fires only once this reaches the
        /// weapon's threshold (0.55 shotgun, 0.1 machine gun, 0.3 handgun), and firing resets it to
        /// 0. Because it grows from registration onward, the first press after a pause of at least
        /// the threshold fires at once.
        /// </summary>
        private float _delay;
        /// <summary>
        /// Only the projectile's X velocity is set from this, so the sign of this value alone
        /// decides which way shots travel.
        /// </summary>
        private float _shootSpeed;

        private GarageGames.Torque.T2D.T2DAnimationData _runanim;
        private GarageGames.Torque.T2D.T2DAnimationData _jumpanim;
        private GarageGames.Torque.T2D.T2DAnimationData _slideanim;
        private GarageGames.Torque.T2D.T2DAnimationData _runHandGun;
        private GarageGames.Torque.T2D.T2DAnimationData _jumphandGun;
        private GarageGames.Torque.T2D.T2DAnimationData _runShotGun;
        private GarageGames.Torque.T2D.T2DAnimationData _jumpshotGun;
        private GarageGames.Torque.T2D.T2DAnimationData _runMachineGun;
        private GarageGames.Torque.T2D.T2DAnimationData _jumpmachineGun;

        /// <summary>
        /// These are templates. Each shot clones them and registers the clones; the templates
        /// themselves are not registered by this code.
        /// </summary>
        private GarageGames.Torque.T2D.T2DSceneObject _handGunFlash;
        private GarageGames.Torque.T2D.T2DSceneObject _handbullets;
        private GarageGames.Torque.T2D.T2DSceneObject _shotgunFlash;
        private GarageGames.Torque.T2D.T2DSceneObject _shells;
        private GarageGames.Torque.T2D.T2DSceneObject _projectile;
        private GarageGames.Torque.T2D.T2DSceneObject _shotGunProjectile;
        /// <summary>
        /// This box is re-mounted and resized every tick that has input: tall at `LinkPoint1` for
        /// standing, running and jumping, and wide and low at `LinkPoint2` for sliding.
        /// </summary>
        private GarageGames.Torque.T2D.T2DSceneObject _collisionBox;
        /// <summary>
        /// A field initializer, so `Game.Instance` must already exist when the component is
        /// constructed. The index is captured then and is not re-read.
        /// </summary>
        private int _playerNumber = Game.Instance.Player1ControllerIndex;

        #region Properties

        /// <summary>
        /// Returns null when the owner is not an animated sprite; `PlayMyAnimation` dereferences it
        /// without a check.
        /// </summary>
        public T2DAnimatedSprite AnimatedSprite
        {
            get { return Owner as T2DAnimatedSprite; }
        }

        public T2DSceneObject CollisionBox
        {
            get { return _collisionBox; }
            set { _collisionBox = value; }
        }

        public T2DSceneObject HandGunFlash
        {
            get { return _handGunFlash; }
            set { _handGunFlash = value; }
        }

        public T2DSceneObject HandBullets
        {
            get { return _handbullets; }
            set { _handbullets = value; }
        }

        public T2DSceneObject Shells
        {
            get { return _shells; }
            set { _shells = value; }
        }

        public T2DSceneObject ShotGunFlash
        {
            get { return _shotgunFlash; }
            set { _shotgunFlash = value; }
        }

        public T2DSceneObject Projectile
        {
            get { return _projectile; }
            set { _projectile = value; }
        }

        public T2DSceneObject ShotGunProjectile
        {
            get { return _shotGunProjectile; }
            set { _shotGunProjectile = value; }
        }
        
        public T2DAnimationData RunAnimation
        {
            get
            {
                return _runanim;
            }
            set
            {
                _runanim = value;
            }
        }

        public T2DAnimationData JumpAnimation
        {
            get
            {
                return _jumpanim;
            }
            set
            {
                _jumpanim = value;
            }
        }

        public T2DAnimationData JumphandGunAnimation
        {
            get
            {
                return _jumphandGun;
            }
            set
            {
                _jumphandGun = value;
            }
        }

        public T2DAnimationData SlideAnimation
        {
            get
            {
                return _slideanim;
            }
            set
            {
                _slideanim = value;
            }
        }

        public T2DAnimationData RunhandGunAnimation
        {
            get
            {
                return _runHandGun;
            }
            set
            {
                _runHandGun = value;
            }
        }

        public T2DAnimationData RunShotGunAnimation
        {
            get
            {
                return _runShotGun;
            }
            set
            {
                _runShotGun = value;
            }
        }

        public T2DAnimationData JumpShotGunAnimation
        {
            get
            {
                return _jumpshotGun;
            }
            set
            {
                _jumpshotGun = value;
            }
        }
        public T2DAnimationData RunmachineGun
        {
            get
            {
                return _runMachineGun;
            }
            set
            {
                _runMachineGun = value;
            }
        }

        public T2DAnimationData JumpMachineGun
        {
            get
            {
                return _jumpmachineGun;
            }
            set
            {
                _jumpmachineGun = value;
            }
        }

        /// <summary>
        /// Added to `GravityForce` in `Jump`. With both defaults the jump impulse is 2 + 20 = 22.
        /// </summary>
        [TorqueXmlSchemaType(DefaultValue = "2.0")]
        public float JumpForce
        {
            get { return _jumpForce; }
            set
            {
                _jumpForce = value;
            }
        }

        /// <summary>
        /// Read in `_OnRegister` to build the gravity force, so a change after registration does
        /// not alter the force already added. `Jump` still reads the current value.
        /// </summary>
        [TorqueXmlSchemaType(DefaultValue = "20.0")]
        public float GravityForce
        {
            get { return _gravityForce; }
            set
            {
                _gravityForce = value;
            }
        }

        public float ShootSpeed
        {
            get { return _shootSpeed; }
            set { _shootSpeed = value; }
        }

        /// <summary>
        /// Each read returns a new delegate to the static `Ground`. Because the method is static,
        /// it finds the `MovementComponent` on whichever object entered the trigger, not on the
        /// trigger's owner.
        /// </summary>
        public static T2DTriggerComponentOnEnterDelegate OnGround
        {
            get { return new T2DTriggerComponentOnEnterDelegate(Ground); }
        }

        /// <summary>
        /// The leave-side counterpart, wired to `Air` in the same way.
        /// </summary>
        public static T2DTriggerComponentOnLeaveDelegate InAir
        {
            get { return new T2DTriggerComponentOnLeaveDelegate(Air); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The branch is chosen by ground state, then by weapon priority: shotgun, then machine
        /// gun, then handgun. The weapon animation plays on every call even while the cooldown
        /// blocks firing. When the cooldown allows a shot, the method clones a muzzle flash, a
        /// projectile and a casing, places them at fixed offsets from the player and registers
        /// them.
        /// </summary>
        private void ShootFunction()
        {
            if (_onGround)
            {
                if (Game.Instance.HasShotGun == true)
                {
                    PlayMyAnimation(_runShotGun);
                    // With `elapsed` near 0.05 per tick, `_delay` needs about 11 ticks to reach
                    // 0.55. At the same rate the machine gun fires about every 2 ticks and the
                    // handgun about every 6.
                    if (_delay >= .55)
                    {
                        T2DSceneObject _newShotgunFlash = _shotgunFlash.Clone() as T2DSceneObject;
                        _newShotgunFlash.Position = _sceneObject.Position + new Microsoft.Xna.Framework.Vector2(185, -50);
                        // The flash is a separate, unmounted object. Copying the player's velocity
                        // keeps it moving along with the player instead of being left behind.
                        _newShotgunFlash.Physics.VelocityX = _sceneObject.Physics.VelocityX;
                        _newShotgunFlash.Physics.VelocityY = _sceneObject.Physics.VelocityY;

                        T2DSceneObject _newShotGunProjectile = _shotGunProjectile.Clone() as T2DSceneObject;
                        _newShotGunProjectile.Position = _sceneObject.Position + new Microsoft.Xna.Framework.Vector2(185, -50);
                        // Only X is set, so the projectile's Y velocity is whatever the template
                        // carries.
                        _newShotGunProjectile.Physics.VelocityX = _shootSpeed;

                        Game.Instance.SoundGroup.PlaySound("shotgun");

                        T2DSceneObject _newShells = _shells.Clone() as T2DSceneObject;
                        _newShells.Position = _sceneObject.Position + new Microsoft.Xna.Framework.Vector2(90, -80);

                        // Clones take part in the scene only after they are registered with the
                        // object database.
                        TorqueObjectDatabase.Instance.Register(_newShotgunFlash);
                        TorqueObjectDatabase.Instance.Register(_newShells);
                        TorqueObjectDatabase.Instance.Register(_newShotGunProjectile);

                        // Example: with `Ammo` at 1, this shot brings it to 0 and clears
                        // `HasShotGun`, so the next call falls through to the machine gun or
                        // handgun branch. The `<= 0` test also catches a weapon picked up while
                        // `Ammo` was already 0: the shot takes it to -1, and it is then clamped
                        // back to 0.
                        Game.Instance.Ammo -= 1;

                        if (Game.Instance.Ammo <= 0)
                        {
                            Game.Instance.Ammo = 0;
                            Game.Instance.HasShotGun = false;
                        }

                        _delay = 0;

                    }
                }
                else if (Game.Instance.HasMachineGun == true)
                {
                    PlayMyAnimation(_runMachineGun);
                    if (_delay >= .1)
                    {
                        // The machine gun reuses the handgun's flash, projectile and casing
                        // templates. It differs from the handgun only in cooldown, sound, offsets
                        // and ammo use.
                        T2DSceneObject _newMachineGunFlash = _handGunFlash.Clone() as T2DSceneObject;
                        _newMachineGunFlash.Position = _sceneObject.Position + new Microsoft.Xna.Framework.Vector2(200, -95);
                        _newMachineGunFlash.Physics.VelocityX = _sceneObject.Physics.VelocityX;
                        _newMachineGunFlash.Physics.VelocityY = _sceneObject.Physics.VelocityY;

                        T2DSceneObject _newProjectile = _projectile.Clone() as T2DSceneObject;
                        _newProjectile.Position = _sceneObject.Position + new Microsoft.Xna.Framework.Vector2(185, -95);
                        _newProjectile.Physics.VelocityX = _shootSpeed;

                        Game.Instance.SoundGroup.PlaySound("machinegun");

                        T2DSceneObject _newHandBullets = _handbullets.Clone() as T2DSceneObject;
                        _newHandBullets.Position = _sceneObject.Position + new Microsoft.Xna.Framework.Vector2(120, -95);

                        TorqueObjectDatabase.Instance.Register(_newMachineGunFlash);
                        TorqueObjectDatabase.Instance.Register(_newHandBullets);
                        TorqueObjectDatabase.Instance.Register(_newProjectile);

                        Game.Instance.Ammo -= 1;

                        if (Game.Instance.Ammo <= 0)
                        {
                            Game.Instance.Ammo = 0;
                            Game.Instance.HasMachineGun = false;
                        }

                        _delay = 0;
                    }
                }
                else
                {
                    // The handgun is the fallback when neither flag is set. It uses no ammo, so it
                    // can always fire once its cooldown passes.
                    PlayMyAnimation(_runHandGun);
                    if (_delay >= .3)
                    {
                        T2DSceneObject _newHandGunFlash = _handGunFlash.Clone() as T2DSceneObject;
                        _newHandGunFlash.Position = _sceneObject.Position + new Microsoft.Xna.Framework.Vector2(185, -95);
                        _newHandGunFlash.Physics.VelocityX = _sceneObject.Physics.VelocityX;
                        _newHandGunFlash.Physics.VelocityY = _sceneObject.Physics.VelocityY;

                        T2DSceneObject _newProjectile = _projectile.Clone() as T2DSceneObject;
                        _newProjectile.Position = _sceneObject.Position + new Microsoft.Xna.Framework.Vector2(185, -95);
                        _newProjectile.Physics.VelocityX = _shootSpeed;

                        Game.Instance.SoundGroup.PlaySound("handgunshot");

                        T2DSceneObject _newHandBullets = _handbullets.Clone() as T2DSceneObject;
                        _newHandBullets.Position = _sceneObject.Position + new Microsoft.Xna.Framework.Vector2(120, -95);

                        TorqueObjectDatabase.Instance.Register(_newHandGunFlash);
                        TorqueObjectDatabase.Instance.Register(_newHandBullets);
                        TorqueObjectDatabase.Instance.Register(_newProjectile);

                        _delay = 0;
                    }
                }
            }
            else if (!_onGround)
            {
                // Mirrors the ground branch but plays the jump variants of each weapon animation.
                // Some offsets differ: the machine gun flash is at 180 instead of 200, and the
                // handgun uses 165 and 105 instead of 185 and 120.
                if (Game.Instance.HasShotGun == true)
                {
                    PlayMyAnimation(_jumpshotGun);
                    if (_delay >= .55)
                    {
                        T2DSceneObject _newShotgunFlash = _shotgunFlash.Clone() as T2DSceneObject;
                        _newShotgunFlash.Position = _sceneObject.Position + new Microsoft.Xna.Framework.Vector2(185, -50);
                        _newShotgunFlash.Physics.VelocityX = _sceneObject.Physics.VelocityX;
                        _newShotgunFlash.Physics.VelocityY = _sceneObject.Physics.VelocityY;

                        T2DSceneObject _newShotGunProjectile = _shotGunProjectile.Clone() as T2DSceneObject;
                        _newShotGunProjectile.Position = _sceneObject.Position + new Microsoft.Xna.Framework.Vector2(185, -50);
                        _newShotGunProjectile.Physics.VelocityX = _shootSpeed;

                        Game.Instance.SoundGroup.PlaySound("shotgun");

                        T2DSceneObject _newShells = _shells.Clone() as T2DSceneObject;
                        _newShells.Position = _sceneObject.Position + new Microsoft.Xna.Framework.Vector2(90, -80);

                        TorqueObjectDatabase.Instance.Register(_newShotgunFlash);
                        TorqueObjectDatabase.Instance.Register(_newShells);
                        TorqueObjectDatabase.Instance.Register(_newShotGunProjectile);

                        Game.Instance.Ammo -= 1;

                        if (Game.Instance.Ammo <= 0)
                        {
                            Game.Instance.Ammo = 0;
                            Game.Instance.HasShotGun = false;
                        }

                        _delay = 0;

                    }
                }
                else if (Game.Instance.HasMachineGun == true)
                {
                    PlayMyAnimation(_jumpmachineGun);
                    if (_delay >= .1)
                    {
                        T2DSceneObject _newMachineGunFlash = _handGunFlash.Clone() as T2DSceneObject;
                       
                        _newMachineGunFlash.Position = _sceneObject.Position + new Microsoft.Xna.Framework.Vector2(180, -95);
                        _newMachineGunFlash.Physics.VelocityX = _sceneObject.Physics.VelocityX;
                        _newMachineGunFlash.Physics.VelocityY = _sceneObject.Physics.VelocityY;

                        T2DSceneObject _newProjectile = _projectile.Clone() as T2DSceneObject;
                        _newProjectile.Position = _sceneObject.Position + new Microsoft.Xna.Framework.Vector2(185, -95);
                        _newProjectile.Physics.VelocityX = _shootSpeed;

                        Game.Instance.SoundGroup.PlaySound("machinegun");

                        T2DSceneObject _newHandBullets = _handbullets.Clone() as T2DSceneObject;
                        _newHandBullets.Position = _sceneObject.Position + new Microsoft.Xna.Framework.Vector2(120, -95);

                        TorqueObjectDatabase.Instance.Register(_newMachineGunFlash);
                        TorqueObjectDatabase.Instance.Register(_newHandBullets);
                        TorqueObjectDatabase.Instance.Register(_newProjectile);

                        Game.Instance.Ammo -= 1;

                        if (Game.Instance.Ammo <= 0)
                        {
                            Game.Instance.Ammo = 0;
                            Game.Instance.HasMachineGun = false;
                        }

                        _delay = 0;
                    }
                }
                else
                {
                    PlayMyAnimation(_jumphandGun);
                    if (_delay >= .3f)
                    {
                        T2DSceneObject _newHandGunFlash = _handGunFlash.Clone() as T2DSceneObject;
                        _newHandGunFlash.Position = _sceneObject.Position + new Microsoft.Xna.Framework.Vector2(165, -95);
                        _newHandGunFlash.Physics.VelocityX = _sceneObject.Physics.VelocityX;
                        _newHandGunFlash.Physics.VelocityY = _sceneObject.Physics.VelocityY;

                        T2DSceneObject _newProjectile = _projectile.Clone() as T2DSceneObject;
                        _newProjectile.Position = _sceneObject.Position + new Microsoft.Xna.Framework.Vector2(165, -95);
                        _newProjectile.Physics.VelocityX = _shootSpeed;

                        Game.Instance.SoundGroup.PlaySound("handgunshot");

                        T2DSceneObject _newHandBullets = _handbullets.Clone() as T2DSceneObject;
                        _newHandBullets.Position = _sceneObject.Position + new Microsoft.Xna.Framework.Vector2(105, -95);

                        TorqueObjectDatabase.Instance.Register(_newHandGunFlash);
                        TorqueObjectDatabase.Instance.Register(_newHandBullets);
                        TorqueObjectDatabase.Instance.Register(_newProjectile);

                        _delay = 0;
                    }
                }
            }


        }

        /// <summary>
        /// Left empty; it is present because `ITickObject` requires it.
        /// </summary>
        public void InterpolateTick(float k)
        {
        }

        /// <summary>
        /// When `move` is null all input handling is skipped, but `_delay` still advances at the
        /// end.
        /// </summary>
        public void ProcessTick(GarageGames.Torque.Sim.Move move, float elapsed)
        {
            // Apply movement forces.
            if (move != null)
            {

                #region GamePadContols
                // A stick Y value below -0.55 selects the slide pose on the ground or the jump
                // pose in the air. Slide uses the wide 200x92 box at `LinkPoint2`; the other poses
                // use the tall box at `LinkPoint1`.
                if (move.Sticks[0].Y < -.55)
                {
                    // `_onStartButton` sets `GameTimeScale` to 0 when it opens the pause menu, so
                    // this test keeps the slide pose from being applied while paused.
                    if (_onGround && Game.Instance.Engine.GameTimeScale == 1)
                    {
                        PlayMyAnimation(_slideanim);
                        _collisionBox.Mount(_sceneObject, "LinkPoint2", true);
                        _collisionBox.Size = new Microsoft.Xna.Framework.Vector2(200, 92);
                    }
                    if (!_onGround)
                    {
                        PlayMyAnimation(_jumpanim);
                        _collisionBox.Mount(_sceneObject, "LinkPoint1", true);
                        _collisionBox.Size = new Microsoft.Xna.Framework.Vector2(92.172f, 253.952f);
                    }
                }

                else if (!_onGround)
                {
                    // In the air without the stick pushed down, the plain jump animation is set
                    // here; the jumping-shooting block below can still replace it in the same
                    // tick.
                    PlayMyAnimation(_jumpanim);
                    _collisionBox.Mount(_sceneObject, "LinkPoint1", true);
                    _collisionBox.Size = new Microsoft.Xna.Framework.Vector2(92.172f, 253.952f);


                }

                else //Regular movement
                {

                    // `Buttons[0]` is fed by the gamepad X button and the T key, both bound to
                    // `Move_Primary`. `ShootFunction` plays the run-with-weapon animation, so the
                    // plain run animation plays only when the button is not held.
                    if (move.Buttons[0].Pushed)
                    {
                        ShootFunction();
                        _collisionBox.Mount(_sceneObject, "LinkPoint1", true);
                        _collisionBox.Size = new Microsoft.Xna.Framework.Vector2(92.172f, 253.952f);
                    }

                    else
                    {
                        PlayMyAnimation(_runanim);
                        _collisionBox.Mount(_sceneObject, "LinkPoint1", true);
                        _collisionBox.Size = new Microsoft.Xna.Framework.Vector2(92.172f, 253.952f);
                    }
                }
                #endregion

                #region Jumping Shooting
                // Airborne shooting is handled here rather than in the block above, so a shot
                // fired in the air overrides the jump animation set there. On the ground this
                // block is skipped, so `ShootFunction` runs at most once per tick.
                if (!_onGround)
                {
                    if (move.Buttons[0].Pushed)
                    {
                        ShootFunction();

                        _collisionBox.Mount(_sceneObject, "LinkPoint1", true);
                        _collisionBox.Size = new Microsoft.Xna.Framework.Vector2(92.172f, 253.952f);
                        
                    }
                }
                #endregion



                // Overwritten on every tick that has input, so horizontal speed follows the stick
                // directly with no momentum. For example, X of 1.0 gives 400 and X of 0.5 gives
                // 200.
                _sceneObject.Physics.VelocityX = move.Sticks[0].X * 400;
            }

            // Sits outside the null check, so the shot cooldown keeps counting even on ticks
            // without a move.
            _delay += elapsed;

        }

        /// <summary>
        /// These are the OnRegister and OnUnregister methods.  They are
        /// invoked by the TorqueObject base class.  Don't forget to place
        /// calls to "base" in the corresponding methods, or you will omit
        /// critical framework setup code.
        /// </summary>
        /// 

        protected override bool _OnRegister(TorqueObject owner)
        {
            // Registration fails unless the owner is a `T2DSceneObject`, and the steps below run
            // only on success.
            if (!base._OnRegister(owner)) return false;
            if (!(Owner is T2DSceneObject)) return false;
            _sceneObject = owner as T2DSceneObject;

            // Builds the gamepad device name from the player index; index 0 gives "gamepad0".
            _SetupInputMap(_sceneObject, _playerNumber, ("gamepad" + _playerNumber), "keyboard");

            // After this call the process list invokes `ProcessTick` and `InterpolateTick` for
            // this component.
            GarageGames.Torque.Sim.ProcessList.Instance.AddTickCallback(Owner, this);
            #region Forces
            // Apply gravity
            T2DForceComponent _tempForce = Owner.Components.FindComponent<T2DForceComponent>();
            // Setting initial, minimum and maximum strength to the same `_gravityForce` keeps the
            // pull constant. The owner must carry a `T2DForceComponent`, because the found
            // component is dereferenced when the force is added.
            T2DForceComponent.MasslessForce gravityTemp = new T2DForceComponent.MasslessForce();
            gravityTemp.InitialStrength = _gravityForce;
            gravityTemp.MinStrength = _gravityForce;
            gravityTemp.MaxStrength = _gravityForce;
            gravityTemp.ConstantDirection = 0;
            gravityTemp.ConstantDirectionIsWorldSpace = true;
            _tempForce.AddForce(gravityTemp);
            #endregion




            // Any earlier `return false` leaves input, tick callbacks and gravity unconfigured.
            return true;
        }

        /// <summary>
        /// This method is here to allow you to change animations.
        /// </summary>
        /// <param name="animationData"></param>
        /// 
        public void PlayMyAnimation(T2DAnimationData animationData)
        {
            // If we're starting a new animation or the animation is over...play from scratch.
            if ((AnimatedSprite.AnimationData != animationData) || (!AnimatedSprite.IsAnimationPlaying))
            {
                // The condition is false while the same animation is still playing, so
                // `ProcessTick` can call this every tick without restarting the clip.
                AnimatedSprite.PlayAnimation(animationData);
                AnimatedSprite.PlayAnimation();
            }
        }

        /// <summary>
        /// Exits the game when the bound input reports a positive value.
        /// </summary>
        private void _OnBackButton(float val)
        {
            if (val > 0)
            {
                Game.Instance.Exit();
            }
        }

        /// <summary>
        /// Bound to gamepad Start and keyboard Escape. It pauses only while the player is alive and
        /// the level scene is loaded, freezing time by setting the scale to 0 before showing the
        /// pause menu.
        /// </summary>
        private void _onStartButton(float val)
        {
            if (Game.Instance.IsDead == false && Game.Instance.SceneLoader.IsLoaded("data\\levels\\levelData.txscene"))
            {
                Game.Instance.Engine.GameTimeScale = 0;

                guiPausemenu p = new guiPausemenu();
                GarageGames.Torque.GUI.GUICanvas.Instance.SetContentControl(p);
            }
        }

        #region Trigger Methods

        /// <summary>
        /// These trigger methods mark whether the object that entered or
        /// left the trigger is standing on the ground.
        /// </summary>
        /// <param name="ourObject"></param>
        /// <param name="theirObject"></param>
        /// 
        public static void Ground(T2DSceneObject ourObject, T2DSceneObject theirObject)
        {
            // `theirObject` is the object that entered the trigger. Objects without a
            // `MovementComponent` are ignored.
            MovementComponent _movement = theirObject.Components.FindComponent<MovementComponent>();

            if (_movement != null)
            {
                _movement._onGround = true;
            }
        }

        public static void Air(T2DSceneObject ourObject, T2DSceneObject theirObject)
        {
            MovementComponent _movement = theirObject.Components.FindComponent<MovementComponent>();

            if (_movement != null)
            {
                // Marks the leaving object as airborne, which switches `ProcessTick` to the jump
                // poses and `ShootFunction` to its airborne branch.
                _movement._onGround = false;

            }
        }

        #endregion

        /// <summary>
        /// Bound as a command to gamepad A and Space, and does nothing unless grounded. The impulse
        /// is the sum of gravity and jump force applied along negative Y; with the defaults that is
        /// (0, -22).
        /// </summary>
        public void Jump()
        {
            if (_onGround == true)
            {
                _totalJumpingForce = _gravityForce + _jumpForce;

                _sceneObject.Physics.ApplyImpulse(new Microsoft.Xna.Framework.Vector2(0, _totalJumpingForce * -1));
            }
        }


        /// <summary>
        /// Makes the scene object the player's control object, then binds the gamepad and the
        /// keyboard independently. `FindDevice` gives a negative result for a missing device, so
        /// either one works without the other.
        /// </summary>
        private void _SetupInputMap(TorqueObject player, int playerIndex, string gamePad, string keyboard)
        {
            // This first bit is controller bindings.

            GarageGames.Torque.Sim.PlayerManager.Instance.GetPlayer(playerIndex).ControlObject = player; // This binds an object to a player index
            GarageGames.Torque.Sim.InputMap _input = GarageGames.Torque.Sim.PlayerManager.Instance.GetPlayer(playerIndex).InputMap; // this creats a handler for the inputs

            int _canBindController = GarageGames.Torque.Sim.InputManager.Instance.FindDevice(gamePad); // checks to see if there is a controller with your input name

            if (_canBindController >= 0) // If the controller is commected properly it will bind the controls
            {
                // The left stick is bound to the X and Y move axes with index 0, which
                // `ProcessTick` reads as `Sticks[0].X` and `Sticks[0].Y`.
                _input.BindMove(_canBindController, (int)XGamePadDevice.GamePadObjects.LeftThumbX, GarageGames.Torque.Sim.MoveMapTypes.Move_X_Axis, 0);
                _input.BindMove(_canBindController, (int)XGamePadDevice.GamePadObjects.LeftThumbY, GarageGames.Torque.Sim.MoveMapTypes.Move_Y_Axis, 0);
                _input.BindCommand(_canBindController, (int)XGamePadDevice.GamePadObjects.A, Jump, null);
                _input.BindAction(_canBindController, (int)XGamePadDevice.GamePadObjects.Start, _onStartButton);
                // `Move_Primary` is what `ProcessTick` sees as `Buttons[0]`, the fire input.
                _input.BindMove(_canBindController, (int)XGamePadDevice.GamePadObjects.X, GarageGames.Torque.Sim.MoveMapTypes.Move_Primary, 0);
                _input.BindMove(_canBindController, (int)XGamePadDevice.GamePadObjects.RightShoulder, GarageGames.Torque.Sim.MoveMapTypes.Move_E_Negative_Axis, 0);
                _input.BindMove(_canBindController, (int)XGamePadDevice.GamePadObjects.LeftShoulder, GarageGames.Torque.Sim.MoveMapTypes.Move_E_Positive_Axis, 0);
                _input.BindMove(_canBindController, (int)XGamePadDevice.GamePadObjects.B, GarageGames.Torque.Sim.MoveMapTypes.Move_F_Negative_Axis, 0);
            }



            // this second bit is Keyboard controls, just exactly like the controller so look there for more in depth commenting
            int _canBindKeyboard = GarageGames.Torque.Sim.InputManager.Instance.FindDevice(keyboard);
            if (_canBindKeyboard >= 0)
            {
                // The arrow keys and WASD map to the same E and F axes, so the two sets behave the
                // same.
                _input.BindMove(_canBindKeyboard, (int)Microsoft.Xna.Framework.Input.Keys.Right, GarageGames.Torque.Sim.MoveMapTypes.Move_E_Positive_Axis, 0);
                _input.BindMove(_canBindKeyboard, (int)Microsoft.Xna.Framework.Input.Keys.Left, GarageGames.Torque.Sim.MoveMapTypes.Move_E_Negative_Axis, 0);
                _input.BindMove(_canBindKeyboard, (int)Microsoft.Xna.Framework.Input.Keys.Up, GarageGames.Torque.Sim.MoveMapTypes.Move_F_Positive_Axis, 0);
                _input.BindMove(_canBindKeyboard, (int)Microsoft.Xna.Framework.Input.Keys.Down, GarageGames.Torque.Sim.MoveMapTypes.Move_F_Negative_Axis, 0);

                //WASD bindings
                _input.BindMove(_canBindKeyboard, (int)Microsoft.Xna.Framework.Input.Keys.T, GarageGames.Torque.Sim.MoveMapTypes.Move_Primary, 0);

                _input.BindMove(_canBindKeyboard, (int)Microsoft.Xna.Framework.Input.Keys.D, GarageGames.Torque.Sim.MoveMapTypes.Move_E_Positive_Axis, 0);
                _input.BindMove(_canBindKeyboard, (int)Microsoft.Xna.Framework.Input.Keys.A, GarageGames.Torque.Sim.MoveMapTypes.Move_E_Negative_Axis, 0);
                _input.BindMove(_canBindKeyboard, (int)Microsoft.Xna.Framework.Input.Keys.W, GarageGames.Torque.Sim.MoveMapTypes.Move_F_Positive_Axis, 0);
                _input.BindMove(_canBindKeyboard, (int)Microsoft.Xna.Framework.Input.Keys.S, GarageGames.Torque.Sim.MoveMapTypes.Move_F_Negative_Axis, 0);

                // Space mirrors gamepad A for jumping, and Escape mirrors Start for pausing.
                _input.BindCommand(_canBindKeyboard, (int)Microsoft.Xna.Framework.Input.Keys.Space, Jump, null);

                _input.BindAction(_canBindKeyboard, (int)Microsoft.Xna.Framework.Input.Keys.Escape, _onStartButton);
            }
        }

        #endregion
    }
}
