using UnityEngine;

public class WaveManagement : MonoBehaviour {

    public int waveNumber;

    private const int MAX_WAVE_COUNT = 500;

    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {
        // Checked once per frame, so waveNumber goes back to 0 on the first Update after it
        // reaches 500.
        if (waveNumber >= MAX_WAVE_COUNT) {
            waveNumber = 0;
        }
    }
}
