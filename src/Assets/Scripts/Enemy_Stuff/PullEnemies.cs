/*
 * Gives enemies that a pull wave touches a new post-wave velocity pointing against the wave's own
 * travel direction, so they are drawn back toward where the wave came from. OnTriggerEnter2D
 * filters colliders by instantiated name, tag, the wave number last stamped on the enemy and its
 * wall-collision flag. It then stamps the enemy with this wave's number and either sets the speeds
 * itself or hands cluster spawners to HitClusterSpawn and roamers to HitRoamer. Every branch
 * writes xSpeed, ySpeed and postWaveMoving on the enemy's PostWaveMovement, taking the direction
 * from the first MoveWave flag on this wave that is true.
 */
using UnityEngine;

public class PullEnemies : MonoBehaviour
{
    private float diagSpeed; //diagonal speed of drawn in enemies
    private float pullSpeed = -2f; //regular movement speed of drawn in enemies
    /// <summary>
    /// About 1/√2, so a diagonal move splits the speed across both axes and keeps its overall
    /// length: with pullSpeed -2, each axis gets about -1.414, and √(1.414² + 1.414²) ≈ 2.
    /// </summary>
    private float diagOffset = .7071f;//diagonal offset for translation movement forward, 1fixed, .7071diag

    // Start is called before the first frame update
    void Start()
    {
        // Computed once here from the two fields, so a later change to pullSpeed leaves diagSpeed
        // at its old value. HitRoamer and HitClusterSpawn instead multiply pullSpeed by diagOffset
        // on each hit.
        diagSpeed = pullSpeed * diagOffset;
    }

    // Update is called once per frame
    void Update()
    {

    }

    //applies those movement speeds depending on the direction of the pullwave
    void OnTriggerEnter2D(Collider2D col)
    {
        // Unity names instantiated prefabs with a "(Clone)" suffix, so these string compares only
        // match spawned copies. The tag test comes before the GetComponent reads, and && stops at
        // the first false test, so objects not tagged Enemy are never asked for NumberOfLastWave
        // or WallCollisionCheck. Roamers fail this test by name and drop to the else-if below,
        // which skips the tag, repeat-hit and wall checks.
        if (col.gameObject.name != "WarpSpawn(Clone)" && col.gameObject.name != "EnemyRoamer(Clone)" && col.gameObject.tag == "Enemy" && col.gameObject.GetComponent<NumberOfLastWave>().lastWaveToHit != gameObject.GetComponent<AssignWaveNumber>().waveNumber && !col.gameObject.GetComponent<WallCollisionCheck>().wallCollision)
        { //all wave types can pull in enemies, except warping ones

            // Stamped before the playfield test below, so an enemy outside the playfield is still
            // marked as hit, and this same wave will not move it on a later trigger entry.
            col.gameObject.GetComponent<NumberOfLastWave>().lastWaveToHit = gameObject.GetComponent<AssignWaveNumber>().waveNumber; //the enemy has now been hit by this wave

            // Enemies without LockEnemyInPlayfield can always be moved; those with it move only
            // once enteredPlayfield is true.
            if (col.gameObject.GetComponent<LockEnemyInPlayfield>() == null || col.gameObject.GetComponent<LockEnemyInPlayfield>().enteredPlayfield)
            {

                // Cluster spawners go through their own check against firstWaveNumber before they
                // can be moved.
                if (col.gameObject.name == "EnemyClusterSpawn(Clone)")
                {
                    HitClusterSpawn(col);
                }
                else
                {

                    // Flags are tested in a fixed order and only the first true one applies. If
                    // none is true, no speed is written, but the wave stamp above still stands.
                    if (gameObject.GetComponent<MoveWave>().up)
                    {
                        col.gameObject.GetComponent<PostWaveMovement>().xSpeed = 0;
                        // pullSpeed is negative, so a wave heading up sets ySpeed to -2 and the
                        // enemy moves down, against the wave.
                        col.gameObject.GetComponent<PostWaveMovement>().ySpeed = pullSpeed;
                        col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
                    }
                    else if (gameObject.GetComponent<MoveWave>().upRight)
                    {
                        // Both axes take diagSpeed (about -1.414), which sends the enemy
                        // down-left, opposite an up-right wave.
                        col.gameObject.GetComponent<PostWaveMovement>().xSpeed = diagSpeed;
                        col.gameObject.GetComponent<PostWaveMovement>().ySpeed = diagSpeed;
                        col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
                    }
                    else if (gameObject.GetComponent<MoveWave>().right)
                    {
                        col.gameObject.GetComponent<PostWaveMovement>().xSpeed = pullSpeed;
                        col.gameObject.GetComponent<PostWaveMovement>().ySpeed = 0;
                        col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
                    }
                    else if (gameObject.GetComponent<MoveWave>().downRight)
                    {
                        col.gameObject.GetComponent<PostWaveMovement>().xSpeed = diagSpeed;
                        col.gameObject.GetComponent<PostWaveMovement>().ySpeed = -diagSpeed;
                        col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
                    }
                    else if (gameObject.GetComponent<MoveWave>().down)
                    {
                        col.gameObject.GetComponent<PostWaveMovement>().xSpeed = 0;
                        // Negating pullSpeed gives +2, so a downward wave moves the enemy up.
                        col.gameObject.GetComponent<PostWaveMovement>().ySpeed = -pullSpeed;
                        col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
                    }
                    else if (gameObject.GetComponent<MoveWave>().downLeft)
                    {
                        col.gameObject.GetComponent<PostWaveMovement>().xSpeed = -diagSpeed;
                        col.gameObject.GetComponent<PostWaveMovement>().ySpeed = -diagSpeed;
                        col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
                    }
                    else if (gameObject.GetComponent<MoveWave>().left)
                    {
                        col.gameObject.GetComponent<PostWaveMovement>().xSpeed = -pullSpeed;
                        col.gameObject.GetComponent<PostWaveMovement>().ySpeed = 0;
                        col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
                    }
                    else if (gameObject.GetComponent<MoveWave>().upLeft)
                    {
                        col.gameObject.GetComponent<PostWaveMovement>().xSpeed = -diagSpeed;
                        col.gameObject.GetComponent<PostWaveMovement>().ySpeed = diagSpeed;
                        col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
                    }
                }
            }
        }
        else if (col.gameObject.name == "EnemyRoamer(Clone)")
        {
            // Roamers reach this with no repeat-hit stamp, so each new trigger entry by the same
            // wave sets their speeds again.
            HitRoamer(col);
        }
    }

