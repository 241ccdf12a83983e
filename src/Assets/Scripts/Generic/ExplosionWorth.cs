/*
 * Credits an explosion's worth once, in Start: it is added to the game manager's points total and
 * award counter, and it sets the bomb meter's combo step.
 */
using UnityEngine;

public class ExplosionWorth : MonoBehaviour {
    public int pointWorth;
    private const int BOMB_METER_OFFSET = 25;
    public GameObject gameManager;
    private GameObject bombMeter;
	// Use this for initialization
	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager");
        gameManager.GetComponent<PointsManager>().totalPoints += pointWorth;
        gameManager.GetComponent<AwardLifeBasedOnScore>().pointsSinceLastAward += pointWorth;
        bombMeter = GameObject.FindGameObjectWithTag("BombMeter");
        // Integer division: a worth of 60 gives 60/25 = 2, and any worth below 25 gives 0.
        bombMeter.GetComponent<BombMeterManager>().comboIncrement = pointWorth/BOMB_METER_OFFSET;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
