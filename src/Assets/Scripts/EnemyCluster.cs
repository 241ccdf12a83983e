using System.Collections;using System.Collections.Generic;
using UnityEngine;

//Singular cluster enemy that moves towards player. Spawns smaller clusters when killed
public class EnemyCluster : MonoBehaviour
{
	GameObject player;
	
	GameObject gameManager;
	
	//Prefab for cluster spawn enemies
	public GameObject clusterSpawn;
	
	float rangeSelector;
	
	Vector2 velocity;
	
	const float MIN_SPEED = 0.5f;
	
	const float MAX_SPEED = 0.8f;
	
	float speed;
	
	const float MIN_DISTANCE = 2.0f;
	
	const float VEL_CAP = 2.0f;
	
	const float MAX_VEL = 1.0f;
	
	bool hitByWave;
	
	private Rigidbody2D rb;
	
	//Prefab for cluster spawn enemy explosion
	public GameObject clusterExplosion;
	
	private float slowTimeScale = 0.4f;
	
	GameObject audioManager;
    // Start is called before the first frame update
    void Start()
    {
		//Finds player, gets rigidbody2d, and determines speed of movement
        player = GameObject.FindGameObjectWithTag("Player");
		rb = gameObject.GetComponent<Rigidbody2D>();
		
		// Clusters chase at a fixed 0.5 to 0.8, slower at the top end than chasers.
		speed = Random.Range(MIN_SPEED, MAX_SPEED);
		
		gameManager = GameObject.FindGameObjectWithTag("GameManager");
		audioManager = GameObject.FindGameObjectWithTag("AudioManager");
    }

    // Update is called once per frame
    void Update()
    {
		if(gameObject.GetComponent<LockEnemyInPlayfield>().enteredPlayfield && !gameObject.GetComponent<MoveEnemyIntoArena>().continueStraightMovement && !gameObject.GetComponent<PostWaveMovement>().postWaveMoving && !gameObject.GetComponent<BounceOffBumper>().beenBumped){
			ChasePlayer();
		}
    }
	
	private void ChasePlayer(){
		//Check player is found
		if(player == null){
			player = GameObject.FindGameObjectWithTag("Player");
		}
        
		if(player != null){
			//Move towards player position
			if(gameManager.GetComponent<TimeManager>().slowedDown){
				transform.position = Vector2.MoveTowards(transform.position, player.transform.position, speed * (Time.deltaTime * slowTimeScale));
			}
			else {
				transform.position = Vector2.MoveTowards(transform.position, player.transform.position, speed * Time.deltaTime);
			}
			
			//Change sprite flip based on chase speed
			if(player.transform.position.x < transform.position.x){
				gameObject.GetComponent<AnimationManager>().movingSpeed = speed;
			}
			else if(player.transform.position.x >= transform.position.x){
				gameObject.GetComponent<AnimationManager>().movingSpeed = -speed;
			}
		}
	}
	
	//Bounce off walls, explode when shot by wave
	void OnTriggerEnter2D(Collider2D col){
		if(gameObject.GetComponent<LockEnemyInPlayfield>().enteredPlayfield){
			// Chasing moves the transform directly, so these flips only change the rigidbody's own
			// velocity.
			Vector2 velocity = rb.velocity;
			if(col.gameObject.name == "LeftBoundry"){
				velocity.x = Mathf.Abs(velocity.x);
			}
			else if(col.gameObject.name == "RightBoundry"){
				velocity.x = Mathf.Abs(velocity.x) * -1;
			}
			else if(col.gameObject.name == "TopBoundry"){
				velocity.y = Mathf.Abs(velocity.y) * -1;
			}
			else if(col.gameObject.name == "BottomBoundry"){
				velocity.y = Mathf.Abs(velocity.y);
			}
			//Explode when EnemyCluster is hit by wave
			if(col.gameObject.tag == "Wave"){
				// Three spawns appear at this spot. Each records the number of the wave that hit,
				// so the hitting wave needs an AssignWaveNumber component.
				for(int i = 0; i < 3; i++){
					GameObject clusterSpawnObject = Instantiate(clusterSpawn, transform.position, Quaternion.identity);
					clusterSpawnObject.GetComponent<EnemyClusterSpawn>().firstWaveNumber = col.GetComponent<AssignWaveNumber>().waveNumber;
				}
				Instantiate(clusterExplosion, transform.position, Quaternion.identity);
				audioManager.GetComponent<PlayEnemySmallExplosionSound>().playSound = true;
				// Destroy takes effect after this frame's updates, so the velocity write below
				// still runs.
				Destroy(gameObject);
			}
			rb.velocity = velocity;
		}
	}
}
