/*
 * Moves a mine to a random spot every frame for as long as it overlaps an object tagged Bumper or
 * LevelMine. The trigger callbacks keep the flag up to date, and Update reads it.
 */
using UnityEngine;

public class CheckIfMineOverlapping : MonoBehaviour {

    private bool overlappingMine;
    private float maxXPos = 7.0f;
    private float maxYPos = 4.0f;
    private float minPos = .6f;

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if(overlappingMine)
        {
            // Randomize new position
            Vector2 newPosition;
            newPosition = transform.position;

            // Each axis gets a magnitude between 0.6 and its maximum, with a random sign. This
            // puts x in ±[0.6, 7] and y in ±[0.6, 4], so the mine never lands within 0.6 of either
            // axis.
            newPosition.x = Random.Range(minPos, maxXPos);
            float randomNeg = Random.value < 0.5f ? -1 : 1;
            newPosition.x *= randomNeg;

            newPosition.y = Random.Range(minPos, maxYPos);
            randomNeg = Random.value < 0.5f ? -1 : 1;
            newPosition.y *= randomNeg;

            transform.position = newPosition;
        }
	}

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Overlapping another mine
        if (collision.gameObject.tag == "Bumper" || collision.gameObject.tag == "LevelMine")
        {
            overlappingMine = true;
        }
    }

    void OnTriggerStay2D(Collider2D collision)
    {
        // If still overlapping
        if (collision.gameObject.tag == "Bumper" || collision.gameObject.tag == "LevelMine")
        {
            overlappingMine = true;
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        // Stopped overlapping another mine
        if (collision.gameObject.tag == "Bumper" || collision.gameObject.tag == "LevelMine")
        {
            // Leaving any one matching object clears the flag even if another still overlaps,
            // until a Stay callback sets it again.
            overlappingMine = false;
        }
    }
}
