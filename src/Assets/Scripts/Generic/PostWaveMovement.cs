using UnityEngine;

/// <summary>
/// After a wave hit, moves the enemy by xSpeed and ySpeed with decay toward zero. It bounces off
/// named boundaries, and fades out and back in when warping through a wall.
/// </summary>
public class PostWaveMovement : MonoBehaviour {

    private GameObject gameManager;

    //these next 4 determine how the enemy should move after a wave dislodges it from the arena
    public bool postWaveMoving;
    public bool warping; //this means the enemy is warping back into the playfield
    public float xSpeed;
    public float ySpeed;

    private float slowTimeScale = 0.4f;
    //the minimum amount of speed the enemy is allowed to have before it stops
    private float minSpeed = 0.5f;
    /// <summary>
    /// Caps the speed on the bounced axis, in either direction, at each wall hit.
    /// </summary>
    private const float MAX_BOUNCE_SPEED = 2f;
    /// <summary>
    /// Rate of speed loss, in units per second per second.
    /// </summary>
    public const float SPEED_DECREASE = 1.5f;
    //if the enemy is moving diagonally, the xSpeed number should be lowered by 1/(2^.5)
    private const float DIAG_OFFSET = 0.7071f;
    private float diagSpeed;
    private bool diagMovement;
    public bool hasWarped;

    private Color tempColor;
    private const float ALPHA_DECREMENT = 8;

    public float postWarpX;
    public float postWarpY;

