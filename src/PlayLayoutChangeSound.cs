using UnityEngine;

/// <summary>
/// Plays the layout-change clip once per playSound request, then clears the flag.
/// </summary>
public class PlayLayoutChangeSound : MonoBehaviour
{
    public bool playSound;
    public AudioSource layoutChangeSound;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (playSound)
        {
            // A clip that is already playing is restarted from the beginning.
            if (layoutChangeSound.isPlaying)
            {
                layoutChangeSound.Stop();
            }

            layoutChangeSound.Play();
            playSound = false;
        }
    }
}
