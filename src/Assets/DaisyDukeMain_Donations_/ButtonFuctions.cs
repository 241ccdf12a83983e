/*
 * Closes the options panel after calling adjustMenuMusic on this object's AdjustMusicVolume
 * component.
 */
using UnityEngine;

public class ButtonFuctions : MonoBehaviour
{

    public GameObject optionsPanel;

    public void CloseOptionsPanel()
    {
        GetComponent<AdjustMusicVolume>().adjustMenuMusic();
        optionsPanel.SetActive(false);
    }

}
