using System.Collections;using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

//Bounces, charges, and pauses
public class EnemyCharger : MonoBehaviour
{
	//Player object
	private GameObject player;
	
	private Vector3 lastPlayerPos;
	
	//Charge speed
	const float SPEED = 0.5f;
	
	public bool isCharging;
	
	//Timer for charge-pause time intervals
	private float chargeTimer = 5.0f;
	
	public float MIN_CHARGE_TIME = 4.0f;
	
	public float MAX_CHARGE_TIME = 8.0f;
	
	private static float MAX_PAUSE_TIME = 1.0f;
	
	//Timer to pause movement for pause-movement intervals
	private float pauseTimer = MAX_PAUSE_TIME;
	
	private bool isPausing;
	
	//Last recorded position of player; used as target for charge movement
	private Vector3 targetPosition = Vector3.zero;

	const float CHARGE_SPEED = 5.0f;
	
	//Is enemy within wall boundries
	public bool inLeftWall;
	
	public bool inRightWall;
	
	public bool inTopWall;
	
	public bool inBottomWall;
	
	//Max speed that enemy will move
	const float MAX_VEL = 1.0f;
	
	GameObject gameManager;

	private float randomXSpeed;
	
	private float randomYSpeed;
	
	private float oldXSpeed;
	
	private float oldYSpeed;
	
	const float MAX_CHANGE_TIME = 6.0f;
	
	const float MIN_CHANGE_TIME = 4.0f;
	
	private float changeTime;
	
	private float slowTimeScale = 0.4f;
	
	GameObject audioManager;
	
	private Rigidbody2D rb;
	
	const float MAX_SPEED = 1.0f;
	
	const float MIN_SPEED = 0.25f;
	
	private float xSpeed;
	
	private float ySpeed;
	
	private float originalXSpeed;
	
	private float originalYSpeed;
    // Start is called before the first frame update
    void Start()
    {
        audioManager = GameObject.FindGameObjectWithTag("AudioManager");
		
		// The first wait before a charge is a random 4 to 8 seconds.
		chargeTimer = Random.Range(MIN_CHARGE_TIME, MAX_CHARGE_TIME);
		
		gameManager = GameObject.FindGameObjectWithTag("GameManager");
		
		rb = GetComponent<Rigidbody2D>();
		
		//Randomize speed based on max and min speed
		while((xSpeed > -MIN_SPEED && xSpeed < MIN_SPEED) || ((ySpeed > -MIN_SPEED && ySpeed < MIN_SPEED))){
			xSpeed = Random.Range(-MAX_SPEED, MAX_SPEED);
			ySpeed = Random.Range(-MAX_SPEED, MAX_SPEED);
		}
		
		originalXSpeed = xSpeed;
		originalYSpeed = ySpeed;

    }

    // Update is called once per frame
    void Update()
    {
		// The player is looked up every frame. When none exists, Charge resets the timers instead
		// of counting down.
		player = GameObject.FindGameObjectWithTag("Player");
        if(gameObject.GetComponent<LockEnemyInPlayfield>().enteredPlayfield && !gameObject.GetComponent<MoveEnemyIntoArena>().continueStraightMovement && !gameObject.GetComponent<PostWaveMovement>().postWaveMoving && !gameObject.GetComponent<BounceOffBumper>().beenBumped){
			Charge();
			
			//Move if not charging or pausing
			if(!isCharging && !isPausing && !gameObject.GetComponent<BounceOffBumper>().beenBumped){
				MoveEnemy();
			}	
		}
		
		// While counting down, the animation gets the negated x speed. Once the countdown ends and
		// before the charge starts, it shows the charge pose with zero speed.
		if(chargeTimer > 0 && !isCharging){
			gameObject.GetComponent<AnimationManager>().movingSpeed = -originalXSpeed;
			gameObject.GetComponent<AnimationManager>().chargingAttack = false;
		}
		if(chargeTimer <= 0 && !isCharging){
			gameObject.GetComponent<AnimationManager>().movingSpeed = 0;
			gameObject.GetComponent<AnimationManager>().chargingAttack = true;
			gameObject.GetComponent<AnimationManager>().hasCharged = true;
		}
		
		// This runs after Charge in the same frame, so a charge can start on the expired pause
		// timer before it is refilled to 1 second.
		if(pauseTimer <= 0){
			pauseTimer = MAX_PAUSE_TIME;
			gameObject.GetComponent<AnimationManager>().chargingAttack = false;
		}
		
		// The collider offset mirrors the sprite flip, ±0.12 on x.
		if(gameObject.GetComponent<SpriteRenderer>().flipX){
			Vector2 v = gameObject.GetComponent<BoxCollider2D>().offset;
			v.x = -0.12f;
			gameObject.GetComponent<BoxCollider2D>().offset = v;
		}
		else{
			Vector2 v = gameObject.GetComponent<BoxCollider2D>().offset;
			v.x = 0.12f;
			gameObject.GetComponent<BoxCollider2D>().offset = v;
		}
    }
	
