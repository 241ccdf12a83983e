using UnityEngine;

public class AwardLifeBasedOnScore : MonoBehaviour {

    public int pointsSinceLastAward;

    private const int POINTS_PER_LIFE = 5000;

    // Update is called once per frame
    void Update () {
        // Every so many points, an extra life
        if (pointsSinceLastAward >= POINTS_PER_LIFE)
        {
            pointsSinceLastAward = 0;
            GetComponent<PowerUpManager>().extraLifeGiven = true;
        }
    }
}
