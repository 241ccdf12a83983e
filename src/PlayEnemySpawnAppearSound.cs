using UnityEngine;

/// <summary>
/// Plays the spawn-appear clip once each time playSound is set, then clears the flag.
/// </summary>
public class PlayEnemySpawnAppearSound : MonoBehaviour
{
    public bool playSound;
    public AudioSource spawnAppearSound;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (playSound)
        {
            // Stopping first restarts an already playing clip.
            if (spawnAppearSound.isPlaying)
            {
                spawnAppearSound.Stop();
            }

            spawnAppearSound.Play();
            playSound = false;
        }
    }
}
