/*
 * Plays level one through the host engine and checks the game's core rules from printed lines and
 * component state: moving, mooing, farting, chain kills, the gas meter, slow time, deaths, extra
 * lives, level change, pause and the death chaser. Each test starts a level with Level, places
 * enemies with Patroller, advances frames with Do, then reads Manager, Player, All, Text or
 * Printed.
 */
using UnityEngine;
using Xunit;
using Engine = UnityEngine.Host.Engine;
using static Game.Tests.Play;

namespace Game.Tests
{
    public class GameSceneTests
    {
        /// <summary>
        /// Starts the given level with "7" as Play.Level's second argument, the same for every test
        /// in this class.
        /// </summary>
        static Play Level(int level)
        {
            return Play.Level(level, "7");
        }

        /// <summary>
        /// Spawns the patroller prefab held by the manager's SpawnEnemy at (x, y), so a test can
        /// put an enemy where a wave, fart or collision will reach it.
        /// </summary>
        static GameObject Patroller(float x, float y)
        {
            return Spawn(Manager.GetComponent<SpawnEnemy>().enemyPatroller, x, y);
        }

        [Fact]
        public void LevelOneShowsItsNumberAndWarpsInTenPatrollers()
        {
            // 400 frames give the warps time to turn into patrollers; each WarpInEnemy plays the
            // spawn sound in Start and waits MAX_WARP_TIME before the enemy replaces it.
            Play play = Level(1).Do("400");
            Assert.True(play.Printed("LevelDisplay = LEVEL 1"));
            Assert.True(play.Printed("sound EnemySpawnAppear"));
            Assert.Equal(10, All("EnemyPatroller(Clone)").Length);
        }

        [Fact]
        public void ThePlayerMovesWithTheMoveKeys()
        {
            // 60 idle frames, then 30 holding D and 30 holding W, leave the cow between 2.4 and
            // 2.5 on both axes.
            Level(1).Do("60", "30 D", "30 W");
            Assert.InRange(Player.transform.position.x, 2.4f, 2.5f);
            Assert.InRange(Player.transform.position.y, 2.4f, 2.5f);
        }

        [Fact]
        public void AMooingWavePushesAnEnemyAway()
        {
            Play play = Level(1);
            GameObject enemy = Patroller(2f, 0f);
            // One frame holding RightArrow sends the wave; 20 more let the enemy, which starts at
            // x = 2, be pushed past 2.3 with a positive xSpeed.
            play.Do("2", "1 RightArrow", "20");
            Assert.True(play.Printed("sound Moo"));
            Assert.True(enemy.GetComponent<PostWaveMovement>().xSpeed > 0f);
            Assert.True(enemy.transform.position.x > 2.3f);
        }

        [Fact]
        public void FartingWorksOnceAtATimeOnlyInTheZoneAndWhileFartsLast()
        {
            // Space is pressed again while the first explosion is still there, so only one fart is
            // spent (10 to 9) and only one explosion exists.
            Play play = Level(1).Do("1 Space", "1", "1 Space", "1");
            Assert.True(play.Printed("FartsLabel = FARTS: 9"));
            Assert.False(play.Printed("FartsLabel = FARTS: 8"));
            Assert.Single(All("PlayerExplosion(Clone)"));
            // ExpandPlayerExplosion grows by 13 per second to maxSize, then loses 3 alpha per
            // second and destroys itself at alpha 0; the test expects that within 100 frames.
            play.Do("100");
            Assert.Empty(All("PlayerExplosion(Clone)"));
            Manager.GetComponent<BombManager>().bombCount = 0;
            play.Do("1 Space", "1");
            Assert.True(play.Printed("sound NoFarts"));
            // At (6, 3) the cow is outside the zone where farting is allowed.
            Player.transform.position = new Vector3(6f, 3f, 0f);
            play.Do("2", "1 Space", "1");
            Assert.True(play.Printed("sound OutOfZone"));
        }

