using UnityEngine;

// The warp that an enemy appears through: it waits a moment, then the enemy takes its place
public class WarpInEnemy : MonoBehaviour {

    public GameObject enemyToLoad;

    private const float MAX_WARP_TIME = 1f;
    private float warpTimer = MAX_WARP_TIME;
    private GameObject gameManager;
    private GameObject audioManager;

    // Screen Time stuff
    private float slowTimeScale = 0.4f;

    // Use this for initialization
    void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager");
        audioManager = GameObject.FindGameObjectWithTag("AudioManager");
        audioManager.GetComponent<PlayEnemySpawnAppearSound>().playSound = true;
    }

    // Update is called once per frame
    void Update () {
        if (gameManager.GetComponent<TimeManager>().slowedDown)
        {
            warpTimer -= Time.deltaTime * slowTimeScale;
        }
        else
        {
            warpTimer -= Time.deltaTime;
        }

        if (warpTimer <= 0)
        {
            Instantiate(enemyToLoad, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }
}
