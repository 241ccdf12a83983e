/*
 * Keeps an object off occupied ground. Every frame it probes five points (its centre and 0.4 units
 * left, right, above and below) for colliders. If any probe hits, it jumps to a random spot within
 * ±7 on x and ±4 on y and probes again the next frame, until spawnIsClear turns true.
 */
using UnityEngine;

public class CheckSpawnSpot : MonoBehaviour
{
	public bool spawnIsClear;

	private const float X_LIMIT = 7.0f;
	private const float Y_LIMIT = 4.0f;
	
	public float xPos;

	public float yPos;
	
    // Start is called before the first frame update
    void Start()
    {
        // These start at the placed position and change only when a relocation happens.
        xPos = transform.position.x;
		yPos = transform.position.y;
    }

    // Update is called once per frame
    void Update()
    {
		// With a zero direction, each cast only finds colliders that overlap its start point, so
		// these act as point-overlap tests.
		RaycastHit2D ray = Physics2D.Raycast(transform.position, Vector2.zero, 10f);
		
		RaycastHit2D rayRight = Physics2D.Raycast(new Vector2(transform.position.x + 0.4f,transform.position.y), Vector2.zero, 10f);
		RaycastHit2D rayLeft = Physics2D.Raycast(new Vector2(transform.position.x - 0.4f,transform.position.y), Vector2.zero, 10f);
		RaycastHit2D rayTop = Physics2D.Raycast(new Vector2(transform.position.x,transform.position.y + 0.4f), Vector2.zero, 10f);
		RaycastHit2D rayBottom = Physics2D.Raycast(new Vector2(transform.position.x,transform.position.y - 0.4f), Vector2.zero, 10f);
		
		if(!ray && !rayRight && !rayLeft && !rayTop && !rayBottom){
			spawnIsClear = true;
		}
		else if(ray || rayRight || rayLeft || rayTop || rayBottom){
			spawnIsClear = false;
		}
		
		if(!spawnIsClear){
			xPos = Random.Range(-X_LIMIT, X_LIMIT);
			yPos = Random.Range(-Y_LIMIT, Y_LIMIT);
			// The new spot is only tested by next frame's probes. Writing a Vector2 back to the
			// position sets z to 0.
			Vector2 v = transform.position;
			v.x = xPos;
			v.y = yPos;
			transform.position = v;
		}
    }
}
