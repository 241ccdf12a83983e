using UnityEngine;

public class ExplosionPowerUp : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter2D(Collider2D collision)
    {
        // The Player-tagged object must have a SelfExplode component, or GetComponent returns null
        // here.
        if(collision.gameObject.tag == "Player")
        {
            collision.gameObject.GetComponent<SelfExplode>().poweredUp = true;
        }
    }
}
