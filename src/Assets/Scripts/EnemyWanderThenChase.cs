using UnityEngine;

//Creates an enemy that wanders the map and then chases the player because a wave hit it.
public class EnemyWanderThenChase : MonoBehaviour
{
    private GameObject player;

    private const float MAX_CHANGE_TIME = 6;
    private const float MIN_CHANGE_TIME = 4;
    private float changeTime;
    private float randomXSpeed;
    private float randomYSpeed;
    private float oldXSpeed;
    private float oldYSpeed;
    public const float MIN_SPEED = -1.5f;
    public const float MAX_SPEED = 1.5f;

    /// <summary>
    /// Units per second toward the player; each further wave hit while chasing adds 0.1.
    /// </summary>
    private float chaseSpeed = 4;
    public bool chasing;
    /// <summary>
    /// Set by a bumper hit; it holds off chasing until BounceOffBumper's speed falls back to 0.
    /// </summary>
    private bool hitBumper;

    private GameObject gameManager;
    private GameObject audioManager;

    //Shell left behind when this enemy starts chasing the player
    public GameObject shell;
    float slowTimeScale = 0.4f;

    // Start is called before the first frame update
    void Start()
    {
        audioManager = GameObject.FindGameObjectWithTag("AudioManager");
        player = GameObject.FindGameObjectWithTag("Player");
        gameManager = GameObject.FindGameObjectWithTag("GameManager");
    }

    // Update is called once per frame
    void Update()
    {
        // No steering until the enemy is inside the playfield and its straight entry movement has
        // ended.
        if (GetComponent<LockEnemyInPlayfield>().enteredPlayfield && !GetComponent<MoveEnemyIntoArena>().continueStraightMovement)
        {
            if (!chasing && !GetComponent<BounceOffBumper>().beenBumped)
            {
                //Wander
                MoveEnemy();
            }
            else if (chasing && !hitBumper)
            {
                //Chase player
                ChasePlayer();
            }
            //bounced off bumper while chasing
            else if (hitBumper && GetComponent<BounceOffBumper>().speed == 0)  
            {
                hitBumper = false;
            }
        }


        //For animation
        if (!chasing)
        {
            // Chasing shows a fixed size of chaseSpeed / 8, with its sign taken from which side
            // the player is on. At the starting speed of 4, a player to the left gives +0.5.
            GetComponent<AnimationManager>().movingSpeed = -oldXSpeed;
        }
        else if (player != null)
        {
            if (player.transform.position.x < transform.position.x)
            {
                GetComponent<AnimationManager>().movingSpeed = chaseSpeed / 8;
            }
            else if (player.transform.position.x >= transform.position.x)
            {
                GetComponent<AnimationManager>().movingSpeed = -chaseSpeed / 8;
            }
        }
    }

    /**
     * Move the enemy over n seconds randomly upwards, downwards, 
     * left, right, or diagonally
     */
    private void MoveEnemy()
    {
        // Wandering pauses while a wave push from PostWaveMovement is running.
        if (!GetComponent<PostWaveMovement>().postWaveMoving)
        {
            Vector2 temp = transform.position;
            if (gameManager.GetComponent<TimeManager>().slowedDown)
            {
                changeTime -= Time.deltaTime * slowTimeScale;
            }
            else
            {
                changeTime -= Time.deltaTime;
            }
            if (changeTime <= 0)
            {
                // Redraws until the size is at least 0.25, so each axis speed lies in [-1.5,
                // -0.25] or [0.25, 1.5] and never nearly stops.
                do
                {
                    randomXSpeed = Random.Range(MIN_SPEED, MAX_SPEED);
                } while (randomXSpeed < 0.25 && randomXSpeed > -0.25);
                do
                {
                    randomYSpeed = Random.Range(MIN_SPEED, MAX_SPEED);
                } while (randomYSpeed < 0.25 && randomYSpeed > -0.25);

                // A new heading is drawn every 4 to 6 seconds of time (scaled time while slowed).
                changeTime = Random.Range(MIN_CHANGE_TIME, MAX_CHANGE_TIME);
            }

            // The current speed eases toward the drawn one; at 60 fps each frame closes about 8%
            // (5/60) of the gap, so turns are smooth.
            if (oldXSpeed != randomXSpeed || oldYSpeed != randomYSpeed)
            {
                if (gameManager.GetComponent<TimeManager>().slowedDown)
                {
                    oldXSpeed = Mathf.Lerp(oldXSpeed, randomXSpeed, 5f * (Time.deltaTime * slowTimeScale));
                    oldYSpeed = Mathf.Lerp(oldYSpeed, randomYSpeed, 5f * (Time.deltaTime * slowTimeScale));
                }
                else
                {
                    oldXSpeed = Mathf.Lerp(oldXSpeed, randomXSpeed, 5f * Time.deltaTime);
                    oldYSpeed = Mathf.Lerp(oldYSpeed, randomYSpeed, 5f * Time.deltaTime);
                }
            }

            if (gameManager.GetComponent<TimeManager>().slowedDown)
            {
                temp.x += oldXSpeed * (Time.deltaTime * slowTimeScale);
                temp.y += oldYSpeed * (Time.deltaTime * slowTimeScale);
            }
            else
            {
                temp.x += oldXSpeed * Time.deltaTime;
                temp.y += oldYSpeed * Time.deltaTime;
            }

            transform.position = temp;
        }
    }

