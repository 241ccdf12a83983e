/*
 * Moves an enemy in a straight line along one of four directions at 1.5 units per second and turns
 * it around when it touches the boundary it is heading toward. movementDirection holds the
 * direction as a string. Start may pick it at random, Update reads it to set the AnimationManager
 * speed and move the transform, and OnTriggerEnter2D reverses it. Movement runs only while the
 * playfield, arena-entry, post-wave and bumper flags allow it, and at 0.4 speed while TimeManager
 * reports slowedDown.
 */
using UnityEngine;

public class EnemyPatroller : MonoBehaviour
{
    private GameObject gameManager;
    private Rigidbody2D rb;
    private const float SPEED_INCREMENT = 1.5f;
    private const float SLOWDOWN_SPEED_INCREMENT = 1.25f;
    private const float PUSHED_INCREMENT = .25f;
    public string movementDirection;
    private float slowTimeScale = 0.4f;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        gameManager = GameObject.FindGameObjectWithTag("GameManager");

        // A random direction is chosen only if the enemy is already inside the playfield at Start;
        // otherwise movementDirection keeps its assigned value. The integer Random.Range excludes
        // its upper bound, so randomDir is 1 to 4 and one branch always matches.
        if (gameObject.GetComponent<LockEnemyInPlayfield>().enteredPlayfield == true)
        {
            int randomDir = Random.Range(1, 5);

            if (randomDir == 1)
            {
                movementDirection = "left";
            }
            else if (randomDir == 2)
            {
                movementDirection = "right";
            }
            else if (randomDir == 3)
            {
                movementDirection = "up";
            }
            else if (randomDir == 4)
            {
                movementDirection = "down";
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Right and up give a positive animation speed, left and down a negative one; any other
        // string leaves movingSpeed unchanged.
        if (movementDirection == "right" || movementDirection == "up")
        {
            GetComponent<AnimationManager>().movingSpeed = SPEED_INCREMENT;
        }
        else if (movementDirection == "left" || movementDirection == "down")
        {
            GetComponent<AnimationManager>().movingSpeed = -SPEED_INCREMENT;
        }

        if (gameObject.GetComponent<LockEnemyInPlayfield>().enteredPlayfield && !gameObject.GetComponent<MoveEnemyIntoArena>().continueStraightMovement && !gameObject.GetComponent<PostWaveMovement>().postWaveMoving && !gameObject.GetComponent<BounceOffBumper>().beenBumped)
        {
            Vector2 temppos = transform.position;
            // Only the branch matching movementDirection changes the position, so the enemy moves
            // along a single axis. At 60 frames per second a step is 0.025 units, or 0.01 when
            // slowed.
            if (gameManager.GetComponent<TimeManager>().slowedDown == true)
            {
                if (movementDirection == "right")
                {
                    temppos.x += SPEED_INCREMENT * (Time.deltaTime * slowTimeScale);
                }
                if (movementDirection == "left")
                {
                    temppos.x -= SPEED_INCREMENT * (Time.deltaTime * slowTimeScale);
                }
                if (movementDirection == "down")
                {
                    temppos.y -= SPEED_INCREMENT * (Time.deltaTime * slowTimeScale);
                }
                if (movementDirection == "up")
                {
                    temppos.y += SPEED_INCREMENT * (Time.deltaTime * slowTimeScale);
                }
            }
            else
            {
                if (movementDirection == "right")
                {
                    temppos.x += SPEED_INCREMENT * Time.deltaTime;
                }
                if (movementDirection == "left")
                {
                    temppos.x -= SPEED_INCREMENT * Time.deltaTime;
                }
                if (movementDirection == "down")
                {
                    temppos.y -= SPEED_INCREMENT * Time.deltaTime;
                }
                if (movementDirection == "up")
                {
                    temppos.y += SPEED_INCREMENT * Time.deltaTime;
                }
            }
            transform.position = temppos;
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(gameObject.GetComponent<LockEnemyInPlayfield>().enteredPlayfield == true)
        {
            // The Rigidbody2D velocity is reflected on the axis of the boundary hit. The direction
            // string is reversed only when it was heading into that boundary: a "left" enemy
            // touching LeftBoundry becomes "right", while an "up" enemy touching it keeps going
            // up.
            Vector2 tempvel = rb.velocity;

            if (col.gameObject.name == "LeftBoundry")
            {
                tempvel.x = Mathf.Abs(tempvel.x);
                if (movementDirection == "left")
                {
                    movementDirection = "right";
                }
            }
            else if (col.gameObject.name == "RightBoundry")
            {
                tempvel.x = Mathf.Abs(tempvel.x) * -1;
                if (movementDirection == "right")
                {
                    movementDirection = "left";
                }
            }
            else if (col.gameObject.name == "TopBoundry")
            {
                tempvel.y = Mathf.Abs(tempvel.y) * -1;
                if (movementDirection == "up")
                {
                    movementDirection = "down";
                }
            }
            else if (col.gameObject.name == "BottomBoundry")
            {
                tempvel.y = Mathf.Abs(tempvel.y);
                if (movementDirection == "down")
                {
                    movementDirection = "up";
                }
            }

            rb.velocity = tempvel;
        }
    }
}
