using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class MainMenuTests
    {
        [Fact]
        public void HighScoreLabelShowsTheSavedScore()
        {
            Play play = new Play();
            PlayerPrefs.SetFloat("High Score", 1234);
            play.Load().Do("2");
            Assert.Contains("frame 1: HighScoreLabel = HIGH SCORE: 1234", play.Lines);
        }
    }
}
