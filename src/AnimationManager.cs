using UnityEngine;

// HOW CHASING ANIMATION WORKS
// 
// Enemies have two frames that animate when they are moving
// The moving speed changes depending if the enemies are hit with a wave
// The lower the speed the slower the animation
// 
// If the enemy is charging their next attack or they have attacked
// they should not animate while moving
// 

public class AnimationManager : MonoBehaviour {

    // Animation variables
    public Sprite frame1;
    public Sprite frame2;
    public Sprite chargingFrame;
    public Sprite attackingFrame;
    public Sprite stunnedFrame;
    public Sprite chargerWarningFrame1;
    public Sprite chargerWarningFrame2;
    public Sprite chargerAttackingFrame1;
    public Sprite chargerAttackingFrame2;

    // Sprite Renderer
    private SpriteRenderer sr;
    private const float MAX_FRAME_TIMER = 0.25f;
    private float frameChangeTimer = MAX_FRAME_TIMER;
    private const float MAX_ATTACK_TIMER = 0.25f;
    private float attackingFrameTimer = MAX_ATTACK_TIMER;
    private const float MAX_WARNING_TIMER = 0.1f;
    private float chargerWarningTimer = MAX_WARNING_TIMER;

    // Charging
    public bool hasCharged;

    // Moving speed
    public float movingSpeed;

    // Stunned?
    public bool stunned;
    public bool unstunned;

    // Charging attack
    public bool chargingAttack;
    public bool attacking;

    // Screen Time stuff
    private GameObject gameManager;
    /// <summary>
    /// Animation timers run at 40% speed while TimeManager reports slowedDown, e.g. 0.25 s of frame
    /// time then takes 0.625 s.
    /// </summary>
    private float slowTimeScale = 0.4f;

    // Player
    private GameObject player;

    private float oldMovingSpeed;

