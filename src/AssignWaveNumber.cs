using UnityEngine;

/// <summary>
/// Reads the current wave number from the GameManager once, when this object starts.
/// </summary>
public class AssignWaveNumber : MonoBehaviour
{
    public int waveNumber;
    GameObject gameManager;

    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager");
        // This is a copy made at Start, so later wave changes are not seen here.
        waveNumber = gameManager.GetComponent<WaveManagement>().waveNumber;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
