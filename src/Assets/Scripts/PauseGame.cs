using UnityEngine;

public class PauseGame : MonoBehaviour {

    public bool paused;
    public bool justPaused;
}