    /// <summary>
    /// Applies the same direction table as OnTriggerEnter2D, but computes diagonals inline as
    /// pullSpeed * diagOffset rather than reading diagSpeed. The numbers come out the same, for
    /// example about -1.414 on both axes for an up-right wave.
    /// </summary>
    void HitRoamer(Collider2D col)
    {
        if (gameObject.GetComponent<MoveWave>().up)
        {
            col.gameObject.GetComponent<PostWaveMovement>().xSpeed = 0;
            col.gameObject.GetComponent<PostWaveMovement>().ySpeed = pullSpeed;
            col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
        }
        else if (gameObject.GetComponent<MoveWave>().upRight)
        {
            col.gameObject.GetComponent<PostWaveMovement>().xSpeed = pullSpeed * diagOffset;
            col.gameObject.GetComponent<PostWaveMovement>().ySpeed = pullSpeed * diagOffset;
            col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
        }
        else if (gameObject.GetComponent<MoveWave>().right)
        {
            col.gameObject.GetComponent<PostWaveMovement>().xSpeed = pullSpeed;
            col.gameObject.GetComponent<PostWaveMovement>().ySpeed = 0;
            col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
        }
        else if (gameObject.GetComponent<MoveWave>().downRight)
        {
            col.gameObject.GetComponent<PostWaveMovement>().xSpeed = pullSpeed * diagOffset;
            col.gameObject.GetComponent<PostWaveMovement>().ySpeed = -pullSpeed * diagOffset;
            col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
        }
        else if (gameObject.GetComponent<MoveWave>().down)
        {
            col.gameObject.GetComponent<PostWaveMovement>().xSpeed = 0;
            col.gameObject.GetComponent<PostWaveMovement>().ySpeed = -pullSpeed;
            col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
        }
        else if (gameObject.GetComponent<MoveWave>().downLeft)
        {
            col.gameObject.GetComponent<PostWaveMovement>().xSpeed = -pullSpeed * diagOffset;
            col.gameObject.GetComponent<PostWaveMovement>().ySpeed = -pullSpeed * diagOffset;
            col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
        }
        else if (gameObject.GetComponent<MoveWave>().left)
        {
            col.gameObject.GetComponent<PostWaveMovement>().xSpeed = -pullSpeed;
            col.gameObject.GetComponent<PostWaveMovement>().ySpeed = 0;
            col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
        }
        else if (gameObject.GetComponent<MoveWave>().upLeft)
        {
            col.gameObject.GetComponent<PostWaveMovement>().xSpeed = -pullSpeed * diagOffset;
            col.gameObject.GetComponent<PostWaveMovement>().ySpeed = pullSpeed * diagOffset;
            col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
        }
    }

