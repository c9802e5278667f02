/*
 * Builds the level in code whenever the scene loader reports the level scene, in place of a scene
 * file. Main attaches Build to SceneLoader.SceneLoaded before the game starts, so any later Load
 * of LevelScene runs it. Build creates the player, ground, collision box, game manager, damage
 * objects, an enemy, a cloud, spawn points and pickups. It links them: the movement component
 * holds the collision box and projectiles, the enemy chases the player, and the spawn areas hold
 * the enemy. Then it registers them all in the object database. The private helpers each build or
 * equip one piece.
 */
using GarageGames.Torque.Core;
using GarageGames.Torque.GameUtil;
using GarageGames.Torque.T2D;
using Microsoft.Xna.Framework;

namespace StarterGame2D
{
    /// <summary>
    /// Does the scene loader's part for data\levels\levelData.txscene, which is engine data and not
    /// shipped: when the game loads the level, a small level is built in code and registered. The
    /// game itself starts as the program does, through Game.Main.
    /// </summary>
    public static class Level
    {
        /// <summary>
        /// Build compares scene paths by exact string, and GuiHelpScreen loads this same path as
        /// its own literal, so the two must stay identical character for character.
        /// </summary>
        public const string LevelScene = @"data\levels\levelData.txscene";

        /// <summary>
        /// The ground line: the bottom of the player's world limit, where the player stands at y 0.
        /// </summary>
        private const float GroundLine = 127;

        /// <summary>
        /// Subscribes before calling Game.Main so that the handler is already attached when the
        /// game loads its first scene.
        /// </summary>
        public static void Main()
        {
            // SceneLoaded is a static event, so this handler stays attached no matter how many
            // game instances are created.
            SceneLoader.SceneLoaded += Build;
            Game.Main();
        }