        [Fact]
        public void EnemiesCaughtInExplosionsExplodeInAChainWithComboPoints()
        {
            Play play = Level(1);
            Patroller(0.8f, 0f);
            Patroller(2f, 0f);
            // The fart reaches the patroller at 0.8, and that kill reaches the one at 2; the
            // chained kill is worth twice the first, 25 + 50 = 75.
            play.Do("2", "1 Space", "30");
            Assert.True(play.Printed("PointWorthLabel(Clone) = 25"));
            Assert.True(play.Printed("PointWorthLabel(Clone) = 50"));
            Assert.True(play.Printed("ScoreLabel = SCORE: 75"));
            Assert.True(play.Printed("sound EnemyExplosion1") || play.Printed("sound EnemyExplosion2") || play.Printed("sound EnemyExplosion3"));
            Assert.Empty(All("EnemyPatroller(Clone)"));
        }

        [Fact]
        public void TheFullGasMeterGivesAnExtraFart()
        {
            Play play = Level(1);
            // BombMeterManager adds FILL_SPEED (1/60 per second) times deltaTime each frame, so
            // from 0.9999 any frame longer than about 0.006 s reaches MAX_METER 1. The meter then
            // resets to 0, bombCount goes from 10 to 11, and extraBombGiven shows EXTRA FART!. The
            // next frame adds only about 1/3600 at 60 frames a second.
            Engine.Find("BombMeter").GetComponent<BombMeterManager>().meterFill = 0.9999f;
            play.Do("2");
            Assert.True(play.Printed("FartsLabel = FARTS: 11"));
            Assert.True(play.Printed("PowerUpDisplay = EXTRA FART!"));
            Assert.True(Engine.Find("BombMeter").GetComponent<BombMeterManager>().meterFill < 0.1f);
        }

        [Fact]
        public void SlowTimeSlowsEnemiesAndRunsOutThenRefills()
        {
            Play play = Level(1);
            GameObject enemy = Patroller(3f, 0f);
            play.Do("40");
            Vector2 start = enemy.transform.position;
            // Holding LeftShift slows time; over these 60 frames the enemy covers only about 0.6.
            play.Do("60 LeftShift");
            Assert.True(Manager.GetComponent<TimeManager>().slowedDown);
            Assert.Equal(0.6f, ((Vector2)enemy.transform.position - start).magnitude, 1);
            Assert.True(play.Printed("SlowmooLabel = SLOWMOO: 2.0"));
            // After 130 more frames held, slow time has run out; 60 frames released refill it to
            // 1.4.
            play.Do("130 LeftShift");
            Assert.False(Manager.GetComponent<TimeManager>().slowedDown);
            play.Do("60");
            Assert.Equal("SLOWMOO: 1.4", Play.Text("SlowmooLabel"));
        }
    

        [Fact]
        public void DeathCostsALifeAndTheCowComesBackInvincible()
        {
            // After 200 frames the cow's KillPlayer.invincable is false, so a patroller placed on
            // her kills her and costs one of 5 lives.
            Play play = Level(1).Do("200");
            Assert.False(Player.GetComponent<KillPlayer>().invincable);
            Patroller(Player.transform.position.x, Player.transform.position.y);
            play.Do("2");
            Assert.True(play.Printed("sound Death"));
            Assert.True(play.Printed("LivesDisplay = LIVES: 4"));
            Assert.Null(Player);
            // 185 frames later a new Player(Clone) is in play and starts invincible.
            play.Do("185");
            Assert.Equal("Player(Clone)", Player.name);
            Assert.True(Player.GetComponent<KillPlayer>().invincable);
        }

        [Fact]
        public void TheLastDeathEndsTheGameAndSavesTheHighScore()
        {
            Play play = Level(1).Do("200");
            // With one life left the kill ends the game, and 200 frames let 1500 be saved as the
            // float "High Score" in PlayerPrefs.
            Manager.GetComponent<LiveManager>().numberOfLives = 1;
            Manager.GetComponent<PointsManager>().totalPoints = 1500;
            Patroller(Player.transform.position.x, Player.transform.position.y);
            play.Do("2", "200");
            Assert.True(play.Printed("GameOverDisplay = GAME OVER!"));
            Assert.Null(Player);
            Assert.Equal(1500f, PlayerPrefs.GetFloat("High Score"));
        }

