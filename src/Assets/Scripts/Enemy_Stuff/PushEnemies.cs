/*
 * Gives enemies that a push wave touches a new post-wave velocity along the wave's own travel
 * direction, so they are driven ahead of it. OnTriggerEnter2D filters colliders by instantiated
 * name, tag, the enemy's warping flag, the wave number last stamped on it and its wall-collision
 * flag. It then stamps the enemy with this wave's number and either sets the speeds itself or
 * passes cluster spawners to HitClusterSpawn and roamers to HitRoamer. Each branch writes xSpeed,
 * ySpeed and postWaveMoving on the enemy's PostWaveMovement, picking the direction from the first
 * true MoveWave flag on this wave.
 */
using UnityEngine;

public class PushEnemies : MonoBehaviour
{
    private float diagSpeed; //diagonal speed of pushed out enemies
    private float pushSpeed = 2.75f; //regular movement speed of pushed out enemies
    /// <summary>
    /// About 1/√2: with pushSpeed 2.75, each diagonal axis gets about 1.945, and √(1.945² + 1.945²)
    /// ≈ 2.75, so diagonal pushes are as fast overall as straight ones.
    /// </summary>
    private float diagOffset = .7071f;//diagonal offset for translation movement forward, 1fixed, .7071diag

    // Start is called before the first frame update
    void Start()
    {
        // Set only here, so a later change to pushSpeed does not reach diagSpeed. HitRoamer and
        // HitClusterSpawn recompute pushSpeed * diagOffset on each hit instead.
        diagSpeed = pushSpeed * diagOffset;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Called by Unity when another 2D collider enters this wave's trigger. Unlike PullEnemies, it
    /// also refuses enemies whose PostWaveMovement reports warping.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        // The "(Clone)" names match copies Unity instantiates from prefabs. Because && stops at
        // the first false test, the tag check guards every GetComponent read after it, so only
        // Enemy-tagged objects need PostWaveMovement, NumberOfLastWave and WallCollisionCheck. A
        // roamer fails on its name and falls to the else-if below, skipping the warping,
        // repeat-hit and wall checks.
        if (col.gameObject.name != "WarpSpawn(Clone)" && col.gameObject.name != "EnemyRoamer(Clone)" && col.gameObject.tag == "Enemy" && !col.gameObject.GetComponent<PostWaveMovement>().warping && col.gameObject.GetComponent<NumberOfLastWave>().lastWaveToHit != gameObject.GetComponent<AssignWaveNumber>().waveNumber && !col.gameObject.GetComponent<WallCollisionCheck>().wallCollision)
        { //all wave types can push out enemies, except warping ones

            // Written before the playfield test, so an enemy still outside the playfield is marked
            // anyway and this wave cannot push it on a later entry.
            col.gameObject.GetComponent<NumberOfLastWave>().lastWaveToHit = gameObject.GetComponent<AssignWaveNumber>().waveNumber; //the enemy has now been hit by this wave

            // A missing LockEnemyInPlayfield counts as inside; when one is present, the push goes
            // through only if enteredPlayfield is true.
            if (col.gameObject.GetComponent<LockEnemyInPlayfield>() == null || col.gameObject.GetComponent<LockEnemyInPlayfield>().enteredPlayfield)
            {

                // Cluster spawners are pushed only if this wave is not the one stored as their
                // firstWaveNumber.
                if (col.gameObject.name == "EnemyClusterSpawn(Clone)")
                {
                    HitClusterSpawn(col);
                }
                else
                {

                    // Only the first true flag in this up-to-upLeft order is used. With none true,
                    // the enemy keeps its speeds, though the stamp above is already set.
                    if (gameObject.GetComponent<MoveWave>().up)
                    {
                        col.gameObject.GetComponent<PostWaveMovement>().xSpeed = 0;
                        // A positive pushSpeed keeps the enemy moving with the wave, here ySpeed
                        // 2.75 for an upward wave.
                        col.gameObject.GetComponent<PostWaveMovement>().ySpeed = pushSpeed;
                        col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
                    }
                    else if (gameObject.GetComponent<MoveWave>().upRight)
                    {
                        col.gameObject.GetComponent<PostWaveMovement>().xSpeed = diagSpeed;
                        col.gameObject.GetComponent<PostWaveMovement>().ySpeed = diagSpeed;
                        col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
                    }
                    else if (gameObject.GetComponent<MoveWave>().right)
                    {
                        col.gameObject.GetComponent<PostWaveMovement>().xSpeed = pushSpeed;
                        col.gameObject.GetComponent<PostWaveMovement>().ySpeed = 0;
                        col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
                    }
                    else if (gameObject.GetComponent<MoveWave>().downRight)
                    {
                        col.gameObject.GetComponent<PostWaveMovement>().xSpeed = diagSpeed;
                        // Down-right gives x +1.945 and y -1.945, mirroring the up-right case on
                        // the y axis.
                        col.gameObject.GetComponent<PostWaveMovement>().ySpeed = -diagSpeed;
                        col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
                    }
                    else if (gameObject.GetComponent<MoveWave>().down)
                    {
                        col.gameObject.GetComponent<PostWaveMovement>().xSpeed = 0;
                        col.gameObject.GetComponent<PostWaveMovement>().ySpeed = -pushSpeed;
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
                        // Left negates pushSpeed to -2.75 on x, with no vertical component.
                        col.gameObject.GetComponent<PostWaveMovement>().xSpeed = -pushSpeed;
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
            // No wave stamp is checked or written for roamers, so a roamer re-entering this wave's
            // trigger is pushed again.
            HitRoamer(col);
        }
    }

    //applies those movement speeds depending on the direction of the pushwave
    void HitRoamer(Collider2D col)
    {
        // Uses the same direction table as OnTriggerEnter2D, with diagonals worked out inline, for
        // example 2.75 * 0.7071 ≈ 1.945 on both axes for an up-right wave.
        if (gameObject.GetComponent<MoveWave>().up)
        {
            col.gameObject.GetComponent<PostWaveMovement>().xSpeed = 0;
            col.gameObject.GetComponent<PostWaveMovement>().ySpeed = pushSpeed;
            col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
        }
        else if (gameObject.GetComponent<MoveWave>().upRight)
        {
            col.gameObject.GetComponent<PostWaveMovement>().xSpeed = pushSpeed * diagOffset;
            col.gameObject.GetComponent<PostWaveMovement>().ySpeed = pushSpeed * diagOffset;
            col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
        }
        else if (gameObject.GetComponent<MoveWave>().right)
        {
            col.gameObject.GetComponent<PostWaveMovement>().xSpeed = pushSpeed;
            col.gameObject.GetComponent<PostWaveMovement>().ySpeed = 0;
            col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
        }
        else if (gameObject.GetComponent<MoveWave>().downRight)
        {
            col.gameObject.GetComponent<PostWaveMovement>().xSpeed = pushSpeed * diagOffset;
            col.gameObject.GetComponent<PostWaveMovement>().ySpeed = -pushSpeed * diagOffset;
            col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
        }
        else if (gameObject.GetComponent<MoveWave>().down)
        {
            col.gameObject.GetComponent<PostWaveMovement>().xSpeed = 0;
            col.gameObject.GetComponent<PostWaveMovement>().ySpeed = -pushSpeed;
            col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
        }
        else if (gameObject.GetComponent<MoveWave>().downLeft)
        {
            col.gameObject.GetComponent<PostWaveMovement>().xSpeed = -pushSpeed * diagOffset;
            col.gameObject.GetComponent<PostWaveMovement>().ySpeed = -pushSpeed * diagOffset;
            col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
        }
        else if (gameObject.GetComponent<MoveWave>().left)
        {
            col.gameObject.GetComponent<PostWaveMovement>().xSpeed = -pushSpeed;
            col.gameObject.GetComponent<PostWaveMovement>().ySpeed = 0;
            col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
        }
        else if (gameObject.GetComponent<MoveWave>().upLeft)
        {
            col.gameObject.GetComponent<PostWaveMovement>().xSpeed = -pushSpeed * diagOffset;
            col.gameObject.GetComponent<PostWaveMovement>().ySpeed = pushSpeed * diagOffset;
            col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
        }
    }

    /// <summary>
    /// Pushes a cluster spawner unless this wave's number equals its firstWaveNumber, in which case
    /// the spawner is left untouched.
    /// </summary>
    void HitClusterSpawn(Collider2D col)
    {
        if (GetComponent<AssignWaveNumber>().waveNumber != col.gameObject.GetComponent<EnemyClusterSpawn>().firstWaveNumber)
        { //the cluster spawner records the wave that opened it
            // Raised before the direction checks, so it is set even if no MoveWave flag is true
            // and no speed changes.
            col.gameObject.GetComponent<EnemyClusterSpawn>().hitByWave = true; //records that a wave has hit the spawner

            if (gameObject.GetComponent<MoveWave>().up)
            {
                col.gameObject.GetComponent<PostWaveMovement>().xSpeed = 0;
                col.gameObject.GetComponent<PostWaveMovement>().ySpeed = pushSpeed;
                col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
            }
            else if (gameObject.GetComponent<MoveWave>().upRight)
            {
                col.gameObject.GetComponent<PostWaveMovement>().xSpeed = pushSpeed * diagOffset;
                col.gameObject.GetComponent<PostWaveMovement>().ySpeed = pushSpeed * diagOffset;
                col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
            }
            else if (gameObject.GetComponent<MoveWave>().right)
            {
                col.gameObject.GetComponent<PostWaveMovement>().xSpeed = pushSpeed;
                col.gameObject.GetComponent<PostWaveMovement>().ySpeed = 0;
                col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
            }
            else if (gameObject.GetComponent<MoveWave>().downRight)
            {
                col.gameObject.GetComponent<PostWaveMovement>().xSpeed = pushSpeed * diagOffset;
                col.gameObject.GetComponent<PostWaveMovement>().ySpeed = -pushSpeed * diagOffset;
                col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
            }
            else if (gameObject.GetComponent<MoveWave>().down)
            {
                col.gameObject.GetComponent<PostWaveMovement>().xSpeed = 0;
                col.gameObject.GetComponent<PostWaveMovement>().ySpeed = -pushSpeed;
                col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
            }
            else if (gameObject.GetComponent<MoveWave>().downLeft)
            {
                col.gameObject.GetComponent<PostWaveMovement>().xSpeed = -pushSpeed * diagOffset;
                col.gameObject.GetComponent<PostWaveMovement>().ySpeed = -pushSpeed * diagOffset;
                col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
            }
            else if (gameObject.GetComponent<MoveWave>().left)
            {
                col.gameObject.GetComponent<PostWaveMovement>().xSpeed = -pushSpeed;
                col.gameObject.GetComponent<PostWaveMovement>().ySpeed = 0;
                col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
            }
            else if (gameObject.GetComponent<MoveWave>().upLeft)
            {
                // Up-left gives x -1.945 and y +1.945, the mirror of down-right.
                col.gameObject.GetComponent<PostWaveMovement>().xSpeed = -pushSpeed * diagOffset;
                col.gameObject.GetComponent<PostWaveMovement>().ySpeed = pushSpeed * diagOffset;
                col.gameObject.GetComponent<PostWaveMovement>().postWaveMoving = true;
            }
        }
    }
}
