// The GameScene's prefabs: the player and what it makes, every enemy, the level objects and the
// power-ups. Sprites are blank placeholders with a name; colliders have the sizes the sprites had.
using UnityEngine;
using UnityEngine.Host;

namespace Example
{
    /// <summary>
    /// Builds every prefab once, in the constructor, and keeps each in a readonly field, so the set
    /// cannot change after construction. Into then copies the level pieces onto a SpawnEnemy, and
    /// GameScene passes the remaining prefabs straight to the managers that use them.
    /// </summary>
    public sealed class GamePrefabs
    {
        /// <summary>
        /// These are assigned only in the constructor. Some exist only to be referenced by others:
        /// debris, for example, is handed to the player, the level mine, the wormhole and, in
        /// GameScene, the power-up manager.
        /// </summary>
        public readonly GameObject player, waveVertical, waveHorizontal, pushWave, pullWave, playerExplosion, enemyExplosion, pointLabel, debris;
        public readonly GameObject warpSpawn, spawnTester, mineTester, levelMine, bumper, bigBumper, wormhole, zoneSquare, zoneCircle;
        public readonly GameObject powerUpExtraBomb, powerUpExtraLife, powerUpExplosion, powerUpSlowDownExtension, powerUpBiggerWave, bonusBomb;
        public readonly GameObject enemyBullet, mine, shell, clusterExplosion, enemySpawn, clusterSpawn, deathChaser, roamer;
        public readonly GameObject bouncer, charger, chaser, cluster, exploder, fourwayShooter, mineDropper, pushExploder;
        public readonly GameObject patroller, randomShooter, randomThreewayShooter, spawner, targetedShooter, wanderer, wanderThenChase;