    /**
     * Moves toward the player's current position
     */
    private void ChasePlayer()
    {
        //If there is no player
        if (player == null)
        {
            //Search for the player
            player = GameObject.FindGameObjectWithTag("Player");
        }
        //If there is a player
        if (player != null)
        {
            //Move toward player
            if (gameManager.GetComponent<TimeManager>().slowedDown)
            {
                // MoveTowards stops on the player's position and never overshoots it.
                transform.position = Vector2.MoveTowards(transform.position, player.transform.position, chaseSpeed * (Time.deltaTime * slowTimeScale));
            }
            else
            {
                transform.position = Vector2.MoveTowards(transform.position, player.transform.position, chaseSpeed * Time.deltaTime);
            }
            
        }
        else if (player == null)
        {
            // If no player can be found, the enemy goes back to wandering.
            chasing = false;
        }
    }

    /**
     * Detects trigger entries with other objects
     */
    void OnTriggerEnter2D(Collider2D col)
    {
        //Change direction if a wall is hit
        if (gameObject.GetComponent<LockEnemyInPlayfield>().enteredPlayfield)
        {
            if (col.gameObject.tag == "Bumper")
            {
                hitBumper = true;
            }
            if (col.gameObject.tag == "Boundry")
            {

                //Give a new changetime to prevent the score from dropping constantly when against a wall
                changeTime = Random.Range(MIN_CHANGE_TIME, MAX_CHANGE_TIME);

                //Inform the wall detector there is a wall collision
                GetComponent<WallCollisionCheck>().wallCollision = true;
            }
            if (col.gameObject.name == "LeftBoundry")
            {
                //This helps prevent the enemy from getting stuck on the wall while trying to move away from it
                oldXSpeed = Mathf.Abs(oldXSpeed);
                // The target speed is set too; otherwise the easing would steer back into the wall
                // before the next change.
                randomXSpeed = oldXSpeed;
            }
            else if (col.gameObject.name == "RightBoundry")
            {
                oldXSpeed = Mathf.Abs(oldXSpeed) * -1;
                randomXSpeed = oldXSpeed;
            }
            else if (col.gameObject.name == "TopBoundry")
            {
                oldYSpeed = Mathf.Abs(oldYSpeed) * -1;
                randomYSpeed = oldYSpeed;
            }
            else if (col.gameObject.name == "BottomBoundry")
            {
                oldYSpeed = Mathf.Abs(oldYSpeed);
                randomYSpeed = oldYSpeed;
            }

            //Start moving toward player if a wave hits
            if (col.gameObject.tag == "Wave")
            {
                if (!chasing)
                {
                    // The shell and the sound happen only on the first wave hit; later hits only
                    // add speed.
                    Instantiate(shell, transform.position, Quaternion.identity);
                    //Play a sound to address the wanderer's transformation
                    audioManager.GetComponent<PlayWandererChaserSound>().playSound = true;
                    chasing = true;
                }
                //If it's already chasing, increase its speed.
                else if (chasing)
                {
                    chaseSpeed += 0.1f;
                }
            }
        }
    }

    /**
     * Detects leaving wall collisions
     */
    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Boundry")
        {
            //Tells wall detector there is no longer a wall collision
            GetComponent<WallCollisionCheck>().wallCollision = false;
        }
    }
}
