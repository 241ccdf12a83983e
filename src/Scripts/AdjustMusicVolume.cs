using UnityEngine;

public class AdjustMusicVolume : MonoBehaviour {

	/// <summary>
	/// Assigned in the inspector.
	/// </summary>
	public AudioSource music;

	// Use this for initialization
	void Start () 
	    {
        // GetFloat returns 0 when the key was never saved.
        music.volume = PlayerPrefs.GetFloat ("Music Volume");
		}

	// Update is called once per frame
	void Update () {
	  		
		}

	public void adjustMenuMusic ()
	{
		music.volume = PlayerPrefs.GetFloat ("Music Volume");	
	}
		}
