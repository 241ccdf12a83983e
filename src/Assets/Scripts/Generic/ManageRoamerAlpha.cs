/*
 * Hides the sprite while SpawnEnemy's flashingLevelChange is set and flashTimer is above zero,
 * then fades it back in once the timer runs out; while the flag is clear, the alpha is left as it
 * is.
 */
using UnityEngine;

public class ManageRoamerAlpha : MonoBehaviour {

    private GameObject gameManager;
    private Color tempColor;
    private float alphaChangeSpeed = 3;
	// Use this for initialization
	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager");
        tempColor = GetComponent<SpriteRenderer>().color;
    }
	
	// Update is called once per frame
	void Update () {
        if (gameManager.GetComponent<SpawnEnemy>().flashingLevelChange && gameManager.GetComponent<SpawnEnemy>().flashTimer > 0)
        {
            tempColor.a = 0;
            GetComponent<SpriteRenderer>().color = tempColor;
        } else if (gameManager.GetComponent<SpawnEnemy>().flashingLevelChange && gameManager.GetComponent<SpawnEnemy>().flashTimer <= 0)
        {
            if (tempColor.a < 1)
            {
                // At 3 per second, alpha climbs from 0 to 1 in about a third of a second and may
                // pass 1 by one frame's step.
                tempColor.a += alphaChangeSpeed * Time.deltaTime;
                GetComponent<SpriteRenderer>().color = tempColor;
            }
        }
	}
}
