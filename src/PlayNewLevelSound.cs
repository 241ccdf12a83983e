/*
 * Plays the new-level clip once per raised playSound flag, restarting it if it is still sounding,
 * then clears the flag.
 */
using UnityEngine;

public class PlayNewLevelSound : MonoBehaviour
{
    public bool playSound;
    public AudioSource newLevelSound;

    // Update is called once per frame
    void Update()
    {
        if (playSound)
        {
            if (newLevelSound.isPlaying)
            {
                newLevelSound.Stop();
            }

            newLevelSound.Play();
            playSound = false;
        }
    }
}