        /// <summary>
        /// Order matters here. Each prefab is built before any prefab that stores a reference to
        /// it, so debris, the explosions, the point label and the waves come first. The enemies
        /// come after enemyExplosion and pointLabel because Enemy copies those two fields, and a
        /// copy taken any earlier would be null.
        /// </summary>
        public GamePrefabs()
        {
            // Size 0 makes Piece skip the collider, so debris gets a Rigidbody2D but no collider
            // of its own.
            debris = Piece("Debris", "Untagged", 0f);
            debris.transform.localScale = new Vector3(0.2f, 0.2f, 1f);
            debris.AddComponent<Rigidbody2D>();
            debris.AddComponent<BulletBehavior>();
            debris.AddComponent<FadeDestroyParticles>();

            // A circle of radius 0.5 at scale 2.5 gives a world radius of 1.25, since a 2D circle
            // collider scales with its transform.
            enemyExplosion = Piece("EnemyExplosion", "EnemyExplosion", 0.5f, true);
            enemyExplosion.transform.localScale = new Vector3(2.5f, 2.5f, 1f);
            enemyExplosion.AddComponent<ExplosionIDStorage>();
            enemyExplosion.AddComponent<ExplosionWorth>();
            enemyExplosion.AddComponent<AssignEnemyExplosionColour>();
            enemyExplosion.AddComponent<FadeClusterExplosion>();

            pointLabel = Engine.Prefab("PointWorthLabel");
            pointLabel.AddComponent<TextMesh>();
            pointLabel.AddComponent<ManagePointWorthDisplay>();

            playerExplosion = Piece("PlayerExplosion", "PlayerExplosion", 0.1f, true);
            // The radius of 0.1 at scale 0.1 starts the player explosion at a world radius of
            // 0.01.
            playerExplosion.transform.localScale = new Vector3(0.1f, 0.1f, 1f);
            playerExplosion.AddComponent<ExplosionIDStorage>();
            playerExplosion.AddComponent<ExpandPlayerExplosion>();
            // Each Sound call adds a separate AudioSource to playerExplosion, so the object ends
            // up with two sources and each field keeps its own.
            PlayExplosionSound boom = playerExplosion.AddComponent<PlayExplosionSound>();
            boom.smallExplosion = Sound(playerExplosion, "SmallExplosion");
            boom.bigExplosion = Sound(playerExplosion, "BigExplosion");

            // Piece only makes square colliders, so Wave adds the rectangle itself: 1.2 wide by
            // 0.3 tall here, and 0.3 wide by 1.2 tall for the horizontal wave.
            waveVertical = Wave("SinglePushWaveVertical", new Vector2(1.2f, 0.3f));
            waveVertical.AddComponent<SinglePushEnemies>();
            waveHorizontal = Wave("SinglePushWaveHorizontal", new Vector2(0.3f, 1.2f));
            waveHorizontal.AddComponent<SinglePushEnemies>();

            // The waves that push every enemy they pass out of the way, or pull them along
            pushWave = Wave("PushWave", new Vector2(1.2f, 0.3f));
            pushWave.AddComponent<PushEnemies>();
            pullWave = Wave("PullWave", new Vector2(1.2f, 0.3f));
            pullWave.AddComponent<PullEnemies>();

            player = Piece("Player", "Player", 0.8f);
            // Piece gave the player a 0.8 box, so GetComponent finds it here. Making that box
            // solid rather than a trigger lets the player collide with the walls, whose boxes
            // GameScene also makes solid.
            player.GetComponent<Collider2D>().isTrigger = false;
            player.AddComponent<Rigidbody2D>();
            player.AddComponent<MovePlayer>();
            FireWave fire = player.AddComponent<FireWave>();
            // FireWave receives both wave prefabs, plus two sprites that share the waves' names;
            // these sprites are new objects, not the ones placed on the wave prefabs.
            fire.waveVertical = waveVertical;
            fire.waveHorizontal = waveHorizontal;
            fire.verticalSprite = new Sprite("SinglePushWaveVertical");
            fire.horizontalSprite = new Sprite("SinglePushWaveHorizontal");
            // The player stores playerExplosion and debris, which is why both are built above it.
            player.AddComponent<SelfExplode>().explosion = playerExplosion;
            player.AddComponent<KillPlayer>().debris = debris;
            player.AddComponent<iFrameManager>();
            PlayerAnimationManager cow = player.AddComponent<PlayerAnimationManager>();
            // The idle frame reuses the sprite Piece put on the player, named Player; every other
            // frame is a new placeholder.
            cow.idleFrame = player.GetComponent<SpriteRenderer>().sprite;
            cow.walkFrame1 = new Sprite("DaisyWalk1");
            cow.walkFrame2 = new Sprite("DaisyWalk2");
            cow.mooFrame = new Sprite("DaisyMoo");
            cow.fartFrame = new Sprite("DaisyFart");
            cow.noFartFrame = new Sprite("DaisyNoFart");
            player.AddComponent<PowerUpCollisions>();

            // Where the next enemy may warp in; seen by no ray
            spawnTester = Engine.Prefab("TestSpawn");
            // Made with Engine.Prefab rather than Piece, so spawnTester has neither a sprite nor a
            // collider. mineTester below goes through Piece and gets a 0.5 box.
            spawnTester.layer = Physics2D.IgnoreRaycastLayer;
            spawnTester.AddComponent<CheckSpawnSpot>();

            mineTester = Piece("MineTestSpawn", "Untagged", 0.5f);
            mineTester.layer = Physics2D.IgnoreRaycastLayer;
            mineTester.AddComponent<CheckSpawnSpot>();
            mineTester.AddComponent<CheckIfMineOverlapping>();

            // Tagged Enemy with the same 0.6 box that Enemy gives, but built through Piece, so it
            // carries none of the shared enemy components.
            warpSpawn = Piece("WarpSpawn", "Enemy", 0.6f);
            warpSpawn.AddComponent<WarpInEnemy>();

            levelMine = Piece("LevelMine", "LevelMine", 0.5f);
            levelMine.AddComponent<LevelMine>().debris = debris;
            // Animated derives its sprite names from the object's name, giving for example
            // LevelMine2 and LevelMineCharging.
            Animated(levelMine);

            bumper = Piece("Bumper", "Bumper", 0.5f, true);
            // Both bumpers share the Bumper tag and differ only in circle radius, 0.5 against 1.2.
            bigBumper = Piece("BigBumper", "Bumper", 1.2f, true);

            wormhole = Piece("Wormhole", "Wormhole", 0.5f, true);
            wormhole.AddComponent<WormHoleBehaviour>().debris = debris;

            // Size 0 stops Piece from adding a collider, leaving room for a 3 by 3 box. The circle
            // zone gets radius 1.75, which makes it 3.5 across.
            zoneSquare = Piece("ExplosionZoneSquare", "ExplosionZone", 0f);
            zoneSquare.AddComponent<BoxCollider2D>().size = new Vector2(3f, 3f);
            zoneCircle = Piece("ExplosionZoneCircle", "ExplosionZone", 1.75f, true);

            // PowerUp gives each power-up a 0.5 box, the PowerUp tag and TriggerPowerUpNoise. Only
            // the extra-bomb and explosion power-ups get a behaviour of their own here.
            powerUpExtraBomb = PowerUp("PowerUpExtraBomb");
            powerUpExtraBomb.AddComponent<AwardExtraBomb>();
            powerUpExtraLife = PowerUp("PowerUpExtraLife");
            powerUpExplosion = PowerUp("PowerUpExplosion");
            powerUpExplosion.AddComponent<ExplosionPowerUp>();
            powerUpSlowDownExtension = PowerUp("PowerUpSlowDownExtension");
            powerUpBiggerWave = PowerUp("PowerUpBiggerWave");

            // Built without PowerUp, so the bonus bomb carries the ExtraBomb tag and has no
            // TriggerPowerUpNoise.
            bonusBomb = Piece("BonusBomb", "ExtraBomb", 0.5f);
            bonusBomb.AddComponent<AwardExtraBomb>();
            bonusBomb.AddComponent<CycleColour>();

            // The chained assignment only sets explosion, so the next line fetches the
            // ExplodeEnemy just added in order to set its label.
            enemyBullet = Piece("EnemyBullet", "Projectile", 0.15f, true);
            enemyBullet.AddComponent<BulletBehavior>();
            enemyBullet.AddComponent<ExplodeEnemy>().explosion = enemyExplosion;
            enemyBullet.GetComponent<ExplodeEnemy>().pointWorthLabel = pointLabel;
            enemyBullet.AddComponent<DestroyOnInvisible>();

            mine = Piece("Mine", "Mine", 0.3f);
            mine.AddComponent<ExplodeEnemy>().explosion = enemyExplosion;
            mine.GetComponent<ExplodeEnemy>().pointWorthLabel = pointLabel;
            AnimateFlower flower = mine.AddComponent<AnimateFlower>();
            flower.frame1 = mine.GetComponent<SpriteRenderer>().sprite;
            flower.frame2 = new Sprite("Mine2");
            flower.frame3 = new Sprite("Mine3");

            // Size 0, so the shell has no collider.
            shell = Piece("Shell", "Untagged", 0f);
            shell.AddComponent<ShellBehaviour>();
            shell.AddComponent<DestroyOnInvisible>();

            clusterExplosion = Piece("ClusterExplosion", "Untagged", 0f);
            clusterExplosion.transform.localScale = new Vector3(2f, 2f, 1f);
            clusterExplosion.AddComponent<FadeClusterExplosion>();

            // Explosions don't touch it: it goes when an enemy is blown up or the player dies
            deathChaser = Enemy("DeathChaser", true, "Untagged", false);
            deathChaser.AddComponent<EnemyChaser>();

            patroller = Enemy("EnemyPatroller");
            patroller.AddComponent<EnemyPatroller>();

            bouncer = Enemy("EnemyBouncer");
            bouncer.AddComponent<EnemyBouncer>();
            charger = Enemy("EnemyCharger");
            charger.AddComponent<EnemyCharger>();
            chaser = Enemy("EnemyChaser");
            chaser.AddComponent<EnemyChaser>();
            wanderer = Enemy("EnemyWanderer");
            wanderer.AddComponent<EnemyWanderer>();

            // clusterSpawn and clusterExplosion are built first because EnemyCluster stores both.
            clusterSpawn = Enemy("EnemyClusterSpawn");
            clusterSpawn.AddComponent<EnemyClusterSpawn>();
            cluster = Enemy("EnemyCluster");
            EnemyCluster burst = cluster.AddComponent<EnemyCluster>();
            burst.clusterSpawn = clusterSpawn;
            burst.clusterExplosion = clusterExplosion;

            // The Exploder comes for the player to blow up near it
            exploder = Enemy("EnemyExploder");
            exploder.AddComponent<EnemyChaser>();

            mineDropper = Enemy("EnemyMineDropper");
            mineDropper.AddComponent<EnemyMineDropper>().mine = mine;
            randomShooter = Enemy("EnemyRandomShooter");
            // All the shooters below share the single enemyBullet prefab.
            randomShooter.AddComponent<EnemyRandomShooter>().bullet = enemyBullet;
            randomThreewayShooter = Enemy("EnemyRandomThreewayShooter");
            randomThreewayShooter.AddComponent<EnemyRandomThreewayShooter>().bullet = enemyBullet;
            fourwayShooter = Enemy("EnemyFourwayShooter");
            fourwayShooter.AddComponent<EnemyRandomThreewayShooter>().bullet = enemyBullet;
            targetedShooter = Enemy("EnemyTargetedShooter");
            targetedShooter.AddComponent<EnemyTargetedShooter>().bullet = enemyBullet;

            enemySpawn = Enemy("EnemySpawn");
            // The two Sound calls put two separate AudioSources on enemySpawn.
            EnemySpawn spawnling = enemySpawn.AddComponent<EnemySpawn>();
            spawnling.chargeAttackSound = Sound(enemySpawn, "SpawnCharge");
            spawnling.performAttackSound = Sound(enemySpawn, "SpawnAttack");
            spawner = Enemy("EnemySpawner");
            // Built after enemySpawn, which EnemySpawner stores.
            spawner.AddComponent<EnemySpawner>().spawn = enemySpawn;

            wanderThenChase = Enemy("EnemyWanderThenChase");
            // Built after shell, which EnemyWanderThenChase stores.
            wanderThenChase.AddComponent<EnemyWanderThenChase>().shell = shell;

            // Pushes other enemies as it goes, like a wave
            pushExploder = Enemy("EnemyPushExploder");
            pushExploder.AddComponent<EnemyBouncer>();

            // Passing warpsIn false sets enteredPlayfield to false. The Roamer tag skips
            // ManageEnemyWarp, yet the roamer still gets ExplodeEnemy.
            roamer = Enemy("EnemyRoamer", false, "Roamer");
            roamer.AddComponent<EnemyRoamer>();
            roamer.AddComponent<ManageRoamerAlpha>();
            roamer.AddComponent<DestroyRoamerOffscreen>();
        }

