/*
 * Tints this object's sprite once, when it starts, with one of five colours chosen at random, all
 * drawn at the same partial transparency of 0.6 alpha.
 */
using UnityEngine;

public class AssignEnemyExplosionColour : MonoBehaviour {

    private const float ALPHA_VALUE = 0.6f;

	// Use this for initialization
	void Start () {
        // Both arguments are integers, so Unity's integer overload returns 0 to 4 with the upper
        // bound excluded; each of the five branches is equally likely, and the last one only ever
        // receives 4.
        float colourGenerator = Random.Range(0, 5);
        if(colourGenerator < 1){
            gameObject.GetComponent<SpriteRenderer>().color = new Color(0, 1, 1, ALPHA_VALUE);
        }
        else if (colourGenerator < 2)
        {
            gameObject.GetComponent<SpriteRenderer>().color = new Color(0, 1, 0, ALPHA_VALUE);
        }
        else if (colourGenerator < 3)
        {
            gameObject.GetComponent<SpriteRenderer>().color = new Color(0, 0, 1, ALPHA_VALUE);
        }
        else if (colourGenerator < 4)
        {
            gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 0, 0, ALPHA_VALUE);
        }
        else if (colourGenerator <= 5)
        {
            gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 0, 1, ALPHA_VALUE);
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
