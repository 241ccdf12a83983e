/*
 * Moves a spawner enemy in a straight line, flips its direction off the named boundaries, and
 * periodically stops to charge and then instantiate the spawn prefab at its position. spawnTimer
 * times the moving phase; once it reaches zero, pauseTimer times a one-second charge, after which
 * CreateSpawn creates the spawn and increments the shared SpawnedCounter. Slowed time scales every
 * countdown and step by slowTimeScale.
 */
using UnityEngine;

//Creates an enemy that moves and spawns another enemy every so often
public class EnemySpawner : MonoBehaviour
{
    //The player
    private GameObject player;

    //The thing this enemy spawns
    public GameObject spawn;
    /// <summary>
    /// Counts down only once spawnTimer is at or below zero. CreateSpawn spawns when it reaches
    /// zero, and Update then resets it to MAX_PAUSE_TIME.
    /// </summary>
    private float pauseTimer = MAX_PAUSE_TIME;
    private const float MAX_PAUSE_TIME = 1;
    private float spawnTimer = MAX_SPAWN_TIME;
    private float xSpeed;
    private float ySpeed;
    private float originalXSpeed;
    private float originalYSpeed;
    private const float MIN_SPAWN_TIME = 3;
    private const float MAX_SPAWN_TIME = 5;
    private float randomXSpeed;
    private float randomYSpeed;
    private float oldXSpeed;
    private float oldYSpeed;
    private const float MAX_CHANGE_TIME = 6;
    private const float MIN_CHANGE_TIME = 4;
    private float changeTime;
    private GameObject gameManager;
    private GameObject audioManager;
    private Rigidbody2D rb;
    float slowTimeScale = 0.4f;

    private const float MAX_SPEED = 1f;
    private const float MIN_SPEED = 0.25f;
    // Start is called before the first frame update
    void Start()
    {
        audioManager = GameObject.FindGameObjectWithTag("AudioManager");
        player = GameObject.FindGameObjectWithTag("Player");
        gameManager = GameObject.FindGameObjectWithTag("GameManager");

        // The float Random.Range gives anything from 3 to 5, so the first charge begins three to
        // five unslowed seconds after counting starts.
        spawnTimer = Random.Range(MIN_SPAWN_TIME, MAX_SPAWN_TIME);
        rb = GetComponent<Rigidbody2D>();

        // Both speeds start at zero, so the loop runs at least once. A draw such as (0.1, -0.7) is
        // rejected because its x magnitude is below MIN_SPEED.
        while ((xSpeed > -MIN_SPEED && xSpeed < MIN_SPEED) || (ySpeed > -MIN_SPEED && ySpeed < MIN_SPEED))
        {
            xSpeed = Random.Range(-MAX_SPEED, MAX_SPEED);
            ySpeed = Random.Range(-MAX_SPEED, MAX_SPEED);
        }
        // MoveEnemy and the boundary handler use only these copies, and their signs flip on wall
        // hits. xSpeed and ySpeed are not read after this.
        originalXSpeed = xSpeed;
        originalYSpeed = ySpeed;

    }

    // Update is called once per frame
    void Update()
    {
        // Moving and spawning happen only in the playfield, after the straight entry, and outside
        // post-wave and bumper movement. Otherwise both timers freeze.
        if (GetComponent<LockEnemyInPlayfield>().enteredPlayfield && !GetComponent<MoveEnemyIntoArena>().continueStraightMovement && !GetComponent<PostWaveMovement>().postWaveMoving && (!GetComponent<BounceOffBumper>().beenBumped))
        {
            if (spawnTimer > 0)
            {
                MoveEnemy();
            }
            CreateSpawn();
        }
        // With no player, every frame pushes spawnTimer back to four to five seconds and refills
        // the pause, so no spawn occurs until a Player-tagged object exists.
        if (player == null)
        {
            spawnTimer = Random.Range(MIN_SPAWN_TIME + 1, MAX_SPAWN_TIME);
            pauseTimer = MAX_PAUSE_TIME;
            player = GameObject.FindGameObjectWithTag("Player");
        }
        // Zeroing both timers lets CreateSpawn spawn in this same call if fewer than eight are
        // counted. This repeats every frame while the flag stays set.
        if (GetComponent<AngerManagement>().angry)
        {
            spawnTimer = 0;
            pauseTimer = 0;
            CreateSpawn();
        }

        if (spawnTimer > 0)
        {
            GetComponent<AnimationManager>().movingSpeed = originalXSpeed;
            GetComponent<AnimationManager>().chargingAttack = false;
        }
        if (spawnTimer <= 0)
        {
            GetComponent<AnimationManager>().movingSpeed = 0;
            GetComponent<AnimationManager>().chargingAttack = true;
        }
        // A spent pauseTimer follows a spawn or the angry reset. Refilling it here arms the next
        // charge, and the animation switches from charging to attacking.
        if (pauseTimer <= 0) {
            pauseTimer = MAX_PAUSE_TIME;
            GetComponent<AnimationManager>().chargingAttack = false;
            GetComponent<AnimationManager>().attacking = true;

        } 
    }

