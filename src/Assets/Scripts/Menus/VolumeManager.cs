/*
 * Restores two volume sliders from saved preferences at start, and through its two public handlers
 * saves a moved slider's value and copies it into CrossData.
 */
using UnityEngine;
using UnityEngine.UI;

public class VolumeManager : MonoBehaviour
{

    public GameObject soundVolSlider;
    public GameObject musicVolSlider;

    void Start()
    {

        // Unsaved defaults are 0.25 for sound and 0.4 for music.
        soundVolSlider.GetComponent<Slider>().value = PlayerPrefs.GetFloat("Sound Volume", 0.25f);
        musicVolSlider.GetComponent<Slider>().value = PlayerPrefs.GetFloat("Music Volume", 0.4f);

    }

    void Update()
    {

    }

    public void adjustSoundVolume()
    {
        PlayerPrefs.SetFloat("Sound Volume", soundVolSlider.GetComponent<Slider>().value);
        // Read back from PlayerPrefs, so CrossData holds exactly the stored float.
        CrossData.soundVolume = PlayerPrefs.GetFloat("Sound Volume");


    }

    public void adjustMusicVolume()
    {
        PlayerPrefs.SetFloat("Music Volume", musicVolSlider.GetComponent<Slider>().value);
        CrossData.musicVolume = PlayerPrefs.GetFloat("Music Volume");
    }

}
