/*
 * Plays the wormhole clip once per raised playSound flag, restarting it if it is still sounding.
 */
using UnityEngine;

public class PlayWormholeSound : MonoBehaviour
{
    public bool playSound;
    public AudioSource wormholeSound;

    void Update()
    {
        if (playSound)
        {
            if (wormholeSound.isPlaying)
            {
                wormholeSound.Stop();
            }

            wormholeSound.Play();
            playSound = false;
        }
    }
}
