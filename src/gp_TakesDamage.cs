/*
 * Gives its owning scene object a hit-point pool that DoDamage wears down, with effects, sounds
 * and game-state changes when it runs out. Registration caches the owner as a T2DSceneObject,
 * which DoDamage needs for positions and deletion. A hit that leaves points above zero spawns an
 * optional hit effect mounted on the owner. The hit that drops them to zero or below spawns the
 * destruction effect, applies whichever of the collision-box, shotgun, machine-gun and cross flags
 * are set, and marks the owner for deletion. The flags are checked independently, so several can
 * take effect in one destruction.
 */
using GarageGames.Torque.Core;
using GarageGames.Torque.T2D;
using GarageGames.Torque.Util;
using Microsoft.Xna.Framework;

namespace StarterGame2D
{
	[TorqueXmlSchemaType]
	public class gp_TakesDamage : TorqueComponent
	{
		private T2DSceneObject _sceneObject;
		private int _hitPoints;
		private int _points;
		private bool _isCollisionBox;
		
		private bool _isShotGun = false;
		private bool _ismachineGun = false;
		private bool _isCross = false;
		
		private T2DSceneObject _destructionEffect;
		private T2DSceneObject _hitEffect;
		/// <summary>
		/// Object deleted along with this one when IsCollisionBox is set. It must be assigned in
		/// that case because DoDamage uses it without a null check.
		/// </summary>
		private T2DSceneObject _KillObject;
		
		private miscDelegates.GameSounds _destructionSound;
		private miscDelegates.GameSounds _hitSound;
		
		public T2DSceneObject SceneObject
		{
			get
			{
				return Owner as T2DSceneObject;
			}
		}
		
		public bool IsCollisionBox
		{
			get
			{
				return _isCollisionBox;
			}

			set
			{
				_isCollisionBox = value;
			}
		}
		
		public bool IsShotGun
		{
			get
			{
				return _isShotGun;
			}
			
			set
			{
				_isShotGun = value;
			}
		}
		
		public bool IsMachineGun
		{
			get
			{
				return _ismachineGun;
			}
			
			set
			{
				_ismachineGun = value;
			}
		}
		
		public bool IsCross
		{
			get
			{
				return _isCross;
			}
			
			set
			{
				_isCross = value;
			}
		}
		
		[TorqueXmlSchemaType(DefaultValue = "10")]
		public int HitPoints
		{
			get
			{
				return _hitPoints;
			}
			
			set
			{
				_hitPoints = value;
			}
		}
		
		[TorqueXmlSchemaType(DefaultValue = "0")]
		public int Points
		{
			get
			{
				return _points;
			}
			
			set
			{
				_points = value;
			}
		}
		
		public T2DSceneObject KillObject
		{
			get
			{
				return _KillObject;
			}
			
			set
			{
				_KillObject = value;
			}
		}
		
		public T2DSceneObject DestructionEffect
		{
			get
			{
				return _destructionEffect;
			}
			
			set
			{
				_destructionEffect = value;
			}
		}
		
		public T2DSceneObject HitEffect
		{
			get
			{
				return _hitEffect;
			}
			
			set
			{
				_hitEffect = value;
			}
		}
		
		public miscDelegates.GameSounds DestructionSound
		{
			get
			{
				return _destructionSound;
			}
			
			set
			{
				_destructionSound = value;
			}
		}
		
		public miscDelegates.GameSounds HitSound
		{
			get
			{
				return _hitSound;
			}
			
			set
			{
				_hitSound = value;
			}
		}

        public override void CopyTo(TorqueComponent obj)
        {
            base.CopyTo(obj);
            gp_TakesDamage comp = obj as gp_TakesDamage;
            // obj must be a gp_TakesDamage or comp is null and this line throws. HitPoints is
            // copied at its current value, so cloning a damaged object passes on its reduced
            // points.
            comp.HitPoints = HitPoints;
			comp.Points = Points;
			comp.DestructionEffect = DestructionEffect;
			comp.HitSound = HitSound;
			comp.HitEffect = HitEffect;
			comp.DestructionSound = DestructionSound;
			comp.IsShotGun = IsShotGun;
			comp.IsMachineGun = IsMachineGun;
			comp.IsCross = IsCross;
			comp.IsCollisionBox = IsCollisionBox;
			comp.KillObject = KillObject;
        }

