/*
 * Keeps a slow-motion meter in real seconds. Holding the "Slow Time" button while a player exists
 * drains the meter and sets slowedDown. Releasing the button refills the meter at 1.25 times real
 * time, up to 3 seconds, or up to 6 while powerUpEnabled is set. powerUpEnabled is switched on
 * from outside and lasts 60 seconds. Nothing updates while paused, and game over clears the
 * slow-motion flags.
 */
using UnityEngine;
using UnityEngine.UI;
using Rewired;
public class TimeManager : MonoBehaviour
{
    public GameObject thePlayer;
    public float slowDownFactor = 0.3f;
    private float slowdownTimer = MAX_SLOW_TIME;
    public bool slowedDown = false;
    private bool usedUpTime = false;
    private const float MAX_SLOW_TIME = 3f;
    public float powerUpTimer = MAX_POWERUP_TIMER;
    private const float POWERUP_SLOW_TIME = 6f;
    private const float SLOWDOWN_REPLENISH_SPEED = 1.25f;
    public Text text;
    private bool SlowDownKeyPressed;
    public bool powerUpEnabled = false;
    public const float MAX_POWERUP_TIMER = 60f;
    [SerializeField]
    public int playerId = 0; // The Rewired player id of this character
    private Rewired.Player player; // The Rewired Player

    // Start is called before the first frame update
    void Start()
    {
        player = ReInput.players.GetPlayer(playerId);
    }

    // Update is called once per frame
    void Update()
    {
        //END OF GAME FREEZE
        if(!gameObject.GetComponent<PauseGame>().paused && !gameObject.GetComponent<LiveManager>().gameOver)
        {
            thePlayer = GameObject.FindGameObjectWithTag("Player");
            if (player.GetButton("Slow Time") && thePlayer != null)
            {
                SlowDownKeyPressed = true;
            }
            else
            {
                SlowDownKeyPressed = false;
            }
            //if pressing do so + timer is above 0
            if (SlowDownKeyPressed && slowdownTimer > 0 && !usedUpTime)
            {
                DoSlowMotion();
                slowedDown = true;
            }
            else if (SlowDownKeyPressed && slowdownTimer <= 0 && !usedUpTime)
            {
                DoNormalTime();
                slowedDown = false;
                usedUpTime = true;
            }
            else if (SlowDownKeyPressed && usedUpTime)
            {
                DoNormalTime();
            }
            else if (!SlowDownKeyPressed)
            {
                DoNormalTime();
                slowedDown = false;
                usedUpTime = false;
            }
            if (powerUpEnabled)
            {
                powerUpTimer -= Time.deltaTime;
                if (powerUpTimer <= 0)
                {
                    powerUpTimer = MAX_POWERUP_TIMER;
                    powerUpEnabled = false;
                }
            }
            text.GetComponent<Text>().text = "SLOWMOO: " + slowdownTimer.ToString("F1");
        }
        else if (gameObject.GetComponent<LiveManager>().gameOver)
        {
            SlowDownKeyPressed = false;
            slowedDown = false;
        }

    }
    public void DoSlowMotion()
    {
        // Unscaled time makes the meter drain per real second whatever Time.timeScale is.
        slowdownTimer -= Time.unscaledDeltaTime;
    }
    public void DoNormalTime()
    {
        if(powerUpEnabled)
        {
            if (slowdownTimer < POWERUP_SLOW_TIME)
            {
                slowdownTimer += Time.unscaledDeltaTime * SLOWDOWN_REPLENISH_SPEED;
            }
            else
            {
                slowdownTimer = POWERUP_SLOW_TIME;
            }
        }
        else
        {
            // A meter above the cap is clamped: a value of 5 left over from the power-up drops
            // straight to 3 once it ends, and refilling from 0 to 3 takes 3 / 1.25 = 2.4 real
            // seconds.
            if (slowdownTimer < MAX_SLOW_TIME)
            {
                slowdownTimer += Time.unscaledDeltaTime * SLOWDOWN_REPLENISH_SPEED;
            }
            else
            {
                slowdownTimer = MAX_SLOW_TIME;
            }
        }
    }
}
