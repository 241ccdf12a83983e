using UnityEngine;

/*This component is only to be used on waves. It stores a wave's level, which differs
 * from the timestamp because multiple waves can share the same timestamp*/
public class NumberOfLastWave : MonoBehaviour {
    /// <summary>
    /// The wave's level number, not its timestamp.
    /// </summary>
    public int lastWaveToHit;
}
