/*
 * Keeps the saved stretch setting, its toggle and CrossData.stretchOn in step: Start pushes the
 * stored value into both, and every later frame saves the toggle's state back.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleStretchFill : MonoBehaviour
{

    public Toggle stretchToggle;

    void Start()
    {

        PlayerPrefs.GetInt("Stretch On", 1);

        // With no saved key the default 1 applies, so stretch starts on.
        if (PlayerPrefs.GetInt("Stretch On", 1) == 1)
        {
            CrossData.stretchOn = true;

            stretchToggle.isOn = true;
        }

        else
        {
            CrossData.stretchOn = false;

            stretchToggle.isOn = false;
        }
    }

    // Update is called once per frame
    void Update()
    {

        if (stretchToggle.isOn == true)
        {
            PlayerPrefs.SetInt("Stretch On", 1);
            CrossData.stretchOn = true;

        }

        else
        {
            PlayerPrefs.SetInt("Stretch On", 0);
            CrossData.stretchOn = false;



        }



    }
}
