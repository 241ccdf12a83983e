/*
 * Drives two music tracks from the PauseGame and LevelManager components on the same object. Both
 * tracks start at the volume stored in CrossData. Pausing halts whichever track is playing, and
 * unpausing resumes both.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {
    public AudioSource trackOne;
    public AudioSource trackTwo;
    // Use this for initialization
    void Start () {
        trackOne.volume = CrossData.musicVolume;
        trackTwo.volume = CrossData.musicVolume;
    }

    // Update is called once per frame
    void Update()
    {
        if (GetComponent<PauseGame>().paused == true)
        {
            if (trackOne.isPlaying == true)
            {
                trackOne.Pause();
            }
            else if (trackTwo.isPlaying == true)
            {
                trackTwo.Pause();
            }
        }
        else
        {
            if (trackOne.isPlaying == false)
            {
                trackOne.UnPause();
            }
            if (trackTwo.isPlaying == false)
            {
                trackTwo.UnPause();
            }
        }

        if(GetComponent<PauseGame>().paused == false)
        {
            // Levels 10 and 30 switch to the second track and levels 20 and 40 to the first. The
            // isPlaying check stops the switch from restarting a track every frame. Other levels
            // keep the current track.
            if (GetComponent<LevelManager>().levelNumber == 10 || GetComponent<LevelManager>().levelNumber == 30)
            {
                if (trackTwo.isPlaying == false)
                {
                    trackOne.Stop();
                    trackTwo.Play();
                }
            }
            else if (GetComponent<LevelManager>().levelNumber == 20 || GetComponent<LevelManager>().levelNumber == 40)
            {
                if (trackOne.isPlaying == false)
                {
                    trackTwo.Stop();
                    trackOne.Play();
                }
            }
        }
    }
}
