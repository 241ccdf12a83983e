using UnityEngine;
using Rewired.UI.ControlMapper;

public class OpenControlOptions : MonoBehaviour
{
    public ControlMapper controlsPanel;

    // Use this for initialization
    void Start()
    {
        // Starts closed, so the mapper only appears once activateControlOptions is called.
        controlsPanel.Close(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void activateControlOptions()
    {
        controlsPanel.Open();
    }

    public void deactivateControlOptions()
    {
        controlsPanel.Close(true);
    }
}
