/*
 * Reads one Rewired player's fire axes each unpaused frame and turns them into eight direction
 * flags. When the 0.3-second cooldown has run out, it spawns a wave aimed in the chosen direction.
 * Each shot sets the mooing flag on PlayerAnimationManager, hands the direction to the new wave's
 * MoveWave, adds one to WaveManagement.waveNumber and restarts the cooldown. Diagonals win over
 * straights, and at most one wave is spawned per frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Rewired;

public class FireWave : MonoBehaviour
{

    /// <summary>
    /// Rebuilt every unpaused frame from the stick, and at most one diagonal flag is set at a time.
    /// </summary>
    public bool up;
    public bool upRight;
    public bool right;
    public bool downRight;
    public bool down;
    public bool downLeft;
    public bool left;
    public bool upLeft;


    /// <summary>
    /// Diagonal shots reuse the vertical prefab with a rotation.
    /// </summary>
    public GameObject waveVertical;
    public GameObject waveHorizontal;

    public Sprite verticalSprite;
    public Sprite horizontalSprite;

    private GameObject gameManager;

    public Text text;

    /// <summary>
    /// Seconds until the next shot is allowed; each shot resets it to MAX_WAVE_TIMER, so a held
    /// stick fires roughly every 0.3 seconds.
    /// </summary>
    private float waveTimer;
    private const float MAX_WAVE_TIMER = 0.3f;

    /// <summary>
    /// Rewired player index, resolved to player in Start.
    /// </summary>
    [SerializeField]
    public int playerId;

    private Player player;

    Vector3 moveVector;

    /// <summary>
    /// An axis must pass ±0.6 to count as a straight direction. With the diagonal limit at 1, the
    /// diagonal checks pass for any axis value from -1 to 1, so pushing both axes past 0.6 is what
    /// selects a diagonal.
    /// </summary>
    private float minStickStraightShoot = 0.6f;
    private float minStickDiagShoot = 1f;

    // Use this for initialization
    void Start()
    {

        gameManager = GameObject.FindGameObjectWithTag("GameManager");
        // Update depends on both lookups, so Start must have run first.
        player = ReInput.players.GetPlayer(playerId);

    }


    // Update is called once per frame
    void Update()
    {
        // While paused the whole body is skipped, so the flags and the cooldown freeze.
        if (gameManager.GetComponent<PauseGame>().paused == false)
        {
            // Entered when either fire axis is past the straight threshold; otherwise every flag
            // is cleared below.
            if (player.GetAxis("Fire Horizontal") < -minStickStraightShoot || player.GetAxis("Fire Horizontal") > minStickStraightShoot ||
                player.GetAxis("Fire Vertical") < -minStickStraightShoot || player.GetAxis("Fire Vertical") > minStickStraightShoot)
            {

                // Negative vertical means up and positive means down: Fire Vertical -0.8 sets up,
                // +0.8 sets down.
                up = (player.GetAxis("Fire Vertical") < -minStickStraightShoot);
                right = (player.GetAxis("Fire Horizontal") > minStickStraightShoot);
                left = (player.GetAxis("Fire Horizontal") < -minStickStraightShoot);
                down = (player.GetAxis("Fire Vertical") > minStickStraightShoot);

                upRight = false;
                upLeft = false;
                downLeft = false;
                downRight = false;

                // Example: horizontal 0.7 and vertical -0.7 set up and right, so this branch sets
                // upRight, and the else-if chain leaves the other three diagonals false.
                if (up && right)
                {
                    upRight = (player.GetAxis("Fire Vertical") >= -minStickDiagShoot &&
                                player.GetAxis("Fire Horizontal") <= minStickDiagShoot);
                }

                //Down Right
                else if (down && right)
                {
                    downRight = (player.GetAxis("Fire Vertical") <= minStickDiagShoot &&
                                player.GetAxis("Fire Horizontal") <= minStickDiagShoot);
                }

                //Down Left
                else if (down && left)
                {
                    downLeft = (player.GetAxis("Fire Vertical") <= minStickDiagShoot &&
                                player.GetAxis("Fire Horizontal") >= -minStickDiagShoot);
                }

                //Up Left
                else if (up && left)
                {
                    upLeft = (player.GetAxis("Fire Vertical") >= -minStickDiagShoot &&
                                player.GetAxis("Fire Horizontal") >= -minStickDiagShoot);
                }
                else
                {
                    // Only one straight axis is past the threshold, so no diagonal applies and the
                    // straight flags stay as set.
                    upRight = false;
                    upLeft = false;
                    downLeft = false;
                    downRight = false;
                }
            }

            else
            {
                // Both axes are inside the dead zone, so every flag is cleared and nothing fires.
                up = false;
                right = false;
                left = false;
                down = false;

                upRight = false;
                upLeft = false;
                downLeft = false;
                downRight = false;
            }

            // The cooldown counts down and is clamped at 0, so a long frame cannot leave it
            // negative.
            if (waveTimer > 0f)
            {
                waveTimer -= Time.deltaTime;
            }

            if (waveTimer <= 0f)
            {
                waveTimer = 0f;
            }

            // Straights fire only when no diagonal is set, and the diagonal chain fires only when
            // one is, so this block spawns at most one wave.
            if (waveTimer <= 0)
            {
                if (upLeft == false && upRight == false && downLeft == false && downRight == false)
                {
                    // If two straight flags are set, the first in the order up, right, down, left
                    // wins.
                    if (up == true)
                    {

                        GetComponent<PlayerAnimationManager>().mooing = true;

                        // The vertical prefab is spawned unrotated; MoveWave's up flag tells the
                        // wave which way to travel.
                        GameObject tempWave = Instantiate(waveVertical, transform.position, Quaternion.Euler(new Vector3(0f, 0f, 0f)));
                        tempWave.GetComponent<MoveWave>().up = true;

                        gameManager.GetComponent<WaveManagement>().waveNumber += 1;

                        waveTimer = MAX_WAVE_TIMER;
                    }

                    else if (right == true)
                    {
                        GetComponent<PlayerAnimationManager>().mooing = true;

                        // Left and right shots use the horizontal prefab instead.
                        GameObject tempWave = Instantiate(waveHorizontal, transform.position, Quaternion.Euler(new Vector3(0f, 0f, 0f)));
                        tempWave.GetComponent<MoveWave>().right = true;

                        gameManager.GetComponent<WaveManagement>().waveNumber += 1;
                        waveTimer = MAX_WAVE_TIMER;
                    }

                    else if (down == true)
                    {
                        GetComponent<PlayerAnimationManager>().mooing = true;

                        GameObject tempWave = Instantiate(waveVertical, transform.position, Quaternion.Euler(new Vector3(0f, 0f, 0f)));
                        tempWave.GetComponent<MoveWave>().down = true;

                        gameManager.GetComponent<WaveManagement>().waveNumber += 1;
                        waveTimer = MAX_WAVE_TIMER;
                    }

                    else if (left == true)
                    {
                        GetComponent<PlayerAnimationManager>().mooing = true;

                        GameObject tempWave = Instantiate(waveHorizontal, transform.position, Quaternion.Euler(new Vector3(0f, 0f, 0f)));
                        tempWave.GetComponent<MoveWave>().left = true;

                        gameManager.GetComponent<WaveManagement>().waveNumber += 1;
                        waveTimer = MAX_WAVE_TIMER;
                    }
                }

                if (upRight == true)
                {
                    GetComponent<PlayerAnimationManager>().mooing = true;

                    // Up diagonals turn only about z: 315 degrees for upRight, 45 for upLeft.
                    GameObject tempWave = Instantiate(waveVertical, transform.position, Quaternion.Euler(new Vector3(0f, 0f, 315f)));
                    tempWave.GetComponent<MoveWave>().upRight = true;

                    gameManager.GetComponent<WaveManagement>().waveNumber += 1;
                    waveTimer = MAX_WAVE_TIMER;

                }

                else if (downRight == true)
                {
                    GetComponent<PlayerAnimationManager>().mooing = true;

                    // Down diagonals use a rotation that also sets x and y, not just a turn about
                    // z.
                    GameObject tempWave = Instantiate(waveVertical, transform.position, Quaternion.Euler(new Vector3(175f, 175f, 225f)));
                    tempWave.GetComponent<MoveWave>().downRight = true;

                    gameManager.GetComponent<WaveManagement>().waveNumber += 1;
                    waveTimer = MAX_WAVE_TIMER;
                }

                else if (downLeft == true)
                {
                    GetComponent<PlayerAnimationManager>().mooing = true;

                    GameObject tempWave = Instantiate(waveVertical, transform.position, Quaternion.Euler(new Vector3(175f, 175f, 135f)));
                    tempWave.GetComponent<MoveWave>().downLeft = true;

                    gameManager.GetComponent<WaveManagement>().waveNumber += 1;
                    waveTimer = MAX_WAVE_TIMER;
                }

                else if (upLeft == true)
                {
                    GetComponent<PlayerAnimationManager>().mooing = true;

                    GameObject tempWave = Instantiate(waveVertical, transform.position, Quaternion.Euler(new Vector3(0f, 0f, 45f)));
                    tempWave.GetComponent<MoveWave>().upLeft = true;

                    gameManager.GetComponent<WaveManagement>().waveNumber += 1;
                    waveTimer = MAX_WAVE_TIMER;
                }
            }
        }
    }

}