        // If this objects hits points are above zero, apply damage.
        public void DoDamage(int value)
        {
			
            // Damage applies only while points remain, so after destruction further calls do
            // nothing. Example: with HitPoints 10, DoDamage(4) leaves 6 and takes the hit path;
            // DoDamage(7) then leaves -1 and destroys the object. A negative value raises the
            // points.
            if (_hitPoints > 0)
            {
                _hitPoints -= value;
				
                if (_hitPoints <= 0)
                {
					
                    if (_destructionEffect != null)
                    {
                        // The effect clone is placed at the owner's current position and
                        // registered as its own object. It is not mounted, so it stays where the
                        // owner was destroyed.
                        T2DSceneObject destructObject = _destructionEffect.Clone() as T2DSceneObject;
                        destructObject.Position = _sceneObject.Position;
                        TorqueObjectDatabase.Instance.Register(destructObject);
                    }

                    // Destroying a collision box also deletes KillObject and flags the game as
                    // over through IsDead.
                    if (_isCollisionBox)
					{
						_KillObject.MarkForDelete=true;
						Game.Instance.IsDead = true;
					}

                    // Picking up the shotgun replaces the machine gun and sets ammo to 20; the
                    // machine-gun branch mirrors this with 150. If both flags were set, the
                    // machine gun would win because its branch runs second.
                    if (_isShotGun)
					{
						Game.Instance.HasShotGun=true;
      				    _sceneObject.MarkForDelete=true;
						Game.Instance.HasMachineGun = false;
						Game.Instance.Ammo = 20;
					}
					
					if (_ismachineGun)
					{
						Game.Instance.HasMachineGun=true;
      				    _sceneObject.MarkForDelete=true;
						Game.Instance.HasShotGun = false;
						Game.Instance.Ammo = 150;
					}
					
					if(_isCross)
					{
						// Chooses between two cross effects; the switch handles the results 0 and
						// 1.
						int randomNumber = TorqueUtil.GetFastRandomInt(2);
				   
				        switch(randomNumber)
						{
							case 0:
							     // Both named objects must exist in the object database, because
							     // the results are used without a check.
							     T2DSceneObject holyLight = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("holylight");
                                 T2DSceneObject Player = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("player");
                                 // The light is mounted at the player's LinkPoint1 so it follows
                                 // the player. HasLight is set for the pause menu, which checks it
                                 // when resuming.
                                 holyLight.Mount(Player, "LinkPoint1", true);
                                 Game.Instance.SoundGroup.PlaySound("lightsound");
								 Game.Instance.HasLight = true;
								 break;
							case 1:
							     T2DSceneObject flashKill = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("flashkill");
                                 // The named originals act as templates: clones are placed at
                                 // fixed world coordinates and registered, and the originals are
                                 // left untouched.
                                 T2DSceneObject flashKill1 = flashKill.Clone() as T2DSceneObject;
                                 flashKill1.Position = new Vector2(-11, -1);
								 
								 T2DSceneObject lstrike = TorqueObjectDatabase.Instance.FindObject<T2DSceneObject>("lstrike");
								 T2DSceneObject lstrike1 = lstrike.Clone() as T2DSceneObject;
								 T2DSceneObject lstrike2 = lstrike.Clone() as T2DSceneObject;
								 lstrike1.Position = new Vector2(-446, -41);
								 lstrike2.Position = new Vector2(306, 1);
								 
                                 Game.Instance.SoundGroup.PlaySound("lightning");
                                 TorqueObjectDatabase.Instance.Register(flashKill1);
								 TorqueObjectDatabase.Instance.Register(lstrike1);
								 TorqueObjectDatabase.Instance.Register(lstrike2);
								 break;
						}
					}

                    if (_destructionSound != miscDelegates.GameSounds.None)
                    {
                        miscDelegates.PlaySFX(_destructionSound);   
                    }

                    // Every destruction ends here, so the owner is always marked for deletion once
                    // its points reach zero.
                    _sceneObject.MarkForDelete = true;
                }
                else
                {
                    // The hit sound plays only when a hit effect is configured. The effect is
                    // registered at the owner's position and then mounted to it, so it moves with
                    // the owner.
                    if (_hitEffect != null)
                    {
                        T2DSceneObject hitObject = _hitEffect.Clone() as T2DSceneObject;
                        hitObject.Position = _sceneObject.Position;
                        TorqueObjectDatabase.Instance.Register(hitObject);
						miscDelegates.PlaySFX(_hitSound);
						
						hitObject.Mount(_sceneObject, null, true);
                    }
                }
            }
        }
			
		protected override bool _OnRegister(TorqueObject owner)
		{
			if (!base._OnRegister(owner) || !(owner is T2DSceneObject))
			{
				return false;
			}
			
			// Cached for DoDamage, so DoDamage must not be called before this component is
			// registered.
			_sceneObject = (T2DSceneObject)owner;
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
