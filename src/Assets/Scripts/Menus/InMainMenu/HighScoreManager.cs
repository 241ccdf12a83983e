using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HighScoreManager : MonoBehaviour
{
    public Text highscoreLabel;
    private float highScore;

    // Use this for initialization
    void Start()
    {
        // Gives 0 when nothing has been saved. The same value goes to CrossData and to the label.
        highScore = PlayerPrefs.GetFloat("High Score", 0);
        CrossData.lastHighScore = highScore;
        highscoreLabel.text = "HIGH SCORE: " + highScore.ToString();
    }

    // Update is called once per frame
    void Update()
    {
    }
}
