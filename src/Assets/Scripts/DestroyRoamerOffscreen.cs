using UnityEngine;

public class DestroyRoamerOffscreen : MonoBehaviour
{
	private float maxX = 15.0f;
	private float maxY = 10.0f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Anything beyond ±15 horizontally or ±10 vertically is removed; points exactly on the
        // edge stay.
        if(transform.position.x > maxX || transform.position.x < -maxX || transform.position.y > maxY || transform.position.y < -maxY){
			Destroy(gameObject);
		}
    }
}
