/*
 * Periodically spawns a small group of roamer enemies at one of four edge coordinates and tells
 * each one which way to travel. Update counts down a seconds timer while the SpawnEnemy component
 * on the same GameObject reports a levelNumber other than 51. When the timer runs out, Update
 * picks a random edge, calls moveInEnemy with that edge's start coordinate, and rearms the timer
 * with a random delay. moveInEnemy instantiates one to four copies of the roamer prefab in a fixed
 * formation around a randomly placed leader. It writes the same direction string into each copy's
 * MoveEnemyIntoArena and EnemyRoamer components.
 */
using UnityEngine;

/// <summary>
/// Needs a SpawnEnemy component on the same GameObject, because Update fetches it and reads its
/// levelNumber every frame.
/// </summary>
public class RoamerSpawner : MonoBehaviour
{
    /// <summary>
    /// The prefab cloned for every roamer. It must carry both a MoveEnemyIntoArena and an
    /// EnemyRoamer component, because each clone has both fetched with GetComponent and written to
    /// straight away.
    /// </summary>
    public GameObject roamer;
    /// <summary>
    /// Holds the leader of the most recent group. Every follower's position is computed from this
    /// object's position, so each branch assigns it before creating any follower.
    /// </summary>
    GameObject lastSpawnedRoamer;
    /// <summary>
    /// Overwritten by each follower in turn, so after a group of three or four only the last
    /// follower created is still referenced here.
    /// </summary>
    GameObject nextSpawnedRoamer;

