/*
 * When playSound is set, restarts the no-farts clip from its beginning and resets the flag so it
 * plays once per request.
 */
using UnityEngine;

public class PlayNoFartsSound : MonoBehaviour
{
    public bool playSound;
    public AudioSource noFartsSound;

    // Update is called once per frame
    void Update()
    {
        if (playSound)
        {
            if (noFartsSound.isPlaying)
            {
                noFartsSound.Stop();
            }

            noFartsSound.Play();
            playSound = false;
        }
    }
}
