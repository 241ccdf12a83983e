// The GameScene: the arena, its managers and the prefabs that the levels make.
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scenes
    {
        // The arena's inside: the camera's view, orthographic size 5 at 16:9
        const float ArenaX = 8.89f;
        /// <summary>
        /// ArenaY is the orthographic size, the view's half-height. ArenaX is the matching
        /// half-width: 5 × 16 / 9 ≈ 8.89.
        /// </summary>
        const float ArenaY = 5f;
        // The playfield's top, below the power-up status icons at y = 5
        const float ArenaTop = 4.5f;

        /// <summary>
        /// Builds the scene in dependency order: first the prefabs, from which the player instance,
        /// SpawnEnemy and the managers all take references; then the walls, HUD and meter; and last
        /// the GameManager, whose components receive those references. Each field is set
        /// immediately after its component is added.
        /// </summary>
        static void GameScene()
        {
            GameObject camera = Camera("Main Camera");
            camera.AddComponent<StretchFillManager>().camera = camera;
            Services();

            // Must exist before Instantiate and Into below, both of which read its fields.
            GamePrefabs prefabs = new GamePrefabs();

            // Walls: solid ones bounce enemies, warp ones (levels 30 to 44) carry them across; both stop the cow
            GameObject[] walls = Walls("", true);
            // The warp walls sit in the same places as the solid walls but start inactive.
            GameObject[] warpWalls = Walls("Warp", false);

            GameObject zone = Obj("ExplosionZone", null, "ExplosionZone");
            zone.AddComponent<SpriteRenderer>().sprite = new Sprite("ExplosionZoneSquare");
            // The same 3 by 3 box as the zoneSquare prefab, except that this zone is placed in the
            // scene directly rather than spawned.
            zone.AddComponent<BoxCollider2D>().size = new Vector2(3f, 3f);

            GameObject flash = Obj("LevelChangeFlash", null, "Untagged", false);
            // Scaled to twice each half-extent, 17.78 by 10. The flash starts inactive.
            flash.transform.localScale = new Vector3(ArenaX * 2f, ArenaY * 2f, 1f);
            flash.AddComponent<SpriteRenderer>().sprite = new Sprite("LevelChangeFlash");

            GameObject canvas = Obj("Canvas");
            // Every label starts empty and is handed to the manager that owns it further down.
            Text level = Label("LevelDisplay", canvas.transform, "");
            Text lives = Label("LivesDisplay", canvas.transform, "");
            Text gameOver = Label("GameOverDisplay", canvas.transform, "");
            Text score = Label("ScoreLabel", canvas.transform, "");
            Text farts = Label("FartsLabel", canvas.transform, "");
            Text slowmoo = Label("SlowmooLabel", canvas.transform, "");
            Text powerUp = Label("PowerUpDisplay", canvas.transform, "");
            Text timeBonus = Label("TimeBonusLabel", canvas.transform, "");

            GameObject meter = Obj("BombMeter", null, "BombMeter");
            // At y = 4.6 the meter sits above ArenaTop (4.5), in the strip above the playfield.
            // Its x scale of 0 gives it no width until that scale is raised.
            meter.transform.position = new Vector3(5f, 4.6f, 0f);
            meter.transform.localScale = new Vector3(0f, 0.2f, 1f);
            meter.AddComponent<SpriteRenderer>().sprite = new Sprite("BombMeter");
            meter.AddComponent<BombMeterManager>();

            GameObject player = Object.Instantiate(prefabs.player);
            // Instantiate appends "(Clone)" to the name, so the name is set back to Player.
            player.name = "Player";

            AudioManager();

            GameObject manager = Obj("GameManager", null, "GameManager");
            manager.AddComponent<GameManager>();
            SpawnEnemy spawner = manager.AddComponent<SpawnEnemy>();
            // Into fills the prefab fields; the wall indices below depend on Walls returning left,
            // right, top and bottom in that order.
            prefabs.Into(spawner);
            spawner.leftWall = walls[0];
            spawner.rightWall = walls[1];
            spawner.topWall = walls[2];
            spawner.bottomWall = walls[3];
            spawner.leftWallWarp = warpWalls[0];
            spawner.rightWallWarp = warpWalls[1];
            spawner.topWallWarp = warpWalls[2];
            spawner.bottomWallWarp = warpWalls[3];
            spawner.levelDisplay = level;
            spawner.levelChangeFlash = flash;
            spawner.timeBonusLabel = timeBonus;
            manager.AddComponent<LevelManager>();
            LiveManager liveManager = manager.AddComponent<LiveManager>();
            liveManager.lifeDisplay = lives;
            liveManager.gameOverDisplay = gameOver;
            manager.AddComponent<PointsManager>().scoreLabel = score;
            manager.AddComponent<TimeManager>().text = slowmoo;
            manager.AddComponent<BombManager>().text = farts;
            manager.AddComponent<SpawnBombPowerUp>().bonusBomb = prefabs.bonusBomb;
            PowerUpManager powerUps = manager.AddComponent<PowerUpManager>();
            powerUps.powerUpDisplay = powerUp;
            powerUps.debris = prefabs.debris;
            powerUps.explosionPowerUp = prefabs.powerUpExplosion;
            powerUps.extraBomb = prefabs.powerUpExtraBomb;
            powerUps.extraLife = prefabs.powerUpExtraLife;
            powerUps.slowDownExtension = prefabs.powerUpSlowDownExtension;
            powerUps.biggerWave = prefabs.powerUpBiggerWave;
            manager.AddComponent<ExplosionManager>();
            manager.AddComponent<ExplosionOrderManagement>();
            manager.AddComponent<EnemyOrderManagement>();
            manager.AddComponent<EnemySpawnOrderManagement>();
            manager.AddComponent<WaveManagement>();
            manager.AddComponent<SpawnedCounter>();
            // deathChaser is handed only to LevelTimer here.
            manager.AddComponent<LevelTimer>().deathChaser = prefabs.deathChaser;
            manager.AddComponent<PauseGame>();
            manager.AddComponent<AwardLifeBasedOnScore>();
            manager.AddComponent<AchievementManager>();
            // RespawnPlayer is given the prefab itself, not the instance created above.
            manager.AddComponent<RespawnPlayer>().player = prefabs.player;
            manager.AddComponent<RoamerSpawner>().roamer = prefabs.roamer;
            MusicManager music = manager.AddComponent<MusicManager>();
            music.trackOne = Sound(manager, "TrackOne", true);
            // Only trackOne plays on awake; trackTwo is assigned but not set to start on its own.
            music.trackOne.playOnAwake = true;
            music.trackTwo = Sound(manager, "TrackTwo", true);
            manager.AddComponent<AdjustSoundVolume>();
            manager.AddComponent<CHEATS>();
            manager.AddComponent<TODO>();
        }

        // Left, right, top, bottom
        static GameObject[] Walls(string kind, bool active)
        {
            string[] sides = { "Left", "Right", "Top", "Bottom" };
            Vector2[] centres = { new Vector2(-ArenaX - 0.5f, 0f), new Vector2(ArenaX + 0.5f, 0f), new Vector2(0f, ArenaTop + 0.5f), new Vector2(0f, -ArenaY - 0.5f) };
            GameObject[] walls = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                // kind is only tested for being empty: "" gives LeftBoundry and the like, and any
                // other value gives LeftWarpWall. Both kinds are tagged Boundry.
                walls[i] = Obj(sides[i] + (kind == "" ? "Boundry" : "WarpWall"), null, "Boundry", active);
                walls[i].transform.position = centres[i];
                BoxCollider2D wall = walls[i].AddComponent<BoxCollider2D>();
                wall.size = i < 2 ? new Vector2(1f, ArenaY * 2f + 2f) : new Vector2(ArenaX * 2f + 2f, 1f);
                wall.isTrigger = false;
            }
            return walls;
        }

        // The sounds, each script with its sources
        static void AudioManager()
        {
            GameObject audio = Obj("AudioManager", null, "AudioManager");
            audio.AddComponent<PlayBumperSound>().bumperSound = Sound(audio, "Bumper");
            audio.AddComponent<PlayDeathSound>().deathSound = Sound(audio, "Death");
            audio.AddComponent<PlayEnemyAppearSound>().appearSound = Sound(audio, "EnemyAppear");
            audio.AddComponent<PlayEnemyAttackSound>().attackSound = Sound(audio, "EnemyAttack");
            audio.AddComponent<PlayEnemyChaserSound>();
            PlayEnemyExplosionSound enemyExplosion = audio.AddComponent<PlayEnemyExplosionSound>();
            enemyExplosion.enemyExplosionSoundOne = Sound(audio, "EnemyExplosion1");
            enemyExplosion.enemyExplosionSoundTwo = Sound(audio, "EnemyExplosion2");
            enemyExplosion.enemyExplosionSoundThree = Sound(audio, "EnemyExplosion3");
            audio.AddComponent<PlayEnemySmallExplosionSound>().smallExplosion = Sound(audio, "EnemySmallExplosion");
            audio.AddComponent<PlayEnemySpawnAppearSound>().spawnAppearSound = Sound(audio, "EnemySpawnAppear");
            audio.AddComponent<PlayLayoutChangeSound>().layoutChangeSound = Sound(audio, "LayoutChange");
            audio.AddComponent<PlayNewLevelSound>().newLevelSound = Sound(audio, "NewLevel");
            audio.AddComponent<PlayNoFartsSound>().noFartsSound = Sound(audio, "NoFarts");
            audio.AddComponent<PlayOutOfZoneSound>().outOfZoneSound = Sound(audio, "OutOfZone");
            PlayPlayerExplosionSound fart = audio.AddComponent<PlayPlayerExplosionSound>();
            fart.playerExplosionSoundOne = Sound(audio, "PlayerExplosion1");
            fart.playerExplosionSoundTwo = Sound(audio, "PlayerExplosion2");
            fart.playerExplosionSoundThree = Sound(audio, "PlayerExplosion3");
            fart.playerFartSoundOne = Sound(audio, "PlayerFart1");
            fart.playerFartSoundTwo = Sound(audio, "PlayerFart2");
            fart.playerFartSoundThree = Sound(audio, "PlayerFart3");
            PlayPlayerBigExplosionSound bigFart = audio.AddComponent<PlayPlayerBigExplosionSound>();
            bigFart.playerBigExplosionSoundOne = Sound(audio, "PlayerBigExplosion1");
            bigFart.playerBigExplosionSoundTwo = Sound(audio, "PlayerBigExplosion2");
            bigFart.playerBigExplosionSoundThree = Sound(audio, "PlayerBigExplosion3");
            bigFart.playerBigFartSoundOne = Sound(audio, "PlayerBigFart1");
            bigFart.playerBigFartSoundTwo = Sound(audio, "PlayerBigFart2");
            bigFart.playerBigFartSoundThree = Sound(audio, "PlayerBigFart3");
            audio.AddComponent<PlayPowerupSound>().powerUpSound = Sound(audio, "PowerUp");
            audio.AddComponent<PlayPowerUpSpawnSound>().powerUpSpawn = Sound(audio, "PowerUpSpawn");
            audio.AddComponent<PlayWandererChaserSound>().chaseSound = Sound(audio, "WandererChase");
            audio.AddComponent<PlayWaveSound>().waveSound = Sound(audio, "Moo");
            audio.AddComponent<PlayWormholeSound>().wormholeSound = Sound(audio, "Wormhole");
        }
    }
}
