/*
 * Pushes enemies that a wave sprite touches, then fades the sprite out. When its trigger meets an
 * enemy, it copies one of eight directions from the wave's MoveWave flags into the enemy's
 * PostWaveMovement speeds. It also stamps the wave's number on the enemy's NumberOfLastWave, so
 * that wave pushes it only once. Roamers take a separate path with fewer checks. Cluster spawns
 * are skipped by the wave whose number matches their firstWaveNumber. The first push sets hasHit,
 * after which Update lowers alpha each frame, more slowly while the TimeManager reports slow-down,
 * and destroys the object once alpha drops below zero.
 */
using UnityEngine;

public class SinglePushEnemies : MonoBehaviour {

    /// <summary>
    /// Looked up once by tag in Start; Update reads its TimeManager every frame while fading, so an
    /// object with that tag carrying that component must exist.
    /// </summary>
    private GameObject gameManager;

    private float slowTimeScale = 0.4f;

    /// <summary>
    /// Speed handed to a pushed enemy along a straight axis; diagonals split it between both axes.
    /// </summary>
    private float pushSpeed = 2.5f;

    /// <summary>
    /// Diagonal components become 2.5 × 0.7071 ≈ 1.768 on each axis, so the pushed speed stays
    /// about 2.5 in every direction.
    /// </summary>
    private float diagOffset = 0.7071f; // 1 / sqrt 2

    /// <summary>
    /// Filled in Start, so changing pushSpeed later does not affect the main branch; HitRoamer and
    /// HitClusterSpawn multiply pushSpeed and diagOffset inline instead.
    /// </summary>
    private float diagSpeed;

    /// <summary>
    /// Working copy of the sprite colour; Color is a struct, so each alpha change must be written
    /// back to the renderer before it shows.
    /// </summary>
    private Color tempColor;

    /// <summary>
    /// Worked: from alpha 1 the sprite is gone after about 1/8 = 0.125 s normally, or 1/(8 × 0.4) ≈
    /// 0.31 s during slow-down.
    /// </summary>
    private const float ALPHA_DECREMENT = 8.0f; // per second

    /// <summary>
    /// Set by the first accepted push and never cleared; it starts the fade, but the trigger stays
    /// live, so the wave can still push other enemies until it is destroyed.
    /// </summary>
    private bool hasHit;

    // Use this for initialization
    void Start () {
        gameManager = GameObject.FindGameObjectWithTag ("GameManager");
        diagSpeed = pushSpeed * diagOffset;
        // Starting alpha comes from the renderer, so a sprite that already begins partly
        // transparent fades out sooner.
        tempColor = gameObject.GetComponent<SpriteRenderer> ().color;
    }

    // Update is called once per frame
    void Update () {

        // fade away after hit non-offscreen enemy
        if (hasHit) {
            // Slow-down is checked every frame, so toggling it mid-fade changes the fade rate at
            // once, using the 0.4 factor on frame time.
            if (gameManager.GetComponent<TimeManager> ().slowedDown) {
                tempColor.a -= ALPHA_DECREMENT * (Time.deltaTime * slowTimeScale);
            } else {
                tempColor.a -= ALPHA_DECREMENT * Time.deltaTime;
            }
            gameObject.GetComponent<SpriteRenderer> ().color = tempColor;

            // Strictly below zero: a frame that lands exactly on 0 keeps the object for one more
            // frame.
            if (tempColor.a < 0.0f) {
                Destroy (gameObject);
            }
        }

    }

