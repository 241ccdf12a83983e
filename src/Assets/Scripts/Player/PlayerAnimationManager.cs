using UnityEngine;

/// <summary>
/// Chooses the player sprite each frame. The walk cycle is set first, then the moo, fart and
/// no-fart frames overwrite it in that order, so the later one wins.
/// </summary>
public class PlayerAnimationManager : MonoBehaviour
{

    SpriteRenderer sr;

    public Sprite idleFrame;
    public Sprite walkFrame1;
    public Sprite walkFrame2;

    public Sprite mooFrame;

    public Sprite fartFrame;

    public Sprite noFartFrame;

    public float movingSpeed;
    private float oldMovingSpeed;

    private float frameChangeTimer = 0.25f;

    private float MAX_FRAME_TIMER = 0.25f;

    public bool mooing;

    private GameObject player;

    private float mooingFrameTimer = 0.125f;

    private float MAX_MOO_TIMER = 0.125f;

    public bool farting;

    private float fartingFrameTimer = 0.25f;

    private float MAX_FART_TIMER = 0.25f;

    public bool noFart;

    private float noFartFrameTimer = 0.15f;

    private float MAX_NO_FART_TIMER = 0.15f;

    GameObject gameManager;

    // Use this for initialization
    void Start()
    {
        sr = GetComponent<SpriteRenderer>();

        gameManager = GameObject.FindGameObjectWithTag("GameManager");

        player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        // While paused every timer and the current sprite are frozen.
        if (gameManager.GetComponent<PauseGame>().paused == false)
        {

            // The timer keeps counting while idle and is refilled once it expires.
            frameChangeTimer -= Time.deltaTime;
            //if the player is not moving, the sprite should be idle.
            if (movingSpeed == 0f)
            {
                sr.sprite = idleFrame;
            }

            //if the change timer reaches 0, then the frame should change.
            if (frameChangeTimer <= 0f)
            {
                //if the player is not moving, set the change timer to its default.
                if (movingSpeed == 0f)
                {
                    frameChangeTimer = MAX_FRAME_TIMER;
                }

                //if the player is moving, 
                else
                {
                    //if the moving speed is between -1 and 1, set it to 1 or -1, based on whether positive or neg
                    if (Mathf.Abs(movingSpeed) < 1f)
                    {
                        // Speeds under 1 are raised to ±1 so a frame never lasts longer than 0.25
                        // s; at speed 5 a frame lasts 0.05 s. This writes back into movingSpeed
                        // until MovePlayer sets it again.
                        if (movingSpeed > 0f)
                        {
                            movingSpeed = 1f;
                        }

                        else if (movingSpeed < 0f)
                        {
                            movingSpeed = -1f;
                        }

                    }
                    //the faster the player moves, the sooner the next frame appears.
                    frameChangeTimer = MAX_FRAME_TIMER / Mathf.Abs(movingSpeed);

                }

                //two animation frames happen here.
                //when on frame is active (the non idle) the other is called, and flips every time the counter gets updated.

                if ((sr.sprite == walkFrame1 || sr.sprite == idleFrame) && movingSpeed != 0)
                {
                    // The walk frames alternate on each tick, and from idle the cycle starts on
                    // walkFrame2.
                    sr.sprite = walkFrame2;
                }
                else if ((sr.sprite == walkFrame2 || sr.sprite == idleFrame) && movingSpeed != 0)
                {
                    sr.sprite = walkFrame1;
                }
            }

            // At zero speed flipX is left unchanged, so the player keeps facing its last
            // direction.
            if (movingSpeed < 0f)
            {
                sr.flipX = true;
            }

            else if (movingSpeed > 0f)
            {
                sr.flipX = false;
            }


            //if a moo has occurred, and the timer for the mooing frame is still active
            if (mooing == true && mooingFrameTimer > 0f)
            {
                // Each action frame is held for its timer: moo 0.125 s, fart 0.25 s, no-fart 0.15
                // s. Then the timer is refilled, the flag cleared and the sprite set to idle.
                // Setting the flag again mid-frame does not restart it.
                mooingFrameTimer -= Time.deltaTime;
                sr.sprite = mooFrame;
            }

            //if a moo has occurred and the mooing frame timer has run its duration
            else if (mooing == true && mooingFrameTimer <= 0f)
            {
                mooingFrameTimer = MAX_MOO_TIMER;

                //turn off mooing
                mooing = false;

                sr.sprite = idleFrame;
            }

            //if a fart has occurred, and the timer for the farting frame is still active
            if (farting == true && fartingFrameTimer > 0f)
            {
                fartingFrameTimer -= Time.deltaTime;
                sr.sprite = fartFrame;
            }

            //if a fart has occurred and the farting frame timer has run its duration
            else if (farting == true && fartingFrameTimer <= 0f)
            {
                fartingFrameTimer = MAX_FART_TIMER;

                farting = false;

                sr.sprite = idleFrame;
            }

            //if a failed fart has occurred, and the timer for the no-fart frame is still active
            if (noFart == true && noFartFrameTimer > 0f)
            {
                noFartFrameTimer -= Time.deltaTime;
                sr.sprite = noFartFrame;
            }

            //if a failed fart has occurred and the no-fart frame timer has run its duration
            else if (noFart == true && noFartFrameTimer <= 0f)
            {
                noFartFrameTimer = MAX_NO_FART_TIMER;
                noFart = false;
                sr.sprite = idleFrame;
            }
        }
    }
}
