/*
 * Animates a sprite by swapping frames every 0.4 seconds in the order frame1, frame2, frame3,
 * frame2, frame1 and so on; the timer stops while the game is paused.
 */
using UnityEngine;

public class AnimateFlower : MonoBehaviour {

	public Sprite frame1, frame2, frame3;
	int frameCount;
	SpriteRenderer sr;

	float frameChangeTimer = MAX_FRAME_TIMER;
	const float MAX_FRAME_TIMER = 0.4f;

	GameObject gameManager;
	float slowTimeScale = 0.4f;

	float oldMovingSpeed;

	// Use this for initialization
	void Start () 
		{
			sr = GetComponent<SpriteRenderer>();

			gameManager = GameObject.FindGameObjectWithTag("GameManager");
		}
	
	// Update is called once per frame
	void Update () 
		{
			if (gameManager.GetComponent<PauseGame>().paused == false) {
				if (gameManager.GetComponent<TimeManager>().slowedDown == true) {
					// Slowed time scales the countdown by 0.4, so each frame lasts 0.4 / 0.4 = 1
					// real second.
					frameChangeTimer -= Time.deltaTime * slowTimeScale;
				} else {
					frameChangeTimer -= Time.deltaTime;
				}


				if (frameChangeTimer <= 0) {
					frameChangeTimer = MAX_FRAME_TIMER;

					if (sr.sprite == frame1) {
						sr.sprite = frame2;
					} else if (sr.sprite == frame2) {
						// frameCount tells the two frame2 visits apart: the first moves on to
						// frame3, the second returns to frame1 and resets the count. A sprite that
						// is none of the three frames never changes.
						frameCount++;

						if (frameCount == 1) {
							sr.sprite = frame3;
						} else if (frameCount == 2) {
							sr.sprite = frame1;
							frameCount = 0;
						}
					} else if (sr.sprite == frame3) {
						sr.sprite = frame2;
					}

				}
			}
		}
}
