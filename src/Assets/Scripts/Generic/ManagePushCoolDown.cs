/*
 * Tints the sprite red when justHit is set, then fades it back to white over time, more slowly
 * while time is slowed.
 */
using UnityEngine;

public class ManagePushCoolDown : MonoBehaviour {

    private GameObject player;
    private SpriteRenderer sr;
    private Color tempColor;
    public bool coolingDown;
    public bool justHit;
    private const float MIN_COLOUR_VALUE = .1f;
    private const float COLOUR_VALUE_INCREMENT = 1;
    private GameObject gameManager;
    //the speed the colour recovers during slow time
    private float slowTimeScale = 0.4f;
	// Use this for initialization
	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager");
        sr = GetComponent<SpriteRenderer>();
        // Starts white, so red stays 1 and only green and blue change.
        tempColor = new Color(1, 1, 1);
        player = GameObject.FindGameObjectWithTag("Player");
    }
	
	// Update is called once per frame
	void Update () {
        if (justHit || coolingDown)
        {
            ManageWarning();
        }
	}

    //manages the colour of the sprite so it turns red for the pushCoolDownTime
    private void ManageWarning()
    {
        if (justHit)
        {
            // Halving green and blue gives the red tint, and clearing justHit makes this happen
            // once per hit while coolingDown drives the recovery.
            tempColor.g = .5f;
            tempColor.b = .5f;
            coolingDown = true;
            justHit = false;
        }

        if (coolingDown)
        {
            if (gameManager.GetComponent<TimeManager>().slowedDown)
            {
                // Green and blue gain 1 per second, so recovering from 0.5 to 1 takes 0.5 seconds
                // normally and 0.5/0.4 = 1.25 seconds when slowed.
                tempColor.g += (COLOUR_VALUE_INCREMENT*(Time.deltaTime*slowTimeScale));
                tempColor.b += (COLOUR_VALUE_INCREMENT * (Time.deltaTime * slowTimeScale));
            }
            else
            {
                tempColor.g += COLOUR_VALUE_INCREMENT * Time.deltaTime;
                tempColor.b += COLOUR_VALUE_INCREMENT * Time.deltaTime;
            }
        } else
        {
            ResetColour();
            coolingDown = false;
        }

        // Blue rises in step with green, so a green of 1 or more ends the cooldown and resets
        // both.
        if (tempColor.g >= 1)
        {
            ResetColour();
            coolingDown = false;
        }
        sr.color = tempColor;
    }

    private void ResetColour()
    {
        tempColor.g = 1;
        tempColor.b = 1; 
    }


}
