/*
 * At start, sets each active AudioSource found in the scene to the saved sound volume, skipping
 * those whose clip is named TrackOne or TrackTwo.
 */
using UnityEngine;

public class AdjustSoundVolume : MonoBehaviour {

	AudioSource[] audioSources;
	float currentVolume;
	// Use this for initialization
	void Start () 
	{
		audioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];

		currentVolume = PlayerPrefs.GetFloat("Sound Volume");

		for(int soundNum = 0; soundNum < audioSources.Length; soundNum++)
				{
			if(audioSources[soundNum].clip.name != "TrackOne" && audioSources[soundNum].clip.name != "TrackTwo")
			{
				audioSources[soundNum].volume = currentVolume;
			}
				}
	}
	
}