        /// <summary>
        /// Registers the level's objects: the ones that the game's code looks up by name, and the
        /// templates that it clones.
        /// </summary>
        public static void Build(string scene)
        {
            // Build runs on every Load of any scene, and other paths are ignored here. Loading the
            // level twice builds and registers a second, separate set of objects with the same
            // names, because Register only skips an instance that is already registered.
            if (scene != LevelScene)
                return;

            T2DAnimatedSprite player = new T2DAnimatedSprite();
            player.Name = "player";
            // The player is 150 by 254. The limit keeps it within x from -1000 to 1500 and y from
            // -1000 down to GroundLine (127).
            player.Size = new Vector2(150, 254);
            player.Components.AddComponent(new T2DPhysicsComponent());
            player.Components.AddComponent(new T2DForceComponent());
            T2DWorldLimitComponent limit = new T2DWorldLimitComponent();
            limit.MoveLimitMin = new Vector2(-1000, -1000);
            limit.MoveLimitMax = new Vector2(1500, GroundLine);
            player.Components.AddComponent(limit);

            // The ground's trigger reaches a little above the ground line, so a player standing on
            // it is inside, and one that jumps leaves it.
            T2DSceneObject ground = new T2DSceneObject();
            ground.Name = "ground";
            // Taking Position as the centre, the trigger spans y 120 to 220 (170 minus and plus
            // half of 100), so its top is 7 units above the ground line of 127.
            ground.Position = new Vector2(0, GroundLine + 43);
            ground.Size = new Vector2(3000, 100);
            ground.Visible = false;
            T2DTriggerComponent trigger = new T2DTriggerComponent();
            trigger.OnEnter = MovementComponent.OnGround;
            trigger.OnLeave = MovementComponent.InAir;
            ground.Components.AddComponent(trigger);

            T2DSceneObject collisionBox = new T2DSceneObject();
            collisionBox.Name = "collisionbox";
            collisionBox.Visible = false;
            // The player sprite has no ObjectType of its own. Enemies hit objects of type
            // "player", so their damage reaches this hidden box, not the sprite.
            collisionBox.ObjectType = "player";
            gp_TakesDamage box = new gp_TakesDamage();
            box.IsCollisionBox = true;
            box.KillObject = player;
            box.HitPoints = 1;
            collisionBox.Components.AddComponent(new T2DCollisionComponent());
            collisionBox.Components.AddComponent(box);

            MovementComponent movement = new MovementComponent();
            movement.RunAnimation = Animation("run");
            movement.JumpAnimation = Animation("jump");
            movement.SlideAnimation = Animation("slide");
            movement.RunhandGunAnimation = Animation("runHandGun");
            movement.JumphandGunAnimation = Animation("jumpHandGun");
            movement.RunShotGunAnimation = Animation("runShotGun");
            movement.JumpShotGunAnimation = Animation("jumpShotGun");
            movement.RunmachineGun = Animation("runMachineGun");
            movement.JumpMachineGun = Animation("jumpMachineGun");
            // The flashes live 0.1 seconds and carry physics. The casings and shells live 0.3
            // seconds with no physics component.
            movement.HandGunFlash = Effect("muzzleFlash", 0.1f, true);
            movement.ShotGunFlash = Effect("shotgunFlash", 0.1f, true);
            movement.HandBullets = Effect("casing", 0.3f, false);
            movement.Shells = Effect("shell", 0.3f, false);
            PlaySound shellSound = new PlaySound();
            shellSound.Soundtoplay = miscDelegates.GameSounds.metalhit;
            // The sound component sits on the shell object itself, so each clone of it gets its
            // own PlaySound, filled through CopyTo.
            movement.Shells.Components.AddComponent(shellSound);
            // Each projectile lives 1 second, deals 1 (bullet) or 2 (pellets) and is deleted on
            // hit. It strikes both enemies and pickups, which is how the pickups get shot.
            movement.Projectile = Projectile("bullet", new Vector2(40, 10), 1);
            movement.ShotGunProjectile = Projectile("pellets", new Vector2(60, 30), 2);
            movement.CollisionBox = collisionBox;
            movement.ShootSpeed = 1500;
            movement.JumpForce = 100;
            movement.GravityForce = 600;
            player.Components.AddComponent(movement);

            T2DSceneObject manager = new T2DSceneObject();
            manager.Name = "gamemanager";
            manager.Visible = false;
            manager.Components.AddComponent(new GameManager());

            T2DSceneObject holyLight = new T2DSceneObject();
            holyLight.Name = "holylight";
            holyLight.Size = new Vector2(300, 300);
            holyLight.Visible = false;
            holyLight.CollisionsEnabled = false;
            // The holy light is hidden and has collisions off, but unlike the next two it is not a
            // template, so its components are registered with it.
            DealsDamage(holyLight, 2, false, "enemy");

            T2DSceneObject flashKill = Effect("flashKill", 0.5f, false);
            flashKill.Name = "flashkill";
            // As a template it stays in the database, found by the name "flashkill", without
            // taking part in the scene. Its 1200 by 800 size replaces the 40 by 40 that Effect
            // gives.
            flashKill.IsTemplate = true;
            flashKill.Size = new Vector2(1200, 800);
            DealsDamage(flashKill, 2, false, "enemy");
            T2DSceneObject lightningStrike = Effect("lightningStrike", 0.5f, false);
            lightningStrike.Name = "lstrike";
            lightningStrike.IsTemplate = true;
            lightningStrike.Size = new Vector2(150, 800);
            DealsDamage(lightningStrike, 2, false, "enemy");

            // The flying enemy chases the player, and hurts the player's collision box without
            // dying of it.
            T2DAnimatedSprite enemy = Effect("flyingSkull", 0, true);
            enemy.Size = new Vector2(100, 100);
            enemy.ObjectType = "enemy";
            ai_MoveTowards chase = new ai_MoveTowards();
            chase.Target = player;
            chase.Speed = 200;
            gp_TakesDamage enemyDamage = new gp_TakesDamage();
            enemyDamage.HitPoints = 2;
            enemyDamage.HitEffect = Effect("bloodSplat", 0.5f, false);
            enemyDamage.HitSound = miscDelegates.GameSounds.fleshhit;
            enemyDamage.DestructionEffect = Effect("explosion", 0.5f, false);
            enemyDamage.DestructionSound = miscDelegates.GameSounds.gorekill;
            enemy.Components.AddComponent(chase);
            enemy.Components.AddComponent(enemyDamage);
            // Deals 1 to objects of type "player", meaning the collision box, and is not deleted
            // on hitting it.
            DealsDamage(enemy, 1, false, "player");

            // A cloud drifts right high above the ground and, at the level's edge, wraps round to
            // come back in from the other side.
            T2DSceneObject cloud = new T2DSceneObject();
            cloud.Name = "cloud";
            cloud.Position = new Vector2(0, -700);
            cloud.Size = new Vector2(200, 100);
            cloud.CollisionsEnabled = false;
            T2DPhysicsComponent drift = new T2DPhysicsComponent();
            // At 300 units a second to the right, the cloud crosses the 2500-unit span from x
            // -1000 to 1500 in about 8.3 seconds.
            drift.Velocity = new Vector2(300, 0);
            cloud.Components.AddComponent(drift);
            T2DWorldLimitComponent wrap = new T2DWorldLimitComponent();
            wrap.MoveLimitMin = new Vector2(-1000, -1000);
            wrap.MoveLimitMax = new Vector2(1500, 1000);
            // The world limit raises a call when the cloud reaches it, and the collision handler
            // WorldWrapLimit does the wrapping.
            wrap.CallOnWorldLimit = true;
            cloud.Components.AddComponent(wrap);
            T2DCollisionComponent edge = new T2DCollisionComponent();
            edge.OnCollision = miscDelegates.WorldWrapLimit;
            cloud.Components.AddComponent(edge);

            // Only these objects are registered. The enemy and the effects held by the movement
            // and damage components stay unregistered.
            TorqueObject[] level =
            {
                player, ground, collisionBox, manager, holyLight, flashKill, lightningStrike, cloud,
                SpawnArea("flyingspawn", new Vector2(300, -500), enemy),
                SpawnArea("mspawn", new Vector2(-300, -500), enemy),
                SpawnArea("skullspawn", new Vector2(0, -600), enemy),
                SpawnObject("carspawn"), SpawnObject("truckspawn"), SpawnObject("runspawn"),
                Pickup("shotgun", 600), Pickup("machinegun", 900), Pickup("cross", 1200)
            };
            foreach (TorqueObject obj in level)
                TorqueObjectDatabase.Instance.Register(obj);
        }

