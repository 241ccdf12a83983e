using UnityEngine;

public class LevelTimer : MonoBehaviour {

    // Time left in the level; what is left pays the time bonus
    public float levelTimer = MAX_LEVEL_TIME;
    public bool resetLevelTimer;
    // Set when an enemy is blown up or the player is invincible
    public bool resetDeathChaserTimer;
    public GameObject deathChaser;

    private const float MAX_LEVEL_TIME = 120f;
    private const float MAX_DEATH_CHASER_TIME = 30f;
    private float deathChaserTimer = MAX_DEATH_CHASER_TIME;
    private GameObject lastDeathChaser;

    // Where the death chaser comes from: the corner away from the player
    private const float CHASER_X = 7f;
    private const float CHASER_Y = 4f;

    // Update is called once per frame
    void Update () {
        if (resetLevelTimer)
        {
            levelTimer = MAX_LEVEL_TIME;
            resetLevelTimer = false;
        }
        else if (levelTimer > 0)
        {
            levelTimer -= Time.deltaTime;
        }

        if (resetDeathChaserTimer)
        {
            deathChaserTimer = MAX_DEATH_CHASER_TIME;
            resetDeathChaserTimer = false;

            if (lastDeathChaser != null)
            {
                Destroy(lastDeathChaser);
            }
        }

        GameObject player = GameObject.FindGameObjectWithTag("Player");

        // Take too long to blow up an enemy, and the death chaser comes for the player
        if (player != null && lastDeathChaser == null && !GetComponent<LiveManager>().gameOver)
        {
            deathChaserTimer -= Time.deltaTime;

            if (deathChaserTimer <= 0)
            {
                float x = player.transform.position.x > 0 ? -CHASER_X : CHASER_X;
                float y = player.transform.position.y > 0 ? -CHASER_Y : CHASER_Y;
                lastDeathChaser = Instantiate(deathChaser, new Vector2(x, y), Quaternion.identity);
            }
        }
    }
}