	//Bounce offs wall/wave/bumper
	void OnTriggerEnter2D(Collider2D col){
		if(gameObject.GetComponent<LockEnemyInPlayfield>().enteredPlayfield){
			if(col.gameObject.tag == "Boundry"){
				gameObject.GetComponent<WallCollisionCheck>().wallCollision = true;
			}

			Vector2 velocity = rb.velocity;
			
			//Switch velocity depending on which boundry it collides with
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
			
			//Set ChangeTime to 0 so it changes next frame if in a wave/bumper
			if(col.gameObject.tag == "Bumper"){
				changeTime = 0;
			}

			//Set IsCharging to false if enemy hits a wall, wave, or bumper
			if(col.gameObject.tag == "Boundry" || col.gameObject.tag == "Wave" || col.gameObject.tag == "Bumper"){
				if(isCharging || isPausing){
					ResetCharging();
				}
			}
		}
	}
	
	private void MoveEnemy(){
		Vector2 v = transform.position;
		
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
	
	//Charge enemy towards save player location
	private void Charge(){
		
		// Cycle: count down 4 to 8 s, pause 1 s, then charge in a straight line until something
		// calls ResetCharging. Both timers run at 0.4 speed in slow time.
		if(player != null){
			//Timer for charge time between movements
			if(!isCharging){
				if(gameManager.GetComponent<TimeManager>().slowedDown){
					chargeTimer -= Time.deltaTime * slowTimeScale;
				}
				else {
					chargeTimer -= Time.deltaTime;
				}
			}
			//When timer runs out, it starts the pause timer and finds the direction for charge movement
			if(chargeTimer <= 0){
				if(gameManager.GetComponent<TimeManager>().slowedDown){
					pauseTimer -= Time.deltaTime * slowTimeScale;
				}
				else {
					pauseTimer -= Time.deltaTime;
				}
				isPausing = true;
			}
			if(pauseTimer <= 0 && isPausing){
				
				audioManager.GetComponent<PlayEnemyAttackSound>().playSound = true;
				
				// The direction is captured once as a unit vector, so the charge does not follow
				// the player. If both positions are equal, it is zero and the enemy stays put.
				targetPosition = (player.transform.position - transform.position).normalized;
				chargeTimer = Random.Range(MIN_CHARGE_TIME, MAX_CHARGE_TIME);
				isPausing = false;
				isCharging = true;
			}
		}
		else if(player == null && !isCharging){
			ResetCharging();
		}
		
		//Constantly moving in charge direction towards player until hits wall
		if(isCharging){
			if(gameManager.GetComponent<TimeManager>().slowedDown){
				// At 5 units/s and deltaTime 0.02, this moves 0.1 per frame, or 0.04 in slow time.
				transform.position += targetPosition * CHARGE_SPEED * (Time.deltaTime * slowTimeScale);
			}
			else {
				transform.position += targetPosition * CHARGE_SPEED * Time.deltaTime;
			}
		}
	}
	
	//Call to reset IsCharging variable and charge/pause timers
	private void ResetCharging(){
		isCharging = false;
		isPausing = false;
		chargeTimer = Random.Range(MIN_CHARGE_TIME, MAX_CHARGE_TIME);
		pauseTimer = MAX_PAUSE_TIME;
	}
	
	/// <summary>
	/// These wall flags are set while overlapping, whether or not the enemy has entered the
	/// playfield, and cleared on exit.
	/// </summary>
	void OnTriggerStay2D(Collider2D col){
		if(col.gameObject.name == "LeftBoundry"){
			inLeftWall = true;
		}
		else if(col.gameObject.name == "RightBoundry"){
			inRightWall = true;
		}
		
		else if(col.gameObject.name == "TopBoundry"){
			inTopWall = true;
		}
		
		else if(col.gameObject.name == "BottomBoundry"){
			inBottomWall = true;
		}
	}
	
	void OnTriggerExit2D(Collider2D col){
		if(col.gameObject.name == "LeftBoundry"){
			inLeftWall = false;
		}
		else if(col.gameObject.name == "RightBoundry"){
			inRightWall = false;
		}
		
		else if(col.gameObject.name == "TopBoundry"){
			inTopWall = false;
		}
		
		else if(col.gameObject.name == "BottomBoundry"){
			inBottomWall = false;
		}
	}
}
