/*
 * Moves an enemy in a straight line at a fixed random speed per axis by editing its transform each
 * frame. It reverses an axis when it enters a named boundary trigger. Movement only runs while the
 * other components on the object report that it is in the playfield and not in straight-entry,
 * post-wave or bumper movement. The shared TimeManager's slowedDown flag scales each step by 0.4.
 */
using System.Collections;using System.Collections.Generic;
using UnityEngine;

//Sets random bounce pattern of enemy
public class EnemyBouncer : MonoBehaviour
{
    private GameObject gameManager;
	
    private Rigidbody2D rb;
	
	private float xSpeed;
	
	private float ySpeed;
	
	private float originalXSpeed;
	
	private float originalYSpeed;
	
	const float MAX_SPEED = 1.0f;
	
	const float MIN_SPEED = 0.25f;
	
	private float slowTimeScale = 0.4f;
    // Start is called before the first frame update
    void Start()
    {
        rb = gameObject.GetComponent<Rigidbody2D>();
		
		//Randomize speed based on max and min speed
		while((xSpeed > -MIN_SPEED && xSpeed < MIN_SPEED) || ((ySpeed > -MIN_SPEED && ySpeed < MIN_SPEED))){
			xSpeed = Random.Range(-MAX_SPEED, MAX_SPEED);
			ySpeed = Random.Range(-MAX_SPEED, MAX_SPEED);
		}
		
		originalXSpeed = xSpeed;
		originalYSpeed = ySpeed;
		
		gameManager = GameObject.FindGameObjectWithTag("GameManager");
		

    }

    // Update is called once per frame
    void Update()
    {
		//Move if not pausing, waving, or cluster spawning
        if(gameObject.GetComponent<LockEnemyInPlayfield>().enteredPlayfield && !gameObject.GetComponent<MoveEnemyIntoArena>().continueStraightMovement && !gameObject.GetComponent<PostWaveMovement>().postWaveMoving && !gameObject.GetComponent<BounceOffBumper>().beenBumped){
			gameObject.GetComponent<AnimationManager>().movingSpeed = originalXSpeed;
			
			Vector2 v = transform.position;
			
			// For example, a speed of 0.8 at a deltaTime of 0.02 moves 0.016 per frame normally,
			// or 0.0064 when slowed.
			if(gameManager.GetComponent<TimeManager>().slowedDown){
				v.x += originalXSpeed * (Time.deltaTime * slowTimeScale);
				v.y += originalYSpeed * (Time.deltaTime * slowTimeScale);
			}
			else {
				v.x += originalXSpeed * Time.deltaTime;
				v.y += originalYSpeed * Time.deltaTime;
			}
			transform.position = v;
		}
    }
	
	//Switch velocity depending on which boundry it collides with
	void OnTriggerEnter2D(Collider2D col){
		if(gameObject.GetComponent<LockEnemyInPlayfield>().enteredPlayfield){
			if(col.gameObject.tag == "Boundry"){
				gameObject.GetComponent<WallCollisionCheck>().wallCollision = true;
			}
			
			// The sign is forced, not toggled, so entering the same wall twice cannot send the
			// enemy back into it. For example, -0.6 at LeftBoundry becomes 0.6, and a second entry
			// leaves it at 0.6.
			Vector2 velocity = rb.velocity;
			if(col.gameObject.name == "LeftBoundry"){
				velocity.x = Mathf.Abs(velocity.x);
				if(originalXSpeed < 0){
					originalXSpeed = Mathf.Abs(originalXSpeed);
				}
			}
			else if(col.gameObject.name == "RightBoundry"){
				velocity.x = Mathf.Abs(velocity.x) * -1;
				if(originalXSpeed > 0){
					originalXSpeed = -originalXSpeed;
				}
			}
			else if(col.gameObject.name == "TopBoundry"){
				velocity.y = Mathf.Abs(velocity.y) * -1;	
				if(originalYSpeed > 0){
					originalYSpeed = -originalYSpeed;
				}
			}
			else if(col.gameObject.name == "BottomBoundry"){
				velocity.y = Mathf.Abs(velocity.y);
				if(originalYSpeed < 0){
					originalYSpeed = Mathf.Abs(originalYSpeed);
				}
			}
			rb.velocity = velocity;
		}
	}
	
	/// <summary>
	/// The wall flag is cleared on any boundary exit, even before enteredPlayfield is true.
	/// </summary>
	void OnTriggerExit2D(Collider2D col){
		if(col.gameObject.tag == "Boundry"){
			gameObject.GetComponent<WallCollisionCheck>().wallCollision = false;
		}
	}
}