    /// <summary>
    /// The main branch accepts a collider only if it has none of the three excluded clone names, is
    /// tagged Enemy, was not last hit by this wave, and is not against a wall. The tag test comes
    /// before the component reads, so with &amp;&amp; short-circuiting, untagged objects need no
    /// NumberOfLastWave or WallCollisionCheck. Anything rejected here still reaches the roamer
    /// test.
    /// </summary>
    void OnTriggerEnter2D (Collider2D col) {

        // only enemies not locked out by wave
        if (col.gameObject.name != "WarpSpawn(Clone)" && col.gameObject.name != "EnemyRoamer(Clone)" && col.gameObject.name != "EnemyWanderThenChase(Clone)"
            && col.gameObject.tag == "Enemy"
            && col.gameObject.GetComponent<NumberOfLastWave> ().lastWaveToHit != gameObject.GetComponent<AssignWaveNumber> ().waveNumber
            && !col.gameObject.GetComponent<WallCollisionCheck> ().wallCollision) {

            // Stamped before the playfield test, so an enemy touched while still outside the
            // playfield is marked anyway, and this wave will not push it later.
            col.gameObject.GetComponent<NumberOfLastWave> ().lastWaveToHit = gameObject.GetComponent<AssignWaveNumber> ().waveNumber;

            // Enemies without LockEnemyInPlayfield always qualify; those with it qualify only once
            // enteredPlayfield is true.
            if (col.gameObject.GetComponent<LockEnemyInPlayfield> () == null || col.gameObject.GetComponent<LockEnemyInPlayfield> ().enteredPlayfield) {

                // Set for cluster spawns too, even when HitClusterSpawn then declines to push, so
                // the wave still fades.
                hasHit = true;

                if (col.gameObject.name == "EnemyClusterSpawn(Clone)") {
                    HitClusterSpawn (col);
                } else {

                    // ManagePushCoolDown is optional; when present, its justHit flag is raised
                    // before any direction is chosen.
                    if (col.gameObject.GetComponent<ManagePushCoolDown> () != null) {
                        col.gameObject.GetComponent<ManagePushCoolDown> ().justHit = true;
                    }
                    // direction matters
                    if (gameObject.GetComponent<MoveWave> ().up) {
                        // Only the first true MoveWave flag counts, in the order up, upRight,
                        // right, downRight, down, downLeft, left, upLeft; if none is true, the
                        // enemy gets no speed, yet hasHit stays set. Positive ySpeed is up and
                        // positive xSpeed is right.
                        col.gameObject.GetComponent<PostWaveMovement> ().xSpeed = 0.0f;
                        col.gameObject.GetComponent<PostWaveMovement> ().ySpeed = pushSpeed;
                        col.gameObject.GetComponent<PostWaveMovement> ().postWaveMoving = true;

                    } else if (gameObject.GetComponent<MoveWave> ().upRight) {
                        col.gameObject.GetComponent<PostWaveMovement> ().xSpeed = diagSpeed;
                        col.gameObject.GetComponent<PostWaveMovement> ().ySpeed = diagSpeed;
                        col.gameObject.GetComponent<PostWaveMovement> ().postWaveMoving = true;

                    } else if (gameObject.GetComponent<MoveWave> ().right) {
                        col.gameObject.GetComponent<PostWaveMovement> ().xSpeed = pushSpeed;
                        col.gameObject.GetComponent<PostWaveMovement> ().ySpeed = 0.0f;
                        col.gameObject.GetComponent<PostWaveMovement> ().postWaveMoving = true;

                    } else if (gameObject.GetComponent<MoveWave> ().downRight) {
                        col.gameObject.GetComponent<PostWaveMovement> ().xSpeed = diagSpeed;
                        col.gameObject.GetComponent<PostWaveMovement> ().ySpeed = -diagSpeed;
                        col.gameObject.GetComponent<PostWaveMovement> ().postWaveMoving = true;

                    } else if (gameObject.GetComponent<MoveWave> ().down) {
                        col.gameObject.GetComponent<PostWaveMovement> ().xSpeed = 0.0f;
                        col.gameObject.GetComponent<PostWaveMovement> ().ySpeed = -pushSpeed;
                        col.gameObject.GetComponent<PostWaveMovement> ().postWaveMoving = true;

                    } else if (gameObject.GetComponent<MoveWave> ().downLeft) {
                        col.gameObject.GetComponent<PostWaveMovement> ().xSpeed = -diagSpeed;
                        col.gameObject.GetComponent<PostWaveMovement> ().ySpeed = -diagSpeed;
                        col.gameObject.GetComponent<PostWaveMovement> ().postWaveMoving = true;

                    } else if (gameObject.GetComponent<MoveWave> ().left) {
                        col.gameObject.GetComponent<PostWaveMovement> ().xSpeed = -pushSpeed;
                        col.gameObject.GetComponent<PostWaveMovement> ().ySpeed = 0.0f;
                        col.gameObject.GetComponent<PostWaveMovement> ().postWaveMoving = true;

                    } else if (gameObject.GetComponent<MoveWave> ().upLeft) {
                        col.gameObject.GetComponent<PostWaveMovement> ().xSpeed = -diagSpeed;
                        col.gameObject.GetComponent<PostWaveMovement> ().ySpeed = diagSpeed;
                        col.gameObject.GetComponent<PostWaveMovement> ().postWaveMoving = true;
                    }
                }
            }

        } else if (col.gameObject.name == "EnemyRoamer(Clone)") {
            // Roamers skip the tag, last-wave, wall and playfield checks and get no wave stamp, so
            // every fresh trigger entry by any wave pushes them again.
            HitRoamer (col);
            hasHit = true;
        }
    }

