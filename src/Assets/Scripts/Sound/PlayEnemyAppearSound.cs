using UnityEngine;

/// <summary>
/// Other scripts set playSound. The next Update plays the appear clip once and clears the flag.
/// </summary>
public class PlayEnemyAppearSound : MonoBehaviour {

    public bool playSound;
    public AudioSource appearSound;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (playSound == true)
        {

            if (appearSound.isPlaying == true)
            {
                // Stopping first makes a retrigger start the clip over. Requests made within one
                // frame collapse into one playback.
                appearSound.Stop();

            }

            appearSound.Play();


            playSound = false;

        }

	}
}
