/*
 * Moves a bullet in a straight line each frame by its public per-axis speeds, which are set from
 * outside this class. The GameManager's TimeManager decides whether the step is scaled down to
 * slow motion.
 */
using UnityEngine;

public class BulletBehavior : MonoBehaviour {

    public float xSpeed;
    public float ySpeed;

    private GameObject gameManager;

    // Screen Time stuff
    private float slowTimeScale = 0.4f;

    // Use this for initialization
    void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager");
    }
	
	// Update is called once per frame
	void Update () {
        // Only x and y are changed; assigning the Vector2 back to transform.position sets z to 0.
        Vector2 newPosition;
        newPosition = transform.position;

        // While slowed down, each step is multiplied by 0.4: with xSpeed 5 and a 0.02 s frame, the
        // bullet moves 0.04 units instead of 0.1.
        if (gameManager.GetComponent<TimeManager>().slowedDown)
        {
            // The positive and negative branches add the same product, so a zero speed simply
            // leaves that axis where it is.
            if (xSpeed > 0)
            {
                newPosition.x += (xSpeed * (Time.deltaTime * slowTimeScale));
            }
            else if (xSpeed < 0)
            {
                newPosition.x += (xSpeed * (Time.deltaTime * slowTimeScale));
            }

            if (ySpeed > 0)
            {
                newPosition.y += (ySpeed * (Time.deltaTime * slowTimeScale));
            }
            else if (ySpeed < 0)
            {
                newPosition.y += (ySpeed * (Time.deltaTime * slowTimeScale));
            }
        }
        else
        {
            if (xSpeed > 0)
            {
                newPosition.x += (xSpeed * Time.deltaTime);
            }
            else if (xSpeed < 0)
            {
                newPosition.x += (xSpeed * Time.deltaTime);
            }

            if (ySpeed > 0)
            {
                newPosition.y += (ySpeed * Time.deltaTime);
            }
            else if (ySpeed < 0)
            {
                newPosition.y += (ySpeed * Time.deltaTime);
            }
        }

        transform.position = newPosition;
    }
}
