/*
 * Shows the life count every frame and ends the game when lives run out or when the SpawnEnemy
 * level reaches 51. At that point a higher PointsManager total replaces the stored high score in
 * CrossData and PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class LiveManager : MonoBehaviour {
    public Text lifeDisplay;
    public Text gameOverDisplay;
    public int numberOfLives = 5;
    public bool gameOver;

    public bool playDeathSound;
    GameObject audioManager;
	// Use this for initialization
	void Start () {
        audioManager = GameObject.FindGameObjectWithTag("AudioManager");
    }
	
	// Update is called once per frame
	void Update () {
        lifeDisplay.text = "LIVES: " + numberOfLives.ToString();

        if(numberOfLives <= 0)
        {
            // Clamping means the label shows zero from the next frame on, never a negative count.
            numberOfLives = 0;
            gameOver = true;
            gameOverDisplay.text = "GAME OVER!";
        }
        else if (GetComponent<SpawnEnemy>().levelNumber == 51)
        {
            gameOver = true;
            gameOverDisplay.text = "CONGRATULATIONS!\nA WINNER IS MOO!";
        }

        // Save the score when the game ends, if it is the best yet
        if (gameOver && GetComponent<PointsManager>().totalPoints > CrossData.lastHighScore)
        {
            CrossData.lastHighScore = GetComponent<PointsManager>().totalPoints;
            PlayerPrefs.SetFloat("High Score", CrossData.lastHighScore);
        }

        if(playDeathSound == true)
        {
            audioManager.GetComponent<PlayDeathSound>().playSound = true;
            // The flag is reset after handing the request to the audio object, so one death plays
            // the sound once.
            playDeathSound = false;
        }
	}
}
