/*
 * Plays a random clip for the player's regular explosion each time another script sets playSound.
 * CrossData.fartsOn chooses between three explosion clips and three fart clips. The chosen clip is
 * stopped if still playing, played from the start, and the flag is lowered so one request yields
 * one sound.
 */
using UnityEngine;


public class PlayPlayerExplosionSound : MonoBehaviour
{
    public bool playSound;
    public AudioSource playerExplosionSoundOne;
    public AudioSource playerExplosionSoundTwo;
    public AudioSource playerExplosionSoundThree;
    public AudioSource playerFartSoundOne;
    public AudioSource playerFartSoundTwo;
    public AudioSource playerFartSoundThree;

    // Update is called once per frame
    void Update()
    {
        if (playSound)
        {
            // Checked on every request rather than cached, so the setting can change between
            // explosions.
            if (!CrossData.fartsOn)
            {
                // The int overload of Random.Range is exclusive at the top, giving 1, 2 or 3, each
                // with a one-in-three chance.
                int randomSoundActivator = Random.Range(1, 4);

                if (randomSoundActivator == 1)
                {
                    // A clip already sounding is stopped so the replay starts at its beginning.
                    if (playerExplosionSoundOne.isPlaying)
                    {
                        playerExplosionSoundOne.Stop();
                    }

                    playerExplosionSoundOne.Play();
                    playSound = false;
                }
                else if (randomSoundActivator == 2)
                {
                    if (playerExplosionSoundTwo.isPlaying)
                    {
                        playerExplosionSoundTwo.Stop();
                    }

                    playerExplosionSoundTwo.Play();
                    playSound = false;
                }
                else if (randomSoundActivator == 3)
                {
                    if (playerExplosionSoundThree.isPlaying)
                    {
                        playerExplosionSoundThree.Stop();
                    }

                    playerExplosionSoundThree.Play();
                    playSound = false;
                }
            }
            else
            {
                // Same three-way draw, mapped to the fart clips.
                int randomSoundActivator = Random.Range(1, 4);

                if (randomSoundActivator == 1)
                {
                    if (playerFartSoundOne.isPlaying)
                    {
                        playerFartSoundOne.Stop();
                    }

                    playerFartSoundOne.Play();
                    playSound = false;
                }
                else if (randomSoundActivator == 2)
                {
                    if (playerFartSoundTwo.isPlaying)
                    {
                        playerFartSoundTwo.Stop();
                    }

                    playerFartSoundTwo.Play();
                    playSound = false;
                }
                else if (randomSoundActivator == 3)
                {
                    if (playerFartSoundThree.isPlaying)
                    {
                        playerFartSoundThree.Stop();
                    }

                    playerFartSoundThree.Play();
                    playSound = false;
                }
            }
        }
    }
}
