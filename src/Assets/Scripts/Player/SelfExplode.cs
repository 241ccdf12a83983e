using UnityEngine;
using UnityEngine.UI;

using Rewired;

/// <summary>
/// Handles the explode button. Inside an ExplosionZone with bombs left, it spawns one explosion at
/// a time with a cyclic ID. Otherwise a press shows the no-fart frame and plays a refusal sound.
/// </summary>
public class SelfExplode : MonoBehaviour
{
    public GameObject explosion;

    GameObject gameManager;

    public bool currentlyExploding;

    private float explosionPower = MIN_EXPLOSION_POWER;

    GameObject selfExplosion;

    private const float MIN_EXPLOSION_POWER = 14f;

    private const float MAX_EXPLOSION_POWER = 18f;

    public bool poweredUp;

    private bool ExplodeButtonPressed;

    public Text text;

    private int explosionNumber;

    [SerializeField]
    public int playerId;

    private Player player;

    private bool inExplosionZone;
    private GameObject audioManager;

    // Use this for initialization
    void Start()
    {

        audioManager = GameObject.FindGameObjectWithTag("AudioManager");

        gameManager = GameObject.FindGameObjectWithTag("GameManager");

        // Continues numbering from the manager's last ID. When that ID is 0, the field's default
        // of 0 already matches.
        if (gameManager.GetComponent<ExplosionManager>().lastExplosionID != 0)
        {
            explosionNumber = gameManager.GetComponent<ExplosionManager>().lastExplosionID;
        }

        player = ReInput.players.GetPlayer(playerId);

    }

    private void Update()
    {
        if (gameManager.GetComponent<PauseGame>().paused == false && gameManager.GetComponent<PauseGame>().justPaused != true)
        {
            if (inExplosionZone == true)
            {
                //if the button is pressed this frame, then ExplodeButtonPressed will be set to true
                ExplodeButtonPressed = (player.GetButtonDown("Explode"));

                if (gameManager.GetComponent<BombManager>().bombCount > 0)
                {

                    //if a explode button was pressed and there is no explosion object currently on the field...
                    if (ExplodeButtonPressed == true && selfExplosion == null && poweredUp == false)
                    {
                        // Power is picked per press: 14 normally and 18 when poweredUp. It is
                        // reset to 14 after spawning.
                        explosionPower = MIN_EXPLOSION_POWER;
                    }

                    else if (ExplodeButtonPressed == true && selfExplosion == null && poweredUp == true)
                    {
                        explosionPower = MAX_EXPLOSION_POWER;
                    }

                    //if a self-explosion button is pressed and an explosion isn't already happening,
                    //a new explosion should be made
                    if (ExplodeButtonPressed == true && selfExplosion == null)
                    {

                        // A null selfExplosion means this player's previous explosion is gone, so
                        // only one own explosion exists at a time.
                        GetComponent<PlayerAnimationManager>().farting = true;

                        //explosion id starts at 0. It will iterate from 0-49 to make an id. working properly
                        //with 50 turning into 0.
                        if (explosionNumber == 50)
                        {
                            // With this wrap, IDs run ..., 49, 50, 1, 2.
                            explosionNumber = 0;
                        }

                        //the explosion will get a number. If there is already an explosion with that number
                        //on the field, the explosion number should jump to the next one.
                        explosionNumber++;
                        // One occupied slot is skipped by a single step, and the next slot is not
                        // checked again.
                        if (gameManager.GetComponent<ExplosionManager>().explosionNumber[explosionNumber] != 0)
                        {
                            explosionNumber++;
                        }

                        //after the explosion ID is properly determined, the new explosion is made and the
                        //explosion id is assigned to it.
                        selfExplosion = Instantiate(explosion, transform.position, Quaternion.identity);
                        selfExplosion.GetComponent<ExplosionIDStorage>().explosionID = explosionNumber;

                        selfExplosion.GetComponent<ExpandPlayerExplosion>().maxSize = explosionPower;

                        explosionPower = MIN_EXPLOSION_POWER;

                        // The bomb is spent when the explosion spawns.
                        gameManager.GetComponent<BombManager>().bombCount--;



                    }

                    // currentlyExploding tracks whether this player's explosion still exists. It
                    // is only updated while bombs remain.
                    if (selfExplosion != null)
                    {
                        currentlyExploding = true;
                    }

                    else
                    {
                        currentlyExploding = false;
                    }
                }

                //if there aren't any bombs in the reserves to use for an explosion, dont let them make it
                else if (gameManager.GetComponent<BombManager>().bombCount <= 0 && player.GetButtonDown("Explode"))
                {
                    // Out of bombs, a press gives the no-fart frame and sound instead of an
                    // explosion.
                    GetComponent<PlayerAnimationManager>().noFart = true;
                    audioManager.GetComponent<PlayNoFartsSound>().playSound = true;

                }
            }

            else if (inExplosionZone == false && player.GetButtonDown("Explode"))
            {
                GetComponent<PlayerAnimationManager>().noFart = true;
                audioManager.GetComponent<PlayOutOfZoneSound>().playSound = true;
            }
        }

    }


    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "ExplosionZone")
        {
            inExplosionZone = true;
        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "ExplosionZone")
        {
            inExplosionZone = true;
        }
    }

    /// <summary>
    /// Exit clears the flag even if another zone still overlaps. The next Stay sets it again.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "ExplosionZone")
        {
            inExplosionZone = false;
        }
    }
}
