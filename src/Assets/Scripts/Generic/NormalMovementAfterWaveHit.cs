using UnityEngine;

/*This script determines whether or not an enemy that hasn't entered the playfield should continue its initial
 entrance movement if it hits a wave*/
public class NormalMovementAfterWaveHit: MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter2D(Collider2D collision)
    {
        //if the enemy collides with a wave...
        if (collision.gameObject.tag == "Wave")
        {
            /*if the enemy has already entered the playfield AND it's in its inital straight line movement
              begining when it entered the playfield, it should switch to its normal movement*/
            if (GetComponent<LockEnemyInPlayfield>().enteredPlayfield)
            {
                // Only enemies already inside have their straight run cut short by a wave. An
                // enemy still outside keeps moving in so it reaches the playfield.
                GetComponent<MoveEnemyIntoArena>().continueStraightMovement = false;
            }
        }
    }
}