	// Use this for initialization
	void Start () {
        sr = GetComponent<SpriteRenderer>();
        // gameManager is looked up only here and Update uses it without a null check, so a
        // GameManager-tagged object must exist when this starts.
        gameManager = GameObject.FindGameObjectWithTag("GameManager");
        player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update() {

        // Gather references if you don't have them
        if (player == null) { player = GameObject.FindGameObjectWithTag("Player"); }

        // Charger Enemy
        if (gameObject.name == "EnemyCharger(Clone)"){
            ChargerAnimation();
        }
        // LevelMine
        else if (gameObject.name == "LevelMine(Clone)"){
            LevelMineAnimation();
        }
        else if(gameObject.name == "EnemyWanderThenChase(Clone)"){
            WanderAndChaseAnimation();
        }
        // Normal Four Directional Enemy
        else{
            if (!chargingAttack && !attacking)
            {
                // Change frames every time the timer reaches zero for still frames
                if (!stunned)
                {

                    // Use the slow time scale when time is slowed down
                    if (gameManager.GetComponent<TimeManager>().slowedDown)
                    {
                        frameChangeTimer -= Time.deltaTime * slowTimeScale;
                    }
                    else
                    {
                        frameChangeTimer -= Time.deltaTime;
                    }
                }
                if (frameChangeTimer <= 0 && frame2 != null)
                {
                    // Prevent undefined when dividing
                    if (movingSpeed == 0)
                    {
                        frameChangeTimer = MAX_FRAME_TIMER;
                    }
                    else
                    {
                        // Ceiling the moving speed if abs(moving speed) is less than 1
                        if (Mathf.Abs(movingSpeed) < 1)
                        {
                            if (movingSpeed > 0)
                            {
                                movingSpeed = 1;
                            }
                            else if (movingSpeed < 0)
                            {
                                movingSpeed = -1;
                            }
                        }

                        // Determine waiting time based on moving speed
                        frameChangeTimer = MAX_FRAME_TIMER / Mathf.Abs(movingSpeed);
                    }

                    // Change the frame
                    if (sr.sprite == frame1)
                    {
                        sr.sprite = frame2;
                    }
                    else
                    {
                        sr.sprite = frame1;
                    }
                }

                // Flip the enemy based on what the current moving speed of the enemy
                if (!stunned)
                {
                    // At zero speed the facing is left as it was.
                    if (movingSpeed > 0)
                    {
                        sr.flipX = true;
                    }
                    else if (movingSpeed < 0)
                    {
                        sr.flipX = false;
                    }
                }
            }

            // If they animated angry, they should be charging
            if(GetComponent<AngerManagement>() != null){
                // The attack timer is refilled every frame while animateAngry holds. The attack
                // sprite therefore shows for the angry animation plus MAX_ATTACK_TIMER.
                if(GetComponent<AngerManagement>().animateAngry){
                    stunned = false;
                    attacking = true;
                    attackingFrameTimer = MAX_ATTACK_TIMER;
                }

            }

            // Trump over everything
            if (stunned)
            {
                unstunned = false;
                chargingAttack = false;
                attacking = false;

                sr.sprite = stunnedFrame;
            }
            else if(!stunned && !unstunned){
                unstunned = true;
                sr.sprite = frame1;
            }

            // Attacking and charging attack
            if (chargingAttack){
                sr.sprite = chargingFrame;
            }
            else if (attacking && attackingFrameTimer > 0)
            {

                // Use the slow time scale when time is slowed down
                if (gameManager.GetComponent<TimeManager>().slowedDown)
                {
                    attackingFrameTimer -= Time.deltaTime * slowTimeScale;
                }
                else
                {
                    attackingFrameTimer -= Time.deltaTime;
                }

                chargingAttack = false;
                sr.sprite = attackingFrame;
            }
            // Reset the attack if the timer runs out
            else if(attacking && attackingFrameTimer <= 0)
            {
                // Reupdate for new cycle
                attackingFrameTimer = MAX_ATTACK_TIMER;
                attacking = false;
                chargingAttack = false;
                sr.sprite = frame1;
            }
        }
    }

    // Animation for the charger enemy
    private void ChargerAnimation()
    {
        // Change frames every time the timer reaches zero for still frames
        if (!stunned)
        {

            // Use the slow time scale when time is slowed down
            if (gameManager.GetComponent<TimeManager>().slowedDown)
            {
                frameChangeTimer -= Time.deltaTime * slowTimeScale;
                // Both timers are frozen while stunned.
                chargerWarningTimer -= Time.deltaTime * slowTimeScale;
            }
            else
            {
                frameChangeTimer -= Time.deltaTime;
                chargerWarningTimer -= Time.deltaTime;
            }
        }

        // The walk cycle runs only before a charge has started or been flagged.
        if(frameChangeTimer <= 0 && !GetComponent<EnemyCharger>().isCharging && !hasCharged)
        {
            // Prevent undefined when dividing
            if (movingSpeed == 0)
            {
                frameChangeTimer = MAX_FRAME_TIMER;
            }
            else
            {
                // Ceiling the moving speed if abs(moving speed) is less than 1
                if (Mathf.Abs(movingSpeed) < 1)
                {
                    if (movingSpeed > 0)
                    {
                        movingSpeed = 1;
                    }
                    else if (movingSpeed < 0)
                    {
                        movingSpeed = -1;
                    }
                }

                // Determine waiting time based on moving speed
                frameChangeTimer = MAX_FRAME_TIMER / Mathf.Abs(movingSpeed);
            }

            // Change the frame
            if (sr.sprite == frame1)
            {
                sr.sprite = frame2;
            }
            else
            {
                sr.sprite = frame1;
            }
        }
        // Charge up the next attack
        else if (!GetComponent<EnemyCharger>().isCharging
            && hasCharged && chargerWarningTimer <= 0)
        {

            // The warning sprites alternate every 0.1 s, independent of movingSpeed.
            chargerWarningTimer = MAX_WARNING_TIMER;

            if (sr.sprite == chargerWarningFrame1)
            {
                sr.sprite = chargerWarningFrame2;
            }
            else
            {
                sr.sprite = chargerWarningFrame1;
            }
        }
        // Charge Attack
        else if(frameChangeTimer <= 0 && GetComponent<EnemyCharger>().isCharging)
        {
            // Charge frames use a fixed interval rather than one scaled by speed.
            frameChangeTimer = MAX_FRAME_TIMER;

            if(sr.sprite == chargerAttackingFrame1){
                sr.sprite = chargerAttackingFrame2;
            }
            else{
                sr.sprite = chargerAttackingFrame1;
            }
        }

        // Flip the enemy based on what the current moving speed of the enemy
        if (!stunned && !GetComponent<EnemyCharger>().isCharging && !hasCharged)
        {
            // Unlike the four-directional branch, zero speed here resets flipX to false.
            if (movingSpeed > 0)
            {
                sr.flipX = true;
            }
            else
            {
                sr.flipX = false;
            }
        }
        else if(!stunned && hasCharged){

            // hasCharged is cleared in the same call that read it, so the warning branch above
            // sees it only on the frame it was set.
            hasCharged = false;
 
            if (player != null)
            {
                // When x positions are equal the sprite takes the unflipped side.
                if(player.transform.position.x < transform.position.x){
                    sr.flipX = true;
                }
                else if (player.transform.position.x >= transform.position.x)
                {
                    sr.flipX = false;
                }
            }
            
        }

        // Trump over everything
        if (stunned)
        {
            unstunned = false;
            chargingAttack = false;
            attacking = false;

            sr.sprite = stunnedFrame;
        }
        else if (!stunned && !unstunned)
        {
            // Leaving stun also cancels a pending charge warning.
            hasCharged = false;
            unstunned = true;
            sr.sprite = frame1;
        }
    }

    private void WanderAndChaseAnimation()
    {
        // Just wandering
        if (!GetComponent<EnemyWanderThenChase>().chasing && movingSpeed != 0f)
        {
            // Change frames every time the timer reaches zero for still frames
            // Use the slow time scale when time is slowed down
            if (gameManager.GetComponent<TimeManager>().slowedDown)
            {
                frameChangeTimer -= Time.deltaTime * slowTimeScale;
            }
            else
            {
                frameChangeTimer -= Time.deltaTime;
            }
            
            if (frameChangeTimer <= 0 && frame2 != null)
            {
                // There is no ±1 clamp here, so speed 0.5 gives 0.5 s between frames.
                frameChangeTimer = MAX_FRAME_TIMER / Mathf.Abs(movingSpeed);

                // Change the frame
                if (sr.sprite == frame1)
                {
                    sr.sprite = frame2;
                }
                else
                {
                    sr.sprite = frame1;
                }
            }

            // Flip the enemy based on what the current moving speed of the enemy
            if (movingSpeed > 0)
            {
                sr.flipX = true;
            }
            else
            {
                sr.flipX = false;
            }
        }
        // Chasing the player
        else if(GetComponent<EnemyWanderThenChase>().chasing)
        {
            // Use the slow time scale when time is slowed down
            if (gameManager.GetComponent<TimeManager>().slowedDown)
            {
                frameChangeTimer -= Time.deltaTime * slowTimeScale;
            }
            else
            {
                frameChangeTimer -= Time.deltaTime;
            }

            // Start with the proper initial
            if (sr.sprite == frame1 || sr.sprite == frame2){
                sr.sprite = chargerAttackingFrame1;
            }

            if (frameChangeTimer <= 0 && frame2 != null)
            {
                // Here speed multiplies rather than divides, e.g. speed 2 gives 0.5 s. Speed 0
                // gives 0, so frames swap every frame.
                frameChangeTimer = MAX_FRAME_TIMER * Mathf.Abs(movingSpeed);

                // Change the frame
                if (sr.sprite == chargerAttackingFrame1)
                {
                    sr.sprite = chargerAttackingFrame2;
                }
                else
                {
                    sr.sprite = chargerAttackingFrame1;
                }
            }

            // Flip the enemy based on what the current moving speed of the enemy
            if (player != null)
            {
                if (player.transform.position.x < transform.position.x)
                {
                    sr.flipX = true;
                }
                else if (player.transform.position.x >= transform.position.x)
                {
                    sr.flipX = false;
                }
            }
        }
    }

    private void LevelMineAnimation()
    {
        // Change frames every time the timer reaches zero for still frames
        // Use the slow time scale when time is slowed down
        if (gameManager.GetComponent<TimeManager>().slowedDown)
        {
            frameChangeTimer -= Time.deltaTime * slowTimeScale;
        }
        else
        {
            frameChangeTimer -= Time.deltaTime;
        }

        // Mines cycle at a fixed 0.25 s, ignoring speed and stun.
        if (frameChangeTimer <= 0 && frame2 != null)
        {
            // Change the frame
            frameChangeTimer = MAX_FRAME_TIMER;
            if (sr.sprite == frame1)
            {
                sr.sprite = frame2;
            }
            else
            {
                sr.sprite = frame1;
            }
        }
    }
}