    /// <summary>
    /// Moves a cluster spawner like any other pulled enemy, except when this wave's number equals
    /// the spawner's firstWaveNumber, in which case nothing is written at all.
    /// </summary>
    void HitClusterSpawn(Collider2D col)
    {
        if (GetComponent<AssignWaveNumber>().waveNumber != col.gameObject.GetComponent<EnemyClusterSpawn>().firstWaveNumber)
        { //the cluster spawner records the wave that opened it

            // Set before the direction checks, so the flag becomes true even when no MoveWave flag
            // is true and the spawner keeps its old speeds.
            col.gameObject.GetComponent<EnemyClusterSpawn>().hitByWave = true; //records that a wave has hit the spawner

            if (gameObject.GetComponent<MoveWave>().up)
            {
                col.gameObject.GetComponent<PostWaveMovement>().xSpeed = 0;
                col.gameObject.GetComponent<PostWaveMovement>().ySpeed = pullSpeed;
                col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
            }
            else if (gameObject.GetComponent<MoveWave>().upRight)
            {
                col.gameObject.GetComponent<PostWaveMovement>().xSpeed = pullSpeed * diagOffset;
                col.gameObject.GetComponent<PostWaveMovement>().ySpeed = pullSpeed * diagOffset;
                col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
            }
            else if (gameObject.GetComponent<MoveWave>().right)
            {
                col.gameObject.GetComponent<PostWaveMovement>().xSpeed = pullSpeed;
                col.gameObject.GetComponent<PostWaveMovement>().ySpeed = 0;
                col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
            }
            else if (gameObject.GetComponent<MoveWave>().downRight)
            {
                col.gameObject.GetComponent<PostWaveMovement>().xSpeed = pullSpeed * diagOffset;
                col.gameObject.GetComponent<PostWaveMovement>().ySpeed = -pullSpeed * diagOffset;
                col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
            }
            else if (gameObject.GetComponent<MoveWave>().down)
            {
                col.gameObject.GetComponent<PostWaveMovement>().xSpeed = 0;
                col.gameObject.GetComponent<PostWaveMovement>().ySpeed = -pullSpeed;
                col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
            }
            else if (gameObject.GetComponent<MoveWave>().downLeft)
            {
                col.gameObject.GetComponent<PostWaveMovement>().xSpeed = -pullSpeed * diagOffset;
                col.gameObject.GetComponent<PostWaveMovement>().ySpeed = -pullSpeed * diagOffset;
                col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
            }
            else if (gameObject.GetComponent<MoveWave>().left)
            {
                col.gameObject.GetComponent<PostWaveMovement>().xSpeed = -pullSpeed;
                col.gameObject.GetComponent<PostWaveMovement>().ySpeed = 0;
                col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
            }
            else if (gameObject.GetComponent<MoveWave>().upLeft)
            {
                col.gameObject.GetComponent<PostWaveMovement>().xSpeed = -pullSpeed * diagOffset;
                col.gameObject.GetComponent<PostWaveMovement>().ySpeed = pullSpeed * diagOffset;
                col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
            }
        }
    }
}
