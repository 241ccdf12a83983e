/*
 * Enlarges this object's scale on both axes every frame, so a wave spreads outward from where it
 * spawned. PowerUpManager.biggerWaveEnabled on the GameManager picks poweredUpSpeed over
 * normalGrowSpeed, and the step is cut to 40% while its TimeManager reports slowedDown. Start
 * raises the PlayWaveSound flag on the AudioManager so the wave sound plays once.
 */
using UnityEngine;

public class GrowWave : MonoBehaviour
{
    float normalGrowSpeed;
    /// <summary>
    /// Growth per second under the bigger-wave power-up: with a 0.02 s frame each axis gains 0.02,
    /// or 0.02 × 0.4 = 0.008 while time is slowed.
    /// </summary>
    float poweredUpSpeed = 1f;
    float slowTimeScale = .4f;
    GameObject gameManager;
    GameObject player;
    GameObject audioManager;

    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager");
        player = GameObject.FindGameObjectWithTag("Player");
        audioManager = GameObject.FindGameObjectWithTag("AudioManager");
        audioManager.GetComponent<PlayWaveSound>().playSound = true;
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 temp = transform.localScale;

        if (player != null && !gameManager.GetComponent<PowerUpManager>().biggerWaveEnabled)
        {
            if (gameManager.GetComponent<TimeManager>().slowedDown)
            {
                temp.x += normalGrowSpeed * (Time.deltaTime * slowTimeScale);
                temp.y += normalGrowSpeed * (Time.deltaTime * slowTimeScale);
            }
            else
            {
                temp.x += normalGrowSpeed * Time.deltaTime;
                temp.y += normalGrowSpeed * Time.deltaTime;
            }
        }
        else if (player != null && gameManager.GetComponent<PowerUpManager>().biggerWaveEnabled)
        {
            if (gameManager.GetComponent<TimeManager>().slowedDown)
            {
                temp.x += poweredUpSpeed * (Time.deltaTime * slowTimeScale);
                temp.y += poweredUpSpeed * (Time.deltaTime * slowTimeScale);
            }
            else
            {
                temp.x += poweredUpSpeed * Time.deltaTime;
                temp.y += poweredUpSpeed * Time.deltaTime;
            }
        }
        else if(player == null)
        {
            // Reached once the player object has been destroyed, since Unity then reports the
            // stored reference as null; growth keeps the normal rate and ignores slowdown.
            temp.x += normalGrowSpeed * Time.deltaTime;
            temp.y += normalGrowSpeed * Time.deltaTime;
        }

        transform.localScale = temp;
    }
}