    /// <summary>
    /// Roamer push: raises the optional cooldown flag, then maps the wave's direction flag to
    /// speeds as the main branch does, with pushSpeed × diagOffset equal to diagSpeed.
    /// </summary>
    private void HitRoamer (Collider2D col) {
        if (col.gameObject.GetComponent<ManagePushCoolDown> () != null) {
            col.gameObject.GetComponent<ManagePushCoolDown> ().justHit = true;
        }
        if (gameObject.GetComponent<MoveWave> ().up) {
            col.gameObject.GetComponent<PostWaveMovement> ().xSpeed = 0.0f;
            col.gameObject.GetComponent<PostWaveMovement> ().ySpeed = pushSpeed;
            col.gameObject.GetComponent<PostWaveMovement> ().postWaveMoving = true;

        } else if (gameObject.GetComponent<MoveWave> ().upRight) {
            col.gameObject.GetComponent<PostWaveMovement> ().xSpeed = pushSpeed * diagOffset;
            col.gameObject.GetComponent<PostWaveMovement> ().ySpeed = pushSpeed * diagOffset;
            col.gameObject.GetComponent<PostWaveMovement> ().postWaveMoving = true;

        } else if (gameObject.GetComponent<MoveWave> ().right) {
            col.gameObject.GetComponent<PostWaveMovement> ().xSpeed = pushSpeed;
            col.gameObject.GetComponent<PostWaveMovement> ().ySpeed = 0.0f;
            col.gameObject.GetComponent<PostWaveMovement> ().postWaveMoving = true;

        } else if (gameObject.GetComponent<MoveWave> ().downRight) {
            col.gameObject.GetComponent<PostWaveMovement> ().xSpeed = pushSpeed * diagOffset;
            col.gameObject.GetComponent<PostWaveMovement> ().ySpeed = -pushSpeed * diagOffset;
            col.gameObject.GetComponent<PostWaveMovement> ().postWaveMoving = true;

        } else if (gameObject.GetComponent<MoveWave> ().down) {
            col.gameObject.GetComponent<PostWaveMovement> ().xSpeed = 0.0f;
            col.gameObject.GetComponent<PostWaveMovement> ().ySpeed = -pushSpeed;
            col.gameObject.GetComponent<PostWaveMovement> ().postWaveMoving = true;

        } else if (gameObject.GetComponent<MoveWave> ().downLeft) {
            col.gameObject.GetComponent<PostWaveMovement> ().xSpeed = -pushSpeed * diagOffset;
            col.gameObject.GetComponent<PostWaveMovement> ().ySpeed = -pushSpeed * diagOffset;
            col.gameObject.GetComponent<PostWaveMovement> ().postWaveMoving = true;

        } else if (gameObject.GetComponent<MoveWave> ().left) {
            col.gameObject.GetComponent<PostWaveMovement> ().xSpeed = -pushSpeed;
            col.gameObject.GetComponent<PostWaveMovement> ().ySpeed = 0.0f;
            col.gameObject.GetComponent<PostWaveMovement> ().postWaveMoving = true;

        } else if (gameObject.GetComponent<MoveWave> ().upLeft) {
            col.gameObject.GetComponent<PostWaveMovement> ().xSpeed = -pushSpeed * diagOffset;
            col.gameObject.GetComponent<PostWaveMovement> ().ySpeed = pushSpeed * diagOffset;
            col.gameObject.GetComponent<PostWaveMovement> ().postWaveMoving = true;
        }
    }

