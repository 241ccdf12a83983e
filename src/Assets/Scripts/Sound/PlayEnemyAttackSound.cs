using UnityEngine;

/// <summary>
/// Other scripts set playSound. The next Update plays the attack clip once and clears the flag.
/// </summary>
public class PlayEnemyAttackSound : MonoBehaviour
{

    public bool playSound;

    //the sound an enemy makes when it attacks
    public AudioSource attackSound;

    // Update is called once per frame
    void Update()
    {

        if (playSound == true)
        {

            if (attackSound.isPlaying == true)
            {
                // Stopping first makes a retrigger start the clip over. Requests made within one
                // frame collapse into one playback.
                attackSound.Stop();
            }

            attackSound.Play();


            playSound = false;

        }

    }
}
