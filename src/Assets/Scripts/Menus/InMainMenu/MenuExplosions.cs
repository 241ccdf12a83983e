/*
 * Spawns copies of the explosion prefab at random points in the menu background, at random
 * intervals.
 */
using UnityEngine;

public class MenuExplosions : MonoBehaviour
{
    public GameObject explosion;

    private const float MAX_TIMER = 2f;
    private const float MIN_TIMER = 0.5f;

    private float maxX = 8f;
    private float maxY = 5f;

    /// <summary>
    /// The first spawn comes after 2 s; later gaps are drawn between MIN_TIMER and MAX_TIMER.
    /// </summary>
    private float timer = 2f;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;

        if (timer <= 0f)
        {
            timer = Random.Range(MIN_TIMER, MAX_TIMER);
            // Positions fall within x -8 to 8 and y -5 to 5.
            float tempX = Random.Range(-maxX, maxX);
            float tempY = Random.Range(-maxY, maxY);
            Instantiate(explosion, new Vector2(tempX, tempY), Quaternion.identity);
        }
    }
}