        /// <summary>
        /// Copies only the prefabs the level spawner places: fifteen enemy types plus the warp-in,
        /// the mine, the two spawn testers and the arena pieces. Because this is an instance
        /// method, the constructor has already finished, so every field is set by the time Into
        /// runs.
        /// </summary>
        public void Into(SpawnEnemy levels)
        {
            levels.enemyBouncer = bouncer;
            levels.enemyCharger = charger;
            levels.enemyChaser = chaser;
            levels.enemyCluster = cluster;
            levels.enemyExploder = exploder;
            levels.enemyFourWayShooter = fourwayShooter;
            levels.enemyMineDropper = mineDropper;
            levels.enemyPushExploder = pushExploder;
            levels.enemyRandomShooter = randomShooter;
            levels.enemyRandomThreewayShooter = randomThreewayShooter;
            levels.enemyPatroller = patroller;
            levels.enemySpawner = spawner;
            levels.enemyTargetedShooter = targetedShooter;
            levels.enemyWanderer = wanderer;
            levels.enemyWanderThenChase = wanderThenChase;
            levels.warpInEnemy = warpSpawn;
            levels.levelMine = levelMine;
            levels.testSpawn = spawnTester;
            levels.mineTestSpawn = mineTester;
            levels.bumper = bumper;
            levels.bigBumper = bigBumper;
            levels.wormHole = wormhole;
            levels.explosionZoneSquare = zoneSquare;
            levels.explosionZoneCircle = zoneCircle;
        }

