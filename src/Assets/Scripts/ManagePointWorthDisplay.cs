/*
 * Animates a floating points label. Each frame the text grows by one unit per second on both axes,
 * and after half a second it fades at 2.5 alpha per second. It destroys its object once alpha
 * reaches zero. While TimeManager on the GameManager reports slowedDown, every rate is multiplied
 * by 0.4 so the label keeps pace with slowed play.
 */
using UnityEngine;

public class ManagePointWorthDisplay : MonoBehaviour {
    GameObject gameManager;
    public float pointsToDisplay;
    TextMesh theText;

    const float TEXT_SIZE_INCREMENT = 1;
    Color tempColor;
    const float ALPHA_DECREMENT = 2.5f;
    float preFadeTimer = 0.5f;

    float slowTimeScale = 0.4f;

    // Use this for initialization
    void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager");
        theText = GetComponent<TextMesh>();
        theText.text = pointsToDisplay.ToString();

        tempColor = theText.color;
    }
	
	// Update is called once per frame
	void Update () {
        // This is read as a Vector2, so writing it back below sets the z scale to zero.
        Vector2 tempLocalScale = transform.localScale;

        if(gameManager.GetComponent<TimeManager>().slowedDown == true)
        {
            tempLocalScale.x += TEXT_SIZE_INCREMENT * (Time.deltaTime * slowTimeScale);
            tempLocalScale.y += TEXT_SIZE_INCREMENT * (Time.deltaTime * slowTimeScale);
        }
        else
        {
            tempLocalScale.x += TEXT_SIZE_INCREMENT * Time.deltaTime;
            tempLocalScale.y += TEXT_SIZE_INCREMENT * Time.deltaTime;
        }
        
        transform.localScale = tempLocalScale;

        if(gameManager.GetComponent<TimeManager>().slowedDown == true)
        {
            preFadeTimer -= Time.deltaTime * slowTimeScale;
        }
        else
        {
            preFadeTimer -= Time.deltaTime;
        }
        
        // At normal speed from full alpha, the fade starts after 0.5 s and ends 0.4 s later. When
        // slowed, the same steps take 1.25 s and 1 s.
        if(preFadeTimer <= 0)
        {
            if(gameManager.GetComponent<TimeManager>().slowedDown == true)
            {
                tempColor.a -= ALPHA_DECREMENT * (Time.deltaTime * slowTimeScale);
            }
            else
            {
                tempColor.a -= ALPHA_DECREMENT * Time.deltaTime;
            }
            
            theText.color = tempColor;
        }

        // This checks the colour already applied to the text, which changes only once the pre-fade
        // timer has run out.
        if(theText.color.a <= 0)
        {
            Destroy(this.gameObject);
        }
    }
}
