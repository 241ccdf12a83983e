using UnityEngine;

public class AssignEnemyOrderInLayer : MonoBehaviour {

    private GameObject gameManager;

	// Use this for initialization
	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager");
        // Assign all enemies an ascending order in layer
        GetComponent<SpriteRenderer>().sortingOrder = gameManager.GetComponent<EnemyOrderManagement>().orderInLayer;
        // The shared counter only grows, so each enemy that starts later draws above all earlier
        // ones.
        gameManager.GetComponent<EnemyOrderManagement>().orderInLayer++;
    }
	
	// Update is called once per frame
	void Update () {
	}
}
