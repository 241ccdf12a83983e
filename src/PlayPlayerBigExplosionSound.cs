/*
 * Turns a raised playSound flag into one randomly chosen clip for the player's big explosion.
 * CrossData.fartsOn, read at the moment of playing, selects between the three explosion clips and
 * the three fart clips. Each path restarts the chosen clip if it is still sounding and then clears
 * the flag, so the next sound waits for another script to set it again.
 */
using UnityEngine;


public class PlayPlayerBigExplosionSound : MonoBehaviour
{
    public bool playSound;
    public AudioSource playerBigExplosionSoundOne;
    public AudioSource playerBigExplosionSoundTwo;
    public AudioSource playerBigExplosionSoundThree;
    public AudioSource playerBigFartSoundOne;
    public AudioSource playerBigFartSoundTwo;
    public AudioSource playerBigFartSoundThree;

    // Update is called once per frame
    void Update()
    {
        if (playSound)
        {
            // The clip set is decided per request, so toggling CrossData.fartsOn takes effect on
            // the next sound without touching this component.
            if (!CrossData.fartsOn)
            {
                // Random.Range with ints never returns the upper bound 4, so each of the three
                // clips has a one-in-three chance.
                int randomSoundActivator = Random.Range(1, 4);

                if (randomSoundActivator == 1)
                {
                    // Stopping a clip still in progress means the new explosion begins from the
                    // clip's start.
                    if (playerBigExplosionSoundOne.isPlaying)
                    {
                        playerBigExplosionSoundOne.Stop();
                    }

                    playerBigExplosionSoundOne.Play();
                    playSound = false;
                }
                else if (randomSoundActivator == 2)
                {
                    if (playerBigExplosionSoundTwo.isPlaying)
                    {
                        playerBigExplosionSoundTwo.Stop();
                    }

                    playerBigExplosionSoundTwo.Play();
                    playSound = false;
                }
                else if (randomSoundActivator == 3)
                {
                    if (playerBigExplosionSoundThree.isPlaying)
                    {
                        playerBigExplosionSoundThree.Stop();
                    }

                    playerBigExplosionSoundThree.Play();
                    playSound = false;
                }
            }
            else
            {
                // Same one-in-three draw as the explosion branch, indexing the fart clips instead.
                int randomSoundActivator = Random.Range(1, 4);

                if (randomSoundActivator == 1)
                {
                    if (playerBigFartSoundOne.isPlaying)
                    {
                        playerBigFartSoundOne.Stop();
                    }

                    playerBigFartSoundOne.Play();
                    playSound = false;
                }
                else if (randomSoundActivator == 2)
                {
                    if (playerBigFartSoundTwo.isPlaying)
                    {
                        playerBigFartSoundTwo.Stop();
                    }

                    playerBigFartSoundTwo.Play();
                    playSound = false;
                }
                else if (randomSoundActivator == 3)
                {
                    if (playerBigFartSoundThree.isPlaying)
                    {
                        playerBigFartSoundThree.Stop();
                    }

                    playerBigFartSoundThree.Play();
                    playSound = false;
                }
            }
        }
    }
}
