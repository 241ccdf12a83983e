using UnityEngine;

/// <summary>
/// Plays the wave clip once per request. GrowWave sets the request in its Start.
/// </summary>
public class PlayWaveSound : MonoBehaviour
{
    public bool playSound;
    public AudioSource waveSound;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (playSound)
        {
            // Stopping first restarts a clip that is still playing.
            if (waveSound.isPlaying)
            {
                waveSound.Stop();
            }

            waveSound.Play();
            playSound = false;
        }
    }
}
