using UnityEngine;
using UnityEngine.UI;

public class PointsManager : MonoBehaviour
{
    public int totalPoints;
    public Text scoreLabel;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The label is rewritten every frame, so a change to totalPoints shows on the next frame.
        scoreLabel.GetComponent<Text>().text = "SCORE: " + totalPoints.ToString();
    }
}
