/*
 * Keeps the saved fart-sound setting, its toggle and the shared CrossData flag in step: Start
 * loads the setting into both, and every frame afterwards saves the toggle's state back.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleFartSounds : MonoBehaviour
{

    public Toggle fartsToggle;

    void Start()
    {

        PlayerPrefs.GetInt("Farts On", 1);

        // An unsaved key reads as 1, so sounds default to on.
        if (PlayerPrefs.GetInt("Farts On", 1) == 1)
        {
            CrossData.fartsOn = true;

            fartsToggle.isOn = true;
        }

        else
        {
            CrossData.fartsOn = false;

            fartsToggle.isOn = false;
        }


    }

    // Update is called once per frame
    void Update()
    {

        if (fartsToggle.isOn == true)
        {
            PlayerPrefs.SetInt("Farts On", 1);
            CrossData.fartsOn = true;

        }

        else
        {
            PlayerPrefs.SetInt("Farts On", 0);
            CrossData.fartsOn = false;



        }



    }
}
