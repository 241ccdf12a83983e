/*
 * A pickup that, when a Player-tagged collider enters its trigger, adds one bomb to the game
 * manager's BombManager, sets extraBombGiven and removes itself.
 */
using UnityEngine;

public class AwardExtraBomb : MonoBehaviour
{

    private GameObject gameManager;

    // Use this for initialization
    void Start()
    {



        gameManager = GameObject.FindGameObjectWithTag("GameManager");
    }

    // Update is called once per frame
    void Update()
    {

    }


    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            gameManager.GetComponent<PowerUpManager>().extraBombGiven = true;
            gameManager.GetComponent<BombManager>().bombCount++;

            // Removing the pickup keeps it from being collected again later.
            Destroy(gameObject);
        }

    }

}
