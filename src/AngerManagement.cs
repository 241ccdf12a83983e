using UnityEngine;

/* HOW IT WORKS?
 * 
 * Enemies need to hit walls 4-8x before dashing into the player
 * Whenever an enemy's "hitCount" hits the enemy's "currentHitGoal", "angry" variable is set to true
 * 
 * If "animateAngry" is true, the angryAnimationTimer counts down to zero
 * 
 */

public class AngerManagement : MonoBehaviour {

    // Hit stuff
    private int hitCount;
    private const int MAX_HITS = 8;
    private const int MIN_HITS = 4;
    private int currentHitGoal;

    // Angry stuff
    public bool angry;
    public bool animateAngry;
    private const float MAX_ANGRY_TIMER = 0.25f;
    private float angryAnimationTimer = MAX_ANGRY_TIMER;

    // Use this for initialization
    void Start () {
        // The int overload of Random.Range excludes its upper bound, so the +1 makes the goal 4 to
        // 8 inclusive.
        currentHitGoal = Random.Range(MIN_HITS, MAX_HITS + 1);
	}
	
	// Update is called once per frame
	void Update () {
        // If they don't move for any amount of time outside of a wave, 
        // reset the hit count for any enemy
        if (!GetComponent<PostWaveMovement>().postWaveMoving){
            // Hits only accumulate within one unbroken post-wave movement. Any frame spent
            // standing still throws the count away.
            hitCount = 0;
        }

        // If the hitCount of the enemy is less than the current goal, 
        // keep angry false
        if(hitCount < currentHitGoal){
            angry = false;
        }
        // If the hitCOunt reaches or is greater than the goal, then the 
        // enemy should be angry
        else if(hitCount >= currentHitGoal){
            // hitCount goes back to 0 below and the goal is at least 4, so the next frame sets
            // angry false again. angry is true for a single frame, while animateAngry lasts
            // MAX_ANGRY_TIMER.
            angry = true;
            animateAngry = true;
            // Randomize the hitCount goal again
            currentHitGoal = Random.Range(MIN_HITS, MAX_HITS + 1);
            hitCount = 0;
        }

        // Count down the angry animation
        if (animateAngry)
        {
            angryAnimationTimer -= Time.deltaTime;

            // When this timer has reached the end of its animation, reset the angry timer
            // and the animating angry boolean
            if (angryAnimationTimer <= 0)
            {
                animateAngry = false;
                angryAnimationTimer = MAX_ANGRY_TIMER;
            }
        }
    }

    // Increase hit Count when they hit a wall
    void OnTriggerEnter2D(Collider2D collision){

        // Walls
        if(collision.gameObject.tag == "Boundry"){
            // The cap of MAX_HITS is never below the goal, which tops out at 8, so it cannot stop
            // the goal being reached.
            if(GetComponent<PostWaveMovement>().postWaveMoving && hitCount < MAX_HITS){
                hitCount += 1;
            }
        }

        // If they are hit with a Horizontal or Vertical wave, gradually turn angry
        if ((collision.gameObject).name == "SinglePushWaveHorizontal(Clone)" || (collision.gameObject).name == "SinglePushWaveVertical(Clone)"){
            if (GetComponent<PostWaveMovement>().postWaveMoving && hitCount < MAX_HITS){
                hitCount += 1;
            }
        }
    }
}
