/*
 * Moves an enemy on a drifting random path and periodically stops it to fire three bullets, each
 * in its own random direction. Update runs movement and Shoot while the playfield, arena-entry,
 * post-wave and bumper flags allow it, then sets AnimationManager from the timers. shotTimer
 * counts down while the enemy moves. At zero the enemy halts and pauseTimer counts down; when that
 * reaches zero Shoot spawns the volley and Update resets pauseTimer. A wind-up interrupted by
 * post-wave movement, or AngerManagement reporting angry, forces an immediate volley, and every
 * countdown runs at 0.4 speed while slowed.
 */
using UnityEngine;

public class EnemyRandomThreewayShooter : MonoBehaviour
{
    private GameObject player;
    public GameObject bullet;
    /// <summary>
    /// Wind-up delay before a volley. It is below MAX_PAUSE_TIME only mid-wind-up, which the
    /// post-wave branch in Update checks.
    /// </summary>
    private float pauseTimer = MAX_PAUSE_TIME;
    private const float MAX_PAUSE_TIME = 0.5f;
    /// <summary>
    /// Time until the next wind-up; Start sets it to a random 2 to 5 seconds.
    /// </summary>
    private float shotTimer = MAX_SHOT_TIME;
    private const float MIN_SHOT_TIME = 2.0f;
    private const float MAX_SHOT_TIME = 5.0f;
    private float randomXSpeed;
    private float randomYSpeed;
    private float oldXSpeed;
    private float oldYSpeed;
    private const float MAX_CHANGE_TIME = 4f;
    private const float MIN_CHANGE_TIME = 2f;
    /// <summary>
    /// Starts at 0, so target speeds are picked on the first MoveEnemy call.
    /// </summary>
    private float changeTime;
    public const float MIN_SPEED = -1.0f;
    public const float MAX_SPEED = 1.0f;
    public const float MIN_BULLET_SPEED = -1.5f;
    public const float MAX_BULLET_SPEED = 1.5f;
    private const float BULLET_SPEED_BOUNDS = .25f;
    private GameObject gameManager;
    private GameObject audioManager;
    private float slowTimeScale = 0.4f;

    // Start is called before the first frame update
    void Start()
    {
        audioManager = GameObject.FindGameObjectWithTag("AudioManager");
        player = GameObject.FindGameObjectWithTag("Player");
        gameManager = GameObject.FindGameObjectWithTag("GameManager");

        shotTimer = Random.Range(MIN_SHOT_TIME, MAX_SHOT_TIME);
    }

    // Update is called once per frame
    void Update()
    {

        if (gameObject.GetComponent<LockEnemyInPlayfield>().enteredPlayfield == true && !gameObject.GetComponent<MoveEnemyIntoArena>().continueStraightMovement && 
            !gameObject.GetComponent<PostWaveMovement>().postWaveMoving && !gameObject.GetComponent<BounceOffBumper>().beenBumped)
        {
            if (shotTimer > 0)
            {
                MoveEnemy();
            }
            Shoot();
        }
        else if (gameObject.GetComponent<PostWaveMovement>().postWaveMoving && pauseTimer < MAX_PAUSE_TIME)
        {
            shotTimer = 0;
            pauseTimer = 0;
            Shoot();
        }


        // Only the search for a Player-tagged object is repeated; the timers keep running.
        if (player == null)
        {
            player = GameObject.FindGameObjectWithTag("Player");
        }

        // While angry, zeroing both timers makes Shoot fire a full three-bullet volley on every
        // frame, regardless of the movement flags.
        if (GetComponent<AngerManagement>().angry == true)
        {
            shotTimer = 0;
            pauseTimer = 0;
            Shoot();
        }

        if (shotTimer > 0)
        {
            // While moving, the animation receives the negated horizontal speed.
            GetComponent<AnimationManager>().movingSpeed = -oldXSpeed;
            GetComponent<AnimationManager>().chargingAttack = false;
        }

        if (shotTimer <= 0)
        {
            GetComponent<AnimationManager>().movingSpeed = 0.0f;
            GetComponent<AnimationManager>().chargingAttack = true;
        }
        // This runs after every Shoot call in the frame, so a volley fired now leaves a full
        // wind-up for the next.
        if (pauseTimer <= 0)
        {
            pauseTimer = MAX_PAUSE_TIME;
            GetComponent<AnimationManager>().chargingAttack = false;
            GetComponent<AnimationManager>().attacking = true;
        }
    }