    /**
     * Moves this enemy in a direction
     */
    private void MoveEnemy()
    {
        Vector2 temp = transform.position;
        if (gameManager.GetComponent<TimeManager>().slowedDown)
        {
            // With originalXSpeed at 0.8 and a 0.02 s frame, the enemy moves 0.016 units normally
            // and 0.0064 units when slowed.
            temp.x += originalXSpeed * (Time.deltaTime * slowTimeScale);
            temp.y += originalYSpeed * (Time.deltaTime * slowTimeScale);
        }
        else
        {
            temp.x += originalXSpeed * Time.deltaTime;
            temp.y += originalYSpeed * Time.deltaTime;
        }
        transform.position = temp;
    }

    /**
     * Spawns an enemy after a while
     */
    private void CreateSpawn()
    {
        //If there are less than 8 enemies in the scene
        if (gameManager.GetComponent<SpawnedCounter>().count < 8)
        {
            //After x seconds
            if (spawnTimer <= 0)
            {
                if (gameManager.GetComponent<TimeManager>().slowedDown)
                {
                    pauseTimer -= Time.deltaTime * slowTimeScale;
                }
                else
                {
                    pauseTimer -= Time.deltaTime;
                }

                if (pauseTimer <= 0)
                {
                    gameManager.GetComponent<SpawnedCounter>().count++;
                    audioManager.GetComponent<PlayEnemyAttackSound>().playSound = true;
                    Instantiate(spawn, transform.position, Quaternion.Euler(0, 0, 0));
                    //Set the time to a random range between the min spawn time and max spawn time
                    spawnTimer = Random.Range(MIN_SPAWN_TIME, MAX_SPAWN_TIME);
                }
            }
        }
        else
        {
            // At the cap of eight, the timer is rerolled every frame, so no charge can begin until
            // the count drops.
            spawnTimer = Random.Range(MIN_SPAWN_TIME, MAX_SPAWN_TIME);
        }

        //Counts down spawn timer
        if (!GetComponent<PostWaveMovement>().postWaveMoving)
        {
            if (gameManager.GetComponent<TimeManager>().slowedDown)
            {
                spawnTimer -= Time.deltaTime * slowTimeScale;
            }
            else
            {
                spawnTimer -= Time.deltaTime;
            }
        }
    }

    /**
     * Detects trigger collisions with other objects
     */
    void OnTriggerEnter2D(Collider2D col)
    {
        if (gameObject.GetComponent<LockEnemyInPlayfield>().enteredPlayfield)
        {
            if (col.gameObject.tag == "Boundry")
            {
                //Tells the wall detector that this enemy hit the wall
                GetComponent<WallCollisionCheck>().wallCollision = true;
            }
            //Change the velocity based on which wall this enemy runs into
            Vector2 tempVel = rb.velocity;
            // Each named wall turns the matching axis of both the rigidbody velocity and the
            // stored speed away from that wall, so repeated triggers cannot send it back in.
            if (col.gameObject.name == "LeftBoundry")
            {
                tempVel.x = Mathf.Abs(tempVel.x);
                if (originalXSpeed < 0)
                {
                    originalXSpeed = Mathf.Abs(originalXSpeed);
                }
            }
            else if (col.gameObject.name == "RightBoundry")
            {
                tempVel.x = Mathf.Abs(tempVel.x) * -1;
                if (originalXSpeed > 0)
                {
                    originalXSpeed = -originalXSpeed;
                }
            }
            else if (col.gameObject.name == "TopBoundry")
            {
                tempVel.y = Mathf.Abs(tempVel.y) * -1;
                if (originalYSpeed > 0)
                {
                    originalYSpeed = -originalYSpeed;
                }
            }
            else if (col.gameObject.name == "BottomBoundry")
            {
                tempVel.y = Mathf.Abs(tempVel.y);
                if (originalYSpeed < 0)
                {
                    originalYSpeed = Mathf.Abs(originalYSpeed);
                }
            }
            rb.velocity = tempVel;

            // A wave hit cancels any charge in progress and restarts the moving phase with a new
            // three to five second timer.
            if (col.gameObject.tag == "Wave")
            {
                spawnTimer = Random.Range(MIN_SPAWN_TIME, MAX_SPAWN_TIME);
                pauseTimer = MAX_PAUSE_TIME;
            }
        }

    }
}
