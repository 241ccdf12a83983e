/*
 * Plays the bumper sound once each time another script sets playSound, restarting it if it is
 * already playing, then clears the flag.
 */
using UnityEngine;

public class PlayBumperSound : MonoBehaviour {

    public bool playSound;

    public AudioSource bumperSound;
    
	// Update is called once per frame
	void Update () {
		
        if (playSound == true)
        {
            if (bumperSound.isPlaying == true)
            {
                bumperSound.Stop();
            }

            bumperSound.Play();

            playSound = false;
        }

	}
}
