/*
 * Handles the player's death. When the player is not invincible and its trigger meets an enemy,
 * roamer, projectile, chaser or active mine, it scatters eight debris pieces and clears every
 * PowerUp-tagged object. It then updates the game manager's lives, death sound, power-up and bomb
 * state, and destroys the player. While invincable is set, each frame also tells LevelTimer to
 * reset the death chaser timer.
 */
using UnityEngine;

public class KillPlayer : MonoBehaviour
{

    /// <summary>
    /// A prefab with a BulletBehavior; each piece gets its xSpeed and ySpeed set below.
    /// </summary>
    public GameObject debris;

    public bool dead;

    /// <summary>
    /// Straight pieces move at 2 on one axis, and diagonal pieces at 1.75 on both axes, which is
    /// about 2.47 overall.
    /// </summary>
    private float debrisSpeed = 2f;
    private float diagDebrisSpeed = 1.75f;

    /// <summary>
    /// iFrameManager holds this true during its timer, and while it is true every death path is
    /// blocked.
    /// </summary>
    public bool invincable;

    // Set once this player has lost its life, so a second hit before the destroy takes no second life
    private bool killed;

    private GameObject gameManager;

    // Use this for initialization
    void Start()
    {

        gameManager = GameObject.FindGameObjectWithTag("GameManager");
    }

    // Update is called once per frame
    void Update()
    {
        if (invincable == true)
        {
            // Reset every frame while invincible, so the chaser timer cannot run out during the
            // invincibility period.
            gameManager.GetComponent<LevelTimer>().resetDeathChaserTimer = true;
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {

        if (invincable != true && !killed)
        {
            // An object whose ManagePushCoolDown reports coolingDown cannot kill, whatever its
            // tag.
            if (col.gameObject.GetComponent<ManagePushCoolDown>() != null && col.gameObject.GetComponent<ManagePushCoolDown>().coolingDown == true)
            {
                return;
            }

            //if the player is not invincible and is hit by an enemy or an enemy bullet, the player dies
            if (((col.gameObject.tag == "Enemy" || col.gameObject.tag == "Roamer") && col.gameObject.name != "WarpSpawn(Clone)" && invincable == false) ||
                (col.gameObject.tag == "Projectile" || col.gameObject.name == "DeathChaser(Clone)" ||
                (col.gameObject.tag == "Mine" || (col.gameObject.tag == "LevelMine" && col.gameObject.GetComponent<LevelMine>().active == true))))
            {

                //if the player is not invincible upon collision with any object, the player will die

                dead = true;
                killed = true;

                // Pieces 0 to 3 move along +x, +y, -y and -x at debrisSpeed; pieces 4 to 7 take
                // the four diagonals at diagDebrisSpeed. Any axis not set here keeps the prefab's
                // value.
                for (int i = 0; i < 8; i++)
                {
                    GameObject tempDebris = Instantiate(debris, transform.position, Quaternion.identity);

                    if (i == 0)
                    {
                        tempDebris.GetComponent<BulletBehavior>().xSpeed = debrisSpeed;
                    }

                    else if (i == 1)
                    {
                        tempDebris.GetComponent<BulletBehavior>().ySpeed = debrisSpeed;
                    }

                    else if (i == 2)
                    {
                        tempDebris.GetComponent<BulletBehavior>().ySpeed = -debrisSpeed;
                    }

                    else if (i == 3)
                    {
                        tempDebris.GetComponent<BulletBehavior>().xSpeed = -debrisSpeed;
                    }

                    else if (i == 4)
                    {
                        tempDebris.GetComponent<BulletBehavior>().xSpeed = diagDebrisSpeed;
                        tempDebris.GetComponent<BulletBehavior>().ySpeed = diagDebrisSpeed;
                    }

                    else if (i == 5)
                    {
                        tempDebris.GetComponent<BulletBehavior>().xSpeed = -diagDebrisSpeed;
                        tempDebris.GetComponent<BulletBehavior>().ySpeed = -diagDebrisSpeed;
                    }

                    else if (i == 6)
                    {
                        tempDebris.GetComponent<BulletBehavior>().xSpeed = -diagDebrisSpeed;
                        tempDebris.GetComponent<BulletBehavior>().ySpeed = diagDebrisSpeed;
                    }

                    else if (i == 7)
                    {
                        tempDebris.GetComponent<BulletBehavior>().xSpeed = diagDebrisSpeed;
                        tempDebris.GetComponent<BulletBehavior>().ySpeed = -diagDebrisSpeed;
                    }

                }

                // Every PowerUp-tagged object in the scene is removed on death.
                GameObject[] powerUps = GameObject.FindGameObjectsWithTag("PowerUp");

                for (int i = 0; i < powerUps.Length; i++)
                {
                    Destroy(powerUps[i]);
                }

                // Only a flag for LiveManager to act on; no sound is played here.
                gameManager.GetComponent<LiveManager>().playDeathSound = true;

                gameManager.GetComponent<LiveManager>().numberOfLives -= 1;

                // Active slowdown and bigger-wave power-ups end with the life.
                gameManager.GetComponent<TimeManager>().powerUpEnabled = false;
                gameManager.GetComponent<PowerUpManager>().biggerWaveEnabled = false;

                // The bomb stock is raised to at least 10: a count of 3 becomes 10, and 14 stays
                // 14.
                if (gameManager.GetComponent<BombManager>().bombCount <= 10)
                {
                    gameManager.GetComponent<BombManager>().bombCount = 10;
                }

                // Once the player is gone, RespawnPlayer's search for the Player tag fails, which
                // starts its respawn countdown.
                Destroy(gameObject);


            }
        }

    }

}
