/*
 * On a raised playSound flag, plays the chase clip from the start, restarting it if needed, and
 * clears the flag.
 */
using UnityEngine;

public class PlayWandererChaserSound : MonoBehaviour
{
    public bool playSound;
    public AudioSource chaseSound;

    // Update is called once per frame
    void Update()
    {
        if (playSound)
        {
            if (chaseSound.isPlaying)
            {
                chaseSound.Stop();
            }

            chaseSound.Play();
            playSound = false;
        }
    }
}
