/*
 * Menu tests drive the title scene through a Play session with key, click and slider commands,
 * then check the visible UI objects, PlayerPrefs, CrossData and printed lines. Most tests start
 * from Menu(), which loads the first scene and runs its opening commands. Tests that need saved
 * settings or Steam state instead build a Play, change PlayerPrefs or SteamAPI, and only then call
 * Load. Navigation is positional: Start, Options, How To Play, Credits and Leaderboards are
 * reached by 0 to 4 downward presses.
 */
using EasySteamLeaderboard;
using Steamworks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class MainMenuTests
    {
        /// <summary>
        /// The args go to the boot call, so a caller can pass options such as a seed before the
        /// scene loads.
        /// </summary>
        static Play Menu(params string[] args)
        {
            return new Play(args).Load().Do("2");
        }

        [Fact]
        public void HighScoreLabelShowsTheSavedScore()
        {
            // The saved score must be written before Load, because the label is expected to show
            // it on the scene's first frame.
            Play play = new Play();
            PlayerPrefs.SetFloat("High Score", 1234);
            play.Load().Do("2");
            Assert.Contains("frame 1: HighScoreLabel = HIGH SCORE: 1234", play.Lines);
        }

        [Fact]
        public void UpFromStartWrapsToExitWhichPulsesAndQuits()
        {
            // Pressing W on the first entry wraps to Exit. The selected entry shows as pulsing, so
            // its alpha drops below 1 while unselected entries stay fully opaque.
            Play play = Menu().Do("1 W", "10");
            Assert.True(Play.Active("ExitText"));
            Assert.True(Find("ExitText").GetComponent<Text>().color.a < 1f);
            Assert.Equal(1f, Find("StartText").GetComponent<Text>().color.a);
            play.Do("1 Return");
            Assert.True(play.Printed("quit"));
        }

        [Fact]
        public void EachEntryOpensItsPanelAndEscapeClosesIt()
        {
            Play play = Menu();
            string[] panels = { "LevelSelectPanel", "Options", "HowToPlayPanel", "CreditsPanel", "LeaderboardsPanel" };
            // Entry index e takes e Down presses from Start. For example, e = 2 takes two presses
            // to HowToPlayPanel, so the array order must match the menu order.
            for (int entry = 0; entry < panels.Length; entry++)
            {
                for (int down = 0; down < entry; down++) play.Do("1 DownArrow", "1");
                play.Do("1 Return", "1");
                Assert.True(Play.Active(panels[entry]), panels[entry]);
                play.Do("1 Escape", "1");
                Assert.False(Play.Active(panels[entry]), panels[entry]);
                // The next iteration counts its Down presses from Start, so these Up presses must
                // leave the selection there.
                for (int up = 0; up < 6; up++) play.Do("1 W", "1");
            }
        }

        [Fact]
        public void LevelSelectOffersLevelsUpToTheHighestReachedAndStartsTheChosenOne()
        {
            Play play = new Play();
            // The saved highest level is written before Load, which gives the level list entries
            // up to 25.
            PlayerPrefs.SetInt("Highest Level", 25);
            play.Load().Do("2", "1 Return", "1");
            for (int i = 0; i < 3; i++) play.Do("1 S", "1");
            Assert.True(Find("LevelOneText").GetComponent<Text>().color.a < 1f);
            // Two more S presses, five in all, are expected to land on level 20, which is then
            // stored in CrossData.startingLevel before the game scene is requested.
            play.Do("1 S", "1", "1 S", "1", "1 Return", "1");
            Assert.Equal(20, CrossData.startingLevel);
            Assert.True(play.Printed("scene GameScene"));
        }

        [Fact]
        public void HowToPlayShowsSixPagesThenCloses()
        {
            Play play = Menu().Do("1 S", "1", "1 S", "1", "1 Return", "1");
            Assert.Equal("THE STORY!", Play.Text("HowToPlayTitle"));
            // Page 1 is shown on opening. These five confirms reach page 6, and the confirm after
            // that closes the panel, so six pages in all.
            for (int page = 2; page <= 6; page++) play.Do("1 Return", "1");
            Assert.StartsWith("The enemies you encounter", Play.Text("HowToPlayMain"));
            play.Do("1 Return", "1");
            Assert.False(Play.Active("HowToPlayPanel"));
        }

        [Fact]
        public void CreditsShowThenCloseOnTheNextConfirm()
        {
            Play play = Menu().Do("1 S", "1", "1 S", "1", "1 S", "1", "1 Return", "1");
            Assert.Equal("CREDITS!", Play.Text("CreditsTitle"));
            // Space is expected to close the credits just as Return confirms in other panels.
            play.Do("1 Space", "1");
            Assert.False(Play.Active("CreditsPanel"));
        }

        [Fact]
        public void VolumeSlidersAreSavedAndTheMenuMusicFollows()
        {
            Play play = Menu().Do("1 S", "1", "1 Return", "1", "slide MusicSlider 0.8", "slide SoundSlider 0.1");
            AudioSource music = Find("MenuMusic").GetComponent<AudioSource>();
            Assert.Equal(0.8f, music.volume);
            Assert.Equal(0.8f, PlayerPrefs.GetFloat("Music Volume"));
            Assert.Equal(0.1f, PlayerPrefs.GetFloat("Sound Volume"));
            Assert.Equal(0.1f, CrossData.soundVolume);
            // Zeroing the source by hand shows that closing Options sets the music volume again
            // from the slider value, rather than keeping whatever the source holds.
            music.volume = 0f;
            play.Do("click CloseOptionsButton", "1");
            Assert.Equal(0.8f, music.volume);
            Assert.False(Play.Active("Options"));
        }

        [Fact]
        public void FartSoundsAndStretchFillTogglesAreSaved()
        {
            Play play = Menu().Do("1 S", "1", "1 Return", "1");
            // Both toggles are expected to start on when nothing has been saved yet.
            Assert.True(Find("FartsToggle").GetComponent<Toggle>().isOn);
            Assert.True(Find("StretchToggle").GetComponent<Toggle>().isOn);
            play.Do("click FartsToggle", "click StretchToggle", "1");
            Assert.Equal(0, PlayerPrefs.GetInt("Farts On"));
            Assert.Equal(0, PlayerPrefs.GetInt("Stretch On"));
            Assert.False(CrossData.fartsOn);
            Assert.False(CrossData.stretchOn);
        }

        [Fact]
        public void StretchFillChosenInTheMenuReachesTheGameCamera()
        {
            Play play = new Play();
            // Saved as off, so the single click in Options turns stretch fill on. The game camera
            // can only show true if the choice carried over into the game scene.
            PlayerPrefs.SetInt("Stretch On", 0);
            play.Load().Do("2", "1 S", "1", "1 Return", "1", "click StretchToggle", "1", "1 Escape", "1");
            // Return on Start opens level select, and the next Return starts the highlighted level
            // in GameScene.
            play.Do("1 Return", "1", "1 Return", "2");
            Assert.True(Find("Main Camera").GetComponent<UnityEngine.U2D.PixelPerfectCamera>().stretchFill);
        }

        [Fact]
        public void AKeyButtonTakesTheNextKeyPressedAndSavesIt()
        {
            Play play = Menu().Do("1 S", "1", "1 Return", "1");
            Assert.Equal("W", Play.Text("MoveUpKey"));
            play.Do("click MoveUpButton", "1", "1 UpArrow", "1");
            Assert.Equal("UpArrow", Play.Text("MoveUpKey"));
            Assert.Equal("UpArrow", PlayerPrefs.GetString("MoveUp"));
            // Reloading the scene makes ControlManager take its key from the saved string again,
            // which shows the binding outlives the menu.
            play.Load().Do("1");
            Assert.Equal(KeyCode.UpArrow, ControlManager.CM.moveUp);
        }

        [Fact]
        public void ControlMapperOpensAndCloses()
        {
            Play play = Menu().Do("1 S", "1", "1 Return", "1");
            Assert.False(Play.Active("ControlMapperWindow"));
            play.Do("click ControlsButton", "1");
            Assert.True(Play.Active("ControlMapperWindow"));
            play.Do("click ControlMapperCloseButton", "1");
            Assert.False(Play.Active("ControlMapperWindow"));
        }

        [Fact]
        public void LeaderboardShowsGlobalAndOwnEntriesAndCloses()
        {
            Play play = Menu();
            // A score is posted through the leaderboard singleton before the panel opens, so the
            // fetch has one entry to list.
            RFG_ESL_Singleton<EasySteamLeaderboards>.Instance.UploadScoreToLeaderboard("HIGH_SCORES", 5000, result => { });
            play.Do("5");
            for (int i = 0; i < 4; i++) play.Do("1 S", "1");
            play.Do("1 Return", "10");
            Assert.Equal("Entry 1 : Player - 5000\n", Play.Text("ScoreTable"));
            // After switching views, the single score is expected again, because the only entry
            // belongs to the local player.
            play.Do("1 S", "1", "1 S", "10");
            Assert.Equal("Entry 1 : Player - 5000\n", Play.Text("ScoreTable"));
            play.Do("1 S", "1", "1 Return", "1");
            Assert.False(Play.Active("LeaderboardsPanel"));
        }

        [Fact]
        public void LeaderboardShowsTheResultCodeWhenSteamIsNotRunning()
        {
            Play play = new Play();
            // With the client marked as not running, Steam stays uninitialised at Load. The table
            // then shows the error text with the result code.
            SteamAPI.clientRunning = false;
            play.Load().Do("2");
            for (int i = 0; i < 4; i++) play.Do("1 S", "1");
            play.Do("1 Return", "2");
            Assert.Equal("Failed to fetch scores. Error code: SteamworksNotInitialized", Play.Text("ScoreTable"));
        }

        [Fact]
        public void TitleLogoIsChosenAndMenuExplosionsGrowFadeAndGo()
        {
            // The fixed seed makes the random logo choice and the explosion timing the same on
            // every run.
            Play play = Menu("--seed", "3").Do("130");
            string logo = Find("Title").GetComponent<SpriteRenderer>().sprite.name;
            Assert.Contains(logo, new[] { "TitleLogo", "AlternateTitleLogo" });
            GameObject explosion = Find("MenuExplosion(Clone)");
            Assert.NotNull(explosion);
            Assert.True(explosion.transform.localScale.x > 0.1f);
            play.Do("60");
            // Unity's overloaded == reports a destroyed object as null, which is why this compares
            // with == instead of using Assert.Null.
            Assert.True(explosion == null);
        }

        static GameObject Find(string name)
        {
            return UnityEngine.Host.Engine.Find(name);
        }
    }
}
