using UnityEngine;

public class BounceOffBumper : MonoBehaviour {

    private GameObject gameManager;
    private float xDirection;
    private float yDirection;
    public float speed = MAX_SPEED;
    /// <summary>
    /// speed drops by 1 per second, so a bump started at 1.8 lasts 1.8 s.
    /// </summary>
    private const float MAX_SPEED = 1.8f;
    public bool beenBumped;
    private GameObject audioManager;

    // Screen Time stuff
    private float slowTimeScale = 0.4f;

    // Use this for initialization
    void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager");
        audioManager = GameObject.FindGameObjectWithTag("AudioManager");
    }

    // Update is called once per frame
    void Update () {
        // Move along both axes
        Vector2 newPosition;
        newPosition = transform.position;

        // Change position based on xDirection and yDirection
        if (gameManager.GetComponent<TimeManager>().slowedDown && speed != 0)
        {
            // While slowed down, the step uses slowTimeScale in place of speed, so friction does
            // not reduce the distance moved. Speed only decides whether the bumper moves at all.
            newPosition.x += (xDirection * (Time.deltaTime * slowTimeScale));
            newPosition.y += (yDirection * (Time.deltaTime * slowTimeScale));
        }
        else if(!gameManager.GetComponent<TimeManager>().slowedDown && speed != 0)
        {
            newPosition.x += (xDirection * (Time.deltaTime * speed));
            newPosition.y += (yDirection * (Time.deltaTime * speed));
        }

        // Slow down due to friction
        speed -= Time.deltaTime;
        // A new wave push takes over and ends any bump in progress.
        if(speed <= 0 || gameObject.GetComponent<PostWaveMovement>().postWaveMoving){
            speed = 0f;
            beenBumped = false;
        }

        // Assigning a Vector2 sets z to 0.
        transform.position = newPosition;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // If this mine collides with another mine in the middle of bouncing, fix the new position
        // by changing both paths making them too moving away from eachother
        if (col.gameObject.tag == "Bumper")
        {
            // Play sound
            audioManager.GetComponent<PlayBumperSound>().playSound = true;

            GameObject otherMine = col.gameObject; 

            // Disable movement due to wave
            gameObject.GetComponent<PostWaveMovement>().postWaveMoving = false;
            gameObject.GetComponent<PostWaveMovement>().xSpeed = 0;
            gameObject.GetComponent<PostWaveMovement>().ySpeed = 0;

            // Determine a new xDirection based on current mine pos and other mine pos
            Vector2 newDirection = (transform.position - otherMine.transform.position).normalized;
            xDirection = newDirection.x;
            yDirection = newDirection.y;

            beenBumped = true;
            speed = MAX_SPEED;
        }

        // Boundries
        if (col.gameObject.tag == "Boundry")
        {
            // The flag is only raised here, never cleared.
            GetComponent<WallCollisionCheck>().wallCollision = true;
        }

        // Boundry Checks
        if ((col.gameObject).name == ("LeftBoundry"))
        {
            // The sign is forced away from each wall rather than negated, so repeated triggers
            // cannot turn the bumper back into the wall.
            xDirection = Mathf.Abs(xDirection);
        }
        else if ((col.gameObject).name == ("RightBoundry"))
        {
            xDirection = Mathf.Abs(xDirection) * -1;
        }
        else if ((col.gameObject).name == ("TopBoundry"))
        {
            yDirection = (Mathf.Abs(yDirection) * -1);
        }
        else if ((col.gameObject).name == ("BottomBoundry"))
        {
            yDirection = Mathf.Abs(yDirection);
        }
    }

    // Make bumper not immediately go into the other mine
    void OnTriggerStay2D(Collider2D col){
        // The push-off is re-applied every physics step while overlapping, which renews full speed
        // until the two separate.
        if (col.gameObject.tag == "Bumper")
        {
            GameObject otherMine = col.gameObject;

            // Disable movement due to wave
            gameObject.GetComponent<PostWaveMovement>().postWaveMoving = false;
            gameObject.GetComponent<PostWaveMovement>().xSpeed = 0;
            gameObject.GetComponent<PostWaveMovement>().ySpeed = 0;

            // Determine a new xDirection based on current mine pos and other mine pos
            Vector2 newDirection = (transform.position - otherMine.transform.position).normalized;
            xDirection = newDirection.x;
            yDirection = newDirection.y;

            beenBumped = true;
            speed = MAX_SPEED;
        }
    }
}
