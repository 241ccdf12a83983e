using UnityEngine;

//Creates an enemy that moves around and shoots at the player
public class EnemyTargetedShooter : MonoBehaviour
{
    //The player
    private GameObject player;

    //The thing this enemy spawns
    public GameObject bullet;
    private float pauseTimer = MAX_PAUSE_TIME;
    private float shotTimer = MAX_SHOT_TIME;
    private const float MAX_PAUSE_TIME = 1;
    private const float MIN_SHOT_TIME = 3;
    private const float MAX_SHOT_TIME = 6;
    private float randomXSpeed;
    private float randomYSpeed;
    private float oldXSpeed;
    private float oldYSpeed;
    private Rigidbody2D rb;
    private float bulletSpeed = 2;
    private const float MAX_CHANGE_TIME = 6;
    private const float MIN_CHANGE_TIME = 4;
    private float changeTime;
    private const float MAX_SPEED = 1f;
    private const float MIN_SPEED = 0.25f;
    private GameObject gameManager;
    private GameObject audioManager;
    float slowTimeScale = 0.4f;

    //Potential directional speed values
    private float xSpeed;

    private float ySpeed;
    private float originalXSpeed;
    private float originalYSpeed;

    // Start is called before the first frame update
    void Start()
    {
        audioManager = GameObject.FindGameObjectWithTag("AudioManager");
        player = GameObject.FindGameObjectWithTag("Player");
        rb = GetComponent<Rigidbody2D>();
        gameManager = GameObject.FindGameObjectWithTag("GameManager");

        // The first shot comes after 3 to 6 seconds of countdown.
        shotTimer = Random.Range(MIN_SHOT_TIME, MAX_SHOT_TIME);

        // Both speeds start at 0, so this always runs at least once. It rerolls until each axis is
        // at least 0.25 in size, giving each a value in [-1, -0.25] or [0.25, 1].
        while ((xSpeed > -MIN_SPEED && xSpeed < MIN_SPEED) || (ySpeed > -MIN_SPEED && ySpeed < MIN_SPEED)) {
            xSpeed = Random.Range(-MAX_SPEED, MAX_SPEED);
            ySpeed = Random.Range(-MAX_SPEED, MAX_SPEED);
        }
        originalXSpeed = xSpeed;
        originalYSpeed = ySpeed;
    }

    // Update is called once per frame
    void Update()
    {
        if (GetComponent<LockEnemyInPlayfield>().enteredPlayfield && !GetComponent<MoveEnemyIntoArena>().continueStraightMovement && !GetComponent<PostWaveMovement>().postWaveMoving && (!GetComponent<BounceOffBumper>().beenBumped))
        {
            // The player is looked up every frame while active, so a respawned player is targeted
            // at once.
            player = GameObject.FindGameObjectWithTag("Player");
            //If shot timer hasn't finished
            if (shotTimer > 0)
            {
                // Movement stops once shotTimer reaches 0, so the enemy holds still while
                // charging.
                MoveEnemy();
            }
            // Shoot also runs the shot countdown, which only ticks while the Rigidbody2D speed is
            // under 0.5. MoveEnemy moves the transform, so its movement does not count toward that
            // speed.
            Shoot();
        }
        else if (GetComponent<PostWaveMovement>().postWaveMoving && pauseTimer < MAX_PAUSE_TIME)
        {
            // A pause below 1 second means charging had started. During post-wave movement the
            // shot is then fired at once, as long as a player exists.
            shotTimer = 0;
            pauseTimer = 0;
            Shoot();
        }

        //If player is dead or non-existent
        if (player == null)
        {
            // With no player the timers reset every frame, so charging only starts once a player
            // exists.
            shotTimer = Random.Range(MIN_SHOT_TIME, MAX_SHOT_TIME);
            pauseTimer = MAX_PAUSE_TIME;
            player = GameObject.FindGameObjectWithTag("Player");
        }
        if (GetComponent<AngerManagement>().angry)
        {
            // Zeroing both timers every frame while angry fires a bullet on each frame that a
            // player exists.
            shotTimer = 0;
            pauseTimer = 0;
            Shoot();
        }

        if (shotTimer > 0)
        {
            GetComponent<AnimationManager>().movingSpeed = originalXSpeed;
            GetComponent<AnimationManager>().chargingAttack = false;
        }
        if (shotTimer <= 0)
        {
            GetComponent<AnimationManager>().movingSpeed = 0;
            GetComponent<AnimationManager>().chargingAttack = true;
        }
        if(pauseTimer <= 0)
        {
            // Shoot leaves pauseTimer at or below 0 after firing. It is reset here, and that frame
            // starts the attack animation.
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
     * Fires a bullet at the player
     */
    private void Shoot()
    {
        //If the shot timer is done
        if (shotTimer <= 0 && player != null)
        {
            //Check if the time has not slowed
            if (gameManager.GetComponent<TimeManager>().slowedDown)
            {
                //Counts down shot timer
                pauseTimer -= Time.deltaTime * slowTimeScale;
            }
            else
            {
                //Counts down shot timer normally
                pauseTimer -= Time.deltaTime;
            }

                //Shoot only after the enemy pauses
                if (pauseTimer <= 0)
            {
                //Play the sound
                audioManager.GetComponent<PlayEnemyAttackSound>().playSound = true;
                //Create a bullet
                GameObject firedBullet = Instantiate(bullet, transform.position, Quaternion.Euler(0, 0, 0));
                //Check if the time has not slowed
                if (gameManager.GetComponent<TimeManager>().slowedDown)
                {
                    //Counts down shot timer
                    shotTimer -= Time.deltaTime * slowTimeScale;
                }
                else
                {
                    //Counts down shot timer normally
                    shotTimer -= Time.deltaTime;
                }

                //Add speed to the bullet so it is targeted at the player
                Vector2 targetedDirection = (player.transform.position - transform.position).normalized;

                // The offset is normalized, so bullet speed is 2 whatever the distance. A player 3
                // right and 4 up gives (1.2, 1.6). A zero offset normalizes to zero, leaving the
                // bullet still.
                firedBullet.GetComponent<BulletBehavior>().xSpeed = targetedDirection.x * bulletSpeed;
                firedBullet.GetComponent<BulletBehavior>().ySpeed = targetedDirection.y * bulletSpeed;

                //Set the shot timer to a new random number
                shotTimer = Random.Range(MIN_SHOT_TIME, MAX_SHOT_TIME);
            }
        }
        else if (player == null)
        {
            // Without a player the charge is abandoned and the full wait restarts.
            shotTimer = Random.Range(MIN_SHOT_TIME, MAX_SHOT_TIME);
            pauseTimer = MAX_PAUSE_TIME;
        }

        //So charging time doesn't count down unless its moving very slowly
        if (rb.velocity.magnitude < 0.5f)
        {
            //Check if the time has not slowed
            if (gameManager.GetComponent<TimeManager>().slowedDown)
            {
                //Counts down shot timer
                shotTimer -= Time.deltaTime * slowTimeScale;
            }
            else
            {
                //Counts down shot timer normally
                shotTimer -= Time.deltaTime;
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
            // Signs are forced with Abs rather than flipped, so repeated triggers on the same wall
            // keep pointing away from it.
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
