/*
 * Animates a spawned menu explosion sprite. It grows until its x scale reaches MAX_SIZE, then
 * fades the SpriteRenderer alpha, and destroys its GameObject once alpha reaches zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ExpandMenuExplosion : MonoBehaviour
{
    public const float MAX_SIZE = 10f;

    private float growSpeed = 13.0f;

    private Color tempColor;

    private float slowTimeScale = 0.4f;

    private const float ALPHA_DECREMENT = 3f;

    private GameObject audioManager;

    // Use this for initialization
    void Start()
    {
        tempColor = gameObject.GetComponent<SpriteRenderer>().color;
    }

    // Update is called once per frame
    void Update()
    {
        // Re-read each frame, so colour changes made elsewhere carry into the fade.
        tempColor = gameObject.GetComponent<SpriteRenderer>().color;

        Vector2 tempScale = transform.localScale;

        if (transform.localScale.x < MAX_SIZE)
        {
            // At 13 units per second, growing from scale 1 to 10 takes about 0.69 s; the last step
            // can pass 10 slightly.
            tempScale.x += growSpeed * Time.deltaTime;
            tempScale.y += growSpeed * Time.deltaTime;
        }

        transform.localScale = tempScale;

        if (transform.localScale.x >= MAX_SIZE)
        {
            // At 3 per second, an alpha of 1 fades out in about 0.33 s.
            tempColor.a -= ALPHA_DECREMENT * Time.deltaTime;
            gameObject.GetComponent<SpriteRenderer>().color = tempColor;
        }

        if (gameObject.GetComponent<SpriteRenderer>().color.a <= 0f)
        {
            Destroy(this.gameObject);
        }
    }
}
