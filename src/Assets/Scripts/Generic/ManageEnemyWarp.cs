using UnityEngine;

public class ManageEnemyWarp : MonoBehaviour {

    public GameObject lastWarpPoint;
    private GameObject gameManager;
    //where an enemy that warps comes back in: just inside the opposite wall
    private const float WARP_X = 8.2f;
    private const float WARP_Y = 4.1f;
	// Use this for initialization
	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager");
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    //an enemy in the playfield that runs into a warp wall fades out and comes back in at the opposite side
    private void OnTriggerEnter2D(Collider2D col)
    {
        // Needs SpawnEnemy on the game manager, and PostWaveMovement and LockEnemyInPlayfield on
        // this object.
        SpawnEnemy levels = gameManager.GetComponent<SpawnEnemy>();
        PostWaveMovement movement = GetComponent<PostWaveMovement>();
        // Walls are ignored mid-warp and before entry, so spawn-time contacts and repeat touches
        // during the fade start no warp.
        if (movement.warping || !GetComponent<LockEnemyInPlayfield>().enteredPlayfield)
        {
            return;
        }

        // Starts from the current position so only the crossed axis changes. A left-wall hit at y
        // = 2 comes back at (8.2, 2).
        movement.postWarpX = transform.position.x;
        movement.postWarpY = transform.position.y;
        if (col.gameObject == levels.leftWallWarp)
        {
            movement.postWarpX = WARP_X;
        }
        else if (col.gameObject == levels.rightWallWarp)
        {
            movement.postWarpX = -WARP_X;
        }
        else if (col.gameObject == levels.topWallWarp)
        {
            movement.postWarpY = -WARP_Y;
        }
        else if (col.gameObject == levels.bottomWallWarp)
        {
            movement.postWarpY = WARP_Y;
        }
        else
        {
            // Any other collider leaves warping unset and warpCounter unchanged.
            return;
        }

        movement.warping = true;
        movement.warpCounter++;
    }
}
