using UnityEngine;

//Contains the start functions that are used by multiple different type of enemies that must be run when they spawn
public class GenericEnemyStartFunctions : MonoBehaviour {

    private GameObject audioManager;
	// Use this for initialization
	void Start () {
        // Requires MoveEnemyIntoArena on the same object. Enemies still entering from offscreen
        // make no appear sound here.
        audioManager = GameObject.FindGameObjectWithTag("AudioManager");
        //if the gameObject is not moving into the playfield...
        if (!GetComponent<MoveEnemyIntoArena>().movingToPlayfield)
        {
            //play the appear sound
            audioManager.GetComponent<PlayEnemyAppearSound>().playSound = true;
        }
	}
}
