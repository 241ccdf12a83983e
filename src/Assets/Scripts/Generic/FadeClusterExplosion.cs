using UnityEngine;

//This component slowly deteriorates the cluster explosion spawned by the cluster spawn
public class FadeClusterExplosion : MonoBehaviour {

    //the amount the alpha of the explosion is changed by
    public float alphaChangeSpeed = 1.5f;
    /// <summary>
    /// Alpha is tracked in this copy and written back every frame, so later changes to the
    /// renderer's colour by other code are overwritten.
    /// </summary>
    private Color tempColor;
    private GameObject gameManager;

    //the speed the explosion's alpha deteriorates during slow time
    private float slowTimeScale = 0.4f;
	// Use this for initialization
	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager");
        //a temp color must be created so the alpha of the explosions color can be manipulated
        tempColor = gameObject.GetComponent<SpriteRenderer>().color;
    }
	
	// Update is called once per frame
	void Update () {
        //if the alpha isn't 0 or lower, the explosion becomes more transparent incrementally
        if (tempColor.a > 0)
        {
            if (gameManager.GetComponent<TimeManager>().slowedDown)
            {
                // Slow time fades at 0.4 of the normal rate. At 1.5 per second, a full fade from
                // alpha 1 takes about 0.67 s normally and 1.67 s slowed.
                tempColor.a -= alphaChangeSpeed * (Time.deltaTime * slowTimeScale);
            }
            else
            {
                tempColor.a -= alphaChangeSpeed * Time.deltaTime;
            }
        }
        else
        {
            //if the alpha hits 0 or lower, destroy the explosion
            Destroy(gameObject);
        }

        //set the color
        gameObject.GetComponent<SpriteRenderer>().color = tempColor;
	}
}