    private void MoveEnemy()
    {
        if (!gameObject.GetComponent<PostWaveMovement>().postWaveMoving)
        {
            Vector2 temppos = transform.position;

            if (gameManager.GetComponent<TimeManager>().slowedDown == true)
            {
                changeTime -= Time.deltaTime * slowTimeScale;
            }
            else
            {
                changeTime -= Time.deltaTime;
            }
            if (changeTime <= 0)
            {
                // Redraws until the target is at least 0.25 from zero, giving [-1.0, -0.25] or
                // [0.25, 1.0]; a new 2 to 4 second interval follows.
                do
                {
                    randomXSpeed = Random.Range(MIN_SPEED, MAX_SPEED);
                }
                while (randomXSpeed < .25 && randomXSpeed > -.25);

                do
                {
                    randomYSpeed = Random.Range(MIN_SPEED, MAX_SPEED);
                }
                while (randomYSpeed < .25 && randomYSpeed > -.25);

                changeTime = Random.Range(MIN_CHANGE_TIME, MAX_CHANGE_TIME);
            }

            // Applied speeds ease toward the targets with factor 5 times the frame time; a 0.02 s
            // frame closes 0.1 of the gap, or 0.04 when slowed.
            if (oldXSpeed != randomXSpeed || oldYSpeed != randomYSpeed)
            {
                if (gameManager.GetComponent<TimeManager>().slowedDown == true)
                {
                    oldXSpeed = Mathf.Lerp(oldXSpeed, randomXSpeed, 5 * (Time.deltaTime * slowTimeScale));
                    oldYSpeed = Mathf.Lerp(oldYSpeed, randomYSpeed, 5 * (Time.deltaTime * slowTimeScale));
                }
                else
                {
                    oldXSpeed = Mathf.Lerp(oldXSpeed, randomXSpeed, 5 * Time.deltaTime);
                    oldYSpeed = Mathf.Lerp(oldYSpeed, randomYSpeed, 5 * Time.deltaTime);
                }
            }

            if (gameManager.GetComponent<TimeManager>().slowedDown == true)
            {
                temppos.x += oldXSpeed * (Time.deltaTime * slowTimeScale);
                temppos.y += oldYSpeed * (Time.deltaTime * slowTimeScale);
            }
            else
            {
                temppos.x += oldXSpeed * Time.deltaTime;
                temppos.y += oldYSpeed * Time.deltaTime;
            }

            transform.position = temppos;
        }
    }

    private void Shoot()
    {
        if (shotTimer <= 0)
        {
            if (gameManager.GetComponent<TimeManager>().slowedDown == true)
            {
                pauseTimer -= Time.deltaTime * slowTimeScale;
            }
            else
            {
                pauseTimer -= Time.deltaTime;
            }
            if (pauseTimer <= 0)
            {
                // The attack sound is flagged once for the whole volley.
                audioManager.GetComponent<PlayEnemyAttackSound>().playSound = true;
                float bulletSpeedX = 0;
                float bulletSpeedY = 0;

                // Each of the three bullets is spawned unrotated and given its own independently
                // drawn velocity through BulletBehavior.
                for(int i = 0; i < 3; i++)
                {
                    GameObject tempBullet = Instantiate(bullet, transform.position, Quaternion.Euler(0, 0, 0));
                    // The nested loops redraw until both components have magnitude above 0.25,
                    // since the outer retry repeats the inner draw of both.
                    do
                    {
                        do
                        {
                            bulletSpeedX = Random.Range(MIN_BULLET_SPEED, MAX_BULLET_SPEED);
                            bulletSpeedY = Random.Range(MIN_BULLET_SPEED, MAX_BULLET_SPEED);
                        } while (bulletSpeedX <= BULLET_SPEED_BOUNDS && bulletSpeedX >= -BULLET_SPEED_BOUNDS);

                    } while (bulletSpeedY <= BULLET_SPEED_BOUNDS && bulletSpeedY >= -BULLET_SPEED_BOUNDS);

                    tempBullet.GetComponent<BulletBehavior>().xSpeed = bulletSpeedX;
                    tempBullet.GetComponent<BulletBehavior>().ySpeed = bulletSpeedY;
                }
                // shotTimer restarts only after all three bullets exist.
                shotTimer = Random.Range(MIN_SHOT_TIME, MAX_SHOT_TIME);
            }
        }

        // shotTimer does not count down during post-wave movement.
        if (!gameObject.GetComponent<PostWaveMovement>().postWaveMoving)
        {
            if (gameManager.GetComponent<TimeManager>().slowedDown == true)
            {
                shotTimer -= Time.deltaTime * slowTimeScale;
            }
            else
            {
                shotTimer -= Time.deltaTime;
            }
        }
    }


    private void OnTriggerEnter2D(Collider2D col)
    {
        // Inside the playfield, a Boundry tag restarts changeTime at 2 to 4 seconds. Named
        // boundaries force their axis speed and target to point away from them, so -0.6 at
        // RightBoundry stays -0.6 and 0.6 becomes -0.6. A Bumper tag zeroes changeTime.
        if (gameObject.GetComponent<LockEnemyInPlayfield>().enteredPlayfield == true)
        {
            if (col.gameObject.tag == "Boundry")
            {
                changeTime = Random.Range(MIN_CHANGE_TIME, MAX_CHANGE_TIME);
            }

            if (col.gameObject.name == "LeftBoundry")
            {
                oldXSpeed = Mathf.Abs(oldXSpeed);
                randomXSpeed = oldXSpeed;
            }
            else if (col.gameObject.name == "RightBoundry")
            {
                oldXSpeed = Mathf.Abs(oldXSpeed) * -1;
                randomXSpeed = oldXSpeed;
            }

            if (col.gameObject.name == "TopBoundry")
            {
                oldYSpeed = Mathf.Abs(oldYSpeed) * -1;
                randomYSpeed = oldYSpeed;
            }
            else if (col.gameObject.name == "BottomBoundry")
            {
                oldYSpeed = Mathf.Abs(oldYSpeed);
                randomYSpeed = oldYSpeed;
            }

            if (col.gameObject.tag == "Bumper")
            {
                changeTime = 0;
            }
        }
    }
}
