/*
 * Gives a newly spawned player three seconds of invincibility by holding KillPlayer.invincable
 * true while pulsing the sprite's alpha between about 0.25 and 1. When the timer runs out it
 * restores full opacity and clears invincibility.
 */
using UnityEngine;

public class iFrameManager : MonoBehaviour
{

    private Color tempColor;

    public float timer = 3f;

    private float alphaChangeSpeed = 2.5f;

    /// <summary>
    /// Pulse direction: it turns upward at alpha 0.25 and downward at 1, and at 2.5 per second each
    /// half pulse takes about 0.3 seconds.
    /// </summary>
    private bool goingUp;

    // Use this for initialization
    void Start()
    {

        tempColor = gameObject.GetComponent<SpriteRenderer>().color;

        // Also set in Start, so invincibility holds before the first Update.
        GetComponent<KillPlayer>().invincable = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (timer > 0f)
        {

            GetComponent<KillPlayer>().invincable = true;
            timer -= Time.deltaTime;


            if (tempColor.a <= 0.25)
            {
                goingUp = true;
            }

            else if (tempColor.a >= 1f)
            {
                goingUp = false;
            }

            if (goingUp == true)
            {
                tempColor.a += alphaChangeSpeed * Time.deltaTime;
            }

            else
            {
                tempColor.a -= alphaChangeSpeed * Time.deltaTime;
            }
        }

        else
        {
            // Runs every frame after expiry, keeping the sprite opaque and the player killable.
            tempColor.a = 1f;
            GetComponent<KillPlayer>().invincable = false;
        }

        gameObject.GetComponent<SpriteRenderer>().color = tempColor;




    }
}
