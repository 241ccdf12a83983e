using UnityEngine;

/// <summary>
/// Plays an explosion once when this object is created.
/// </summary>
public class PlayExplosionSound : MonoBehaviour
{
    public AudioSource smallExplosion;
    public AudioSource bigExplosion;
    GameObject player;

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        // The choice uses the player's SelfExplode.poweredUp at spawn time. This needs a
        // Player-tagged object with SelfExplode.
        if (player.GetComponent<SelfExplode>().poweredUp)
        {
            bigExplosion.Play();
        }
        else
        {
            smallExplosion.Play();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
