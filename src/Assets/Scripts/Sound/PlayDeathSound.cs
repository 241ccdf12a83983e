/*
 * Plays the death sound once each time another script sets playSound, restarting it if it is
 * already playing, then clears the flag.
 */
using UnityEngine;

public class PlayDeathSound : MonoBehaviour
{

    public bool playSound;

    public AudioSource deathSound;

    // Update is called once per frame
    void Update()
    {

        if (playSound == true)
        {
            if (deathSound.isPlaying == true)
            {
                deathSound.Stop();
            }

            deathSound.Play();

            playSound = false;
        }

    }
}
