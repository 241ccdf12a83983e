using UnityEngine;

/// <summary>
/// Plays the power-up spawn clip once per playSound request, then clears the flag.
/// </summary>
public class PlayPowerUpSpawnSound : MonoBehaviour
{
    public bool playSound;
    public AudioSource powerUpSpawn;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (playSound)
        {
            // A clip that is already playing is restarted.
            if (powerUpSpawn.isPlaying)
            {
                powerUpSpawn.Stop();
            }

            powerUpSpawn.Play();
            playSound = false;
        }
    }
}
