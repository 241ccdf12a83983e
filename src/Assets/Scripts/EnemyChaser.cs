using System.Collections;using System.Collections.Generic;
using UnityEngine;

//Chaser enemy that moves towards player
public class EnemyChaser : MonoBehaviour
{
	GameObject player;
	
	GameObject gameManager;
	
	float rangeSelector;
	
	Vector2 velocity;
	
	float speed;
	
	const float MIN_SPEED = 0.25f;
	
	const float MAX_SPEED = 1.0f;
	
	
	const float MIN_DISTANCE = 2.0f;
	
	const float VEL_CAP = 2.0f;
	
	const float MAX_VEL = 1.0f;
	
	float slowTimeScale = 0.4f;
    // Start is called before the first frame update
    void Start()
    {
		//Finds player, determines chase speed, and finds gameManager
		player = GameObject.FindGameObjectWithTag("Player");
		
        // Each chaser keeps one speed from 0.25 to 1 for its whole life.
        speed = Random.Range(MIN_SPEED, MAX_SPEED);
		
		gameManager = GameObject.FindGameObjectWithTag("GameManager");
    }

    // Update is called once per frame
    void Update()
    {
		if(gameObject.GetComponent<LockEnemyInPlayfield>().enteredPlayfield && !gameObject.GetComponent<MoveEnemyIntoArena>().continueStraightMovement && !gameObject.GetComponent<PostWaveMovement>().postWaveMoving && !gameObject.GetComponent<BounceOffBumper>().beenBumped){
			gameObject.GetComponent<AnimationManager>().movingSpeed = speed;
			ChasePlayer();
		}
    }
	
	//Move enemy towards player
	private void ChasePlayer(){
		//Check player is found
		if(player == null){
			// The lookup is retried every frame until a player exists. Until then the enemy does
			// not move.
			player = GameObject.FindGameObjectWithTag("Player");
		}
        
		if(player != null){
			//Move towards player position
			if(gameManager.GetComponent<TimeManager>().slowedDown){
				// MoveTowards stops at the player's position instead of overshooting. Writing a
				// Vector2 back sets z to 0.
				transform.position = Vector2.MoveTowards(transform.position, player.transform.position, speed * (Time.deltaTime * slowTimeScale));
			}
			else {
				transform.position = Vector2.MoveTowards(transform.position, player.transform.position, speed * Time.deltaTime);
			}
			
			//Change sprite flip based on chase speed
			if(player.transform.position.x < transform.position.x){
				gameObject.GetComponent<AnimationManager>().movingSpeed = -speed;
			}
			else if(player.transform.position.x >= transform.position.x){
				gameObject.GetComponent<AnimationManager>().movingSpeed = speed;
			}
		}
	}
}
