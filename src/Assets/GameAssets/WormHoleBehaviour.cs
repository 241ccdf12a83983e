/*
 * Teleports enemies between wormholes and can move a wormhole back and forth along one axis. Each
 * frame, Update refreshes the list of all objects tagged Wormhole and, when movingWarp is set,
 * MoveWarp steps the position. While the GameManager's TimeManager reports slowedDown, that step
 * uses a 0.4 factor on frame time. An entering enemy is moved to a random other wormhole, debris
 * bursts at both ends, and the audio manager's wormhole sound flag is set. The enemy's
 * lastWarpPoint keeps the arrival wormhole from sending it back until it leaves.
 */
using UnityEngine;

public class WormHoleBehaviour : MonoBehaviour
{
    public GameObject debris;
    GameObject audioManager;
    GameObject gameManager;
    int currentLevel;
    GameObject[] warpPoints;
    int nextWarp;
    const float MAX_MOVE_SPEED = 1f;
    public bool movingWarp;
    public bool movingLeft;
    public bool movingRight;
    public bool movingUp;
    public bool movingDown;
    float moveSpeed = MAX_MOVE_SPEED;
    /// <summary>
    /// Turn-around positions on each axis in world units; the object travels somewhat past them
    /// before reversing.
    /// </summary>
    public float leftTarget = -5f;
    public float rightTarget = 5f;
    public float downTarget = -5f;
    public float upTarget = 5f;
    int warpedToPOS;
    float slowTimeScale = 0.4f;

    void Start()
    {
        audioManager = GameObject.FindGameObjectWithTag("AudioManager");
        gameManager = GameObject.FindGameObjectWithTag("GameManager");

        // The sign of the starting speed follows the initial flags: left or down start at -1,
        // right or up at +1, and one moveSpeed value serves whichever flag is active.
        if (movingLeft || movingDown)
        {
            moveSpeed = -MAX_MOVE_SPEED;
        }
        else if (movingRight || movingUp)
        {
            moveSpeed = MAX_MOVE_SPEED;
        }
    }

    void Update()
    {
        // Refreshed every frame so the destination list includes wormholes added or removed since
        // the last frame.
        warpPoints = GameObject.FindGameObjectsWithTag("Wormhole");    

        if (movingWarp)
        {
            MoveWarp();
        }
    }

