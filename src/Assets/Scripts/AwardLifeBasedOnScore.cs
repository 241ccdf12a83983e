using UnityEngine;

public class AwardLifeBasedOnScore : MonoBehaviour {

    public int pointsSinceLastAward;
}
