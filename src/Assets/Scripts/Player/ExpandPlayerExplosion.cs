using UnityEngine;

// The player's fart explosion: grows to its size, then fades and goes, as the menu explosions do
public class ExpandPlayerExplosion : MonoBehaviour {

    public float maxSize;

    private float growSpeed = 13.0f;

    private Color tempColor;

    private float slowTimeScale = 0.4f;

    private const float ALPHA_DECREMENT = 3f;

    private GameObject gameManager;

    private GameObject audioManager;

    // Use this for initialization
    void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager");
        audioManager = GameObject.FindGameObjectWithTag("AudioManager");
        tempColor = gameObject.GetComponent<SpriteRenderer>().color;

        // A powered up fart sounds bigger
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player != null && player.GetComponent<SelfExplode>().poweredUp)
        {
            audioManager.GetComponent<PlayPlayerBigExplosionSound>().playSound = true;
        }
        else
        {
            audioManager.GetComponent<PlayPlayerExplosionSound>().playSound = true;
        }
    }

    // Update is called once per frame
    void Update () {
        float timeStep = Time.deltaTime;

        // Use the slow time scale when time is slowed down
        if (gameManager.GetComponent<TimeManager>().slowedDown)
        {
            timeStep = Time.deltaTime * slowTimeScale;
        }

        tempColor = gameObject.GetComponent<SpriteRenderer>().color;

        Vector2 tempScale = transform.localScale;

        if (transform.localScale.x < maxSize)
        {
            tempScale.x += growSpeed * timeStep;
            tempScale.y += growSpeed * timeStep;
        }

        transform.localScale = tempScale;

        if (transform.localScale.x >= maxSize)
        {
            tempColor.a -= ALPHA_DECREMENT * timeStep;
            gameObject.GetComponent<SpriteRenderer>().color = tempColor;
        }

        if (gameObject.GetComponent<SpriteRenderer>().color.a <= 0f)
        {
            Destroy(this.gameObject);
        }
    }
}