        // A prefab with a placeholder sprite and, unless size is 0, a collider of that size
        static GameObject Piece(string name, string tag, float size, bool circle = false)
        {
            GameObject piece = Engine.Prefab(name);
            piece.tag = tag;
            piece.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
            if (size > 0f && circle) piece.AddComponent<CircleCollider2D>().radius = size;
            else if (size > 0f) piece.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
            return piece;
        }

        static AudioSource Sound(GameObject go, string clip)
        {
            // Every call adds a fresh AudioSource, so repeated calls on one object never overwrite
            // each other.
            AudioSource source = go.AddComponent<AudioSource>();
            source.clip = new AudioClip(clip);
            return source;
        }

        /// <summary>
        /// Tagged Wave and given a rectangular box of the requested size, because Piece is called
        /// with size 0 and so adds nothing.
        /// </summary>
        static GameObject Wave(string name, Vector2 size)
        {
            GameObject wave = Piece(name, "Wave", 0f);
            wave.AddComponent<BoxCollider2D>().size = size;
            wave.AddComponent<Rigidbody2D>();
            wave.AddComponent<MoveWave>();
            wave.AddComponent<GrowWave>();
            wave.AddComponent<AssignWaveNumber>();
            wave.AddComponent<DestroyOnInvisible>();
            return wave;
        }

