using Steamworks;
using UnityEngine;
using Xunit;
using Engine = UnityEngine.Host.Engine;

namespace Game.Tests
{
    // What goes through the Steam stand-in: achievements, the upload test and the leaderboards
    public class SteamTests
    {
        [Fact]
        public void TheUploadTestPostsItsScoreWhichTheLeaderboardsThenShow()
        {
            Play play = new Play().Load().Do("1");
            Assert.True(SteamManager.Initialized);
            // The printed line shows an upload that did not fail and posted 13236 as a changed
            // score. The panel then lists that score in both views.
            play.Do("310");
            Assert.True(play.Printed("STEAM LEADERBOARDS: failure - False Completed - 1 NewScore: 1 Score 13236 HasChanged - 1"));
            for (int i = 0; i < 4; i++) play.Do("1 S", "1");
            play.Do("1 Return", "10");
            Assert.Equal("Entry 1 : Player - 13236\n", Play.Text("ScoreTable"));
            play.Do("1 S", "1", "1 S", "10");
            Assert.Equal("Entry 1 : Player - 13236\n", Play.Text("ScoreTable"));
        }

        [Fact]
        public void AnEmptyLeaderboardShowsAnEmptyTable()
        {
            Play play = new Play().Load().Do("2");
            for (int i = 0; i < 4; i++) play.Do("1 S", "1");
            play.Do("1 Return", "10");
            // The table text may be null when there are no entries, so null and empty count the
            // same here.
            Assert.Equal("", Play.Text("ScoreTable") ?? "");
            // Contains is case-sensitive, so only lowercase "error" in a printed line fails this
            // check.
            Assert.DoesNotContain(play.Lines, line => line.Contains("error"));
        }

        [Fact]
        public void WinningAGameStartedAtLevelOneRecordsBothCompletionAchievements()
        {
            Play play = new Play("--seed", "5");
            CrossData.startingLevel = 1;
            play.Load("GameScene").Do("2");
            GameObject manager = Engine.Find("GameManager");
            // The level number is raised by hand to 50 so the run reaches its final level, and 600
            // commands then let the game settle there.
            manager.GetComponent<SpawnEnemy>().levelNumber = 50;
            play.Do("600");
            foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
            {
                // Object.Destroy removes objects at the end of a frame, so the run advances again
                // before checking the achievements.
                Object.Destroy(enemy);
            }
            play.Do("5");
            Assert.Contains("GAME_STARTED", SteamUserStats.StoredAchievements());
            Assert.Contains("GAME_COMPLETED", SteamUserStats.StoredAchievements());
            // ONE_CREDIT_COMPLETE is expected alongside GAME_COMPLETED because the game started at
            // level 1.
            Assert.Contains("ONE_CREDIT_COMPLETE", SteamUserStats.StoredAchievements());
        }
    }
}
