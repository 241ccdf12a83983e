/*
 * Turns the player's trigger contact with a power-up clone into a flag on the game manager's
 * PowerUpManager, matching on the object's exact name, and destroys most of the collected pickups.
 */
using UnityEngine;

public class PowerUpCollisions : MonoBehaviour
{

    private GameObject gameManager;

    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager");
    }


    /// <summary>
    /// Names must match the spawned clone names exactly, including the "(Clone)" suffix, so
    /// renaming a prefab stops it being recognised.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        //if the gameobject has the same name as the powerups

        if (collision.gameObject.name == "PowerUpExplosion(Clone)")
        {
            gameManager.GetComponent<PowerUpManager>().explosionPowerGiven = true;
            Destroy(collision.gameObject);
        }

        else if (collision.gameObject.name == "PowerUpExtraLife(Clone)")
        {
            gameManager.GetComponent<PowerUpManager>().extraLifeGiven = true;
            Destroy(collision.gameObject);
        }

        else if (collision.gameObject.name == "PowerUpSlowDownExtension(Clone)")
        {
            gameManager.GetComponent<PowerUpManager>().slowdownPowerGiven = true;
            Destroy(collision.gameObject);
        }

        else if (collision.gameObject.name == "PowerUpExtraBomb(Clone)")
        {
            gameManager.GetComponent<PowerUpManager>().extraBombGiven = true;

        }

        else if (collision.gameObject.name == "PowerUpBiggerWave(Clone)")
        {
            gameManager.GetComponent<PowerUpManager>().wavePowerGiven = true;
            Destroy(collision.gameObject);
        }
    }
}
