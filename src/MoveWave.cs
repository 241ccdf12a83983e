/*
 * Slides a wave in one of eight compass directions at 8 units per second, with the direction
 * chosen by whichever public flag is set. Update reads the GameManager's TimeManager every frame
 * and scales the step by 0.4 while slowedDown is true. Flags are tested clockwise starting from
 * up, so if several are set only the first one found moves the object.
 */
using UnityEngine;

public class MoveWave : MonoBehaviour
{
    /// <summary>
    /// Cosine of 45 degrees: 8 × 0.7071 ≈ 5.657 per axis on a diagonal, and √(5.657² + 5.657²) ≈ 8,
    /// so diagonal moves cover the same distance per second as straight ones.
    /// </summary>
    const float DIAG_OFFSET = 0.7071f;

    public bool up, upRight, right, downRight, down, downLeft, left, upLeft;

    float diagSpeed;
    GameObject gameManager;
    float moveSpeed = 8f;
    float slowTimeScale = .4f;

    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager");
        // A field initializer cannot read another instance field, so the diagonal speed is derived
        // here; a later change to moveSpeed does not update it.
        diagSpeed = moveSpeed * DIAG_OFFSET;
    }

    // Update is called once per frame
    void Update()
    {
        // Working copy of the position; assigning it back as a Vector3 sets z to 0.
        Vector2 temp = transform.position;

        if (gameManager.GetComponent<TimeManager>().slowedDown)
        {
            // Slowed example: with a 0.02 s frame, up moves 8 × 0.02 × 0.4 = 0.064 units instead
            // of 0.16.
            if (up)
            {
                temp.y += moveSpeed * (Time.deltaTime * slowTimeScale);
            }
            else if (upRight)
            {
                temp.x += diagSpeed * (Time.deltaTime * slowTimeScale);
                temp.y += diagSpeed * (Time.deltaTime * slowTimeScale);
            }
            else if (right)
            {
                temp.x += moveSpeed * (Time.deltaTime * slowTimeScale);
            }
            else if (downRight)
            {
                temp.x += diagSpeed * (Time.deltaTime * slowTimeScale);
                temp.y -= diagSpeed * (Time.deltaTime * slowTimeScale);
            }
            else if (down)
            {
                temp.y -= moveSpeed * (Time.deltaTime * slowTimeScale);
            }
            else if (downLeft)
            {
                temp.x -= diagSpeed * (Time.deltaTime * slowTimeScale);
                temp.y -= diagSpeed * (Time.deltaTime * slowTimeScale);
            }
            else if (left)
            {
                temp.x -= moveSpeed * (Time.deltaTime * slowTimeScale);
            }
            else if (upLeft)
            {
                temp.x -= diagSpeed * (Time.deltaTime * slowTimeScale);
                temp.y += diagSpeed * (Time.deltaTime * slowTimeScale);
            }
        }
        else
        {
            if (up)
            {
                temp.y += moveSpeed * Time.deltaTime;
            }
            else if (upRight)
            {
                temp.x += diagSpeed * Time.deltaTime;
                temp.y += diagSpeed * Time.deltaTime;
            }
            else if (right)
            {
                temp.x += moveSpeed * Time.deltaTime;
            }
            else if (downRight)
            {
                temp.x += diagSpeed * Time.deltaTime;
                temp.y -= diagSpeed * Time.deltaTime;
            }
            else if (down)
            {
                temp.y -= moveSpeed * Time.deltaTime;
            }
            else if (downLeft)
            {
                temp.x -= diagSpeed * Time.deltaTime;
                temp.y -= diagSpeed * Time.deltaTime;
            }
            else if (left)
            {
                temp.x -= moveSpeed * Time.deltaTime;
            }
            else if (upLeft)
            {
                temp.x -= diagSpeed * Time.deltaTime;
                temp.y += diagSpeed * Time.deltaTime;
            }
        }

        transform.Translate(moveSpeed * temp.normalized * Time.deltaTime);
        transform.position = temp;
    }
}
