/*
 * Moves an enemy in a straight line at 1.5 units per second along the direction named in
 * movementDirection, which it never sets or changes itself. Update sets the AnimationManager speed
 * from that direction and moves the transform only after the enemy has entered the playfield and
 * while neither arena-entry nor post-wave movement is active. The step runs at 0.4 speed while
 * TimeManager reports slowedDown.
 */
using UnityEngine;

public class EnemyRoamer : MonoBehaviour
{
    private GameObject gameManager;
    private const float SPEED_INCREMENT = 1.5f;
    private const float SLOWDOWN_SPEED_INCREMENT = 1.25f;
    private const float PUSHED_INCREMENT = .25f;
    public string movementDirection;
    private float slowTimeScale = 0.4f;

    // Start is called before the first frame update
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager");
    }

    // Update is called once per frame
    void Update()
    {
        // Right and up give a positive animation speed, left and down a negative one; an empty or
        // unknown direction leaves movingSpeed as it was and moves nothing.
        if (movementDirection == "right" || movementDirection == "up")
        {
            GetComponent<AnimationManager>().movingSpeed = SPEED_INCREMENT;
        }
        else if (movementDirection == "left" || movementDirection == "down")
        {
            GetComponent<AnimationManager>().movingSpeed = -SPEED_INCREMENT;
        }

        if (gameObject.GetComponent<LockEnemyInPlayfield>().enteredPlayfield && !gameObject.GetComponent<MoveEnemyIntoArena>().continueStraightMovement && !gameObject.GetComponent<PostWaveMovement>().postWaveMoving)
        {
            Vector2 temppos = transform.position;
            // Each step is 1.5 times the frame time, scaled by 0.4 when slowed: 0.025 units at 60
            // frames per second, or 0.01 when slowed.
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
}
