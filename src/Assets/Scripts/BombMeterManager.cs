using UnityEngine;

public class BombMeterManager : MonoBehaviour {

    public int comboIncrement;
}
