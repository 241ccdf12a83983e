using UnityEngine;
using UnityEngine.SceneManagement;

public class OptionsPanelManagement : MonoBehaviour
{
    public GameObject optionsPanel;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (optionsPanel != null && optionsPanel.activeSelf)
        {
            // Uses Unity's own input manager rather than Rewired. The null check lets the script
            // run with no panel assigned.
            if (Input.GetKeyDown(KeyCode.Escape) || Input.GetButtonDown("Cancel"))
            {
                optionsPanel.SetActive(false);
            }
        }
    }
}