        /// <summary>
        /// The animation data carries nothing but its name.
        /// </summary>
        private static T2DAnimationData Animation(string name)
        {
            T2DAnimationData animation = new T2DAnimationData();
            animation.Name = name;
            return animation;
        }

        /// <summary>
        /// A template that plays one animation and ends after its lifetime (0 for never).
        /// </summary>
        private static T2DAnimatedSprite Effect(string animation, float lifetime, bool moves)
        {
            // Every effect starts at 40 by 40, and callers that need another size set it
            // afterwards.
            T2DAnimatedSprite effect = new T2DAnimatedSprite();
            effect.Size = new Vector2(40, 40);
            effect.Lifetime = lifetime;
            effect.PlayAnimation(Animation(animation));
            if (moves)
                effect.Components.AddComponent(new T2DPhysicsComponent());
            return effect;
        }

        /// <summary>
        /// Built through Effect with a lifetime of 1 and physics, then resized.
        /// </summary>
        private static T2DAnimatedSprite Projectile(string animation, Vector2 size, int hitPoints)
        {
            T2DAnimatedSprite projectile = Effect(animation, 1, true);
            projectile.Size = size;
            DealsDamage(projectile, hitPoints, true, "enemy", "pickup");
            return projectile;
        }

        /// <summary>
        /// Gives an object a collision component that hits objects of the given types, and the
        /// damage that it deals them.
        /// </summary>
        private static void DealsDamage(T2DSceneObject obj, int hitPoints, bool deleteOnHit, params string[] types)
        {
            // With no types passed, the collision list stays empty.
            T2DCollisionComponent collision = new T2DCollisionComponent();
            foreach (string type in types)
                collision.CollidesWith.Add(type);
            gp_DealsDamage damage = new gp_DealsDamage();
            damage.HitPoints = hitPoints;
            damage.DeleteOnHit = deleteOnHit;
            obj.Components.AddComponent(collision);
            obj.Components.AddComponent(damage);
        }

        /// <summary>
        /// Each area is a hidden 400 by 100 box that spawns the given object, with a count of 50, a
        /// time of 2 and a variance of 1. Spawning starts disabled, so nothing appears until other
        /// code enables it.
        /// </summary>
        private static T2DSceneObject SpawnArea(string name, Vector2 position, T2DSceneObject spawnObject)
        {
            T2DSceneObject area = new T2DSceneObject();
            area.Name = name;
            area.Position = position;
            area.Size = new Vector2(400, 100);
            area.Visible = false;
            ai_SpawnArea spawn = new ai_SpawnArea();
            spawn.SpawnObject = spawnObject;
            spawn.SpawnCount = 50;
            spawn.SpawnTime = 2;
            spawn.SpawnVariance = 1;
            spawn.SpawnEnabled = false;
            area.Components.AddComponent(spawn);
            return area;
        }

        private static T2DSpawnObject SpawnObject(string name)
        {
            T2DSpawnObject spawn = new T2DSpawnObject();
            spawn.Name = name;
            spawn.Visible = false;
            // Starts disabled, like the spawn areas.
            spawn.SpawnEnabled = false;
            return spawn;
        }

        /// <summary>
        /// A pickup in the line of fire; shooting it gives what it stands for.
        /// </summary>
        private static T2DSceneObject Pickup(string name, float x)
        {
            T2DSceneObject pickup = new T2DSceneObject();
            pickup.Name = name;
            pickup.Position = new Vector2(x, -95);
            pickup.Size = new Vector2(120, 120);
            pickup.ObjectType = "pickup";
            gp_TakesDamage gift = new gp_TakesDamage();
            gift.HitPoints = 1;
            // The flags are set by exact name, so a name other than these three sets none of them.
            gift.IsShotGun = name == "shotgun";
            gift.IsMachineGun = name == "machinegun";
            gift.IsCross = name == "cross";
            pickup.Components.AddComponent(new T2DCollisionComponent());
            pickup.Components.AddComponent(gift);
            return pickup;
        }
    }
}
