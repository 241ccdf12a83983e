/*
 * Runs the timed power-up cycle. While the level number is not 51 and the game is not over, a
 * countdown of 15 to 45 seconds picks a weighted random power-up, clears uncollected pickups and
 * places the new one at a random spot where neither the spot nor four nearby points hit a
 * collider. The public Given flags are only read and cleared here. Each Update first ticks down
 * active effects in maintainPowerups, then applies newly flagged ones in ActivatePowerUps. Active
 * effects show as status icons in a left, middle or right slot at y = 5, and a label names each
 * grant for two seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerUpManager : MonoBehaviour
{
    /// <summary>
    /// Height of the status icon row; the spawn cleanup removes only pickups below it, which is
    /// what keeps the icons alive.
    /// </summary>
    private float statusYPos = 5;
    /// <summary>
    /// Icon slot x positions: left holds the explosion icon, middlePos the slowdown icon and right
    /// the bigger wave icon.
    /// </summary>
    private float leftPos = -1;
    private float rightPos = 1;
    private GameObject gameManager;
    private GameObject player;
    /// <summary>
    /// Prefab picked by the latest roll; it is reused across frames while a free spot is being
    /// searched for.
    /// </summary>
    private GameObject nextSpawn;
    public GameObject debris;
    public GameObject explosionPowerUp;
    public GameObject extraBomb;
    public GameObject extraLife;
    public GameObject slowDownExtension;
    public GameObject biggerWave;
    /// <summary>
    /// The wait before the next spawn is drawn uniformly from this range, at Start and after each
    /// successful spawn.
    /// </summary>
    private const float MIN_SPAWN_TIMER = 15f;
    private const float MAX_SPAWN_TIMER = 45f;
    private float nextSpawnTime = 0;
    /// <summary>
    /// Spawn points are drawn within ±7 on x and ±4 on y around the world origin.
    /// </summary>
    private const float X_SPAWN_POS = 7f;
    private const float Y_SPAWN_POS = 4f;
    /// <summary>
    /// Duration in seconds of the explosion and bigger wave effects; the slowdown effect uses
    /// TimeManager's own limit.
    /// </summary>
    private const float MAX_POWERUP_TIMER = 30f;
    private float explosionPowerUpTimer = 0;
    private float biggerWaveTimer = 0;
    public bool biggerWaveEnabled = false;
    private float middlePos = 0;
    private GameObject leftStatus;
    private GameObject midStatus;
    private GameObject rightStatus;
    public Text powerUpDisplay;
    /// <summary>
    /// Seconds the grant message stays up; once this falls below zero, each frame clears the label.
    /// </summary>
    public float displayTimer = 0f;
    public float MAX_DISPLAY_TIMER = 2;
    /// <summary>
    /// ActivatePowerUps applies each of these flags once and sets it back to false.
    /// </summary>
    public bool extraBombGiven;
    public bool extraLifeGiven;
    public bool explosionPowerGiven;
    public bool slowdownPowerGiven;
    public bool wavePowerGiven;
    /// <summary>
    /// True from a roll until the pickup is actually placed.
    /// </summary>
    private bool readyToSpawn;
    private GameObject audioManager;

    // Start is called before the first frame update
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager");
        player = GameObject.FindGameObjectWithTag("Player");
        nextSpawnTime = Random.Range(MIN_SPAWN_TIMER, MAX_SPAWN_TIMER);
        audioManager = GameObject.FindGameObjectWithTag("AudioManager");
        displayTimer = MAX_DISPLAY_TIMER;
    }

    // Update is called once per frame
    void Update()
    {
        // On level 51 or after game over nothing below runs, so spawn and effect timers freeze.
        if (gameManager.GetComponent<SpawnEnemy>().levelNumber != 51 && !gameObject.GetComponent<LiveManager>().gameOver)
        {
            // The player can be missing or destroyed, so it is looked up again on each frame until
            // one is found.
            if (player == null)
            {
                player = GameObject.FindGameObjectWithTag("Player");
            }
            
            if (displayTimer >= 0)
            {
                displayTimer -= Time.deltaTime;
            }
            else
            {
                powerUpDisplay.text = string.Empty;
            }
            nextSpawnTime -= Time.deltaTime;
            if (nextSpawnTime <= 0)
            {
                //destroy other power ups
                GameObject[] allPowerUps = GameObject.FindGameObjectsWithTag("PowerUp");
                foreach (GameObject powerUp in allPowerUps)
                {
                    if (powerUp.transform.position.y < statusYPos)
                        Destroy(powerUp);
                }
                // The int range gives 1 to 70: 35 values (50%) pick an extra bomb, 10 each (about
                // 14%) pick slowdown, explosion or bigger wave, and 5 (about 7%) pick an extra
                // life; a roll of 40, for example, picks the slowdown pickup.
                int randomNumber = UnityEngine.Random.Range(1, 71); //71 not 70 because of int value
                nextSpawn = null;
                if (randomNumber >= 1 && randomNumber < 36)
                {
                    nextSpawn = extraBomb;
                }
                else if (randomNumber >= 36 && randomNumber < 46)
                {
                    nextSpawn = slowDownExtension;
                }
                else if (randomNumber >= 46 && randomNumber < 56)
                {
                    nextSpawn = explosionPowerUp;
                }
                else if (randomNumber >= 56 && randomNumber < 66)
                {
                    nextSpawn = biggerWave;
                }
                else if (randomNumber >= 66 && randomNumber <= 70)
                {
                    nextSpawn = extraLife;
                }

                readyToSpawn = true;
            }
            if (readyToSpawn)
            {
                // A new random spot is tried on each frame until one is clear.
                Vector2 newSpawnSpot = new Vector2(UnityEngine.Random.Range(-X_SPAWN_POS, X_SPAWN_POS), UnityEngine.Random.Range(-Y_SPAWN_POS, Y_SPAWN_POS));
                // With a zero direction these raycasts only test for a collider at each point: the
                // spot itself and points 0.4 units right, left, above and below it.
                RaycastHit2D hitPoint = Physics2D.Raycast(newSpawnSpot, Vector2.zero, 10);
                RaycastHit2D hitPointRight = Physics2D.Raycast(new Vector2(newSpawnSpot.x + 0.4f, newSpawnSpot.y), Vector2.zero, 10);
                RaycastHit2D hitPointLeft = Physics2D.Raycast(new Vector2(newSpawnSpot.x - 0.4f, newSpawnSpot.y), Vector2.zero, 10);
                RaycastHit2D hitPointTop = Physics2D.Raycast(new Vector2(newSpawnSpot.x, newSpawnSpot.y + 0.4f), Vector2.zero, 10);
                RaycastHit2D hitPointBottom = Physics2D.Raycast(new Vector2(newSpawnSpot.x, newSpawnSpot.y - 0.4f), Vector2.zero, 10);
                // If any probe hits, nothing spawns and nextSpawnTime stays at or below zero, so
                // the next frame again clears pickups, rerolls the type and tries another spot.
                if (!hitPoint && !hitPointRight && !hitPointLeft && !hitPointTop && !hitPointBottom)
                {
                    readyToSpawn = false;
                    //set wait time until next power up
                    nextSpawnTime = Random.Range(MIN_SPAWN_TIMER, MAX_SPAWN_TIMER);

                    Instantiate(nextSpawn, newSpawnSpot, Quaternion.identity);                    
                    ShootOutParticles(newSpawnSpot);
                }
            }       
            // Expiry runs before new grants, so an effect granted this frame starts its countdown
            // on the next frame.
            maintainPowerups();  
            ActivatePowerUps(); 
        }
    }
    /// <summary>
    /// Counts down the explosion and bigger wave effects and removes each icon when its effect
    /// ends; the slowdown icon is removed on any frame when TimeManager reports its power-up as
    /// off.
    /// </summary>
    private void maintainPowerups()
    {
        //EXPLOSION POWERUP
        if (player != null)
        {
            // The explosion countdown runs only while a player exists and its SelfExplode flag is
            // set.
            if (player.GetComponent<SelfExplode>().poweredUp == true)
            {
                explosionPowerUpTimer -= Time.deltaTime;
                if (explosionPowerUpTimer <= 0)
                {
                    player.GetComponent<SelfExplode>().poweredUp = false;
                    Destroy(leftStatus);
                }
            }
        }

        //BIGGER WAVE
        if (biggerWaveEnabled == true)
        {
            biggerWaveTimer -= Time.deltaTime;
            if (biggerWaveTimer <= 0)
            {
                biggerWaveEnabled = false;
                Destroy(rightStatus);
            }
        }

        //SLOWDOWN POWERUP
        if (gameManager.GetComponent<TimeManager>().powerUpEnabled == false)
        {
            Destroy(midStatus);
        }
    }
    /// <summary>
    /// Handles each raised flag by playing the power-up sound, showing its message for
    /// MAX_DISPLAY_TIMER seconds and clearing the flag; if several are raised in one frame, all
    /// apply and the last message set is the one shown.
    /// </summary>
    private void ActivatePowerUps()
    {
        //EXTRA BOMB POWERUP
        if (extraBombGiven)
        {
            audioManager.GetComponent<PlayPowerupSound>().playSound = true;
            displayTimer = MAX_DISPLAY_TIMER;
            powerUpDisplay.text = "EXTRA FART!";
            extraBombGiven = false;
        }
        //EXTRA LIFE POWERUP
        if (extraLifeGiven)
        {
            audioManager.GetComponent<PlayPowerupSound>().playSound = true;
            gameManager.GetComponent<LiveManager>().numberOfLives += 1;
            displayTimer = MAX_DISPLAY_TIMER;
            powerUpDisplay.text = "EXTRA LIFE!";
            extraLifeGiven = false;
        }
        //EXPLOSION POWERUP
        if (explosionPowerGiven)
        {
            audioManager.GetComponent<PlayPowerupSound>().playSound = true;
            player.GetComponent<SelfExplode>().poweredUp = true;
            // A repeat grant resets the timer to 30 seconds and swaps the old icon for a new one,
            // so the slot keeps a single icon.
            explosionPowerUpTimer = MAX_POWERUP_TIMER;
            Destroy(leftStatus);
            leftStatus = Instantiate(explosionPowerUp, new Vector2(leftPos, statusYPos), Quaternion.identity);
            displayTimer = MAX_DISPLAY_TIMER;
            powerUpDisplay.text = "BIGGER FARTSPLOSION!";
            explosionPowerGiven = false;
        }
        //SLOWDOWN POWERUP
        if (slowdownPowerGiven)
        {
            audioManager.GetComponent<PlayPowerupSound>().playSound = true;
            gameManager.GetComponent<TimeManager>().powerUpEnabled = true;
            // TimeManager keeps the slowdown duration; setting its timer back to 60 seconds
            // restarts the effect even if it is already running.
            gameManager.GetComponent<TimeManager>().powerUpTimer = TimeManager.MAX_POWERUP_TIMER;
            Destroy(midStatus);
            midStatus = Instantiate(slowDownExtension, new Vector2(middlePos, statusYPos), Quaternion.identity);
            displayTimer = MAX_DISPLAY_TIMER;
            powerUpDisplay.text = "SLOWMOO EXTENSION!";
            slowdownPowerGiven = false;
        }
        //BIGGER WAVE POWERUP
        if (wavePowerGiven)
        {
            audioManager.GetComponent<PlayPowerupSound>().playSound = true;
            biggerWaveEnabled = true;
            biggerWaveTimer = MAX_POWERUP_TIMER;
            Destroy(rightStatus);
            rightStatus = Instantiate(biggerWave, new Vector2(rightPos, statusYPos), Quaternion.identity);
            displayTimer = MAX_DISPLAY_TIMER;
            powerUpDisplay.text = "BIGGER MOOVE!";
            wavePowerGiven = false;
        }
    }
    /// <summary>
    /// Spawns eight debris pieces at the spot: four are pushed along the axes with force 0.01, and
    /// four along the diagonals with 0.0125 per axis, about 0.018 in total.
    /// </summary>
    private void ShootOutParticles(Vector2 spawnSpot)
    {
        for (int i = 0; i < 8; i++)
        {
            GameObject debrisClone = Instantiate(debris, spawnSpot, Quaternion.identity);
            if (i == 0)
            {
                debrisClone.GetComponent<Rigidbody2D>().AddForce(new Vector2(0.01f, 0));
            }
            else if (i == 1)
            {
                debrisClone.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 0.01f));
            }
            else if (i == 2)
            {
                debrisClone.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, -0.01f));
            }
            else if (i == 3)
            {
                debrisClone.GetComponent<Rigidbody2D>().AddForce(new Vector2(-0.01f, 0));
            }
            else if (i == 4)
            {
                debrisClone.GetComponent<Rigidbody2D>().AddForce(new Vector2(-0.0125f, 0.0125f));
            }
            else if (i == 5)
            {
                debrisClone.GetComponent<Rigidbody2D>().AddForce(new Vector2(0.0125f, -0.0125f));
            }
            else if (i == 6)
            {
                debrisClone.GetComponent<Rigidbody2D>().AddForce(new Vector2(0.0125f, 0.0125f));
            }
            else if (i == 7)
            {
                debrisClone.GetComponent<Rigidbody2D>().AddForce(new Vector2(-0.0125f, -0.0125f));
            }
        }
    }
}
