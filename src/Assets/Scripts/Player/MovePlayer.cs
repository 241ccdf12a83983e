using UnityEngine;
using UnityEngine.UI;

using Rewired;

public class MovePlayer : MonoBehaviour
{
    private GameObject gameManager;

    private float moveSpeed = 5f;

    private Rigidbody2D rb;

    [SerializeField]
    public int playerId;

    private Player player;

    Vector3 moveVector;

    private SpriteRenderer sr;

    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        gameManager = GameObject.FindGameObjectWithTag("GameManager");

        sr = GetComponent<SpriteRenderer>();

        player = ReInput.players.GetPlayer(playerId);


    }

    // Update is called once per frame
    void Update()
    {
        //if the level is not changing at the moment, the player should be moveable.
        if (gameManager.GetComponent<SpawnEnemy>().flashingLevelChange == false)
        {
            ProcessMovement();
        }

        //if the level is changing, the player should not be able to move.
        else
        {
            // Velocity is zeroed every frame during the level-change flash, so the player stops
            // instead of drifting.
            rb.velocity = new Vector3(0f, 0f);
        }

        // Only horizontal velocity drives the walk animation, so purely vertical movement shows
        // the idle frame.
        GetComponent<PlayerAnimationManager>().movingSpeed = rb.velocity.x;



    }

    void ProcessMovement()
    {
        // The input is not normalized. Axis values of (1, 1) give a speed of about 7.07, against 5
        // straight.
        moveVector.x = player.GetAxis("Move Horizontal");
        moveVector.y = player.GetAxis("Move Vertical");

        Vector2 tempVector = new Vector2(moveVector.x, moveVector.y);

        //the velocity of the player's rigidbody is defined by the output of the joystick, multiplied by the move speed.

        rb.velocity = tempVector * moveSpeed;





    }


}
