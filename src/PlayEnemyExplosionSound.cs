/*
 * Plays one of three enemy explosion clips, picked at random, on the first frame after another
 * script sets playSound, then clears the flag so each request gives a single sound.
 */
using UnityEngine;

public class PlayEnemyExplosionSound : MonoBehaviour
{
    public bool playSound;
    public AudioSource enemyExplosionSoundOne;
    public AudioSource enemyExplosionSoundTwo;
    public AudioSource enemyExplosionSoundThree;

    void Update()
    {
        if (playSound)
        {
            // Integer Random.Range excludes its upper bound, so this yields 1, 2 or 3 with equal
            // odds and one branch below always runs.
            int randomSoundActivator = Random.Range(1, 4);

            if (randomSoundActivator == 1)
            {
                // Stopping first makes a clip that is still sounding start again from its
                // beginning.
                if (enemyExplosionSoundOne.isPlaying)
                {
                    enemyExplosionSoundOne.Stop();
                }

                enemyExplosionSoundOne.Play();
                playSound = false;
            }
            else if (randomSoundActivator == 2)
            {
                if (enemyExplosionSoundTwo.isPlaying)
                {
                    enemyExplosionSoundTwo.Stop();
                }

                enemyExplosionSoundTwo.Play();
                playSound = false;
            }
            else if (randomSoundActivator == 3)
            {
                if (enemyExplosionSoundThree.isPlaying)
                {
                    enemyExplosionSoundThree.Stop();
                }

                enemyExplosionSoundThree.Play();
                playSound = false;
            }
        }
    }
}
