using UnityEngine;

/// <summary>
/// A hazard that arms after MAX_TIMER seconds. Once armed, it kills a non-invincible player on
/// contact, throws four debris pieces and removes itself.
/// </summary>
public class LevelMine : MonoBehaviour {

    public GameObject debris;
    private GameObject player;
    //indicates how long until the level mine becomes active
    private const float MAX_TIMER = 3;
    //whether or not the level mine has become active
    public bool active;
    /// <summary>
    /// Counts down by plain Time.deltaTime. The slow-time factor used by other scripts does not
    /// delay arming.
    /// </summary>
    private float timeToActive = MAX_TIMER;
    private Color tempColor;
    //temp variables for managing the color of the sprite so it slowly flashes
    private bool goingUp;
    private float alphaChangeSpeed = 3;
	
    // Use this for initialization
	void Start () {
        tempColor = GetComponent<SpriteRenderer>().color;
        player = GameObject.FindGameObjectWithTag("Player");
    }
	
	// Update is called once per frame
	void Update () {
        //if the player doesn't exist...
        if (player == null)
        {
            // find the player
            player = GameObject.FindGameObjectWithTag("Player");
        }

        //If the timer is greater than 0, it must keep counting down
        if (timeToActive > 0)
        {
            timeToActive -= Time.deltaTime;
        }
         else
        {
            //if the timer has hit 0 or lower, the level mine is now active
            active = true;
        }

        /*This manages the color of the sprite so it slowly flickers. This makes it so it's a warning that the 
         level mine is going to activate*/
        if (!active)
        {
            /*if the alpha of the sprite is lower than 50%, the alpha should go back up until it hits 100% and then
            go back down*/
            if (tempColor.a <= 0.5f)
            {
                // Alpha bounces between 0.5 and 1 at 3 per second. Each way takes about 0.17 s, so
                // one flicker lasts about a third of a second.
                goingUp = true;
            } else if (tempColor.a >= 1.0f)
            {
                goingUp = false;
            }

            if (goingUp)
            {
                tempColor.a += alphaChangeSpeed * Time.deltaTime;
            } else
            {
                tempColor.a -= alphaChangeSpeed * Time.deltaTime;
            }
        } else
        {
            // active is never cleared here, so an armed mine stays fully opaque.
            tempColor.a = 1;
        }


        GetComponent<SpriteRenderer>().color = tempColor;
	}

    //if an object that's not an invincable player collides with the level mine...
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // A touch before arming is not retried. A player already overlapping when the mine arms is
        // unharmed until they leave and enter again.
        if (collision.gameObject == player && !player.GetComponent<KillPlayer>().invincable && active)
        {
            //kill the player
            player.GetComponent<KillPlayer>().dead = true;

            //create debris that flies outward
            GameObject temp = Instantiate(debris, transform.position, Quaternion.identity);
            // Four pieces get equal small forces, one along each diagonal.
            temp.GetComponent<Rigidbody2D>().AddForce(new Vector2(.01f, .01f));
            temp = Instantiate(debris, transform.position, Quaternion.identity);
            temp.GetComponent<Rigidbody2D>().AddForce(new Vector2(-.01f, -.01f));
            temp = Instantiate(debris, transform.position, Quaternion.identity);
            temp.GetComponent<Rigidbody2D>().AddForce(new Vector2(.01f, -.01f));
            temp = Instantiate(debris, transform.position, Quaternion.identity);
            temp.GetComponent<Rigidbody2D>().AddForce(new Vector2(-.01f, .01f));

            Destroy(gameObject);
        }
    }
}
