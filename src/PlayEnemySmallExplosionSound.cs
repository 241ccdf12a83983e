/*
 * Plays the small explosion clip from its start whenever playSound is raised, then lowers the flag
 * so one request gives one play.
 */
using UnityEngine;

public class PlayEnemySmallExplosionSound : MonoBehaviour
{
    public bool playSound;
    public AudioSource smallExplosion;

    // Update is called once per frame
    void Update()
    {
        if (playSound)
        {
            if (smallExplosion.isPlaying)
            {
                smallExplosion.Stop();
            }

            smallExplosion.Play();
            playSound = false;
        }
    }
}