    /// <summary>
    /// Seconds left until the next group. Starting at HIGH_TIMER means the first group comes after
    /// 15 seconds of counting, while later waits are drawn between LOW_TIMER and HIGH_TIMER.
    /// </summary>
    float timer = HIGH_TIMER;
    /// <summary>
    /// Every spawned roamer is placed at z = -1.
    /// </summary>
    const float Z_VALUE = -1;
    /// <summary>
    /// Half-height of the band for left and right leaders, whose y is drawn from -3.75 to 3.75.
    /// MAX_X does the same for the x of top and bottom leaders, from -7 to 7.
    /// </summary>
    const float MAX_Y = 3.75f;
    const float MAX_X = 7f;
    /// <summary>
    /// These four start coordinates also identify the sides. moveInEnemy tells the sides apart by
    /// comparing its float argument against these exact constants, so a value that matches none of
    /// them spawns nothing. LEFT and RIGHT are x coordinates, while TOP and BOTTOM are y
    /// coordinates.
    /// </summary>
    const float LEFT_START = -12;
    const float RIGHT_START = 12;
    /// <summary>
    /// Each name goes with the direction moveInEnemy sets for it. TOP_START puts leaders at y =
    /// -8.5 and sends them "up", while BOTTOM_START puts them at y = 8.5 and sends them "down".
    /// </summary>
    const float TOP_START = -8.5f;
    const float BOTTOM_START = 8.5f;
    /// <summary>
    /// These are the bounds, in seconds, for the delay after each group. The float overload of
    /// Random.Range includes both ends, so waits fall from 5 to 15 seconds.
    /// </summary>
    const float LOW_TIMER = 5;
    const float HIGH_TIMER = 15;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // While levelNumber is 51 nothing runs, not even the countdown. The timer resumes from
        // where it stopped once the level number changes.
        if (GetComponent<SpawnEnemy>().levelNumber != 51)
        {
            // The decrement and the spawn check run in the same frame, so the frame that takes the
            // timer to zero or below spawns at once. Any overshoot past zero is discarded when the
            // timer is rearmed.
            if (timer > 0)
            {
                timer -= Time.deltaTime;
            }

            if (timer <= 0)
            {
                // The int overload of Random.Range excludes its maximum, so this yields 1 to 4
                // with equal chance, one value per edge. The same holds for the group size drawn
                // in moveInEnemy.
                int randomSide = Random.Range(1, 5);

                if (randomSide == 1)
                {
                    moveInEnemy(roamer, LEFT_START);
                }
                else if (randomSide == 2)
                {
                    moveInEnemy(roamer, RIGHT_START);
                }
                else if (randomSide == 3)
                {
                    moveInEnemy(roamer, TOP_START);
                }
                else if (randomSide == 4)
                {
                    moveInEnemy(roamer, BOTTOM_START);
                }

                // The timer is rearmed only after a spawn. For example, a draw of 7.3 means the
                // next group comes after 7.3 more seconds of counting.
                timer = Random.Range(LOW_TIMER, HIGH_TIMER);
            }
        }
    }

    /// <summary>
    /// Builds one group at the edge identified by startingDirection. The leader goes on that edge
    /// line at a random spot along it. Followers are offset from the leader in steps of 0.75 units,
    /// either along the same line or farther from the origin.
    /// </summary>
    void moveInEnemy(GameObject enemyToLoad, float startingDirection)
    {
        // Group size, 1 to 4. Each size branch creates its own leader and all of its followers, so
        // the branches do not build on one another.
        int numOfSpawned = Random.Range(1, 5);

        if (startingDirection == LEFT_START)
        {
            if (numOfSpawned == 1)
            {
                // The left-edge leader goes at x = -12 with a random y. Its MoveEnemyIntoArena and
                // EnemyRoamer components both receive the string "right".
                lastSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(startingDirection, Random.Range(-MAX_Y, MAX_Y), Z_VALUE), Quaternion.identity);
                
                lastSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "right";
                lastSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "right";
            }
            else if (numOfSpawned == 2)
            {
                lastSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(startingDirection, Random.Range(-MAX_Y, MAX_Y), Z_VALUE), Quaternion.identity);
                lastSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "right";
                lastSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "right";

                // In a pair, the second roamer sits 0.75 units directly above the leader on the
                // same edge line. A leader drawn at y = 3.75 puts it at y = 4.5, beyond MAX_Y.
                nextSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(startingDirection, lastSpawnedRoamer.transform.position.y + 0.75f, Z_VALUE), Quaternion.identity);
                nextSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "right";
                nextSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "right";
            }
            else if (numOfSpawned == 3)
            {
                lastSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(startingDirection, Random.Range(-MAX_Y, MAX_Y), Z_VALUE), Quaternion.identity);
                lastSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "right";
                lastSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "right";

                // A group of three forms an arrowhead. Two followers sit 0.75 units behind the
                // leader, at smaller x here, and 0.75 units above and below it.
                nextSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(lastSpawnedRoamer.transform.position.x - 0.75f, lastSpawnedRoamer.transform.position.y + 0.75f, Z_VALUE), Quaternion.identity);
                nextSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "right";
                nextSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "right";

                nextSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(lastSpawnedRoamer.transform.position.x - 0.75f, lastSpawnedRoamer.transform.position.y - 0.755f, Z_VALUE), Quaternion.identity);
                nextSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "right";
                nextSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "right";
            }
            else if (numOfSpawned == 4)
            {
                lastSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(startingDirection, Random.Range(-MAX_Y, MAX_Y), Z_VALUE), Quaternion.identity);
                lastSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "right";
                lastSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "right";

                nextSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(lastSpawnedRoamer.transform.position.x - 0.75f, lastSpawnedRoamer.transform.position.y + 0.75f, Z_VALUE), Quaternion.identity);
                nextSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "right";
                nextSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "right";

                nextSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(lastSpawnedRoamer.transform.position.x - 0.75f, lastSpawnedRoamer.transform.position.y - 0.75f, Z_VALUE), Quaternion.identity);
                nextSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "right";
                nextSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "right";

                // The fourth roamer closes a diamond 1.5 units straight behind the leader. For
                // example, a leader at (-12, 1) gives followers at (-12.75, 1.75), (-12.75, 0.25)
                // and (-13.5, 1).
                nextSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(lastSpawnedRoamer.transform.position.x - 1.5f, lastSpawnedRoamer.transform.position.y, Z_VALUE), Quaternion.identity);
                nextSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "right";
                nextSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "right";
            }
        }
        else if (startingDirection == RIGHT_START)
        {
            // The right edge mirrors the left. Leaders go at x = 12 with the heading "left", and
            // followers are offset toward larger x.
            if (numOfSpawned == 1)
            {
                lastSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(startingDirection, Random.Range(-MAX_Y, MAX_Y), Z_VALUE), Quaternion.identity);

                lastSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "left";
                lastSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "left";
            }
            else if (numOfSpawned == 2)
            {
                lastSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(startingDirection, Random.Range(-MAX_Y, MAX_Y), Z_VALUE), Quaternion.identity);
                lastSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "left";
                lastSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "left";

                // Unlike the left pair, this second roamer goes 0.75 units below the leader. A
                // leader at y = -3.75 puts it at -4.5.
                nextSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(startingDirection, lastSpawnedRoamer.transform.position.y - 0.75f, Z_VALUE), Quaternion.identity);
                nextSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "left";
                nextSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "left";
            }
            else if (numOfSpawned == 3)
            {
                lastSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(startingDirection, Random.Range(-MAX_Y, MAX_Y), Z_VALUE), Quaternion.identity);
                lastSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "left";
                lastSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "left";

                nextSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(lastSpawnedRoamer.transform.position.x + 0.75f, lastSpawnedRoamer.transform.position.y - 0.75f, Z_VALUE), Quaternion.identity);
                nextSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "left";
                nextSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "left";

                nextSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(lastSpawnedRoamer.transform.position.x + 0.75f, lastSpawnedRoamer.transform.position.y + 0.755f, Z_VALUE), Quaternion.identity);
                nextSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "left";
                nextSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "left";
            }
            else if (numOfSpawned == 4)
            {
                lastSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(startingDirection, Random.Range(-MAX_Y, MAX_Y), Z_VALUE), Quaternion.identity);
                lastSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "left";
                lastSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "left";

                nextSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(lastSpawnedRoamer.transform.position.x + 0.75f, lastSpawnedRoamer.transform.position.y - 0.75f, Z_VALUE), Quaternion.identity);
                nextSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "left";
                nextSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "left";

                nextSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(lastSpawnedRoamer.transform.position.x + 0.75f, lastSpawnedRoamer.transform.position.y + 0.75f, Z_VALUE), Quaternion.identity);
                nextSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "left";
                nextSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "left";

                // This is the diamond's far corner, 1.5 units beyond the leader. For example, a
                // leader at (12, -2) gives followers at (12.75, -2.75), (12.75, -1.25) and (13.5,
                // -2).
                nextSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(lastSpawnedRoamer.transform.position.x + 1.5f, lastSpawnedRoamer.transform.position.y, Z_VALUE), Quaternion.identity);
                nextSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "left";
                nextSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "left";
            }
        }
        else if (startingDirection == TOP_START)
        {
            // Top-edge groups start at y = -8.5 with a random x from -7 to 7 and head "up". Here x
            // and y swap roles compared with the left and right edges, so followers are offset
            // toward smaller y.
            if (numOfSpawned == 1)
            {
               lastSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(Random.Range(-MAX_X, MAX_X), startingDirection, Z_VALUE), Quaternion.identity);
               lastSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "up";
               lastSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "up";
            }
            else if (numOfSpawned == 2)
            {
                lastSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(Random.Range(-MAX_X, MAX_X), startingDirection, Z_VALUE), Quaternion.identity);
                lastSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "up";
                lastSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "up";

                // The second roamer sits 0.75 units to the left on the same edge line. A leader at
                // x = -7 puts it at -7.75.
                nextSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(lastSpawnedRoamer.transform.position.x - 0.75f, startingDirection, Z_VALUE), Quaternion.identity);
                nextSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "up";
                nextSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "up";
            }
            else if (numOfSpawned == 3)
            {
                lastSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(Random.Range(-MAX_X, MAX_X), startingDirection, Z_VALUE), Quaternion.identity);
                lastSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "up";
                lastSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "up";

                nextSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(lastSpawnedRoamer.transform.position.x + 0.75f, lastSpawnedRoamer.transform.position.y - 0.75f, Z_VALUE), Quaternion.identity);
                nextSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "up";
                nextSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "up";

                nextSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(lastSpawnedRoamer.transform.position.x - 0.75f, lastSpawnedRoamer.transform.position.y - 0.755f, Z_VALUE), Quaternion.identity);
                nextSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "up";
                nextSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "up";
            }
            else if (numOfSpawned == 4)
            {
                lastSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(Random.Range(-MAX_X, MAX_X), startingDirection, Z_VALUE), Quaternion.identity);
                lastSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "up";
                lastSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "up";

                nextSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(lastSpawnedRoamer.transform.position.x + 0.75f, lastSpawnedRoamer.transform.position.y - 0.75f, Z_VALUE), Quaternion.identity);
                nextSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "up";
                nextSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "up";

                nextSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(lastSpawnedRoamer.transform.position.x - 0.75f, lastSpawnedRoamer.transform.position.y - 0.75f, Z_VALUE), Quaternion.identity);
                nextSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "up";
                nextSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "up";

                // The fourth roamer goes 1.5 units straight below the leader. For example, a
                // leader at (2, -8.5) gives followers at (2.75, -9.25), (1.25, -9.25) and (2,
                // -10).
                nextSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(lastSpawnedRoamer.transform.position.x, lastSpawnedRoamer.transform.position.y - 1.5f, Z_VALUE), Quaternion.identity);
                nextSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "up";
                nextSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "up";
            }
        }
        else if (startingDirection == BOTTOM_START)
        {
            // Bottom-edge groups mirror the top ones. Leaders go at y = 8.5 with the heading
            // "down", and followers are offset toward larger y.
            if (numOfSpawned == 1)
            {
                lastSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(Random.Range(-MAX_X, MAX_X), startingDirection, Z_VALUE), Quaternion.identity);
                lastSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "down";
                lastSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "down";
            }
            else if (numOfSpawned == 2)
            {
                lastSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(Random.Range(-MAX_X, MAX_X), startingDirection, Z_VALUE), Quaternion.identity);
                lastSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "down";
                lastSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "down";

                // As with the top pair, the partner goes 0.75 units to the left rather than being
                // offset in y.
                nextSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(lastSpawnedRoamer.transform.position.x - 0.75f, startingDirection, Z_VALUE), Quaternion.identity);
                nextSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "down";
                nextSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "down";
            }
            else if (numOfSpawned == 3)
            {
                lastSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(Random.Range(-MAX_X, MAX_X), startingDirection, Z_VALUE), Quaternion.identity);
                lastSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "down";
                lastSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "down";

                nextSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(lastSpawnedRoamer.transform.position.x + 0.75f, lastSpawnedRoamer.transform.position.y + 0.75f, Z_VALUE), Quaternion.identity);
                nextSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "down";
                nextSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "down";

                nextSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(lastSpawnedRoamer.transform.position.x - 0.75f, lastSpawnedRoamer.transform.position.y + 0.755f, Z_VALUE), Quaternion.identity);
                nextSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "down";
                nextSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "down";
            }
            else if (numOfSpawned == 4)
            {
                lastSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(Random.Range(-MAX_X, MAX_X), startingDirection, Z_VALUE), Quaternion.identity);
                lastSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "down";
                lastSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "down";

                nextSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(lastSpawnedRoamer.transform.position.x + 0.75f, lastSpawnedRoamer.transform.position.y + 0.75f, Z_VALUE), Quaternion.identity);
                nextSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "down";
                nextSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "down";

                nextSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(lastSpawnedRoamer.transform.position.x - 0.75f, lastSpawnedRoamer.transform.position.y + 0.75f, Z_VALUE), Quaternion.identity);
                nextSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "down";
                nextSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "down";

                // The fourth roamer goes 1.5 units straight above the leader, completing a diamond
                // with the leader at the corner that faces the "down" heading.
                nextSpawnedRoamer = Instantiate(enemyToLoad, new Vector3(lastSpawnedRoamer.transform.position.x, lastSpawnedRoamer.transform.position.y + 1.5f, Z_VALUE), Quaternion.identity);
                nextSpawnedRoamer.GetComponent<MoveEnemyIntoArena>().movementDirection = "down";
                nextSpawnedRoamer.GetComponent<EnemyRoamer>().movementDirection = "down";
            }
        }

    }
}
