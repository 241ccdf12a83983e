using UnityEngine;

/// <summary>
/// Carries an offscreen-spawned enemy straight in. After it enters the playfield, it keeps going
/// straight for straightMovementTimer more seconds.
/// </summary>
public class MoveEnemyIntoArena : MonoBehaviour {
    private GameObject gameManager;
    private Rigidbody2D rb;
    private const float SPEED = 1.5f;
    /*The movement direction that an enemy that spawns in offscreen should continue on (if any) until it gets on screen.
     * Valid inputs are "right", "left", "up", "down". string.empty is also valid all offscreen even if they don't have 
     * this script, to serve as null checks
     */
    public string movementDirection;
    /// <summary>
    /// Only cleared here, once the enemy is inside. GenericEnemyStartFunctions reads it at Start to
    /// decide whether to play the appear sound.
    /// </summary>
    public bool movingToPlayfield;
    //indicates whether the enemy should continue straight after entering the arena or not
    public bool continueStraightMovement = true;
    //the amount of time after being in the arena that the enemy should continue straight before moving normally again
    private float straightMovementTimer = .5f;

    //the speed of the enemy during slow motion
    private float slowTimeScale = 0.4f;
    // Use this for initialization
    void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager");

	}
	
	// Update is called once per frame
	void Update () {
        //if the enemy should continue on its straight initial movement...
        if (continueStraightMovement)
        {
            //alter its position in the specified direction
            Vector2 temp = transform.position;
            if (gameManager.GetComponent<TimeManager>().slowedDown)
            {
                // Only one direction string can match. Any other value, including empty, leaves
                // the position unchanged.
                if (movementDirection == "right")
                {
                    // 1.5 units per second normally, 0.6 in slow time.
                    temp.x += SPEED *(Time.deltaTime * slowTimeScale);
                }
                if (movementDirection == "left")
                {
                    temp.x -= SPEED * (Time.deltaTime * slowTimeScale);
                }
                if (movementDirection == "down")
                {
                    temp.y -= SPEED * (Time.deltaTime * slowTimeScale);
                }
                if (movementDirection == "up")
                {
                    temp.y += SPEED * (Time.deltaTime * slowTimeScale);
                }
            }
            else
            {
                if (movementDirection == "right")
                {
                    temp.x += SPEED * Time.deltaTime;
                }
                if (movementDirection == "left")
                {
                    temp.x -= SPEED * Time.deltaTime;
                }
                if (movementDirection == "down")
                {
                    temp.y -= SPEED * Time.deltaTime;
                }
                if (movementDirection == "up")
                {
                    temp.y += SPEED * Time.deltaTime;
                }
            }
            // Assigning a Vector2 to transform.position sets z to 0.
            transform.position = temp;
        }

        //check if the enemy is locked in the playfield
        if (GetComponent<LockEnemyInPlayfield>().enteredPlayfield)
        {
            // Requires LockEnemyInPlayfield on the same object.
            movingToPlayfield = false;

            //update the timer for initial easy movement
            if (straightMovementTimer >= 0)
            {
                if (gameManager.GetComponent<TimeManager>().slowedDown)
                {
                    straightMovementTimer -= Time.deltaTime * slowTimeScale;
                }
                else
                {
                    straightMovementTimer -= Time.deltaTime;
                }

                //if this is a rover and the patrol direction has not been assigned, assign the patrol direction
                if (gameObject.name == "EnemyRover(Clone)" && gameObject.GetComponent<EnemyPatroller>().movementDirection == string.Empty) 
                {
                    gameObject.GetComponent<EnemyPatroller>().movementDirection = movementDirection;
                }
            }
            else
            {
                //if the initial movement is done, stop it
                continueStraightMovement = false;
            }
        }

    }
}
