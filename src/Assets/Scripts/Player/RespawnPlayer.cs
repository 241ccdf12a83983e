using UnityEngine;

/// <summary>
/// While no object tagged Player exists and lives remain, waits 3 s and then spawns a new player.
/// </summary>
public class RespawnPlayer : MonoBehaviour
{

    private const float MAX_TIMER = 3f;

    private float respawnTimer = MAX_TIMER;

    public bool foundPlayer = false;

    public GameObject player;


    //the level numbers where the player should be in the lower left instead of center (bumper levels)
    private const float LOWER_Y_SPAWN = -2.75f;
    private const int BUMPER_LEVEL_A1 = 5;
    private const int BUMPER_LEVEL_B1 = 9;
    private const int BUMPER_LEVEL_B2 = 19;
    private const int BUMPER_LEVEL_C1 = 24;
    private const int BUMPER_LEVEL_C2 = 34;
    private const int BUMPER_LEVEL_D1 = 39;



    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Level 51 gets no respawn at all.
        if (GetComponent<SpawnEnemy>().levelNumber != 51)
        {
            foundPlayer = (GameObject.FindGameObjectWithTag("Player") != null);

            if (foundPlayer == false)
            {
                //if the game doesn't recognize there being a player, it should start the timer for the player
                if (respawnTimer > 0f && GetComponent<LiveManager>().numberOfLives > 0)
                {
                    // At zero lives the timer neither runs nor spawns.
                    respawnTimer -= Time.deltaTime;
                }

                //when the timer has run its course
                else if (respawnTimer <= 0f && GetComponent<LiveManager>().numberOfLives > 0)
                {

                    //most of the time, the player will spawn in the middle of the screen.
                    if (GetComponent<SpawnEnemy>().levelNumber < BUMPER_LEVEL_A1 ||
                        (GetComponent<SpawnEnemy>().levelNumber > BUMPER_LEVEL_B1 && GetComponent<SpawnEnemy>().levelNumber <= BUMPER_LEVEL_B2) ||
                        GetComponent<SpawnEnemy>().levelNumber > BUMPER_LEVEL_C1 &&  GetComponent<SpawnEnemy>().levelNumber <= BUMPER_LEVEL_C2 ||
                            GetComponent<SpawnEnemy>().levelNumber > BUMPER_LEVEL_D1)
                    {
                        // This branch covers levels below 5, 10–19, 25–34 and above 39. Because &&
                        // binds before ||, the unbracketed C range still reads as 25–34. Levels
                        // 5–9, 20–24 and 35–39 spawn at y = -2.75.
                        Instantiate(player, new Vector2(0f, 0f), Quaternion.identity);
                    }

                    //however, on levels with the upwards-inclined bumbers, there must be the player in the corner.
                    else
                    {
                        Instantiate(player, new Vector2(0f, LOWER_Y_SPAWN), Quaternion.identity);
                    }

                    // The timer is refilled so the next death waits the full 3 s.
                    respawnTimer = MAX_TIMER;

                }

            }



        }
    }
}
