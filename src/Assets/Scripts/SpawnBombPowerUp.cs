using UnityEngine;

/// <summary>
/// When the bomb count reaches zero and no ExtraBomb is present, places a bonus bomb at a random
/// free spot.
/// </summary>
public class SpawnBombPowerUp : MonoBehaviour
{
    public GameObject bonusBomb;

    private float xSpawnRange = 7;
    private float ySpawnRange = 4;
    Vector2 newSpawnSpot = Vector2.zero;
    private float spawnPosX;
    private float spawnPosY;
    
    private bool spawningBomb = false;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //get current amount of bombs, if there are zero, spawn a special powerup bomb.
        if (gameObject.GetComponent<BombManager>().bombCount <= 0)
        {
            //make sure one already isn't on the screen
            if (GameObject.FindGameObjectWithTag("ExtraBomb") == null)
            {
                // While no bonus bomb exists, a new candidate spot is drawn every frame until one
                // passes the check below.
                spawningBomb = true;
                spawnPosX = Random.Range(-xSpawnRange, xSpawnRange);
                spawnPosY = Random.Range(-ySpawnRange, ySpawnRange);
                newSpawnSpot = new Vector2(spawnPosX, spawnPosY);

            }
        }
        if (spawningBomb)
        {
            // Same five-point check as in PowerUpManager: the spot and points 0.4 away on each
            // axis must be free of colliders.
            RaycastHit2D hitPoint = Physics2D.Raycast(newSpawnSpot, Vector2.zero, 10);
            RaycastHit2D hitPointRight = Physics2D.Raycast(new Vector2(newSpawnSpot.x + 0.4f, newSpawnSpot.y), Vector2.zero, 10);
            RaycastHit2D hitPointLeft = Physics2D.Raycast(new Vector2(newSpawnSpot.x - 0.4f, newSpawnSpot.y), Vector2.zero, 10);
            RaycastHit2D hitPointTop = Physics2D.Raycast(new Vector2(newSpawnSpot.x, newSpawnSpot.y + 0.4f), Vector2.zero, 10);
            RaycastHit2D hitPointBottom = Physics2D.Raycast(new Vector2(newSpawnSpot.x, newSpawnSpot.y - 0.4f), Vector2.zero, 10);

            if (!hitPoint && !hitPointRight && !hitPointLeft && !hitPointTop && !hitPointBottom)
            {
                spawningBomb = false;
                Instantiate(bonusBomb, new Vector2(spawnPosX, spawnPosY), Quaternion.identity);
            }
        }
    }
}
