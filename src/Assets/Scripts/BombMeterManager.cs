using UnityEngine;

// The gas meter: it fills with time, and faster with bigger explosion chains. When full, one more fart.
public class BombMeterManager : MonoBehaviour {

    // Set by each explosion: how much of a combo it adds to the meter
    public int comboIncrement;

    public float meterFill;
    private const float MAX_METER = 1f;
    private const float FILL_SPEED = 1f / 60f; // per second
    private const float COMBO_FILL = 0.02f; // per combo increment

    private GameObject gameManager;

    // Screen Time stuff
    private float slowTimeScale = 0.4f;

    // Use this for initialization
    void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager");
    }

    // Update is called once per frame
    void Update () {
        if (gameManager.GetComponent<LiveManager>().gameOver)
        {
            return;
        }

        if (gameManager.GetComponent<TimeManager>().slowedDown)
        {
            meterFill += FILL_SPEED * (Time.deltaTime * slowTimeScale);
        }
        else
        {
            meterFill += FILL_SPEED * Time.deltaTime;
        }

        meterFill += comboIncrement * COMBO_FILL;
        comboIncrement = 0;

        if (meterFill >= MAX_METER)
        {
            meterFill = 0;
            gameManager.GetComponent<BombManager>().bombCount++;
            gameManager.GetComponent<PowerUpManager>().extraBombGiven = true;
        }

        // The meter's bar shows how full it is
        Vector3 tempScale = transform.localScale;
        tempScale.x = meterFill;
        transform.localScale = tempScale;
    }
}
