/*
 * Runs single levels from one to fifty and checks every enemy type, level objects such as bumpers,
 * wormholes, mines and warp walls, the power-ups, music, saved progress and the win. Enemy and
 * power-up prefabs are read by field name through reflection from the manager's SpawnEnemy and
 * PowerUpManager. The Invincible helper sets the cow's iFrameManager timer for tests that wait
 * hundreds of frames near enemies.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Engine = UnityEngine.Host.Engine;
using static Game.Tests.Play;

namespace Game.Tests
{
    // Every enemy, level object and power-up of the 50 levels, and the win
    public class LevelTests
    {
        /// <summary>
        /// Starts the given level with "11" as Play.Level's second argument; the warp-in spot test
        /// passes "4" instead.
        /// </summary>
        static Play Level(int level)
        {
            return Play.Level(level, "11");
        }

        /// <summary>
        /// The manager's SpawnEnemy, which holds the enemy prefabs and the last chosen warp-in
        /// spot.
        /// </summary>
        static SpawnEnemy Levels { get { return Manager.GetComponent<SpawnEnemy>(); } }

        // The cow's own invincibility, so that enemies can't end a test early
        static void Invincible(float seconds)
        {
            // Invincible(0f) ends the invincibility at once, as the mine test does.
            Player.GetComponent<iFrameManager>().timer = seconds;
        }

        [Theory]
        [InlineData("enemyBouncer", "KILLED_BOUNCER", null)]
        [InlineData("enemyCharger", "KILLED_CHARGER", "sound EnemyAttack")]
        [InlineData("enemyChaser", "KILLED_CHASER", null)]
        [InlineData("enemyExploder", "KILLED_EXPLODER", null)]
        [InlineData("enemyFourWayShooter", "KILLED_FOURWAY_SHOOTER", "EnemyBullet(Clone)")]
        [InlineData("enemyMineDropper", "KILLED_MINE_DROPPER", "Mine(Clone)")]
        [InlineData("enemyPatroller", "KILLED_PATROLLER", null)]
        [InlineData("enemyRandomShooter", "KILLED_RANDOM_SHOOTER", "EnemyBullet(Clone)")]
        [InlineData("enemyRandomThreewayShooter", "KILLED_THREEWAY_SHOOTER", "EnemyBullet(Clone)")]
        [InlineData("enemySpawner", "KILLED_SPAWNER", "EnemySpawn(Clone)")]
        [InlineData("enemyTargetedShooter", "KILLED_TARGETED_SHOOTER", "EnemyBullet(Clone)")]
        [InlineData("enemyWanderer", "KILLED_WANDERER", null)]
        [InlineData("enemyWanderThenChase", "KILLED_WANDERER_CHASER", null)]
        public void EachEnemyActsAndDiesInAnExplosionWithItsAchievement(string prefab, string achievement, string makes)
        {
            Play play = Level(1);
            Invincible(20f);
            // GetField finds the public SpawnEnemy field with this name, and GetValue reads the
            // prefab from the manager. A name that matches no field makes GetField return null and
            // the call throw a NullReferenceException.
            GameObject enemy = Spawn((GameObject)typeof(SpawnEnemy).GetField(prefab).GetValue(Levels), 4f, 2.5f);
            Vector3 start = enemy.transform.position;
            // 600 frames for the enemy to act. When makes is null it only has to have moved;
            // otherwise makes is a printed line or the name of an object it made.
            play.Do("600");
            Assert.True(enemy != null, prefab + " is gone");
            if (makes == null) Assert.NotEqual(start, enemy.transform.position);
            else Assert.True(play.Printed(makes) || All(makes).Length > 0, prefab + " made no " + makes);
            // Setting the enemy's own explosion prefab on it kills it within 2 frames and prints
            // its achievement; enemy == null goes by UnityEngine.Object's ==.
            Spawn(enemy.GetComponent<ExplodeEnemy>().explosion, enemy.transform.position.x, enemy.transform.position.y);
            play.Do("2");
            Assert.True(enemy == null);
            Assert.True(play.Printed("achievement " + achievement));
        }

        [Fact]
        public void AClusterBurstsIntoSpawnsThatChaseWhenHitByAWave()
        {
            Play play = Level(1);
            Invincible(20f);
            play.Do("60");
            Spawn(Levels.enemyCluster, 2.5f, 0f);
            // The wave hits the cluster at x = 2.5, which bursts with the small explosion sound
            // into exactly 3 EnemyClusterSpawn clones; blowing up one gives its achievement.
            play.Do("40", "1 RightArrow", "30");
            Assert.True(play.Printed("sound EnemySmallExplosion"));
            GameObject[] spawns = All("EnemyClusterSpawn(Clone)");
            Assert.Equal(3, spawns.Length);
            Spawn(spawns[0].GetComponent<ExplodeEnemy>().explosion, spawns[0].transform.position.x, spawns[0].transform.position.y);
            play.Do("2");
            Assert.True(play.Printed("achievement KILLED_CLUSTER_SPAWN"));
        }

        [Fact]
        public void RoamersFlyInFromOffScreenAndAcrossTheArena()
        {
            // By frame 960 a Roamer-tagged enemy exists. It starts off screen, past 8.89 in x or 5
            // in y, with enteredPlayfield false; 300 frames later it is gone or has entered.
            Play play = Level(1).Do("960");
            GameObject roamer = GameObject.FindGameObjectWithTag("Roamer");
            Assert.NotNull(roamer);
            Assert.False(roamer.GetComponent<LockEnemyInPlayfield>().enteredPlayfield);
            Vector3 start = roamer.transform.position;
            Assert.True(Mathf.Abs(start.x) > 8.89f || Mathf.Abs(start.y) > 5f);
            play.Do("300");
            Assert.True(roamer == null || roamer.GetComponent<LockEnemyInPlayfield>().enteredPlayfield);
        }

        [Fact]
        public void ABumperBouncesAnEnemyAway()
        {
            // Level 5 has a BigBumper. A patroller at x = 1.4 touches it within 2 frames, plays
            // the Bumper sound, gets beenBumped and is pushed past x = 1.7.
            Play play = Level(5).Do("30");
            GameObject bumper = Engine.Find("BigBumper(Clone)");
            Assert.NotNull(bumper);
            GameObject enemy = Spawn(Levels.enemyPatroller, 1.4f, 0f);
            play.Do("2");
            Assert.True(play.Printed("sound Bumper"));
            Assert.True(enemy.GetComponent<BounceOffBumper>().beenBumped);
            play.Do("20");
            Assert.True(enemy.transform.position.x > 1.7f);
        }

        // The big bumper with the cow below it, and the four small ones around her
        [Theory]
        [InlineData(5)]
        [InlineData(10)]
        public void EnemiesWarpInClearOfTheCowsStartAndTheBumpers(int level)
        {
            // For 240 frames, SpawnEnemy's testSpawnXPos and testSpawnYPos are recorded before
            // each frame, so a spot that lasts several frames is checked several times.
            Play play = Play.Level(level, "4");
            Invincible(60f);
            Vector2 start = Player.transform.position;
            List<Vector2> spots = new List<Vector2>();
            for (int frame = 0; frame < 240; frame++)
            {
                spots.Add(new Vector2(Levels.testSpawnXPos, Levels.testSpawnYPos));
                play.Do("1");
            }
            GameObject[] bumpers = GameObject.FindGameObjectsWithTag("Bumper");
            Assert.NotEmpty(bumpers);
            foreach (Vector2 spot in spots)
            {
                // Every recorded spot must lie more than 0.6 from the cow's start.
                Assert.True((spot - start).magnitude > .6f, "a spot at the cow's start " + spot);
                foreach (GameObject bumper in bumpers)
                {
                    // A bumper's reach is its collider radius times its x scale plus 0.8, so a
                    // radius of 0.5 at scale 2 gives 1.8, and every spot must lie beyond it.
                    float reach = bumper.GetComponent<CircleCollider2D>().radius * bumper.transform.localScale.x + .8f;
                    Assert.True((spot - (Vector2)bumper.transform.position).magnitude > reach, "a spot at a bumper " + spot);
                }
            }
        }

        [Fact]
        public void AWormholeCarriesAnEnemyToAnother()
        {
            // Level 15 has four wormholes. A patroller placed on the first is carried within 2
            // frames, and its lastWarpPoint is a different wormhole object.
            Play play = Level(15).Do("30");
            GameObject[] wormholes = GameObject.FindGameObjectsWithTag("Wormhole");
            Assert.Equal(4, wormholes.Length);
            GameObject enemy = Spawn(Levels.enemyPatroller, wormholes[0].transform.position.x, wormholes[0].transform.position.y);
            play.Do("2");
            Assert.True(play.Printed("sound Wormhole"));
            GameObject exit = enemy.GetComponent<ManageEnemyWarp>().lastWarpPoint;
            Assert.NotNull(exit);
            Assert.NotSame(wormholes[0], exit);
        }

        [Fact]
        public void LevelTwentyFivesWormholesAreMadeOnceAndMoveWhileItSpawns()
        {
            // Level 25 has two wormholes. After 60 frames the first is the same object, not
            // destroyed or replaced, and has moved.
            Play play = Level(25).Do("30");
            GameObject[] wormholes = GameObject.FindGameObjectsWithTag("Wormhole");
            Assert.Equal(2, wormholes.Length);
            Vector3 start = wormholes[0].transform.position;
            play.Do("60");
            Assert.True(wormholes[0] != null);
            Assert.NotEqual(start, wormholes[0].transform.position);
        }

        [Fact]
        public void LevelMinesArmAfterAWhileAndThenKill()
        {
            Play play = Level(2);
            Invincible(20f);
            // After 120 frames the level 2 mine is present but unarmed; after 200 more it is
            // armed.
            play.Do("120");
            GameObject mine = GameObject.FindGameObjectWithTag("LevelMine");
            Assert.NotNull(mine);
            Assert.False(mine.GetComponent<LevelMine>().active);
            play.Do("200");
            Assert.True(mine.GetComponent<LevelMine>().active);
            // With invincibility cleared and one frame for it to take effect, the cow placed on
            // the mine dies and the mine is destroyed.
            Invincible(0f);
            play.Do("1");
            Player.transform.position = mine.transform.position;
            play.Do("2");
            Assert.True(play.Printed("sound Death"));
            Assert.True(mine == null);
        }

        [Fact]
        public void WarpWallsCarryAPushedEnemyAcross()
        {
            // Level 30 has RightWarpWall where level 1 has RightBoundry.
            Play play = Level(30).Do("60");
            Assert.NotNull(Engine.Find("RightWarpWall"));
            Assert.Null(Engine.Find("RightBoundry"));
            GameObject enemy = Spawn(Levels.enemyPatroller, 7.5f, 0f);
            play.Do("30");
            // A patroller at x = 7.5 gets xSpeed 2.5. Within 120 frames it crosses once
            // (warpCounter 1), comes out past x = -7 and keeps its collider enabled.
            enemy.GetComponent<PostWaveMovement>().xSpeed = 2.5f;
            play.Do("120");
            Assert.Equal(1, enemy.GetComponent<PostWaveMovement>().warpCounter);
            Assert.True(enemy.transform.position.x < -7f);
            Assert.True(enemy.GetComponent<Collider2D>().enabled);
        }

        [Fact]
        public void TheSolidAndTheWarpWallsKeepTheCowInTheArena()
        {
            // Both level 1 (solid walls) and level 30 (warp walls) must hold the cow. 300 frames
            // up and right leave her at x 8 to 8.49 and y 3.6 to 4.1; 300 frames down and left
            // leave her at x -8.49 to -8 and y -4.6 to -4.2.
            foreach (int level in new[] { 1, 30 })
            {
                Play play = Level(level).Do("60");
                Invincible(60f);
                play.Do("300 D W");
                Assert.InRange(Player.transform.position.x, 8f, 8.49f);
                Assert.InRange(Player.transform.position.y, 3.6f, 4.1f);
                play.Do("300 A S");
                Assert.InRange(Player.transform.position.x, -8.49f, -8f);
                Assert.InRange(Player.transform.position.y, -4.6f, -4.2f);
            }
        }

        [Fact]
        public void TheCowHeldAgainstTheTopWallDoesNotTakeAStatusIcon()
        {
            Play play = Level(1).Do("60");
            Invincible(60f);
            // The power-up at the cow's spot gives the one allowed PowerUp sound. Held against the
            // top wall from (-1, 3) for 120 frames, she must not trigger another.
            Spawn(Manager.GetComponent<PowerUpManager>().explosionPowerUp, 0f, 0f);
            play.Do("3");
            Player.transform.position = new Vector3(-1f, 3f, 0f);
            play.Do("120 W");
            // Counting only lines that end in ": sound PowerUp" leaves out the "sound
            // PowerUpSpawn" lines.
            Assert.Single(play.Lines, line => line.EndsWith(": sound PowerUp"));
        }

        [Theory]
        [InlineData("extraBomb", "EXTRA FART!")]
        [InlineData("extraLife", "EXTRA LIFE!")]
        [InlineData("explosionPowerUp", "BIGGER FARTSPLOSION!")]
        [InlineData("slowDownExtension", "SLOWMOO EXTENSION!")]
        [InlineData("biggerWave", "BIGGER MOOVE!")]
        public void EachPowerUpDoesWhatThePowerUpManagerSays(string prefab, string shown)
        {
            Play play = Level(1).Do("60");
            PowerUpManager powerUps = Manager.GetComponent<PowerUpManager>();
            // After 60 frames the cow is where the power-up is set at (0, 0), so she takes it
            // within 3 frames. The checks below count up from 10 farts and 5 lives.
            Spawn((GameObject)typeof(PowerUpManager).GetField(prefab).GetValue(powerUps), 0f, 0f);
            play.Do("3");
            Assert.True(play.Printed("sound PowerUpSpawn"));
            Assert.True(play.Printed("PowerUpDisplay = " + shown));
            Assert.True(play.Printed("sound PowerUp"));
            if (prefab == "extraBomb") Assert.Equal(11, Manager.GetComponent<BombManager>().bombCount);
            if (prefab == "extraLife") Assert.Equal(6, Manager.GetComponent<LiveManager>().numberOfLives);
            if (prefab == "explosionPowerUp") Assert.True(Player.GetComponent<SelfExplode>().poweredUp);
            if (prefab == "slowDownExtension") Assert.True(Manager.GetComponent<TimeManager>().powerUpEnabled);
            if (prefab == "biggerWave") Assert.True(powerUps.biggerWaveEnabled);
        }

        [Fact]
        public void WithNoFartsLeftABonusBombAppears()
        {
            Play play = Level(1).Do("60");
            // With bombCount 0, an ExtraBomb-tagged bonus appears within 2 frames; moving the cow
            // onto it gives one fart and destroys it.
            Manager.GetComponent<BombManager>().bombCount = 0;
            play.Do("2");
            GameObject bonus = GameObject.FindGameObjectWithTag("ExtraBomb");
            Assert.NotNull(bonus);
            Player.transform.position = bonus.transform.position;
            play.Do("2");
            Assert.True(play.Printed("FartsLabel = FARTS: 1"));
            Assert.True(bonus == null);
        }

        [Fact]
        public void TheMusicChangesTrackEveryTenLevels()
        {
            // Level 10 plays the second music track, with the first stopped.
            Level(10).Do("2");
            Assert.True(Manager.GetComponent<MusicManager>().trackTwo.isPlaying);
            Assert.False(Manager.GetComponent<MusicManager>().trackOne.isPlaying);
        }

        [Fact]
        public void ReachingLevelTwentySavesItAsTheHighestLevelWithItsAchievement()
        {
            // Within 30 frames of starting level 20, PlayerPrefs "Highest Level" is 20 and the
            // LEVEL_20 achievement is printed.
            Play play = Level(20).Do("30");
            Assert.Equal(20, PlayerPrefs.GetInt("Highest Level"));
            Assert.True(play.Printed("achievement LEVEL_20"));
        }

        [Fact]
        public void ClearingLevelFiftyWinsTheGame()
        {
            // 600 frames let level 50's enemies warp in; destroying them all and 5 more frames win
            // the game.
            Play play = Level(50).Do("600");
            foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
            {
                Object.Destroy(enemy);
            }
            play.Do("5");
            // "\\n" in the literal is a backslash and an n, so the expected printed line holds
            // those two characters between the sentences, not a line break. GAME_COMPLETED is
            // printed, ONE_CREDIT_COMPLETE is not, and the cow is gone.
            Assert.True(play.Printed("GameOverDisplay = CONGRATULATIONS!\\nA WINNER IS MOO!"));
            Assert.True(play.Printed("achievement GAME_COMPLETED"));
            Assert.False(play.Printed("achievement ONE_CREDIT_COMPLETE"));
            Assert.Null(Player);
        }
    }
}
