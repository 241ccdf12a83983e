/*
 * Fades a sprite's alpha to zero, more slowly while the game manager's TimeManager reports slowed
 * time, then destroys the object.
 */
using UnityEngine;

public class FadeDestroyParticles : MonoBehaviour
{

    private Color tempColor;

    public float alphaChangeSpeed = 1f;

    private GameObject gameManager;

    float slowTimeScale = 0.4f;

    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager");
        tempColor = gameObject.GetComponent<SpriteRenderer>().color;
    }

    // Update is called once per frame
    void Update()
    {
        if (tempColor.a > 0f)
        {
            if (gameManager.GetComponent<TimeManager>().slowedDown == true)
            {
                // In slow time the fade runs at 0.4 of normal speed, so with alphaChangeSpeed 1 a
                // fade from alpha 1 takes 2.5 seconds instead of 1.
                tempColor.a -= alphaChangeSpeed * (Time.deltaTime * slowTimeScale);
            }

            else
            {
                tempColor.a -= alphaChangeSpeed * Time.deltaTime;
            }

        }

        else
        {
            Destroy(gameObject);
        }

        GetComponent<SpriteRenderer>().color = tempColor;



    }
}