    /// <summary>
    /// Each direction flag moves through three stages: it cruises at full speed until its target is
    /// passed, then accelerates the opposite way at 1 unit/s² up to the speed limit, then flips the
    /// flags. For movingLeft, speed goes from -1 to +1 in 2 seconds of frame time (5 seconds when
    /// slowed, 2 / 0.4), and the object overshoots leftTarget by about 0.5 units. That overshoot
    /// stays the same when slowed, because speed change and step shrink by the same factor.
    /// </summary>
    void MoveWarp()
    {
        Vector2 pos = transform.position;

        if (gameManager.GetComponent<TimeManager>().slowedDown)
        {
            if (movingLeft && transform.position.x >= leftTarget && moveSpeed < 0)
            {
                pos.x += moveSpeed * (Time.deltaTime * slowTimeScale);
            }
            else if (movingLeft && moveSpeed < MAX_MOVE_SPEED)
            {
                moveSpeed += 1 * (Time.deltaTime * slowTimeScale);
                pos.x += moveSpeed * (Time.deltaTime * slowTimeScale);
            }
            else if (movingLeft && moveSpeed >= MAX_MOVE_SPEED)
            {
                // Because the movingRight block below is a separate if, flipping the flag here
                // lets it move the object right within this same call.
                moveSpeed = MAX_MOVE_SPEED;
                movingLeft = false;
                movingRight = true;
            }
            if (movingRight && transform.position.x <= rightTarget && moveSpeed > 0)
            {
                pos.x += moveSpeed * (Time.deltaTime * slowTimeScale);
            }
            else if (movingRight && moveSpeed > -MAX_MOVE_SPEED)
            {
                moveSpeed -= 1 * (Time.deltaTime * slowTimeScale);
                pos.x += moveSpeed * (Time.deltaTime * slowTimeScale);
            }
            else if (movingRight && moveSpeed <= -MAX_MOVE_SPEED)
            {
                moveSpeed = -MAX_MOVE_SPEED;
                movingRight = false;
                movingLeft = true;
            }
            if (movingDown && transform.position.y >= downTarget && moveSpeed < 0)
            {
                pos.y += moveSpeed * (Time.deltaTime * slowTimeScale);
            }
            else if (movingDown && moveSpeed < MAX_MOVE_SPEED)
            {
                moveSpeed += 1 * (Time.deltaTime * slowTimeScale);
                pos.y += moveSpeed * (Time.deltaTime * slowTimeScale);
            }
            else if (movingDown && moveSpeed >= MAX_MOVE_SPEED)
            {
                moveSpeed = MAX_MOVE_SPEED;
                movingDown = false;
                movingUp = true;
            }
            if (movingUp && transform.position.y <= upTarget && moveSpeed > 0)
            {
                pos.y += moveSpeed * (Time.deltaTime * slowTimeScale);
            }
            else if (movingUp && moveSpeed > -MAX_MOVE_SPEED)
            {
                moveSpeed -= 1 * (Time.deltaTime * slowTimeScale);
                pos.y += moveSpeed * (Time.deltaTime * slowTimeScale);
            }
            else if (movingUp && moveSpeed <= -MAX_MOVE_SPEED)
            {
                moveSpeed = -MAX_MOVE_SPEED;
                movingDown = true;
                movingUp = false;
            }
        }
        else
        {
            if (movingLeft && transform.position.x >= leftTarget && moveSpeed < 0)
            {
                pos.x += moveSpeed * Time.deltaTime;
            }
            else if (movingLeft && moveSpeed < MAX_MOVE_SPEED)
            {
                moveSpeed += 1 * Time.deltaTime;
                pos.x += moveSpeed * Time.deltaTime;
            }
            else if (movingLeft && moveSpeed >= MAX_MOVE_SPEED)
            {
                moveSpeed = MAX_MOVE_SPEED;
                movingLeft = false;
                movingRight = true;
            }
            if (movingRight && transform.position.x <= rightTarget && moveSpeed > 0)
            {
                pos.x += moveSpeed * Time.deltaTime;
            }
            else if (movingRight && moveSpeed > -MAX_MOVE_SPEED)
            {
                moveSpeed -= 1 * Time.deltaTime;
                pos.x += moveSpeed * Time.deltaTime;
            }
            else if (movingRight && moveSpeed <= -MAX_MOVE_SPEED)
            {
                moveSpeed = -MAX_MOVE_SPEED;
                movingRight = false;
                movingLeft = true;
            }
            if (movingDown && transform.position.y >= downTarget && moveSpeed < 0)
            {
                pos.y += moveSpeed * Time.deltaTime;
            }
            else if (movingDown && moveSpeed < MAX_MOVE_SPEED)
            {
                moveSpeed += 1 * Time.deltaTime;
                pos.y += moveSpeed * Time.deltaTime;
            }
            else if (movingDown && moveSpeed >= MAX_MOVE_SPEED)
            {
                moveSpeed = MAX_MOVE_SPEED;
                movingDown = false;
                movingUp = true;
            }
            if (movingUp && transform.position.y <= upTarget && moveSpeed > 0)
            {
                pos.y += moveSpeed * Time.deltaTime;
            }
            else if (movingUp && moveSpeed > -MAX_MOVE_SPEED)
            {
                moveSpeed -= 1 * Time.deltaTime;
                pos.y += moveSpeed * Time.deltaTime;
            }
            else if (movingUp && moveSpeed <= -MAX_MOVE_SPEED)
            {
                moveSpeed = -MAX_MOVE_SPEED;
                movingDown = true;
                movingUp = false;
            }
        }

        // All steps write to the copy in pos, so the target checks above read the unchanged
        // transform.position and the new position is applied once here.
        transform.position = pos;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Only enemies qualify, excluding objects named WarpSpawn(Clone) and any enemy whose
        // lastWarpPoint is this wormhole; that last check keeps an enemy just delivered here from
        // being sent straight back.
        if (collision.gameObject.tag == "Enemy" && collision.gameObject.name != "WarpSpawn(Clone)" && this.gameObject != collision.gameObject.GetComponent<ManageEnemyWarp>().lastWarpPoint)
        {
            ShootParticles(transform.position);

            Vector2 warpPosition = collision.gameObject.transform.position;

            // Redraws until it lands on a wormhole other than this one, so at least two tagged
            // wormholes must exist when an enemy enters; integer Random.Range excludes the upper
            // bound, which keeps the index valid.
            do
            {
                nextWarp = Random.Range(0, warpPoints.Length);
            }
            while (warpPoints[nextWarp] == this.gameObject);

            warpPosition = warpPoints[nextWarp].transform.position;
            // Set before the enemy is moved, so that when it appears inside the destination's
            // trigger, that wormhole's enter check rejects it.
            collision.gameObject.GetComponent<ManageEnemyWarp>().lastWarpPoint = warpPoints[nextWarp];
            collision.gameObject.transform.position = warpPosition;

            audioManager.GetComponent<PlayWormholeSound>().playSound = true;

            ShootParticles(warpPosition);
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        // Clears lastWarpPoint only when the enemy leaves the wormhole it arrived at, so that
        // wormhole can send it away again on a later entry.
        if (collision.gameObject.tag == "Enemy" && collision.gameObject.name != "WarpSpawn(Clone)" && this.gameObject == collision.gameObject.GetComponent<ManageEnemyWarp>().lastWarpPoint)
        {
            collision.gameObject.GetComponent<ManageEnemyWarp>().lastWarpPoint = null;
        }
    }

    /// <summary>
    /// Spawns eight debris copies at position, each pushed once: four along the axes with force
    /// 0.01, and four along the diagonals with components of 0.0125, a magnitude of about 0.0177.
    /// </summary>
    void ShootParticles(Vector2 position)
    {
        for (int i = 0; i < 8; i++)
        {
            GameObject debrisClone = Instantiate(debris, position, Quaternion.identity);
            if (i == 0)
            {
                debrisClone.GetComponent<Rigidbody2D>().AddForce(new Vector2(0.01f, 0f));
            }
            else if (i == 1)
            {
                debrisClone.GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, 0.01f));
            }
            else if (i == 2)
            {
                debrisClone.GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, -0.01f));
            }
            else if (i == 3)
            {
                debrisClone.GetComponent<Rigidbody2D>().AddForce(new Vector2(-0.01f, 0f));
            }
            else if (i == 4)
            {
                debrisClone.GetComponent<Rigidbody2D>().AddForce(new Vector2(-0.0125f, 0.0125f));
            }
            else if (i == 5)
            {
                debrisClone.GetComponent<Rigidbody2D>().AddForce(new Vector2(0.0125f, -0.0125f));
            }
            else if (i == 6)
            {
                debrisClone.GetComponent<Rigidbody2D>().AddForce(new Vector2(0.0125f, 0.0125f));
            }
            else if (i == 7)
            {
                debrisClone.GetComponent<Rigidbody2D>().AddForce(new Vector2(-0.0125f, -0.0125f));
            }                
        }
    }

    void selfExplode()
    {
        ShootParticles(transform.position);

        Destroy(gameObject);
    }
}