    //stores how many times the enemy has warped back to the playfield
    public int warpCounter;
    // Use this for initialization
    void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager");
        //sets the speed decrease of the enemy moving diagonally after it hits a wave
        diagSpeed = DIAG_OFFSET * SPEED_DECREASE;
	}
	
	// Update is called once per frame
	void Update () {
        //updates variables concerning its alpha so the enemy can fade if it's warping back into the playfield
        tempColor = gameObject.GetComponent<SpriteRenderer>().color;


        //stops the enemy from being able to shoot if it's been disrupted at all by the wave
        if (GetComponent<AnimationManager>() != null)
        {
            // stunned follows postWaveMoving every frame, so shooting resumes as soon as both
            // speeds reach 0. AnimationManager is optional.
            if (postWaveMoving)
            {
                GetComponent<AnimationManager>().stunned = true;
            }
            else
            {
                GetComponent<AnimationManager>().stunned = false;
            }
        }

        //the enemy will move according to its directional variables set in OnTriggerEnter2D
        if (!warping)
        {
            Vector2 temp = transform.position;

            //check to see if the enemy has hit a wall diagonally. This affects its speed
            if (xSpeed != 0 && ySpeed != 0)
            {
                // Judged from the speeds before this frame's decay. A diagonal stays diagonal
                // until one axis reaches 0.
                diagMovement = true;

            }
            else
            {
                diagMovement = false;
            }

            //update its position with its speed if its above its speed cap from hitting a wave head on
            if (gameManager.GetComponent<TimeManager>().slowedDown)
            {
                // The position moves first and decay comes after, so each frame travels at the
                // previous frame's speed.
                if (xSpeed != 0 || ySpeed != 0)
                {
                    temp.x += xSpeed * (Time.deltaTime * slowTimeScale);
                    temp.y += ySpeed * (Time.deltaTime * slowTimeScale);
                }
            }

            if (!gameManager.GetComponent<TimeManager>().slowedDown)
            {
                if (xSpeed != 0 || ySpeed != 0)
                {
                    temp.x += xSpeed * Time.deltaTime;
                    temp.y += ySpeed * Time.deltaTime;
                }
            }
            

            //if the x speed is above a certain value as a result of the wave, stop it bouncing so fast...
            if (xSpeed > minSpeed)
            {
                // Slow time uses the straight-line rate even on a diagonal.
                if (gameManager.GetComponent<TimeManager>().slowedDown)
                {
                    xSpeed -= SPEED_DECREASE * (Time.deltaTime*slowTimeScale);
                }
                else if (!diagMovement)
                {
                    xSpeed -= SPEED_DECREASE * Time.deltaTime;
                }
                else if (diagMovement)
                {
                    // Starting at 2, a straight run reaches the 0.5 cutoff in 1 s, and a diagonal
                    // one in about 1.4 s.
                    xSpeed -= diagSpeed * Time.deltaTime;
                }
            }
            else if (xSpeed < -minSpeed) //...or if its below a certain value, do the opposite
            {
                if (gameManager.GetComponent<TimeManager>().slowedDown)
                {
                    xSpeed += SPEED_DECREASE * (Time.deltaTime * slowTimeScale);
                }
                else if (!diagMovement)
                {
                    xSpeed += SPEED_DECREASE * Time.deltaTime;
                }
                else if (diagMovement)
                {
                    xSpeed += diagSpeed * Time.deltaTime;
                }
            }
            else
            {
                // Any speed within 0.5 of zero snaps to 0 instead of decaying further, so the
                // enemy stops abruptly.
                xSpeed = 0; //...or if it's very close to 0, lock it at 0
            }

            //if the y speed is above a certain value as a result of the wave, stop it bouncing so fast...
            if (ySpeed > minSpeed)
            {
                if (gameManager.GetComponent<TimeManager>().slowedDown)
                {
                    ySpeed -= SPEED_DECREASE * (Time.deltaTime * slowTimeScale);
                }
                else if (!diagMovement)
                {
                    ySpeed -= SPEED_DECREASE * Time.deltaTime;
                } else if (diagMovement)
                {
                    // On a diagonal, y does not decay on its own. It copies |xSpeed| with its own
                    // sign, keeping the path at 45 degrees. If x snapped to 0 this frame, y
                    // becomes 0 too and both stop together.
                    ySpeed = Mathf.Abs(xSpeed);
                }
            }
            else if (ySpeed < -minSpeed) //...or if its below a certain value, do the opposite
            {
                if (gameManager.GetComponent<TimeManager>().slowedDown)
                {
                    ySpeed += SPEED_DECREASE * (Time.deltaTime * slowTimeScale);
                }
                else if (!diagMovement)
                {
                    ySpeed += SPEED_DECREASE * Time.deltaTime;
                } else if (diagMovement)
                {
                    // Same as the positive case, with y kept negative.
                    ySpeed = -Mathf.Abs(xSpeed);
                }
            }
            else
            {
                ySpeed = 0; //...or if it's very close to 0, lock it at 0
            }

            //check to see if the enemy has stopped moving after the wave, and if so, allow it to move normally again
            if (ySpeed == 0 && xSpeed == 0)
            {
                // Recomputed on every non-warping frame, so any nonzero speed written from outside
                // switches it back on.
                postWaveMoving = false;
            }
            else
            {
                postWaveMoving = true;
            }
            //commit the change in position
            transform.position = temp;
        }
        else
        {
            // Movement and decay pause while warping. Both speeds are kept for afterwards.
            Warping();
        }
    }

    //warp the enemy back to the playfield and out of the wall
    private void Warping()
    {
        //while the enemy is visible, disable its collider and fade it until it's <=0
        if (gameObject.GetComponent<SpriteRenderer>().color.a > 0 && !hasWarped)
        {
            // The collider stays off for the whole fade and is turned back on only once alpha is
            // back at 1.
            GetComponent<Collider2D>().enabled = false;
            if (gameManager.GetComponent<TimeManager>().slowedDown)
            {
                tempColor.a -= ALPHA_DECREMENT * (Time.deltaTime * slowTimeScale);
            } else
            {
                // At 8 per second, fading from 1 takes about 0.125 s, or 0.31 s in slow time.
                tempColor.a -= ALPHA_DECREMENT * Time.deltaTime;
            }
            gameObject.GetComponent<SpriteRenderer>().color = tempColor;
        }
        else if (gameObject.GetComponent<SpriteRenderer>().color.a <= 0)
        {
            // Latches at alpha 0 so the fade-out stops and the fade-in below can run.
            hasWarped = true;
        }

        //once the enemy has hit 0 alpha, move it to its post warp positions
        if (hasWarped)
        {
            if (gameObject.GetComponent<SpriteRenderer>().color.a < 1)
            {
                //update position
                Vector2 temp = transform.position;
                // Set on every fade-in frame, so anything else moving the enemy during the fade-in
                // is undone.
                temp.x = postWarpX;
                temp.y = postWarpY;
                transform.position = temp;
            
                //update color for fading back in
                if (gameManager.GetComponent<TimeManager>().slowedDown)
                {
                    tempColor.a += ALPHA_DECREMENT * (Time.deltaTime * slowTimeScale);
                }
                else
                {
                    tempColor.a += ALPHA_DECREMENT * Time.deltaTime;
                }
                gameObject.GetComponent<SpriteRenderer>().color = tempColor;
                // Skips the finish block this frame. The first frame with alpha at 1 or above
                // completes the warp.
                return;
            }
        }

        //reenable the collider and start moving normally again
        if (hasWarped)
        {
            if (gameObject.GetComponent<SpriteRenderer>().color.a >= 1)
            {
                GetComponent<Collider2D>().enabled = true;
                // Only cleared for now; the next non-warping frame recomputes it from the kept
                // speeds.
                postWaveMoving = false;
                warping = false;
                hasWarped = false;
            }
        }

    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        //only have the enemy bounce around if it's been killed by a wave and it's locked into the playfield
        if (gameObject.GetComponent<LockEnemyInPlayfield>().enteredPlayfield && postWaveMoving && GetComponent<WallCollisionCheck>() != null)
        {
            //if it's hit a wall, ensure it's no longer in its DeathPush() cooldown mode
            if (col.gameObject.tag == "Boundry")
            {
                // Set on entering any Boundry and cleared again in OnTriggerExit2D.
                GetComponent<WallCollisionCheck>().wallCollision = true;
            }
            
            /*For the next 4 if statements: The variables that determine the enemy's speed are based on the position
             before it began its bounce... This means that if the enemy hit the left wall, it '
             would have originally been moving right (although in a post wave death it could be 2 walls at once), 
             so therefore it should bounce back right and xSpeed should be multiplied by -1 so it moves left.*/

            //if it hit the left wall and above a certain speed...
            if (col.gameObject.name == "LeftBoundry")
            {
                //having them bounce back with their original x speed would make them pretty ridiculous, so cap it
                xSpeed = Mathf.Abs(xSpeed);
                // Abs makes x point away from the left wall; its size is capped at 2.
                if (xSpeed > MAX_BOUNCE_SPEED)
                {
                    xSpeed = MAX_BOUNCE_SPEED;
                }
                //indicate that the enemy is now bouncing off a post wave wall so its speed will follow a different pattern
                int rando = Random.Range(1, 9);
                if (rando == 1)
                {
                    // A diagonal bounce uses the same size on both axes, so x = 2 gives y = -2
                    // here or 2 below.
                    ySpeed = -xSpeed;
                }
                else if (rando >1 && rando < 8)
                {
                    //3 in 4 chance that the bouncing after the bounce off a wall is usual horizontal
                    ySpeed = 0;
                }else
                {
                    ySpeed = xSpeed;
                }
            }
            else if (col.gameObject.name == "RightBoundry")  //same exact thing as above for the next 3 cases
            {
                // Forces x negative, away from the right wall, and caps it at -2.
                xSpeed = Mathf.Abs(xSpeed)*-1;
                if (xSpeed < -MAX_BOUNCE_SPEED)
                {
                    xSpeed = -MAX_BOUNCE_SPEED;
                }
                int rando = Random.Range(1, 9);
                if (rando == 1)
                {
                    ySpeed = -xSpeed;
                }
                else if (rando > 1 && rando < 8)
                {
                    ySpeed = 0;
                }
                else
                {
                    ySpeed = xSpeed;
                }
            }
            else if (col.gameObject.name == "TopBoundry")
            {
                // Forces y negative, away from the top wall, and caps it at -2.
                ySpeed = Mathf.Abs(ySpeed)*-1;
                if (ySpeed < -MAX_BOUNCE_SPEED)
                {
                    ySpeed = -MAX_BOUNCE_SPEED;
                }
                int rando = Random.Range(1, 9);
                if (rando == 1)
                {
                    xSpeed = -ySpeed;
                }
                else if (rando > 1 && rando < 8)
                {
                    xSpeed = 0;
                }
                else
                {
                    xSpeed = ySpeed;
                }
            }
            else if (col.gameObject.name == "BottomBoundry")
            {
                // Forces y positive, away from the bottom wall, and caps it at 2.
                ySpeed = Mathf.Abs(ySpeed);
                if (ySpeed > MAX_BOUNCE_SPEED)
                {
                    ySpeed = MAX_BOUNCE_SPEED;
                }
                int rando = Random.Range(1, 9);
                if (rando == 1)
                {
                    xSpeed = -ySpeed;
                }
                else if (rando > 1 && rando < 8)
                {
                    xSpeed = 0;
                }
                else
                {
                    xSpeed = ySpeed;
                }
            }

        }
    }

    //generic onTriggerStay2D function
    private void OnTriggerStay2D(Collider2D col)
    {
    }

    //generic on trigger exit
    private void OnTriggerExit2D(Collider2D col)
    {
        //update the enemy's push cooldown
        if (col.gameObject.tag == "Boundry")
        {
            // Only objects with WallCollisionCheck have the flag cleared.
            if (GetComponent<WallCollisionCheck>() != null)
            {
                GetComponent<WallCollisionCheck>().wallCollision = false;
            }
        }
    }


}
