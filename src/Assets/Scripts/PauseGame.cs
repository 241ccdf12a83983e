using UnityEngine;
using Rewired;

public class PauseGame : MonoBehaviour {

    public bool paused;
    public bool justPaused;

    public int playerId = 0; // The Rewired player id of this character
    private Player player; // The Rewired Player

    // Use this for initialization
    void Start () {
        player = ReInput.players.GetPlayer(playerId);
    }

    // Update is called once per frame
    void Update () {
        justPaused = false;

        // The pause button stops time during play, and starts it again
        if (player.GetButtonDown("Pause") && !GetComponent<LiveManager>().gameOver)
        {
            paused = !paused;
            justPaused = true;

            if (paused)
            {
                Time.timeScale = 0f;
            }
            else
            {
                Time.timeScale = 1f;
            }
        }
    }
}
