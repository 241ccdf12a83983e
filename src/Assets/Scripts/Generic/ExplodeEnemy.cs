using UnityEngine;

/// <summary>
/// Turns an enemy into an explosion when an enemy or player explosion touches it. The new explosion
/// inherits the touching explosion's ID, so anything it hits next scores on the same chain slot.
/// </summary>
public class ExplodeEnemy : MonoBehaviour {

    public GameObject explosion;
    public GameObject pointWorthLabel; //the text that displays how many points an explosion is worth
    public GameObject gameManager;
    public int explosionID; //corresponds to the # of explosions on a given combo level
    private GameObject thisExplosion; 
    private GameObject thisText;
    private bool exploded; //set once this enemy has exploded, so a second explosion before the destroy adds nothing
    //These determine how much points chained explosion are worth
	private const int EXPL_SCORE_INCREMENT = 25;
    private const int ROAMER_SCORE_INCREMENT = 1;
    private const int BULLET_SCORE_INCREMENT = 0;
    // Use this for initialization
    void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager");
    }
	
	// Update is called once per frame
	void Update () {
		
	}


    //generic on trigger enter
    private void OnTriggerEnter2D(Collider2D collision)
    {
        //If something that causes enemies to die is the enemy that entered the hit box...
        if ((collision.tag == "EnemyExplosion" || collision.tag == "PlayerExplosion") && !exploded)
        {
            // Set before anything is spawned. Destroy only takes effect at the end of the frame,
            // so other triggers in this frame still reach the check above.
            exploded = true;
            //create an explosion
            thisExplosion = Instantiate(explosion, transform.position, Quaternion.identity);
            // Needs an object tagged AudioManager that has PlayEnemyExplosionSound. If it is
            // absent, this throws before any score is set.
            GameObject.FindGameObjectWithTag("AudioManager").GetComponent<PlayEnemyExplosionSound>().playSound = true;
            //get the explosion ID
            if (gameObject.name == "EnemyBullet(Clone)")
            {
                // The touching collider must carry ExplosionIDStorage, and its ID must be a valid
                // index into explosionNumber.
                explosionID = collision.gameObject.GetComponent<ExplosionIDStorage>().explosionID;
                thisExplosion.GetComponent<ExplosionIDStorage>().explosionID = explosionID;
                //set the last explosion ID in the game manager
                gameManager.GetComponent<ExplosionManager>().lastExplosionID = explosionID;
                //indicate how much the explosion should be worth
                thisExplosion.GetComponent<ExplosionWorth>().pointWorth = gameManager.GetComponent<ExplosionManager>().explosionNumber[explosionID];
                // A bullet adds nothing to the chain. If the slot holds 50, this explosion is
                // worth 50 and the slot stays at 50.
                gameManager.GetComponent<ExplosionManager>().explosionNumber[explosionID] =
                    thisExplosion.GetComponent<ExplosionWorth>().pointWorth;
            }
            else if (gameObject.name == "EnemyRoamer(Clone)" || gameObject.name == "EnemySpawn(Clone)" || gameObject.name == "EnemyClusterSpawn(Clone)")
            {
                explosionID = collision.gameObject.GetComponent<ExplosionIDStorage>().explosionID;
                thisExplosion.GetComponent<ExplosionIDStorage>().explosionID = explosionID;
                //set the last explosion ID in the game manager
                gameManager.GetComponent<ExplosionManager>().lastExplosionID = explosionID;
                //indicate how much the explosion should be worth
                thisExplosion.GetComponent<ExplosionWorth>().pointWorth = gameManager.GetComponent<ExplosionManager>().explosionNumber[explosionID] + 1;
                // Roamers and spawned enemies add 1 to the chain. A slot at 50 makes this
                // explosion worth 51, and the slot becomes 51.
                gameManager.GetComponent<ExplosionManager>().explosionNumber[explosionID] =
                    thisExplosion.GetComponent<ExplosionWorth>().pointWorth;
            }
            else
            {
                explosionID = collision.gameObject.GetComponent<ExplosionIDStorage>().explosionID;
                //keep track of the explosion ID for thsi explosion
                thisExplosion.GetComponent<ExplosionIDStorage>().explosionID = explosionID;
                //set the last explosion ID in the game manager
                gameManager.GetComponent<ExplosionManager>().lastExplosionID = explosionID;
                //indicate how much the explosion should be worth
                thisExplosion.GetComponent<ExplosionWorth>().pointWorth = gameManager.GetComponent<ExplosionManager>().explosionNumber[explosionID] + EXPL_SCORE_INCREMENT;
                // Every other enemy adds EXPL_SCORE_INCREMENT. Starting from a slot at 0, three
                // such kills in one chain are worth 25, 50 and 75, and the slot ends at 75.
                gameManager.GetComponent<ExplosionManager>().explosionNumber[explosionID] = 
                    thisExplosion.GetComponent<ExplosionWorth>().pointWorth;
            }


            //create a text to display how many points that explosion is worth
            thisText = Instantiate(pointWorthLabel, transform.position, Quaternion.identity);
            // The new explosion's Start has not run yet. The label therefore shows the same
            // pointWorth that Start will add to the score.
            thisText.GetComponent<ManagePointWorthDisplay>().pointsToDisplay = thisExplosion.GetComponent<ExplosionWorth>().pointWorth;


            //reset the time before the player starts "dying" to the death chaser
            gameManager.GetComponent<LevelTimer>().resetDeathChaserTimer = true;
            //activate certain achievements
            ActiviateAchievements();
            //destroy the enemy
            Destroy(gameObject);
        }
    }

    //Activate the achievements based on the type of enemy that was killed
    private void ActiviateAchievements()
    {
        // Matches the exact name Unity gives an instantiated prefab clone. A renamed prefab
        // matches no branch, and the kill counts toward nothing.
        if (gameObject.name == "EnemyBouncer(Clone)")
        {
            gameManager.GetComponent<AchievementManager>().KilledBouncer();
        }
        else if (gameObject.name == "EnemyCharger(Clone)")
        {
            gameManager.GetComponent<AchievementManager>().KilledCharger();
        }
        else if (gameObject.name == "EnemyChaser(Clone)")
        {
            gameManager.GetComponent<AchievementManager>().KilledChaser();
        }
        else if (gameObject.name == "EnemyCluster(Clone)")
        {
            gameManager.GetComponent<AchievementManager>().KilledCluster();
        }
        else if (gameObject.name == "EnemyClusterSpawn(Clone)")
        {
            gameManager.GetComponent<AchievementManager>().KilledClusterSpawn();
        }
        else if (gameObject.name == "EnemyExploder(Clone)")
        {
            gameManager.GetComponent<AchievementManager>().KilledExploder();
        }
        else if (gameObject.name == "EnemyFourwayShooter(Clone)")
        {
            gameManager.GetComponent<AchievementManager>().KilledFourwayShooter();
        }
        else if (gameObject.name == "EnemyMineDropper(Clone)")
        {
            gameManager.GetComponent<AchievementManager>().KilledMineDropper();
        }
        else if (gameObject.name == "EnemyPatroller(Clone)")
        {
            gameManager.GetComponent<AchievementManager>().KilledPatroller();
        }
        else if (gameObject.name == "EnemyRandomShooter(Clone)")
        {
            gameManager.GetComponent<AchievementManager>().KilledRandomShooter();
        }
        else if (gameObject.name == "EnemyRandomThreewayShooter(Clone)")
        {
            gameManager.GetComponent<AchievementManager>().KilledThreewayShooter();
        }
        else if (gameObject.name == "EnemyRoamer(Clone)")
        {
            gameManager.GetComponent<AchievementManager>().KilledRoamer();
        }
        else if (gameObject.name == "EnemySpawn(Clone)")
        {

            // Only EnemySpawn clones lower SpawnedCounter. The exploded flag keeps this to once
            // per enemy.
            gameManager.GetComponent<SpawnedCounter>().count--;
            gameManager.GetComponent<AchievementManager>().KilledEnemySpawn();
        }
        else if (gameObject.name == "EnemySpawner(Clone)")
        {
            gameManager.GetComponent<AchievementManager>().KilledSpawner();
        }
        else if (gameObject.name == "EnemyTargetedShooter(Clone)")
        {
            gameManager.GetComponent<AchievementManager>().KilledTargetedShooter();
        }
        else if (gameObject.name == "EnemyWanderer(Clone)")
        {
            gameManager.GetComponent<AchievementManager>().KilledWanderer();
        }
        else if (gameObject.name == "EnemyWanderThenChase(Clone)")
        {
            gameManager.GetComponent<AchievementManager>().KilledWandererChaser();
        }

    }

    //generic onTriggerStay2D function
    private void OnTriggerStay2D(Collider2D collision)
    {
    }

    //generic on trigger exit
    private void OnTriggerExit2D(Collider2D collision)
    {
    }
}
