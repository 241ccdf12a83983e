/*
 * Restarts the power-up clip from its beginning whenever playSound is raised, then lowers the flag
 * so it plays once per request.
 */
using UnityEngine;

public class PlayPowerupSound : MonoBehaviour
{
    public bool playSound;
    public AudioSource powerUpSound;

    // Update is called once per frame
    void Update()
    {
        if (playSound)
        {
            if (powerUpSound.isPlaying)
            {
                powerUpSound.Stop();
            }

            powerUpSound.Play();
            playSound = false;
        }
    }
}
