using UnityEngine;

//Creates an enemy that chases the player
public class EnemySpawn : MonoBehaviour
{
    //The player
    private GameObject player;
    private const float SPEED = 1.5f;
    private float rangeSelector;
    private Vector2 velocity;
    private const float MIN_DISTANCE = 2;
    private const float VEL_CAP = 2;
    private const float MAX_VEL = 1;
    private bool hitByWave;

    private GameObject gameManager;
    private float slowTimeScale = 0.4f;

    public AudioSource chargeAttackSound;
    public AudioSource performAttackSound;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        gameManager = GameObject.FindGameObjectWithTag("GameManager");
    }

    // Update is called once per frame
    void Update()
    {
        // Chasing is skipped while this object is flagged as in post-wave movement or as bumped.
        if ((!GetComponent<PostWaveMovement>().postWaveMoving) && (!GetComponent<BounceOffBumper>().beenBumped))
        {
            ChasePlayer();
        }
    }

    /**
     * Moves toward the player's current position
     */
    private void ChasePlayer()
    {
        //If there is no player
        if (player == null)
        {
            //Search for the player
            player = GameObject.FindGameObjectWithTag("Player");
        }
        //If there is a player
        if (player != null)
        {
            //Move toward player
            if (gameManager.GetComponent<TimeManager>().slowedDown)
            {
                // Slow time scales the step by 0.4. At 60 fps a frame moves 1.5 × 0.0167 × 0.4 ≈
                // 0.01 units instead of 0.025. MoveTowards never passes the player's position.
                transform.position = Vector2.MoveTowards(transform.position, player.transform.position, SPEED * (Time.deltaTime * slowTimeScale));
            }
            else
            {
                transform.position = Vector2.MoveTowards(transform.position, player.transform.position, SPEED * Time.deltaTime);
            }
            

            //Flips sprite based on where the player is situated in relation to it
            if (player.transform.position.x < transform.position.x)
            {
                // The sign follows which side the player is on. The size stays SPEED, even while
                // slowed.
                GetComponent<AnimationManager>().movingSpeed = -SPEED;
            }
            else if (player.transform.position.x >= transform.position.x)
            {
                GetComponent<AnimationManager>().movingSpeed = SPEED;
            }
        }
    }
}
