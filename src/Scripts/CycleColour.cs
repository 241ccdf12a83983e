/*
 * Every 0.1 seconds of game time, steps the sprite's colour through cyan, green, blue, red and
 * magenta in a loop while keeping its current alpha. The countdown halts while paused and runs at
 * 0.4 speed when time is slowed.
 */
using UnityEngine;

public class CycleColour : MonoBehaviour {

	const float MAX_CYCLE_TIME = 0.1f;
	float timeToCycleColor = MAX_CYCLE_TIME;

	float nextColour;
	float currentAlpha;

	GameObject gameManager;
	float slowTimeScale = 0.4f;
	// Use this for initialization
	void Start () 
	    {
		currentAlpha = 1;

		gameManager = GameObject.FindGameObjectWithTag("GameManager");
		}
	
	// Update is called once per frame
	void Update () 
	    {
		if (gameManager.GetComponent<PauseGame>().paused == false) {

			if (gameManager.GetComponent<TimeManager>().slowedDown == true) {
				timeToCycleColor -= Time.deltaTime * slowTimeScale;
			} else {
				timeToCycleColor -= Time.deltaTime;
			}


			if (timeToCycleColor <= 0) {
				timeToCycleColor = MAX_CYCLE_TIME;
				// Alpha is read back from the renderer each step, so any alpha change made since
				// the last step carries into the new colour.
				currentAlpha = GetComponent<SpriteRenderer> ().color.a;
				CycleObjectColour ();

			}
	    }
	}

	void CycleObjectColour()
	    {
		// nextColour starts at 0, so the first step gives 1 (cyan); it counts up to 5 and then
		// wraps to 1, e.g. 4 red, 5 magenta, then 1 cyan.
		if(nextColour!=5)
		{
		nextColour++;
		}
		else if(nextColour == 5)
	    {
		nextColour = 1;
	    }    
	
		if(nextColour==1)
		{
		this.gameObject.GetComponent<SpriteRenderer>().color = new Color(0,1,1,currentAlpha);
		}
		else if(nextColour==2)
	    {
		this.gameObject.GetComponent<SpriteRenderer>().color = new Color(0,1,0,currentAlpha);
		}
		else if(nextColour==3)
	    {
		this.gameObject.GetComponent<SpriteRenderer>().color = new Color(0,0,1,currentAlpha);
		}
		else if(nextColour==4)
	    {
		this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1,0,0,currentAlpha);
		}
		else if(nextColour==5)
	    {
		this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1,0,1,currentAlpha);
	    }

		}

		}
