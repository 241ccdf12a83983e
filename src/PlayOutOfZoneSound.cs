/*
 * Polls playSound each frame; when set, the out-of-zone clip restarts from its start and the flag
 * is cleared.
 */
using UnityEngine;

public class PlayOutOfZoneSound : MonoBehaviour
{
    public bool playSound;
    public AudioSource outOfZoneSound;

    // Update is called once per frame
    void Update()
    {
        if (playSound)
        {
            if (outOfZoneSound.isPlaying)
            {
                outOfZoneSound.Stop();
            }

            outOfZoneSound.Play();
            playSound = false;
        }
    }
}