        [Fact]
        public void EnoughPointsGiveAnExtraLife()
        {
            Play play = Level(1);
            // The patroller's 25 points take the count from 4990 to 5015, past POINTS_PER_LIFE
            // 5000. AwardLifeBasedOnScore then zeroes the count and sets extraLifeGiven, so lives
            // go from 5 to 6.
            Manager.GetComponent<AwardLifeBasedOnScore>().pointsSinceLastAward = 4990;
            Patroller(0.8f, 0f);
            play.Do("2", "1 Space", "30");
            Assert.True(play.Printed("PowerUpDisplay = EXTRA LIFE!"));
            Assert.True(play.Printed("LivesDisplay = LIVES: 6"));
            Assert.Equal(0, Manager.GetComponent<AwardLifeBasedOnScore>().pointsSinceLastAward);
        }

        [Fact]
        public void ClearingLevelOnePaysTheTimeBonusAndStartsLevelTwo()
        {
            Play play = Level(1).Do("400");
            foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
            {
                // Removing all enemies clears the level: LEVEL 2, a 1500 time bonus that is also
                // the whole score, and levelTimer reset to 120 and counting down.
                Object.Destroy(enemy);
            }
            play.Do("5");
            Assert.True(play.Printed("LevelDisplay = LEVEL 2"));
            Assert.True(play.Printed("TimeBonusLabel = TIME BONUS: 1500"));
            Assert.Equal("SCORE: 1500", Play.Text("ScoreLabel"));
            play.Do("300");
            Assert.True(GameObject.FindGameObjectsWithTag("Enemy").Length > 0);
            Assert.InRange(Manager.GetComponent<LevelTimer>().levelTimer, 115f, 120f);
        }

        [Fact]
        public void PauseStopsTheGameAndItsMusicUntilPressedAgain()
        {
            Play play = Level(1).Do("100");
            GameObject enemy = Patroller(3f, 3f);
            // PauseGame sets Time.timeScale to 0, so the enemy at (3, 3) keeps its position over
            // 60 paused frames and the first track stops. A second P restores 1 and both resume.
            play.Do("40", "1 P");
            Vector3 where = enemy.transform.position;
            play.Do("60");
            Assert.True(Manager.GetComponent<PauseGame>().paused);
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal(where, enemy.transform.position);
            Assert.False(Manager.GetComponent<MusicManager>().trackOne.isPlaying);
            play.Do("1 P", "30");
            Assert.Equal(1f, Time.timeScale);
            Assert.NotEqual(where, enemy.transform.position);
            Assert.True(Manager.GetComponent<MusicManager>().trackOne.isPlaying);
        }

        [Fact]
        public void TheDeathChaserComesWhenNoEnemyIsBlownUpAndGoesWhenOneIs()
        {
            // 2000 frames outlast LevelTimer's 30 seconds of MAX_DEATH_CHASER_TIME with no enemy
            // blown up, so the chaser is instantiated in the corner away from the cow.
            Play play = Level(1).Do("200", "1800");
            GameObject chaser = Engine.Find("DeathChaser(Clone)");
            Assert.NotNull(chaser);
            Patroller(0.8f, 0f);
            Player.transform.position = Vector3.zero;
            chaser.transform.position = new Vector3(-7f, 4f, 0f);
            // The kill sets resetDeathChaserTimer, and LevelTimer destroys lastDeathChaser. chaser
            // == null uses UnityEngine.Object's overloaded ==, which is true for a destroyed
            // object, unlike xUnit's Assert.Null.
            play.Do("2", "1 Space", "30");
            Assert.True(chaser == null);
        }
    }
}