        /// <summary>
        /// Every power-up gets the same 0.5 box and the PowerUp tag.
        /// </summary>
        static GameObject PowerUp(string name)
        {
            GameObject powerUp = Piece(name, "PowerUp", 0.5f);
            powerUp.AddComponent<TriggerPowerUpNoise>();
            return powerUp;
        }

        /// <summary>
        /// This depends on the SpriteRenderer that Piece adds; without it, frame1 would fail. Both
        /// callers ignore the returned manager. All nine frames are named after the object: for
        /// EnemyCharger, the first warning frame is EnemyChargerWarning1.
        /// </summary>
        static AnimationManager Animated(GameObject go)
        {
            AnimationManager frames = go.AddComponent<AnimationManager>();
            frames.frame1 = go.GetComponent<SpriteRenderer>().sprite;
            frames.frame2 = new Sprite(go.name + "2");
            frames.chargingFrame = new Sprite(go.name + "Charging");
            frames.attackingFrame = new Sprite(go.name + "Attacking");
            frames.stunnedFrame = new Sprite(go.name + "Stunned");
            frames.chargerWarningFrame1 = new Sprite(go.name + "Warning1");
            frames.chargerWarningFrame2 = new Sprite(go.name + "Warning2");
            frames.chargerAttackingFrame1 = new Sprite(go.name + "Attack1");
            frames.chargerAttackingFrame2 = new Sprite(go.name + "Attack2");
            return frames;
        }

        // An enemy with the parts every enemy has; those that warp in start inside the arena
        GameObject Enemy(string name, bool warpsIn = true, string tag = "Enemy", bool explodes = true)
        {
            GameObject enemy = Piece(name, tag, 0.6f);
            enemy.AddComponent<Rigidbody2D>();
            Animated(enemy);
            enemy.AddComponent<AngerManagement>();
            enemy.AddComponent<PostWaveMovement>();
            enemy.AddComponent<LockEnemyInPlayfield>().enteredPlayfield = warpsIn;
            enemy.AddComponent<MoveEnemyIntoArena>();
            enemy.AddComponent<BounceOffBumper>();
            enemy.AddComponent<NumberOfLastWave>();
            enemy.AddComponent<WallCollisionCheck>();
            enemy.AddComponent<ManagePushCoolDown>();
            if (explodes)
            {
                ExplodeEnemy explode = enemy.AddComponent<ExplodeEnemy>();
                explode.explosion = enemyExplosion;
                explode.pointWorthLabel = pointLabel;
            }
            enemy.AddComponent<GenericEnemyStartFunctions>();
            enemy.AddComponent<AssignEnemyOrderInLayer>();
            enemy.AddComponent<NormalMovementAfterWaveHit>();
            // This is an exact, case-sensitive string comparison, so only the default tag adds the
            // warp manager.
            if (tag == "Enemy") enemy.AddComponent<ManageEnemyWarp>();
            return enemy;
        }
    }
}
