/*
 * Wanders an enemy across the playfield by easing its velocity toward a random target that is
 * rerolled every four to six seconds. Update runs MoveEnemy only while the sibling components
 * report that the enemy is in the playfield, has finished its entry, and is not in post-wave or
 * bumper movement. It also feeds the current horizontal speed to the animation manager. The
 * trigger handlers push the speed away from any named boundary, keep the WallCollisionCheck flag
 * in step with boundary contact, and force an early reroll on a bumper hit.
 */
using UnityEngine;

//Creates an enemy that randomly moves around
public class EnemyWanderer : MonoBehaviour
{
    private const float MAX_CHANGE_TIME = 6;
    private const float MIN_CHANGE_TIME = 4;
    /// <summary>
    /// Starts at zero, so the first MoveEnemy call picks a target immediately.
    /// </summary>
    private float changeTime;
    private float randomXSpeed;
    private float randomYSpeed;
    /// <summary>
    /// These are the speeds actually applied; they ease toward randomXSpeed and randomYSpeed rather
    /// than jumping to them.
    /// </summary>
    private float oldXSpeed;
    private float oldYSpeed;
    public const float MIN_SPEED = -1.5f;
    public const float MAX_SPEED = 1.5f;
    private GameObject gameManager;
    float slowTimeScale = 0.4f;

    // Start is called before the first frame update
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager");
    }

    // Update is called once per frame
    void Update()
    {
        if (GetComponent<LockEnemyInPlayfield>().enteredPlayfield && !GetComponent<MoveEnemyIntoArena>().continueStraightMovement && !GetComponent<PostWaveMovement>().postWaveMoving && (!GetComponent<BounceOffBumper>().beenBumped))
        {
            GetComponent<AnimationManager>().movingSpeed = oldXSpeed;
            MoveEnemy();
        }


    }

    /**
     * Move the enemy over n seconds randomly upwards, downwards, 
     * left, right, or diagonally
     */
    private void MoveEnemy()
    {
        if (!GetComponent<BounceOffBumper>().beenBumped)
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
            // Each axis is redrawn from -1.5 to 1.5 until its magnitude is at least 0.25, so a new
            // target never nearly stands still on either axis.
            if (changeTime <= 0)
                {
                    do
                    {
                        randomXSpeed = Random.Range(MIN_SPEED, MAX_SPEED);
                    } while (randomXSpeed < 0.25 && randomXSpeed > -0.25);
                    do
                    {
                        randomYSpeed = Random.Range(MIN_SPEED, MAX_SPEED);
                    } while (randomYSpeed < 0.25 && randomYSpeed > -0.25);

                    changeTime = Random.Range(MIN_CHANGE_TIME, MAX_CHANGE_TIME);
                }

            // Lerp by five times the frame time closes a fixed fraction of the gap each frame.
            // With a 0.02 s frame that is 10 percent normally and 4 percent when slowed, so 0
            // easing toward 1.2 gives 0.12 and then 0.228.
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
     * Detects trigger arrivals
     */
    void OnTriggerEnter2D(Collider2D col)
    {
        //Change direction if a wall is hit
        if (gameObject.GetComponent<LockEnemyInPlayfield>().enteredPlayfield)
        {
            if (col.gameObject.tag == "Boundry")
            {
                //Inform the wall detector there is a wall collision
                GetComponent<WallCollisionCheck>().wallCollision = true;

                //Give a new changetime to prevent the score from dropping constantly when against a wall
                changeTime = Random.Range(MIN_CHANGE_TIME, MAX_CHANGE_TIME);
            }
            // The applied and target speeds both get a sign pointing away from the wall, so easing
            // does not turn the enemy back into it before the next reroll.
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

            // A zero changeTime makes the next MoveEnemy call choose a new target direction.
            if (col.gameObject.tag == "Bumper")
            {
                changeTime = 0;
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
