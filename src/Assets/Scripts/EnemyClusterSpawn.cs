/*
 * Drives an enemy created by EnemyCluster when a wave hits it, with firstWaveNumber set to that
 * wave's number. For its first two seconds it drifts at a small random velocity. After that, once
 * it is inside the playfield and not in post-wave movement, it bounces at a fixed per-axis speed.
 * Boundary triggers force the sign of each axis, and the TimeManager's slowedDown flag scales
 * steps by 0.4.
 */
using System.Collections;using System.Collections.Generic;
using UnityEngine;

//Enemy spawned from a destroyed cluster; drifts outward, then bounces around the playfield
public class EnemyClusterSpawn : MonoBehaviour
{
	const float MIN_EXPLODE_SPEED = 0.4f;
	
	const float MAX_EXPLODE_SPEED = 0.7f;
	
	const float STARTNG_MAX_SPEED = 0.5f;
	
	float rangeSelector;
	
	Vector2 velocity;

	float speed;
	
	float randomSpeedChange;
	
	const float MIN_DISTANCE = 2.0f;
	
	const float VEL_CAP = 2.0f;
	
	const float MAX_VEL = 1.0f;
	
	float startXSpeed;
	
	float startYSpeed;
	
	GameObject gameManager;
	
	/// <summary>
	/// Drift countdown in seconds. It uses unscaled deltaTime, so slow motion does not lengthen it.
	/// </summary>
	float timeBeforeNormalMovement = 2.0f;
	
	public bool isChasing;

	private bool resetVelocity;
	public bool hitByWave;
	
	public int firstWaveNumber;
	
	const float MAX_CHANGE_TIME = 6.0f;
	
	const float MIN_CHANGE_TIME = 4.0f;
	
	private float changeTime;
	
	private float randomXSpeed;
	
	private float randomYSpeed;
	
	private float oldXSpeed;
	
	private float oldYSpeed;
	
	private float slowTimeScale = 0.4f;
	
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
		//Randomize starting speed, get gameManager, and get rigidbody
        startXSpeed = Random.Range(-MAX_SPEED/2,MAX_SPEED/2);
		// Each drift speed lies in ±0.5 with no minimum, so a spawn may barely drift on an axis.
		startYSpeed = Random.Range(-MAX_SPEED/2,MAX_SPEED/2);
		
		gameManager = GameObject.FindGameObjectWithTag("GameManager");
		
		rb = GetComponent<Rigidbody2D>();
		
		//Randomize speed based on max and min speed
		while((xSpeed > -MIN_SPEED && xSpeed < MIN_SPEED) || ((ySpeed > -MIN_SPEED && ySpeed < MIN_SPEED))){
			xSpeed = Random.Range(-MAX_SPEED, MAX_SPEED);
			ySpeed = Random.Range(-MAX_SPEED, MAX_SPEED);
		}
		
		// The loop above ran at least once from zero and rerolled until both magnitudes were at
		// least 0.25. These signed values become the bounce speeds.
		originalXSpeed = xSpeed;
		originalYSpeed = ySpeed;
    }

    // Update is called once per frame
    void Update()
    {
		// The countdown keeps decreasing past zero. Only its sign matters to the checks below.
		timeBeforeNormalMovement -= Time.deltaTime;
		Vector2 v = transform.position;
		if(timeBeforeNormalMovement > 0){
			if(gameManager.GetComponent<TimeManager>().slowedDown){
				v.x += startXSpeed * (Time.deltaTime * slowTimeScale);
				v.y += startYSpeed * (Time.deltaTime * slowTimeScale);
			}
			else {
				v.x += startXSpeed * Time.deltaTime;
				v.y += startYSpeed * Time.deltaTime;
			}
		}
		// The position is written back even when no drift was added.
		transform.position = v;
		
		//Switch to normal bouncing pattern after time has passed since entering play area
		if(timeBeforeNormalMovement <= 0 && gameObject.GetComponent<LockEnemyInPlayfield>().enteredPlayfield && !gameObject.GetComponent<PostWaveMovement>().postWaveMoving){
			isChasing = true;
			MoveEnemy();
		}

		// A true hitByWave ends the drift phase, so bouncing can begin from the next frame.
		if(hitByWave){
			timeBeforeNormalMovement = 0;
		}
		
		// Uses the signed bounce x speed even during drift.
		gameObject.GetComponent<AnimationManager>().movingSpeed = originalXSpeed;
    }
	
	private void MoveEnemy(){
		// Bumper movement is checked here, because Update does not check it.
		if(!gameObject.GetComponent<PostWaveMovement>().postWaveMoving && !gameObject.GetComponent<BounceOffBumper>().beenBumped){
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
	}
	
	//Switch velocity depending on which boundry it collides with
	void OnTriggerEnter2D(Collider2D col){
		if(gameObject.GetComponent<LockEnemyInPlayfield>().enteredPlayfield){
			if(col.gameObject.tag == "Boundry"){
				gameObject.GetComponent<WallCollisionCheck>().wallCollision = true;
			}
			
			Vector2 velocity = rb.velocity;
			
			// Same sign forcing as the bounce speeds: -0.6 at LeftBoundry becomes 0.6, and
			// repeated entries keep it positive.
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
	/// The wall flag is cleared on any boundary exit, whatever the playfield state.
	/// </summary>
	void OnTriggerExit2D(Collider2D col){
		if(col.gameObject.tag == "Boundry"){
			gameObject.GetComponent<WallCollisionCheck>().wallCollision = false;
		}
	}
}