    /// <summary>
    /// Cluster-spawn push: the cooldown flag is raised before the wave-number test, so it is set
    /// even when no push follows.
    /// </summary>
    private void HitClusterSpawn (Collider2D col) {
        if (col.gameObject.GetComponent<ManagePushCoolDown> () != null) {
            col.gameObject.GetComponent<ManagePushCoolDown> ().justHit = true;
        }

        // Worked: with firstWaveNumber 3, wave 3 leaves the cluster spawn unmoved, though the
        // spawn is already stamped with 3 and the wave fades; wave 4 sets hitByWave and pushes it.
        if (GetComponent<AssignWaveNumber> ().waveNumber != col.gameObject.GetComponent<EnemyClusterSpawn> ().firstWaveNumber) {

            // hitByWave is raised before the direction chain, so it stays set even if no direction
            // flag is true.
            col.gameObject.GetComponent<EnemyClusterSpawn> ().hitByWave = true;

            // direction matters
            if (gameObject.GetComponent<MoveWave> ().up) {
                col.gameObject.GetComponent<PostWaveMovement> ().xSpeed = 0.0f;
                col.gameObject.GetComponent<PostWaveMovement> ().ySpeed = pushSpeed;
                col.gameObject.GetComponent<PostWaveMovement> ().postWaveMoving = true;

            } else if (gameObject.GetComponent<MoveWave> ().upRight) {
                col.gameObject.GetComponent<PostWaveMovement> ().xSpeed = pushSpeed * diagOffset;
                col.gameObject.GetComponent<PostWaveMovement> ().ySpeed = pushSpeed * diagOffset;
                col.gameObject.GetComponent<PostWaveMovement> ().postWaveMoving = true;

            } else if (gameObject.GetComponent<MoveWave> ().right) {
                col.gameObject.GetComponent<PostWaveMovement> ().xSpeed = pushSpeed;
                col.gameObject.GetComponent<PostWaveMovement> ().ySpeed = 0.0f;
                col.gameObject.GetComponent<PostWaveMovement> ().postWaveMoving = true;

            } else if (gameObject.GetComponent<MoveWave> ().downRight) {
                col.gameObject.GetComponent<PostWaveMovement> ().xSpeed = pushSpeed * diagOffset;
                col.gameObject.GetComponent<PostWaveMovement> ().ySpeed = -pushSpeed * diagOffset;
                col.gameObject.GetComponent<PostWaveMovement> ().postWaveMoving = true;

            } else if (gameObject.GetComponent<MoveWave> ().down) {
                col.gameObject.GetComponent<PostWaveMovement> ().xSpeed = 0.0f;
                col.gameObject.GetComponent<PostWaveMovement> ().ySpeed = -pushSpeed;
                col.gameObject.GetComponent<PostWaveMovement> ().postWaveMoving = true;

            } else if (gameObject.GetComponent<MoveWave> ().downLeft) {
                col.gameObject.GetComponent<PostWaveMovement> ().xSpeed = -pushSpeed * diagOffset;
                col.gameObject.GetComponent<PostWaveMovement> ().ySpeed = -pushSpeed * diagOffset;
                col.gameObject.GetComponent<PostWaveMovement> ().postWaveMoving = true;

            } else if (gameObject.GetComponent<MoveWave> ().left) {
                col.gameObject.GetComponent<PostWaveMovement> ().xSpeed = -pushSpeed;
                col.gameObject.GetComponent<PostWaveMovement> ().ySpeed = 0.0f;
                col.gameObject.GetComponent<PostWaveMovement> ().postWaveMoving = true;

            } else if (gameObject.GetComponent<MoveWave> ().upLeft) {
                col.gameObject.GetComponent<PostWaveMovement> ().xSpeed = -pushSpeed * diagOffset;
                col.gameObject.GetComponent<PostWaveMovement> ().ySpeed = pushSpeed * diagOffset;
                col.gameObject.GetComponent<PostWaveMovement> ().postWaveMoving = true;
            }
        }
    }
}
