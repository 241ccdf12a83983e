using UnityEngine;

public class LevelTimer : MonoBehaviour {

    public float levelTimer;
    public bool resetLevelTimer;
    public bool resetDeathChaserTimer;
}
