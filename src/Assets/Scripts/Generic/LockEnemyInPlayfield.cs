using UnityEngine;

//This component locks an object into the playfield after it's entered the playfield
public class LockEnemyInPlayfield : MonoBehaviour {

    public bool enteredPlayfield;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// The flag is set when a Boundry collider is left and is never cleared. An enemy that later
    /// leaves the playfield still counts as inside.
    /// </summary>
    private void OnTriggerExit2D(Collider2D col)
    {
        //if the collider with the boundry as its tag leaves the playfield...
        if (col.gameObject.tag == "Boundry")
        {
            //the enemy has entered the arena
            enteredPlayfield = true;
        }
    }
}
