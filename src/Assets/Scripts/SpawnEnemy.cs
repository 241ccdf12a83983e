/*
 * Runs a wave-based sequence of arena levels from one MonoBehaviour. Each frame, Update refreshes
 * the level banner, the level-change flash and the wall set. It moves to the next level once
 * spawning has finished and no Enemy-tagged object remains; otherwise it keeps running
 * LevelSpawning. Spawning is a pipeline: StartSearchForClearSpawn places a probe at a random point
 * outside the zones kept free for the layout, DelaySpawn waits a short delay and accepts the
 * probe's position once CheckSpawnSpot reports it clear, and WarpInEnemy places a warp-in effect
 * there carrying the next enemy prefab. Shared state such as readyForSpawn,
 * enemiesSpawnedThisWave, mineCount and the timers links these steps and is reset on each level
 * change.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Expects LiveManager, TimeManager, AchievementManager, LevelTimer and PointsManager on the same
/// GameObject, because it reaches each of them through GetComponent on itself. It also needs a
/// Player-tagged object and an AudioManager-tagged object in the scene.
/// </summary>
public class SpawnEnemy : MonoBehaviour {
	/// <summary>
	/// Assigned in Start by the Player tag. Update looks it up again whenever it is null, for
	/// example after level 51 destroys it.
	/// </summary>
	public GameObject player;
	/// <summary>
	/// Enemy prefabs chosen by the level scripts in LevelSpawning and by RandomSpawn. On the
	/// scripted path they are never instantiated here; WarpInEnemy hands them to the warp-in effect
	/// instead.
	/// </summary>
	public GameObject enemyBouncer;
	public GameObject enemyCharger;
	public GameObject enemyChaser;
	public GameObject enemyCluster;
	public GameObject enemyExploder;
	public GameObject enemyFourWayShooter;
	public GameObject enemyMineDropper;
	public GameObject enemyPushExploder;
	public GameObject enemyRandomShooter;
	public GameObject enemyRandomThreewayShooter;
	public GameObject enemyPatroller;
	public GameObject enemySpawner;
	public GameObject enemyTargetedShooter;
	public GameObject enemyWanderer;
	public GameObject enemyWanderThenChase;
	/// <summary>
	/// Prefab of the effect placed at an accepted spawn spot. Its WarpInEnemy component receives
	/// the enemy prefab it is to bring in.
	/// </summary>
	public GameObject warpInEnemy;
	/// <summary>
	/// Mine prefab that WarpInMine instantiates five times, once all five probe spots are confirmed
	/// clear.
	/// </summary>
	public GameObject levelMine;
	/// <summary>
	/// Probe prefab carrying CheckSpawnSpot. Only one copy at a time is kept, in lastTestSpawn,
	/// while a spawn point for the next enemy is being found.
	/// </summary>
	public GameObject testSpawn;
	/// <summary>
	/// The live enemy probe, or null when there is none. StartSearchForClearSpawn creates a probe
	/// only while this is null, and DelaySpawn destroys it once its spot is taken. This makes each
	/// accepted spot lead to a fresh search.
	/// </summary>
	public GameObject lastTestSpawn;
	/// <summary>
	/// Holds the object most recently created by WarpInEnemy, moveInEnemy or RandomSpawn, so the
	/// setup that follows can reach its components.
	/// </summary>
	private GameObject lastSpawnedEnemy;
	/// <summary>
	/// Bumper instances are later found by the Unity clone names Bumper(Clone) and
	/// BigBumper(Clone). Renaming either prefab therefore changes which objects DestroyBumpers and
	/// the level scripts remove.
	/// </summary>
	public GameObject bumper;
	public GameObject bigBumper;
	/// <summary>
	/// Wormhole instances are found again by the name Wormhole(Clone) when a later layout level
	/// clears them. The prefab name must stay Wormhole for that clearing to work.
	/// </summary>
	public GameObject wormHole;
	/// <summary>
	/// Explosion zones are placed at the origin on levels 10, 15, 25, 30 and 40. The object found
	/// by the ExplosionZone tag is destroyed first.
	/// </summary>
	public GameObject explosionZoneSquare;
	public GameObject explosionZoneCircle;
	/// <summary>
	/// Two sets of four boundary walls. SwapBetweenSolidAndWarpWalls keeps exactly one set active
	/// every frame, depending on the level number.
	/// </summary>
	public GameObject leftWall;
	public GameObject rightWall;
	public GameObject topWall;
	public GameObject bottomWall;
	public GameObject leftWallWarp;
	public GameObject rightWallWarp;
	public GameObject topWallWarp;
	public GameObject bottomWallWarp;
	/// <summary>
	/// Shows "LEVEL n" for MAX_DISPLAY_TIMER seconds at the start of each level.
	/// </summary>
	public Text levelDisplay;
	/// <summary>
	/// Counts down from 3 seconds while the banner is showing. SwitchingLevelsManagement resets it
	/// on every level change.
	/// </summary>
	private float levelDisplayTimer = MAX_DISPLAY_TIMER;
	private const float MAX_DISPLAY_TIMER = 3f;
	/// <summary>
	/// Current level, from 1 to 51. It is seeded from CrossData.startingLevel in Start and only
	/// ever incremented here. Level 51 is the end-of-game state.
	/// </summary>
	public int levelNumber;
	/// <summary>
	/// True while the current level's enemies are still being placed. The level script sets it
	/// false when it warps in its last enemy, which lets SwitchingLevelsManagement advance once the
	/// field is clear.
	/// </summary>
	private bool spawningLevel = true;
	/// <summary>
	/// Factor applied to the spawn-delay countdown while TimeManager reports slowed time. For
	/// example, the 0.3-second delay then lasts 0.3 / 0.4 = 0.75 seconds of real time.
	/// </summary>
	private float slowTimeScale = 0.4f;
	/// <summary>
	/// Seconds left before a probe's result may be used. It is restored to MAX_SPAWN_DELAY after
	/// each accepted spot, so enemies appear at least 0.3 game-seconds apart.
	/// </summary>
	private float spawnDelay = MAX_SPAWN_DELAY;
	private const float MAX_SPAWN_DELAY = 0.3f;
	/// <summary>
	/// Half-height and half-width of the rectangle where enemy probe points are drawn: x in [-8.5,
	/// 8.5] and y in [-4.5, 4.5].
	/// </summary>
	private float maxYpos = 4.5f;
	private float maxXpos = 8.5f;
	/// <summary>
	/// Set by DelaySpawn when a clear spot is available and cleared by WarpInEnemy. Because it
	/// drops to false right after one spawn, each level script places at most one enemy per frame.
	/// The later index checks in the same frame therefore fail.
	/// </summary>
	private bool readyForSpawn;
	/// <summary>
	/// Index of the next scripted enemy in the current level. Level scripts match it against fixed
	/// values: 0 to 9 on levels 1 to 44, and 0 to 19 on levels 45 to 50.
	/// </summary>
	private int enemiesSpawnedThisWave;
	public GameObject levelChangeFlash;
	/// <summary>
	/// While true, FlashForLevelChange shows the flash sprite and then fades it out.
	/// SetPlayerStartingPosition sets it on layout-changing levels.
	/// </summary>
	public bool flashingLevelChange; 
	/// <summary>
	/// Seconds the flash stays fully visible before the fade begins.
	/// </summary>
	public float flashTimer = MAX_FLASH_TIMER;
	private const float MAX_FLASH_TIMER = 0.5f;
	/// <summary>
	/// Working copy of the flash sprite's colour. Its alpha is lowered during the fade and set back
	/// to 1 afterwards, so the next flash starts opaque.
	/// </summary>
	private Color tempColor;
	/// <summary>
	/// Alpha removed per second during the fade, so fading from 1 to 0 takes about a third of a
	/// second.
	/// </summary>
	private float alphaChangeSpeed = 3f;
	/// <summary>
	/// Player start height on layouts with a big bumper at the centre; it puts the player below the
	/// bumper instead of inside it.
	/// </summary>
	private const float LOWER_Y_SPAWN = -2.75f;
	/// <summary>
	/// Level boundaries that tell layouts apart. In SetPlayerStartingPosition the player starts at
	/// the origin below level 5, from 10 to 18, from 25 to 33 and above 39, and at LOWER_Y_SPAWN
	/// otherwise, that is on 5–9, 19–24 and 34–39. BUMPER_LEVEL_B2 (19) also serves as the last
	/// spawn index on levels 45 to 50.
	/// </summary>
	private const int BUMPER_LEVEL_A1 = 5;
	private const int BUMPER_LEVEL_B1 = 9;
	private const int BUMPER_LEVEL_B2 = 19;
	private const int BUMPER_LEVEL_C1 = 24;
	private const int BUMPER_LEVEL_C2 = 34;
	private const int BUMPER_LEVEL_D1 = 39;
	/// <summary>
	/// Probe prefab for mine spots. WarpInMine keeps up to five copies of it in the slot fields
	/// that follow, one per mine.
	/// </summary>
	public GameObject mineTestSpawn;
	/// <summary>
	/// Probe slots filled one after another as mineCount goes from 0 to 4. A slot gets a new probe
	/// only while it is null.
	/// </summary>
	public GameObject oneTestMine;
	public GameObject twoTestMine;
	public GameObject threeTestMine;
	public GameObject fourTestMine;
	public GameObject fiveTestMine;
	private float mineTestSpawnXPos;
	private float mineTestSpawnYPos;
	private const float MIN_MINES = 3f;
	/// <summary>
	/// Mines per layout. WarpInMine is only called while mineCount is below this value.
	/// </summary>
	private const float MAX_MINES = 5f;
	/// <summary>
	/// Number of mine probes confirmed clear so far, from 0 to 5. The level scripts set it back to
	/// 0 when they remove the previous layout's mines, which lets a new set of five be placed.
	/// </summary>
	private int mineCount;
	/// <summary>
	/// Positions copied from the five probes before they are destroyed, then used to place the real
	/// mines.
	/// </summary>
	private Vector2 mineOne;
	private Vector2 mineTwo;
	private Vector2 mineThree;
	private Vector2 mineFour;
	private Vector2 mineFive;
	/// <summary>
	/// Countdown in seconds used by ControlRandomSpawm. It starts at 0, so the first call spawns
	/// immediately.
	/// </summary>
	float spawnTimer;
	/// <summary>
	/// Bounds for the interval between random spawns. Both are 2, so Random.Range always yields a
	/// 2-second interval.
	/// </summary>
	static float MAX_TIMER = 2f;
	static float MIN_TIMER = 2f;
	/// <summary>
	/// Spawn range and off-screen starting coordinates used by moveInEnemy. The start coordinate
	/// passed in also selects the direction the enemy moves.
	/// </summary>
	private const float MAX_Y = 3.75f;
	private const float MAX_X = 7f;
	private const float LEFT_START = -12f;
	private const float RIGHT_START = 12f;
	private const float TOP_START = -8.5f;
	private const float BOTTOM_START = 8.5f;
	/// <summary>
	/// Spawn point copied from the accepted probe by DelaySpawn and read by WarpInEnemy.
	/// </summary>
	public float xPos;
	public float yPos;
	/// <summary>
	/// Last coordinates drawn for the enemy probe. They persist between calls and are reused when
	/// no layout range matches.
	/// </summary>
	public float testSpawnXPos;
	public float testSpawnYPos;
	/// <summary>
	/// Wormhole layout: two sit at x = ±7.19 on the horizontal centre line and travel vertically
	/// between y = ±1.8. Two sit at y = ±3.355 on the vertical centre line and travel horizontally
	/// between x = ±5.2.
	/// </summary>
	private float wormHoleX = 7.19f;
	private float wormHoleY = 3.355f;
	private float wormVertTarget = 1.8f;
	private float wormHorzTarget = 5.2f;
	/// <summary>
	/// Only the latest instance is kept. Earlier bumpers and wormholes are found again by tag and
	/// clone name when they need removing.
	/// </summary>
	private GameObject lastBumper;
	private GameObject lastWormhole;
	/// <summary>
	/// Four small bumpers at unit scale, placed at (±4.53, 0) and (0, ±2.125) on levels 10, 25 and
	/// 40.
	/// </summary>
	private float smallBumperSize = 1f;
	private float smallBumperX = 4.53f;
	private float smallBumperY = 2.125f;
	/// <summary>
	/// Shows the time bonus paid at the start of a level; LevelTimerBonus clears it once its
	/// display timer runs out.
	/// </summary>
	public Text timeBonusLabel;
	/// <summary>
	/// Makes LevelTimerBonus add points only once per level. It is cleared when the bonus label's
	/// display time runs out.
	/// </summary>
	private bool awardedTimeBonus;
	/// <summary>
	/// Seconds the bonus label stays visible. Level scripts call LevelTimerBonus only while this is
	/// positive, so the bonus is paid in the first frame a level spawns.
	/// </summary>
	private float timeBonusTimer = MAX_TIMER_BONUS_TIMER;
	private const float MAX_TIMER_BONUS_TIMER = 3f;
	private GameObject audioManager;
	/// <summary>
	/// Guards the level 51 cleanup. LevelSpawning keeps calling that branch every frame, and this
	/// flag makes the cleanup run only once.
	/// </summary>
	private bool ranEndGameFunctions;
	/// <summary>
	/// Set whenever level 1 is played in this session. Level 51 checks it to grant the one-credit
	/// completion achievement.
	/// </summary>
	private bool startedFromLevelOne;

	/// <summary>
	/// Reads the starting level chosen before this scene. It caches the player, the flash colour
	/// and the audio manager, then applies the level entry step for that level.
	/// </summary>
	void Start () {
		levelNumber = CrossData.startingLevel;
		player = GameObject.FindGameObjectWithTag ("Player");
		// The flash object must have a SpriteRenderer. Its starting colour, alpha included,
		// becomes the base that every fade restores.
		tempColor = levelChangeFlash.GetComponent<SpriteRenderer>().color;
		audioManager = GameObject.FindGameObjectWithTag ("AudioManager");

		Random.Range (MIN_TIMER, MAX_TIMER);
		// Needed here because SwitchingLevelsManagement only runs the entry step when the level
		// number rises. A run that starts mid-game still gets the correct player position, flash
		// and sound.
		SetPlayerStartingPosition ();
	}
	
	// Update is called once per frame
	void Update () {

		// Re-finds the player on any frame it is missing, such as after level 51 destroys it.
		// Later steps and the entry step check for null before touching it.
		if (player == null) {
			player = GameObject.FindGameObjectWithTag ("Player");
		}

		// Order matters here. The level switch runs before LevelSpawning, so on the frame the
		// level number rises, the new level's script already runs.
		LevelNumberDisplayManagement ();
		FlashForLevelChange ();
		SwapBetweenSolidAndWarpWalls ();
		SwitchingLevelsManagement ();

		if (spawningLevel == true) {
			LevelSpawning ();
		}
		
	}

	/// <summary>
	/// Shows the banner while its timer runs, except on level 51. Afterwards it clears the text,
	/// but only while LiveManager reports lives left; once lives reach zero the text is left as it
	/// is.
	/// </summary>
	void LevelNumberDisplayManagement(){
		if (levelDisplayTimer > 0 && levelNumber != 51) {
			levelDisplay.text = "LEVEL " + levelNumber;
			levelDisplayTimer -= Time.deltaTime;
		} else if (levelDisplayTimer <= 0 && GetComponent<LiveManager> ().numberOfLives > 0) {
			levelDisplay.text = "";
		}
	}

	/// <summary>
	/// Entry step for a new level. Levels 1, 2, 5, 10, 15, 20, 25, 30, 35, 40, 45 and 51 change the
	/// layout: they play the layout sound, give the player a 3-second invincibility window, remove
	/// instanced bumpers, start the flash and place the player clear of the new centre obstacle.
	/// All other levels only play the new-level sound.
	/// </summary>
	void SetPlayerStartingPosition(){
		if (levelNumber == 2
			|| levelNumber == 5
			|| levelNumber == 10
			|| levelNumber == 15
			|| levelNumber == 20
			|| levelNumber == 25
			|| levelNumber == 30
			|| levelNumber == 35
			|| levelNumber == 40
			|| levelNumber == 45
			|| levelNumber == 51
			|| levelNumber == 1) {

			// The sound components are triggered by setting their playSound flag, so this needs an
			// AudioManager-tagged object carrying PlayLayoutChangeSound.
			audioManager.GetComponent<PlayLayoutChangeSound> ().playSound = true;

			if (player != null) {
				// The invincibility and iFrameManager timer cover the moment the player is moved
				// and the layout changes around them.
				player.GetComponent<KillPlayer> ().invincable = true;
				player.GetComponent<iFrameManager> ().timer = 3f;
			}
			// Old bumpers are removed here. The level script places new ones only on the frame its
			// first enemy is about to warp in.
			DestroyBumpers ();
			flashingLevelChange = true;
			// flashTimer is restored straight after this call, so every flash gets its full 0.5
			// seconds no matter where an earlier flash stopped.
			FlashForLevelChange ();
			flashTimer = MAX_FLASH_TIMER;

			// Worked cases: level 5 is not below 5 and not in 10–18, 25–33 or above 39, so the
			// player goes to (0, -2.75), under the big bumper its script places at the origin.
			// Level 10 falls in 10–18, so the player starts at the origin between its four small
			// bumpers.
			if (GetComponent<SpawnEnemy> ().levelNumber < BUMPER_LEVEL_A1
				| (GetComponent<SpawnEnemy> ().levelNumber > BUMPER_LEVEL_B1
					&& GetComponent<SpawnEnemy> ().levelNumber < BUMPER_LEVEL_B2)
				|| (GetComponent<SpawnEnemy> ().levelNumber > BUMPER_LEVEL_C1
					&& GetComponent<SpawnEnemy> ().levelNumber < BUMPER_LEVEL_C2)
				|| GetComponent<SpawnEnemy> ().levelNumber > BUMPER_LEVEL_D1) {
				if (player != null) {
					player.transform.position = new Vector2 (0f, 0f);
				}

			} else if (player != null) {							
					player.transform.position = new Vector2 (0f, LOWER_Y_SPAWN);
			}
			
			
		} else { 
			// Non-layout levels keep the current arena and only play the new-level sound, set by
			// flag on PlayNewLevelSound.
			audioManager.GetComponent<PlayNewLevelSound> ().playSound = true;
		}		
	}

	/// <summary>
	/// Advances only once this level's script has finished spawning and no object tagged Enemy
	/// remains. It resets the spawn index and both display timers, reopens spawning and runs the
	/// entry step for the new level. mineCount and layout objects are left for the next level's
	/// script.
	/// </summary>
	void SwitchingLevelsManagement(){
		if (GameObject.FindGameObjectsWithTag ("Enemy").Length == 0 && spawningLevel == false) {
										
			// Numbers above 51 are never reached, because the level 51 script never clears
			// spawningLevel.
			levelNumber++;			
			SetPlayerStartingPosition();
			enemiesSpawnedThisWave = 0;
			levelDisplayTimer = MAX_DISPLAY_TIMER;
			timeBonusTimer = MAX_TIMER_BONUS_TIMER;
			spawningLevel = true;

		}			
	}

	/// <summary>
	/// Works in two phases. While flashTimer is positive, the flash object is shown and the timer
	/// counts down. After that, the sprite's alpha drops by 3 per second; at 0 the object is
	/// hidden, and alpha and timer are restored for the next flash.
	/// </summary>
	void FlashForLevelChange(){
		
		if (flashingLevelChange == true && flashTimer > 0) {
			levelChangeFlash.SetActive (true);						
			flashTimer -= Time.deltaTime;			
		} else if (flashingLevelChange == true && flashTimer <= 0) {			
			// Example: at 60 frames per second each frame removes 3 / 60 = 0.05 alpha, so the fade
			// finishes in 20 frames.
			tempColor.a -= alphaChangeSpeed * Time.deltaTime;			
			levelChangeFlash.GetComponent<SpriteRenderer>().color = tempColor;

			if (tempColor.a <= 0) {
				flashTimer = MAX_FLASH_TIMER;
				flashingLevelChange = false;
				levelChangeFlash.SetActive(false);
				tempColor.a = 1f;
				levelChangeFlash.GetComponent<SpriteRenderer>().color = tempColor;
			}
		}
	}

	/// <summary>
	/// Levels 1 to 29 and 45 onward use the solid walls; levels 30 to 44 use the warp walls.
	/// Because &amp;&amp; binds tighter than ||, the test reads (1 ≤ level &lt; 30) or level ≥ 45.
	/// A level of 0 or below would also get the warp set.
	/// </summary>
	void SwapBetweenSolidAndWarpWalls(){
		if (levelNumber >= 1 && levelNumber < 30 || levelNumber >= 45) {
			leftWall.SetActive (true);
			rightWall.SetActive (true);
			topWall.SetActive (true);
			bottomWall.SetActive (true);

			leftWallWarp.SetActive (false);
			rightWallWarp.SetActive (false);
			topWallWarp.SetActive (false);
			bottomWallWarp.SetActive (false);
		} else {
			leftWallWarp.SetActive (true);
			rightWallWarp.SetActive (true);
			topWallWarp.SetActive (true);
			bottomWallWarp.SetActive (true);

			leftWall.SetActive (false);
			rightWall.SetActive (false);
			topWall.SetActive (false);
			bottomWall.SetActive (false);
		}
	}

	/// <summary>
	/// Counts down the spawn delay, at 40 percent speed while time is slowed, then waits until the
	/// probe reports its spot clear. On success it restores the delay, copies the probe's position,
	/// destroys the probe so the next search starts fresh, and raises readyForSpawn. While the spot
	/// is blocked, the delay stays at or below zero and the check repeats each frame.
	/// </summary>
	void DelaySpawn(){

		if (GetComponent<TimeManager> ().slowedDown) {
			spawnDelay -= Time.deltaTime * slowTimeScale;				

		} else {			
			spawnDelay -= Time.deltaTime;	
		}

		// With no probe present the countdown still runs, but nothing is accepted until
		// StartSearchForClearSpawn creates one.
		if (spawnDelay <= 0 && lastTestSpawn != null) {
			if(lastTestSpawn.GetComponent<CheckSpawnSpot>().spawnIsClear){
	
				spawnDelay = MAX_SPAWN_DELAY;				
				xPos = lastTestSpawn.GetComponent<CheckSpawnSpot>().xPos;
				yPos = lastTestSpawn.GetComponent<CheckSpawnSpot>().yPos;
				Destroy (lastTestSpawn);
				readyForSpawn = true;
			}
		}
	}

	/// <summary>
	/// Picks a candidate point for the next enemy and places a probe there, but only when no probe
	/// is live. Each layout rejects points inside the rectangles kept free around its obstacles and
	/// the player start, and draws again until the point lies outside them.
	/// </summary>
	void StartSearchForClearSpawn(){	
		if (lastTestSpawn == null) {			
			// Open layouts (levels below 5, 15–19, 30–34 and 45–50) exclude only the 1.4 × 1.4
			// square around the origin, where the player starts.
			if (GetComponent<SpawnEnemy> ().levelNumber < BUMPER_LEVEL_A1
				|| (GetComponent<SpawnEnemy> ().levelNumber >= 15
					&& GetComponent<SpawnEnemy> ().levelNumber <= BUMPER_LEVEL_B2
					|| (GetComponent<SpawnEnemy> ().levelNumber >= 30
						&& GetComponent<SpawnEnemy> ().levelNumber <= BUMPER_LEVEL_C2)
					|| GetComponent<SpawnEnemy> ().levelNumber >= 45
					&& GetComponent<SpawnEnemy> ().levelNumber <= 50)) {

				do {
					testSpawnXPos = Random.Range (-maxXpos, maxXpos);
					testSpawnYPos = Random.Range (-maxYpos, maxYpos);
				} while (testSpawnXPos > -.7 && testSpawnXPos < .7 && testSpawnYPos > -.7 && testSpawnYPos < .7);
			} else if (GetComponent<SpawnEnemy> ().levelNumber >= BUMPER_LEVEL_A1 && GetComponent<SpawnEnemy> ().levelNumber <= BUMPER_LEVEL_B1
				|| (GetComponent<SpawnEnemy> ().levelNumber >= 20 && GetComponent<SpawnEnemy> ().levelNumber <= BUMPER_LEVEL_C1
					|| GetComponent<SpawnEnemy> ().levelNumber >= 35 && GetComponent<SpawnEnemy> ().levelNumber <= BUMPER_LEVEL_D1)) {
				// Big-bumper layouts (5–9, 20–24, 35–39) exclude the strip around the lower player
				// start, |x| < 0.7 with -3.4 < y < -2.15, and the 4.6 × 4.3 box around the centre
				// bumper. For example, (1.0, 0.5) lies in the centre box and is redrawn, while
				// (3.0, 0.5) is kept.
				do {					
					testSpawnXPos = Random.Range (-maxXpos, maxXpos);
					testSpawnYPos = Random.Range (-maxYpos, maxYpos);
				} while (testSpawnXPos > -.7 && testSpawnXPos < .7 && testSpawnYPos > -3.4 && testSpawnYPos < -2.15 || testSpawnXPos < 2.3 && testSpawnXPos > -2.3 && testSpawnYPos < 2.15 && testSpawnYPos > -2.15);
			} else if (GetComponent<SpawnEnemy> ().levelNumber >= 10 && GetComponent<SpawnEnemy> ().levelNumber <= 14
				|| (GetComponent<SpawnEnemy> ().levelNumber >= 25 && GetComponent<SpawnEnemy> ().levelNumber <= 29
					|| GetComponent<SpawnEnemy> ().levelNumber >= 40 && GetComponent<SpawnEnemy> ().levelNumber <= 44)) {
				// Small-bumper layouts (10–14, 25–29, 40–44) exclude the centre square plus one
				// box around each small bumper. These are 3 < |x| < 6 with |y| < 1.4 around the
				// bumpers at x = ±4.53, and |x| < 1.5 with 0.75 < |y| < 3.5 around those at y =
				// ±2.125.
				do {					

					testSpawnXPos = Random.Range (-maxXpos, maxXpos);
					testSpawnYPos = Random.Range (-maxYpos, maxYpos);


				} while (testSpawnXPos > -.7 && testSpawnXPos < .7 
					&& testSpawnYPos > -.7 && testSpawnYPos < .7
					|| (testSpawnXPos > -6 && testSpawnXPos < -3 && testSpawnYPos > -1.4 && testSpawnYPos < 1.4)
					|| (testSpawnXPos < 6 && testSpawnXPos > 3 && testSpawnYPos > -1.4 && testSpawnYPos < 1.4)
					|| (testSpawnXPos < 1.5 && testSpawnXPos > -1.5 && testSpawnYPos > -3.5 && testSpawnYPos < -.75)
					|| (testSpawnXPos < 1.5 && testSpawnXPos > -1.5 && testSpawnYPos > .75 && testSpawnYPos < 3.5));
			} 

			// Level 51 matches none of the ranges, so the probe is placed at whichever coordinates
			// were drawn last.
			lastTestSpawn = Instantiate (testSpawn, new Vector2 (testSpawnXPos, testSpawnYPos), Quaternion.identity);
		}
	}

	/// <summary>
	/// Spawns the enemy itself just outside the arena at the given start coordinate. The other
	/// coordinate is random within ±3.75 vertically or ±7 horizontally. It then tells the enemy's
	/// MoveEnemyIntoArena which way to travel. The start value is compared with ==, so it must be
	/// one of the four constants exactly.
	/// </summary>
	void moveInEnemy(GameObject enemyToLoad, float startingDirection){
		
		// Example: LEFT_START (-12) places the enemy at x = -12 with a random y, and sends it
		// right toward the playfield.
		if(startingDirection == LEFT_START){
			lastSpawnedEnemy = Instantiate (enemyToLoad, new Vector2 (startingDirection, Random.Range(-MAX_Y, MAX_Y)), Quaternion.identity);
			lastSpawnedEnemy.GetComponent<MoveEnemyIntoArena>().movementDirection = "right";
		}else if(startingDirection == RIGHT_START){
			lastSpawnedEnemy = Instantiate (enemyToLoad, new Vector2 (startingDirection, Random.Range(-MAX_Y, MAX_Y)), Quaternion.identity);
			lastSpawnedEnemy.GetComponent<MoveEnemyIntoArena>().movementDirection = "left";
		}else if(startingDirection == TOP_START){
			lastSpawnedEnemy = Instantiate (enemyToLoad, new Vector2 (Random.Range(-MAX_X, MAX_X), startingDirection), Quaternion.identity);
			lastSpawnedEnemy.GetComponent<MoveEnemyIntoArena>().movementDirection = "up";
		}else if(startingDirection == BOTTOM_START){
			lastSpawnedEnemy = Instantiate (enemyToLoad, new Vector2 (Random.Range(-MAX_X, MAX_X), startingDirection), Quaternion.identity);
			lastSpawnedEnemy.GetComponent<MoveEnemyIntoArena>().movementDirection = "down";
		}

		lastSpawnedEnemy.GetComponent<MoveEnemyIntoArena>().movingToPlayfield = true;

	}

	/// <summary>
	/// Places the warp-in effect at the spot DelaySpawn accepted and gives it the enemy prefab.
	/// Clearing readyForSpawn and advancing the index here makes the next scripted enemy wait for a
	/// fresh probe and a fresh delay.
	/// </summary>
	void WarpInEnemy(GameObject enemyToLoad){
		lastSpawnedEnemy = Instantiate (warpInEnemy, new Vector2 (xPos, yPos), Quaternion.identity);
		lastSpawnedEnemy.GetComponent<WarpInEnemy> ().enemyToLoad = enemyToLoad;
		readyForSpawn = false;
		enemiesSpawnedThisWave++;
	}

		/// <summary>
		/// Finds five clear mine spots one step per call, then places all five mines together. For
		/// step n (mineCount = n), a probe is created in slot n if that slot is empty. It goes at a
		/// random point with |x| in [0.6, 7] and |y| in [0.6, 4], each sign chosen by a coin flip.
		/// When the probe's CheckSpawnSpot reports clear, the step advances.
		/// </summary>
		void WarpInMine(){

		if (mineCount == 0) {
			// Example: Range returns 3.2 and the coin gives -1, so x = -3.2. The 0.6 lower bound
			// keeps every mine at least 0.6 away from both centre lines, clear of the origin where
			// the player may start.
			mineTestSpawnXPos = Random.Range (.6f, 7f);
			int rnd = Random.value < 0.5 ? -1 : 1;
			mineTestSpawnXPos *= rnd;
			mineTestSpawnYPos = Random.Range (.6f, 4f);
			rnd = Random.value < 0.5 ? -1 : 1;
			mineTestSpawnYPos *= rnd;			

			if (oneTestMine == null) {
				oneTestMine = Instantiate (mineTestSpawn, new Vector2 (mineTestSpawnXPos, mineTestSpawnYPos), Quaternion.identity);
			}

			// A coordinate pair is drawn on every call but used only when the slot is empty, so a
			// blocked probe stays where it is and is checked again on later calls.
			if (oneTestMine.GetComponent<CheckSpawnSpot> ().spawnIsClear) {
				mineCount++;				
			}
		} else if(mineCount == 1) {
			mineTestSpawnXPos = Random.Range (.6f, 7f);
			int rnd = Random.value < 0.5 ? -1 : 1;
			mineTestSpawnXPos *= rnd;
			mineTestSpawnYPos = Random.Range (.6f, 4f);
			rnd = Random.value < 0.5 ? -1 : 1;
			mineTestSpawnYPos *= rnd;

			if (twoTestMine == null) {
				twoTestMine = Instantiate (mineTestSpawn, new Vector2 (mineTestSpawnXPos, mineTestSpawnYPos), Quaternion.identity);
			}

			if (twoTestMine.GetComponent<CheckSpawnSpot> ().spawnIsClear) {
				mineCount++;				
			}

		}else if(mineCount == 2) {
			mineTestSpawnXPos = Random.Range (.6f, 7f);
			int rnd = Random.value < 0.5 ? -1 : 1;
			mineTestSpawnXPos *= rnd;
			mineTestSpawnYPos = Random.Range (.6f, 4f);
			rnd = Random.value < 0.5 ? -1 : 1;
			mineTestSpawnYPos *= rnd;

			if (threeTestMine == null) {
				threeTestMine = Instantiate (mineTestSpawn, new Vector2 (mineTestSpawnXPos, mineTestSpawnYPos), Quaternion.identity);
			}

			if (threeTestMine.GetComponent<CheckSpawnSpot> ().spawnIsClear) {
				mineCount++;				
			}

		}else if(mineCount == 3) {
			mineTestSpawnXPos = Random.Range (.6f, 7f);
			int rnd = Random.value < 0.5 ? -1 : 1;
			mineTestSpawnXPos *= rnd;
			mineTestSpawnYPos = Random.Range (.6f, 4f);
			rnd = Random.value < 0.5 ? -1 : 1;
			mineTestSpawnYPos *= rnd;

			if (fourTestMine == null) {
				fourTestMine = Instantiate (mineTestSpawn, new Vector2 (mineTestSpawnXPos, mineTestSpawnYPos), Quaternion.identity);
			}

			if (fourTestMine.GetComponent<CheckSpawnSpot> ().spawnIsClear) {
				mineCount++;				
			}

		}else if(mineCount == 4) {
			mineTestSpawnXPos = Random.Range (.6f, 7f);
			int rnd = Random.value < 0.5 ? -1 : 1;
			mineTestSpawnXPos *= rnd;
			mineTestSpawnYPos = Random.Range (.6f, 4f);
			rnd = Random.value < 0.5 ? -1 : 1;
			mineTestSpawnYPos *= rnd;

			if (fiveTestMine == null) {
				fiveTestMine = Instantiate (mineTestSpawn, new Vector2 (mineTestSpawnXPos, mineTestSpawnYPos), Quaternion.identity);
			}

			if (fiveTestMine.GetComponent<CheckSpawnSpot> ().spawnIsClear) {
				mineCount++;			
			}

		}	

		// Reached in the same call that confirms the fifth probe, because callers only call this
		// while mineCount is below 5. Positions are read before Destroy, then the probes are
		// removed and the real mines placed. Destroyed slots compare equal to null afterwards, so
		// the next layout creates new probes.
		if(mineCount >= 5){
			mineOne = new Vector2(oneTestMine.transform.position.x, oneTestMine.transform.position.y);
			mineTwo = new Vector2(twoTestMine.transform.position.x, twoTestMine.transform.position.y);
			mineThree = new Vector2(threeTestMine.transform.position.x, threeTestMine.transform.position.y);
			mineFour = new Vector2(fourTestMine.transform.position.x, fourTestMine.transform.position.y);
			mineFive = new Vector2(fiveTestMine.transform.position.x, fiveTestMine.transform.position.y);
	
			Destroy(oneTestMine);						
			Destroy(twoTestMine);						
			Destroy(threeTestMine);						
			Destroy(fourTestMine);						
			Destroy(fiveTestMine);						

			Instantiate (levelMine, new Vector2 (mineOne.x, mineOne.y), Quaternion.identity);
			Instantiate (levelMine, new Vector2 (mineTwo.x, mineTwo.y), Quaternion.identity);
			Instantiate (levelMine, new Vector2 (mineThree.x, mineThree.y), Quaternion.identity);
			Instantiate (levelMine, new Vector2 (mineFour.x, mineFour.y), Quaternion.identity);
			Instantiate (levelMine, new Vector2 (mineFive.x, mineFive.y), Quaternion.identity);

		} 
	}
	
	/// <summary>
	/// Removes only bumpers created from the Bumper and BigBumper prefabs, recognised by Unity's
	/// "(Clone)" name suffix. Other Bumper-tagged objects stay in place.
	/// </summary>
	void DestroyBumpers(){
		GameObject[] bumpers = GameObject.FindGameObjectsWithTag ("Bumper");
		
		for (int i = 0; i < bumpers.Length; i++) {
			if (bumpers [i].gameObject.name == "Bumper(Clone)" || bumpers [i].gameObject.name == "BigBumper(Clone)") {
				Destroy (bumpers [i].gameObject);
			}
		}
	}

	/// <summary>
	/// Runs every frame while spawningLevel is true: it refreshes the probe, advances the delay,
	/// then runs the current level's script. Each script is a list of index checks. On a frame
	/// where readyForSpawn is true, exactly one check matches enemiesSpawnedThisWave and that enemy
	/// is warped in; the final index also ends spawning.
	/// </summary>
	void LevelSpawning(){
		StartSearchForClearSpawn ();
		DelaySpawn ();		

		// Withdraws readiness while the live probe reports a blocked spot. A probe destroyed by
		// DelaySpawn this frame can still be read here, because Unity delays destruction until the
		// end of the frame.
		if (lastTestSpawn.GetComponent<CheckSpawnSpot>().spawnIsClear == false) {
			readyForSpawn = false;
		}		

		// Level 1: ten patrollers. It also records that the run began at level 1, which level 51
		// checks for the completion achievement.
		if (levelNumber == 1) {
			startedFromLevelOne = true;
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyPatroller);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyPatroller);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyPatroller);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyPatroller);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyPatroller);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyPatroller);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyPatroller);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyPatroller);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyPatroller);

			}
			
			// The tenth enemy ends spawning. From then on the level advances as soon as no
			// Enemy-tagged object remains.
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyPatroller);				
				spawningLevel = false;
			}
		}

		// Level 2: first mine layout, with bouncers and patrollers alternating. Mines are placed
		// while enemies spawn, and no old mines are removed first on this level.
		if (levelNumber == 2) {
			// Every level from 2 to 50 calls the time bonus while its label timer is still
			// positive.
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}

			// MAX_MINES is a float, so the int count is compared as 5.0. The calls stop once all
			// five mines are placed.
			if (mineCount < MAX_MINES) {
				WarpInMine ();
			}
						
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyBouncer);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyPatroller);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyBouncer);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyPatroller);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyBouncer);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyPatroller);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyBouncer);
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyPatroller);
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyBouncer);
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyPatroller);				
				spawningLevel = false;
			}
		}
		

		// Level 3: wanderers and bouncers alternating, ten in all.
		if (levelNumber == 3) {			
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyWanderer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyBouncer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyWanderer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyBouncer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyWanderer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyBouncer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyWanderer);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyBouncer);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyWanderer);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyBouncer);				
				spawningLevel = false;
			}
		}

		// Level 4: wanderers and chasers alternating, ten in all.
		if (levelNumber == 4) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyWanderer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyChaser);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyWanderer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyChaser);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyWanderer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyChaser);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyWanderer);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyChaser);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyWanderer);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyChaser);				
				spawningLevel = false;
			}
		}

		// Level 5: big-bumper layout. The bumper, the mine clearance and the first enemy all
		// happen on the first frame where a spot is ready. The index is still 0 for all three
		// checks until WarpInEnemy runs below.
		if (levelNumber == 5) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}

			// Called on every frame of this level's spawn phase, not just once.
			GetComponent<AchievementManager> ().Level5Achievement ();
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				lastBumper = Instantiate (bigBumper, new Vector2 (0f, 0f), Quaternion.identity);

			}
			
			
			// Old mines are found by the LevelMine(Clone) name and removed, and the counter is
			// zeroed so WarpInMine begins a new set of five.
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {				
				GameObject[] mines = GameObject.FindGameObjectsWithTag ("LevelMine");
				
				for (int i = 0; i < mines.Length; i++) {
					if (mines [i].gameObject.name == "LevelMine(Clone)") {
						Destroy (mines [i].gameObject);
					}

					mineCount = 0;
				}

			}
			
			if (mineCount < MAX_MINES) {
				WarpInMine ();
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyRandomShooter);
				
			}

			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyWanderer);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyRandomShooter);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyChaser);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyChaser);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyRandomShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyWanderer);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyRandomShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyWanderer);				
				spawningLevel = false;
			}
		}

		// Level 6: chargers at indices 0, 4 and 9, a chaser at 5, and random shooters everywhere
		// else.
		if (levelNumber == 6) {			
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyCharger);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyCharger);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyChaser);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyRandomShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyRandomShooter);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyRandomShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyCharger);				
				spawningLevel = false;
			}
		}

		// Level 7: four-way shooters at 0, 4 and 8, chargers at 2 and 6, and a patroller on every
		// odd index.
		if (levelNumber == 7) {	
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyFourWayShooter);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyPatroller);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyCharger);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyPatroller);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyFourWayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyPatroller);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyCharger);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyPatroller);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyFourWayShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyPatroller);
				spawningLevel = false;
			}
		}

		// Level 8: random shooters, bouncers in pairs, and targeted shooters at 3 and 6.
		if (levelNumber == 8) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyRandomShooter);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyBouncer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyBouncer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyTargetedShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyTargetedShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyBouncer);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyBouncer);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyRandomShooter);				
				spawningLevel = false;
			}
		}

		// Level 9: targeted shooters and chargers alternating.
		if (levelNumber == 9) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyTargetedShooter);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyCharger);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyTargetedShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyCharger);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyTargetedShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyCharger);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyTargetedShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyCharger);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyTargetedShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyCharger);				
				spawningLevel = false;
			}
		}

		// Level 10: small-bumper layout with the explosion circle, a save of the highest level
		// reached, and new mines. PlayerPrefs.GetInt returns 0 for a missing key, so the first
		// visit stores 10.
		if (levelNumber == 10) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}

			GetComponent<AchievementManager> ().Level10Achievement ();

			if (PlayerPrefs.GetInt ("Highest Level") < 10) {
				PlayerPrefs.SetInt ("Highest Level", 10);
			}

			// Each call replaces the object found by the ExplosionZone tag with a new circle at
			// the origin. The local reference to the new circle is not used afterwards.
			Destroy (GameObject.FindGameObjectWithTag ("ExplosionZone"));
			GameObject explosionCircle = Instantiate (explosionZoneCircle, new Vector3 (0f, 0f), Quaternion.identity);

			// Removes the earlier small bumpers by clone name, then places four at (±4.53, 0) and
			// (0, ±2.125). The inner checks repeat the outer condition, which still holds at this
			// point.
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				GameObject[] bumpers = GameObject.FindGameObjectsWithTag ("Bumper");
				
				for (int i = 0; i < bumpers.Length; i++) {
					if (bumpers [i].gameObject.name == "Bumper(Clone)") {
						Destroy (bumpers [i].gameObject);
					}
				}

				if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
					lastBumper = Instantiate (bumper, new Vector2 (smallBumperX, 0f), Quaternion.identity);
					lastBumper.transform.localScale = new Vector2 (smallBumperSize, smallBumperSize);
				}
				
				if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
					lastBumper = Instantiate (bumper, new Vector2 (-smallBumperX, 0f), Quaternion.identity);
					lastBumper.transform.localScale = new Vector2 (smallBumperSize, smallBumperSize);
				}

				if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
					lastBumper = Instantiate (bumper, new Vector2 (0f, smallBumperY), Quaternion.identity);
					lastBumper.transform.localScale = new Vector2 (smallBumperSize, smallBumperSize);
				}

				if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
					lastBumper = Instantiate (bumper, new Vector2 (0f, -smallBumperY), Quaternion.identity);
					lastBumper.transform.localScale = new Vector2 (smallBumperSize, smallBumperSize);
				}
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {				
				GameObject[] mines = GameObject.FindGameObjectsWithTag ("LevelMine");

				for (int i = 0; i < mines.Length; i++) {
					if (mines [i].gameObject.name == "LevelMine(Clone)") {
						Destroy (mines [i].gameObject);
					}
					
					mineCount = 0;
				}
				
			}
			
			if (mineCount < MAX_MINES) {
				WarpInMine ();
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyRandomShooter);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyWanderer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyWanderer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyWanderer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyRandomShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyWanderer);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyRandomShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyWanderer);				
				spawningLevel = false;
			}
		}

		// Level 11: bouncers at both ends, wanderers at 2 and 7, and four random shooters in the
		// middle.
		if (levelNumber == 11) {	
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyBouncer);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyBouncer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyWanderer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyRandomShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyWanderer);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyBouncer);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyBouncer);				
				spawningLevel = false;
			}
		}

		// Level 12: pairs of random shooters at the ends, then targeted shooters and chargers in
		// pairs.
		if (levelNumber == 12) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyRandomShooter);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyTargetedShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyTargetedShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyCharger);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyCharger);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyTargetedShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyTargetedShooter);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyRandomShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyRandomShooter);				
				spawningLevel = false;
			}
		}

		// Level 13: mine droppers at both ends and six targeted shooters between them.
		if (levelNumber == 13) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyMineDropper);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyMineDropper);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyTargetedShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyTargetedShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyTargetedShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyTargetedShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyTargetedShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyTargetedShooter);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyMineDropper);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyMineDropper);				
				spawningLevel = false;
			}
		}

		// Level 14: pairs of three-way shooters at the ends, then chasers and mine droppers in
		// pairs.
		if (levelNumber == 14) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyRandomThreewayShooter);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyRandomThreewayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyChaser);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyChaser);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyMineDropper);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyMineDropper);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyChaser);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyChaser);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyRandomThreewayShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyRandomThreewayShooter);				
				spawningLevel = false;
			}
		}

		// Level 15: open layout with the explosion square, four moving wormholes and new mines.
		// Small bumpers and earlier wormholes are removed by clone name first.
		if (levelNumber == 15) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}

			GetComponent<AchievementManager> ().Level15Achievement ();

			Destroy (GameObject.FindGameObjectWithTag ("ExplosionZone"));
			GameObject explosionZone = Instantiate (explosionZoneSquare, new Vector3 (0f, 0f), Quaternion.identity);

			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				GameObject[] bumpers = GameObject.FindGameObjectsWithTag ("Bumper");
				
				for (int i = 0; i < bumpers.Length; i++) {
					if (bumpers [i].gameObject.name == "Bumper(Clone)") {
						Destroy (bumpers [i].gameObject);
					}
				}

				GameObject[] wormholes = GameObject.FindGameObjectsWithTag ("Wormhole");
				
				for (int i = 0; i < wormholes.Length; i++) {
					if (wormholes[i].gameObject.name == "Wormhole(Clone)") {
						Destroy (wormholes[i].gameObject);
					}
				}

				// The left wormhole starts moving up and the right one down, both between y =
				// ±1.8. The top and bottom ones, placed below, start moving right and left between
				// x = ±5.2.
				if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
					lastWormhole = Instantiate (wormHole, new Vector2 (-wormHoleX, 0f), Quaternion.identity);
					lastWormhole.GetComponent<WormHoleBehaviour> ().movingWarp = true;
					lastWormhole.GetComponent<WormHoleBehaviour> ().movingUp = true;
					lastWormhole.GetComponent<WormHoleBehaviour> ().upTarget = wormVertTarget;
					lastWormhole.GetComponent<WormHoleBehaviour> ().downTarget = -wormVertTarget;

				}
				
				if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
					lastWormhole = Instantiate (wormHole, new Vector2 (wormHoleX, 0f), Quaternion.identity);
					lastWormhole.GetComponent<WormHoleBehaviour> ().movingWarp = true;
					lastWormhole.GetComponent<WormHoleBehaviour> ().movingDown = true;
					lastWormhole.GetComponent<WormHoleBehaviour> ().upTarget = wormVertTarget;
					lastWormhole.GetComponent<WormHoleBehaviour> ().downTarget = -wormVertTarget;

				}

				if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
					lastWormhole = Instantiate (wormHole, new Vector2 (0f, wormHoleY), Quaternion.identity);
					lastWormhole.GetComponent<WormHoleBehaviour> ().movingWarp = true;
					lastWormhole.GetComponent<WormHoleBehaviour> ().movingRight = true;
					lastWormhole.GetComponent<WormHoleBehaviour> ().leftTarget = -wormHorzTarget;
					lastWormhole.GetComponent<WormHoleBehaviour> ().rightTarget = wormHorzTarget;
					
				}
				
				if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
					lastWormhole = Instantiate (wormHole, new Vector2 (0f, -wormHoleY), Quaternion.identity);
					lastWormhole.GetComponent<WormHoleBehaviour> ().movingWarp = true;
					lastWormhole.GetComponent<WormHoleBehaviour> ().movingLeft = true;
					lastWormhole.GetComponent<WormHoleBehaviour> ().leftTarget = -wormHorzTarget;
					lastWormhole.GetComponent<WormHoleBehaviour> ().rightTarget = wormHorzTarget;
				}				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {				
				GameObject[] mines = GameObject.FindGameObjectsWithTag ("LevelMine");
				
				for (int i = 0; i < mines.Length; i++) {
					if (mines [i].gameObject.name == "LevelMine(Clone)") {
						Destroy (mines [i].gameObject);
					}
					
					mineCount = 0;
				}
				
			}
			
			if (mineCount < MAX_MINES) {
				WarpInMine ();
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyChaser);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyChaser);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyWanderer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyWanderer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyWanderer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyWanderer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyWanderer);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyWanderer);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyChaser);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyChaser);				
				spawningLevel = false;
			}
		}

		// Level 16: three random shooters at each end and four targeted shooters in the middle.
		if (levelNumber == 16) {			
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyRandomShooter);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyTargetedShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyTargetedShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyTargetedShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyTargetedShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyRandomShooter);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyRandomShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyRandomShooter);				
				spawningLevel = false;
			}
		}

		// Level 17: three chargers at each end and four wanderers in the middle.
		if (levelNumber == 17) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyCharger);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyCharger);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyCharger);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyWanderer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyWanderer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyWanderer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyWanderer);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyCharger);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyCharger);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyCharger);				
				spawningLevel = false;
			}
		}

		// Level 18: three chargers at each end around four four-way shooters.
		if (levelNumber == 18) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyCharger);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyCharger);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyCharger);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyFourWayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyFourWayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyFourWayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyFourWayShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyCharger);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyCharger);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyCharger);				
				spawningLevel = false;
			}
		}

		// Level 19: three mine droppers at each end around four four-way shooters.
		if (levelNumber == 19) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyMineDropper);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyMineDropper);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyMineDropper);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyFourWayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyFourWayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyFourWayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyFourWayShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyMineDropper);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyMineDropper);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyMineDropper);				
				spawningLevel = false;
			}
		}

		// Level 20: big-bumper layout with four wormholes and new mines; it saves 20 as the
		// highest level if the stored value is lower. Old mines and wormholes are cleared in the
		// same frame, before the new wormholes are placed.
		if (levelNumber == 20) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}

			GetComponent<AchievementManager> ().Level20Achievement ();

			if (PlayerPrefs.GetInt ("Highest Level") < 20) {
				PlayerPrefs.SetInt ("Highest Level", 20);
			}
			
			// Big bumper at the origin. SetPlayerStartingPosition has already put the player at
			// (0, -2.75), below it.
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				lastBumper = Instantiate (bigBumper, new Vector2 (0f, 0f), Quaternion.identity);

			}					
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {				
				GameObject[] mines = GameObject.FindGameObjectsWithTag ("LevelMine");
				
				for (int i = 0; i < mines.Length; i++) {
					if (mines [i].gameObject.name == "LevelMine(Clone)") {
						Destroy (mines [i].gameObject);
					}
					
					mineCount = 0;
				}

				GameObject[] wormholes = GameObject.FindGameObjectsWithTag ("Wormhole");
				
				for (int i = 0; i < wormholes.Length; i++) {
					if (wormholes[i].gameObject.name == "Wormhole(Clone)") {
						Destroy (wormholes[i].gameObject);
					}
				}
				
			}

			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				lastWormhole = Instantiate (wormHole, new Vector2 (-wormHoleX, 0f), Quaternion.identity);
				lastWormhole.GetComponent<WormHoleBehaviour> ().movingWarp = true;
				lastWormhole.GetComponent<WormHoleBehaviour> ().movingUp = true;
				lastWormhole.GetComponent<WormHoleBehaviour> ().upTarget = wormVertTarget;
				lastWormhole.GetComponent<WormHoleBehaviour> ().downTarget = -wormVertTarget;
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				lastWormhole = Instantiate (wormHole, new Vector2 (wormHoleX, 0f), Quaternion.identity);
				lastWormhole.GetComponent<WormHoleBehaviour> ().movingWarp = true;
				lastWormhole.GetComponent<WormHoleBehaviour> ().movingDown = true;
				lastWormhole.GetComponent<WormHoleBehaviour> ().upTarget = wormVertTarget;
				lastWormhole.GetComponent<WormHoleBehaviour> ().downTarget = -wormVertTarget;
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				lastWormhole = Instantiate (wormHole, new Vector2 (0f, wormHoleY), Quaternion.identity);
				lastWormhole.GetComponent<WormHoleBehaviour> ().movingWarp = true;
				lastWormhole.GetComponent<WormHoleBehaviour> ().movingRight = true;
				lastWormhole.GetComponent<WormHoleBehaviour> ().leftTarget = -wormHorzTarget;
				lastWormhole.GetComponent<WormHoleBehaviour> ().rightTarget = wormHorzTarget;
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				lastWormhole = Instantiate (wormHole, new Vector2 (0f, -wormHoleY), Quaternion.identity);
				lastWormhole.GetComponent<WormHoleBehaviour> ().movingWarp = true;
				lastWormhole.GetComponent<WormHoleBehaviour> ().movingLeft = true;
				lastWormhole.GetComponent<WormHoleBehaviour> ().leftTarget = -wormHorzTarget;
				lastWormhole.GetComponent<WormHoleBehaviour> ().rightTarget = wormHorzTarget;
			}	
			
			if (mineCount < MAX_MINES) {
				WarpInMine ();
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyWanderer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyWanderer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyBouncer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyMineDropper);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyMineDropper);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyMineDropper);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyMineDropper);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyBouncer);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyWanderer);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyWanderer);				
				spawningLevel = false;
			}
		}

		// Level 21: three-way shooters at the ends, random shooters at 2 and 7, and four exploders
		// in the middle.
		if (levelNumber == 21) {			
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyRandomThreewayShooter);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyRandomThreewayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyExploder);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyExploder);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyExploder);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyExploder);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyRandomShooter);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyRandomThreewayShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyRandomThreewayShooter);				
				spawningLevel = false;
			}
		}

		// Level 22: clusters in pairs at both ends and six exploders between them.
		if (levelNumber == 22) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyCluster);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyCluster);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyExploder);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyExploder);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyExploder);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyExploder);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyExploder);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyExploder);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyCluster);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyCluster);				
				spawningLevel = false;
			}
		}

		// Level 23: four-way shooters and chasers alternating.
		if (levelNumber == 23) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyFourWayShooter);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyChaser);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyFourWayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyChaser);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyFourWayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyChaser);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyFourWayShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyChaser);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyFourWayShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyChaser);				
				spawningLevel = false;
			}
		}

		// Level 24: spawners in pairs at both ends and six random shooters between them.
		if (levelNumber == 24) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemySpawner);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemySpawner);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyRandomShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyRandomShooter);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemySpawner);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemySpawner);				
				spawningLevel = false;
			}
		}

		// Level 25: small-bumper layout with the explosion circle, two vertically moving wormholes
		// and new mines. The horizontal pair placed on levels 15 and 20 is not placed here.
		if (levelNumber == 25) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}

			GetComponent<AchievementManager> ().Level25Achievement ();

			Destroy (GameObject.FindGameObjectWithTag ("ExplosionZone"));
			GameObject explosionCircle = Instantiate (explosionZoneCircle, new Vector3 (0f, 0f), Quaternion.identity);
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				GameObject[] wormholes = GameObject.FindGameObjectsWithTag ("Wormhole");
			
				for (int i = 0; i < wormholes.Length; i++) {
					if (wormholes[i].gameObject.name == "Wormhole(Clone)") {
						Destroy (wormholes[i].gameObject);
					}
				}
			
				lastWormhole = Instantiate (wormHole, new Vector2 (-wormHoleX, 0f), Quaternion.identity);
				lastWormhole.GetComponent<WormHoleBehaviour> ().movingWarp = true;
				lastWormhole.GetComponent<WormHoleBehaviour> ().movingUp = true;
				lastWormhole.GetComponent<WormHoleBehaviour> ().upTarget = wormVertTarget;
				lastWormhole.GetComponent<WormHoleBehaviour> ().downTarget = -wormVertTarget;
			
				lastWormhole = Instantiate (wormHole, new Vector2 (wormHoleX, 0f), Quaternion.identity);
				lastWormhole.GetComponent<WormHoleBehaviour> ().movingWarp = true;
				lastWormhole.GetComponent<WormHoleBehaviour> ().movingDown = true;
				lastWormhole.GetComponent<WormHoleBehaviour> ().upTarget = wormVertTarget;
				lastWormhole.GetComponent<WormHoleBehaviour> ().downTarget = -wormVertTarget;				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				GameObject[] bumpers = GameObject.FindGameObjectsWithTag ("Bumper");
				
				for (int i = 0; i < bumpers.Length; i++) {
					if (bumpers [i].gameObject.name == "Bumper(Clone)") {
						Destroy (bumpers [i].gameObject);
					}
				}
								
				if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
					lastBumper = Instantiate (bumper, new Vector2 (smallBumperX, 0f), Quaternion.identity);
					lastBumper.transform.localScale = new Vector2 (smallBumperSize, smallBumperSize);
				}
				
				if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
					lastBumper = Instantiate (bumper, new Vector2 (-smallBumperX, 0f), Quaternion.identity);
					lastBumper.transform.localScale = new Vector2 (smallBumperSize, smallBumperSize);
				}
				
				if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
					lastBumper = Instantiate (bumper, new Vector2 (0f, smallBumperY), Quaternion.identity);
					lastBumper.transform.localScale = new Vector2 (smallBumperSize, smallBumperSize);
				}
				
				if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
					lastBumper = Instantiate (bumper, new Vector2 (0f, -smallBumperY), Quaternion.identity);
					lastBumper.transform.localScale = new Vector2 (smallBumperSize, smallBumperSize);
				}
				// The old mines are cleared inside the same first-frame block as the bumpers, so
				// WarpInMine below starts from zero.
				GameObject[] mines = GameObject.FindGameObjectsWithTag ("LevelMine");
				
				for (int i = 0; i < mines.Length; i++) {
					if (mines [i].gameObject.name == "LevelMine(Clone)") {
						Destroy (mines [i].gameObject);
					}
					
					mineCount = 0;
				}

			}

			if (mineCount < MAX_MINES) {
				WarpInMine ();
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyBouncer);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyWanderer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyBouncer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyWanderer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyBouncer);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyWanderer);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyBouncer);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyWanderer);				
				spawningLevel = false;
			}
		}

		// Level 26: targeted shooters in pairs at the ends and six random shooters between them.
		if (levelNumber == 26) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyTargetedShooter);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyTargetedShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyRandomShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyRandomShooter);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyTargetedShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyTargetedShooter);				
				spawningLevel = false;
			}
		}

		// Level 27: mine droppers at 0, 4, 5 and 9, mixed with random and targeted shooters.
		if (levelNumber == 27) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyMineDropper);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyTargetedShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyMineDropper);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyMineDropper);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyTargetedShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyRandomShooter);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyRandomShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyMineDropper);				
				spawningLevel = false;
			}
		}

		// Level 28: exploders in pairs at the ends, with three-way and random shooters in pairs
		// between.
		if (levelNumber == 28) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyExploder);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyExploder);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyRandomThreewayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyRandomThreewayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyRandomThreewayShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyRandomThreewayShooter);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyExploder);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyExploder);				
				spawningLevel = false;
			}
		}

		// Level 29: clusters and three-way shooters alternating.
		if (levelNumber == 29) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyCluster);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyRandomThreewayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyCluster);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyRandomThreewayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyCluster);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyRandomThreewayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyCluster);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyRandomThreewayShooter);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyCluster);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyRandomThreewayShooter);				
				spawningLevel = false;
			}
		}

		// Level 30: open layout with the explosion square and new mines. Bumpers, wormholes and
		// mines from earlier layouts are removed. From this level on, SwapBetweenSolidAndWarpWalls
		// switches to the warp walls.
		if (levelNumber == 30) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}

			GetComponent<AchievementManager> ().Level30Achievement ();
			
			if (PlayerPrefs.GetInt ("Highest Level") < 30) {
				PlayerPrefs.SetInt ("Highest Level", 30);
			}
			
			Destroy (GameObject.FindGameObjectWithTag ("ExplosionZone"));
			GameObject explosionZone = Instantiate (explosionZoneSquare, new Vector3 (0f, 0f), Quaternion.identity);
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				GameObject[] bumpers = GameObject.FindGameObjectsWithTag ("Bumper");
				
				for (int i = 0; i < bumpers.Length; i++) {
					if (bumpers [i].gameObject.name == "Bumper(Clone)") {
						Destroy (bumpers [i].gameObject);
					}
				}
				
				GameObject[] wormholes = GameObject.FindGameObjectsWithTag ("Wormhole");
				
				for (int i = 0; i < wormholes.Length; i++) {
					if (wormholes[i].gameObject.name == "Wormhole(Clone)") {
						Destroy (wormholes[i].gameObject);
					}
				}

				GameObject[] mines = GameObject.FindGameObjectsWithTag ("LevelMine");
				
				for (int i = 0; i < mines.Length; i++) {
					if (mines [i].gameObject.name == "LevelMine(Clone)") {
						Destroy (mines [i].gameObject);
					}
					
					mineCount = 0;
				}

			}
			
			if (mineCount < MAX_MINES) {
				WarpInMine ();
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyBouncer);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyWanderer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyBouncer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyWanderer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyBouncer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyWanderer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyBouncer);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyWanderer);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyBouncer);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyWanderer);				
				spawningLevel = false;
			}
		}

		// Level 31: exploders and random shooters alternating.
		if (levelNumber == 31) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyExploder);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyExploder);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyExploder);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyExploder);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyRandomShooter);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyExploder);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyRandomShooter);				
				spawningLevel = false;
			}
		}

		// Level 32: random and targeted shooters alternating.
		if (levelNumber == 32) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyRandomShooter);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyTargetedShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyTargetedShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyTargetedShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyRandomShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyTargetedShooter);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyRandomShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyTargetedShooter);				
				spawningLevel = false;
			}
		}

		// Level 33: four-way shooters in pairs at the ends, three-way shooters at 2 and 7, and
		// four random shooters in the middle.
		if (levelNumber == 33) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyFourWayShooter);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyFourWayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyRandomThreewayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyRandomShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyRandomThreewayShooter);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyFourWayShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyFourWayShooter);				
				spawningLevel = false;
			}
		}

		// Level 34: mostly chargers, with four-way and three-way shooters at 1, 2, 7 and 8.
		if (levelNumber == 34) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyCharger);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyFourWayShooter);			

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyRandomThreewayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyCharger);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyCharger);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyCharger);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyCharger);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyRandomThreewayShooter);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyFourWayShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyCharger);				
				spawningLevel = false;
			}
		}

		// Level 35: big-bumper layout with new mines. The player starts below the bumper.
		if (levelNumber == 35) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}

			GetComponent<AchievementManager> ().Level35Achievement ();
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				lastBumper = Instantiate (bigBumper, new Vector2 (0f, 0f), Quaternion.identity);

			}			
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {				
				GameObject[] mines = GameObject.FindGameObjectsWithTag ("LevelMine");
				
				for (int i = 0; i < mines.Length; i++) {
					if (mines [i].gameObject.name == "LevelMine(Clone)") {
						Destroy (mines [i].gameObject);
					}
					
					mineCount = 0;
				}
				
			}
			
			if (mineCount < MAX_MINES) {
				WarpInMine ();
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyBouncer);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyBouncer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyChaser);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyWanderer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyWanderer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyWanderer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyWanderer);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyChaser);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyBouncer);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyBouncer);				
				spawningLevel = false;
			}
		}

		// Level 36: a mix of random, targeted, four-way and three-way shooters.
		if (levelNumber == 36) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyRandomShooter);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyTargetedShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyFourWayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyRandomThreewayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyRandomThreewayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyFourWayShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyTargetedShooter);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyRandomShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyRandomShooter);				
				spawningLevel = false;
			}
		}

		// Level 37: four-way shooters around four clusters, with targeted shooters at 7.
		if (levelNumber == 37) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyFourWayShooter);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyFourWayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyFourWayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyCluster);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyCluster);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyCluster);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyCluster);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyTargetedShooter);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyFourWayShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyFourWayShooter);				
				spawningLevel = false;
			}
		}

		// Level 38: spawners in pairs at both ends, with chargers and random shooters between
		// them.
		if (levelNumber == 38) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemySpawner);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemySpawner);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyCharger);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyRandomShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyCharger);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemySpawner);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemySpawner);				
				spawningLevel = false;
			}
		}

		// Level 39: chargers and mine droppers alternating, with two wander-then-chase enemies at
		// 4 and 5.
		if (levelNumber == 39) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyCharger);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyMineDropper);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyCharger);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyMineDropper);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyWanderThenChase);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyWanderThenChase);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyMineDropper);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyCharger);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyMineDropper);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyCharger);				
				spawningLevel = false;
			}
		}

		// Level 40: small-bumper layout with the explosion circle and new mines; it saves 40 as
		// the highest level if the stored value is lower.
		if (levelNumber == 40) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}

			GetComponent<AchievementManager> ().Level40Achievement ();

			if (PlayerPrefs.GetInt ("Highest Level") < 40) {
				PlayerPrefs.SetInt ("Highest Level", 40);
			}
			
			Destroy (GameObject.FindGameObjectWithTag ("ExplosionZone"));
			GameObject explosionCircle = Instantiate (explosionZoneCircle, new Vector3 (0f, 0f), Quaternion.identity);
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				GameObject[] bumpers = GameObject.FindGameObjectsWithTag ("Bumper");
				
				for (int i = 0; i < bumpers.Length; i++) {
					if (bumpers [i].gameObject.name == "Bumper(Clone)") {
						Destroy (bumpers [i].gameObject);
					}
				}
				
				if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
					lastBumper = Instantiate (bumper, new Vector2 (smallBumperX, 0f), Quaternion.identity);
					lastBumper.transform.localScale = new Vector2 (smallBumperSize, smallBumperSize);
				}
				
				if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
					lastBumper = Instantiate (bumper, new Vector2 (-smallBumperX, 0f), Quaternion.identity);
					lastBumper.transform.localScale = new Vector2 (smallBumperSize, smallBumperSize);
				}
				
				if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
					lastBumper = Instantiate (bumper, new Vector2 (0f, smallBumperY), Quaternion.identity);
					lastBumper.transform.localScale = new Vector2 (smallBumperSize, smallBumperSize);
				}
				
				if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
					lastBumper = Instantiate (bumper, new Vector2 (0f, -smallBumperY), Quaternion.identity);
					lastBumper.transform.localScale = new Vector2 (smallBumperSize, smallBumperSize);
				}
				
				GameObject[] mines = GameObject.FindGameObjectsWithTag ("LevelMine");
				
				for (int i = 0; i < mines.Length; i++) {
					if (mines [i].gameObject.name == "LevelMine(Clone)") {
						Destroy (mines [i].gameObject);
					}
					
					mineCount = 0;
				}
				
			}
			
			if (mineCount < MAX_MINES) {
				WarpInMine ();
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyBouncer);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyWanderer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyBouncer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyWanderer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyBouncer);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyWanderer);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyBouncer);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyWanderer);				
				spawningLevel = false;
			}
		}

		// Level 41: random shooters, exploders and four-way shooters, each in pairs.
		if (levelNumber == 41) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyRandomShooter);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyExploder);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyExploder);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyFourWayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyFourWayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyExploder);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyExploder);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyRandomShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyRandomShooter);				
				spawningLevel = false;
			}
		}

		// Level 42: mine droppers in pairs at the ends, with targeted shooters, clusters and
		// exploders between.
		if (levelNumber == 42) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyMineDropper);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyMineDropper);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyTargetedShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyCluster);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyExploder);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyExploder);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyCluster);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyTargetedShooter);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyMineDropper);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyMineDropper);				
				spawningLevel = false;
			}
		}

		// Level 43: three-way shooters in pairs at the ends, with four-way and targeted shooters
		// and two clusters.
		if (levelNumber == 43) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyRandomThreewayShooter);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyRandomThreewayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyFourWayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyTargetedShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyCluster);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyCluster);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyTargetedShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyFourWayShooter);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyRandomThreewayShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyRandomThreewayShooter);				
				spawningLevel = false;
			}
		}

		// Level 44: wander-then-chase enemies in pairs at the ends, with four-way shooters,
		// spawners and random shooters.
		if (levelNumber == 44) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyWanderThenChase);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyWanderThenChase);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyFourWayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemySpawner);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemySpawner);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyFourWayShooter);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyWanderThenChase);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyWanderThenChase);				
				spawningLevel = false;
			}
		}

		// Level 45: open layout, solid walls again, and the first of six levels with twenty
		// enemies. Small bumpers and old mines are removed and a new set of mines is placed.
		if (levelNumber == 45) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}

			GetComponent<AchievementManager> ().Level45Achievement ();
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				GameObject[] bumpers = GameObject.FindGameObjectsWithTag ("Bumper");
				
				for (int i = 0; i < bumpers.Length; i++) {
					if (bumpers [i].gameObject.name == "Bumper(Clone)") {
						Destroy (bumpers [i].gameObject);
					}
				}

				GameObject[] mines = GameObject.FindGameObjectsWithTag ("LevelMine");
				
				for (int i = 0; i < mines.Length; i++) {
					if (mines [i].gameObject.name == "LevelMine(Clone)") {
						Destroy (mines [i].gameObject);
					}
					
					mineCount = 0;
				}

			}

			if (mineCount < MAX_MINES) {
				WarpInMine ();
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyPatroller);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyPatroller);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyPatroller);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyBouncer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyBouncer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyBouncer);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyCharger);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyCharger);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyWanderer);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyWanderer);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 10) {
				WarpInEnemy (enemyWanderer);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 11) {
				WarpInEnemy (enemyWanderer);				
			}

			if (readyForSpawn == true && enemiesSpawnedThisWave == 12) {
				WarpInEnemy (enemyCharger);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 13) {
				WarpInEnemy (enemyCharger);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 14) {
				WarpInEnemy (enemyBouncer);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 15) {
				WarpInEnemy (enemyBouncer);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 16) {
				WarpInEnemy (enemyBouncer);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 17) {
				WarpInEnemy (enemyPatroller);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 18) {
				WarpInEnemy (enemyPatroller);				
			}
			
			// BUMPER_LEVEL_B2 is 19, the last index of this twenty-enemy wave.
			if (readyForSpawn == true && enemiesSpawnedThisWave == BUMPER_LEVEL_B2) {
				WarpInEnemy (enemyPatroller);				
				spawningLevel = false;
			}
		}

		// Level 46: twenty enemies, mostly random, targeted and three-way shooters, with chargers
		// and bouncers.
		if (levelNumber == 46) {			
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyRandomShooter);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyRandomShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyTargetedShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyTargetedShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyTargetedShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyRandomThreewayShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyRandomThreewayShooter);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyRandomThreewayShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyTargetedShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 10) {
				WarpInEnemy (enemyTargetedShooter);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 11) {
				WarpInEnemy (enemyTargetedShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 12) {
				WarpInEnemy (enemyCharger);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 13) {
				WarpInEnemy (enemyCharger);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 14) {
				WarpInEnemy (enemyBouncer);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 15) {
				WarpInEnemy (enemyBouncer);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 16) {
				WarpInEnemy (enemyBouncer);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 17) {
				WarpInEnemy (enemyRandomShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 18) {
				WarpInEnemy (enemyRandomShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == BUMPER_LEVEL_B2) {
				WarpInEnemy (enemyRandomShooter);				
				spawningLevel = false;
			}
		}

		// Level 47: twenty enemies mixing all four shooter kinds, with mine droppers and
		// exploders.
		if (levelNumber == 47) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyRandomThreewayShooter);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyRandomThreewayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyFourWayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyFourWayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyTargetedShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyTargetedShooter);				

			}

			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyMineDropper);		
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyRandomShooter);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyRandomShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyExploder);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 10) {
				WarpInEnemy (enemyExploder);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 11) {
				WarpInEnemy (enemyRandomShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 12) {
				WarpInEnemy (enemyRandomShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 13) {
				WarpInEnemy (enemyMineDropper);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 14) {
				WarpInEnemy (enemyTargetedShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 15) {
				WarpInEnemy (enemyTargetedShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 16) {
				WarpInEnemy (enemyFourWayShooter);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 17) {
				WarpInEnemy (enemyFourWayShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 18) {
				WarpInEnemy (enemyRandomThreewayShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == BUMPER_LEVEL_B2) {
				WarpInEnemy (enemyRandomThreewayShooter);				
				spawningLevel = false;
			}
		}

		// Level 48: twenty enemies, including spawners, clusters, wander-then-chase enemies,
		// chargers and shooters.
		if (levelNumber == 48) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemySpawner);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemySpawner);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyExploder);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyFourWayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyFourWayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyCluster);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyWanderThenChase);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyRandomThreewayShooter);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyRandomThreewayShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyCharger);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 10) {
				WarpInEnemy (enemyMineDropper);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 11) {
				WarpInEnemy (enemyCharger);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 12) {
				WarpInEnemy (enemyRandomThreewayShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 13) {
				WarpInEnemy (enemyWanderThenChase);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 14) {
				WarpInEnemy (enemyCluster);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 15) {
				WarpInEnemy (enemyFourWayShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 16) {
				WarpInEnemy (enemyFourWayShooter);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 17) {
				WarpInEnemy (enemyExploder);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 18) {
				WarpInEnemy (enemySpawner);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == BUMPER_LEVEL_B2) {
				WarpInEnemy (enemySpawner);				
				spawningLevel = false;
			}
		}

		// Level 49: twenty enemies, all shooters apart from two exploders.
		if (levelNumber == 49) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyRandomThreewayShooter);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyRandomThreewayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyTargetedShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyTargetedShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyFourWayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyFourWayShooter);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyExploder);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyRandomShooter);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyRandomShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyRandomThreewayShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 10) {
				WarpInEnemy (enemyRandomThreewayShooter);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 11) {
				WarpInEnemy (enemyRandomShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 12) {
				WarpInEnemy (enemyRandomShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 13) {
				WarpInEnemy (enemyExploder);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 14) {
				WarpInEnemy (enemyFourWayShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 15) {
				WarpInEnemy (enemyFourWayShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 16) {
				WarpInEnemy (enemyTargetedShooter);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 17) {
				WarpInEnemy (enemyTargetedShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 18) {
				WarpInEnemy (enemyRandomThreewayShooter);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == BUMPER_LEVEL_B2) {
				WarpInEnemy (enemyRandomThreewayShooter);				
				spawningLevel = false;
			}
		}

		// Level 50: twenty chasers. Clearing them moves the game to level 51.
		if (levelNumber == 50) {
			if (timeBonusTimer > 0) {
				LevelTimerBonus ();
			}

			GetComponent<AchievementManager> ().Level50Achievement ();

			if (readyForSpawn == true && enemiesSpawnedThisWave == 0) {
				WarpInEnemy (enemyChaser);

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 1) {
				WarpInEnemy (enemyChaser);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 2) {
				WarpInEnemy (enemyChaser);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 3) {
				WarpInEnemy (enemyChaser);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 4) {
				WarpInEnemy (enemyChaser);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 5) {
				WarpInEnemy (enemyChaser);				

			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 6) {
				WarpInEnemy (enemyChaser);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 7) {
				WarpInEnemy (enemyChaser);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 8) {
				WarpInEnemy (enemyChaser);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 9) {
				WarpInEnemy (enemyChaser);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 10) {
				WarpInEnemy (enemyChaser);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 11) {
				WarpInEnemy (enemyChaser);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 12) {
				WarpInEnemy (enemyChaser);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 13) {
				WarpInEnemy (enemyChaser);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 14) {
				WarpInEnemy (enemyChaser);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 15) {
				WarpInEnemy (enemyChaser);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 16) {
				WarpInEnemy (enemyChaser);				
				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 17) {
				WarpInEnemy (enemyChaser);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == 18) {
				WarpInEnemy (enemyChaser);				
			}
			
			if (readyForSpawn == true && enemiesSpawnedThisWave == BUMPER_LEVEL_B2) {
				WarpInEnemy (enemyChaser);				
				spawningLevel = false;
			}
		}

		// Level 51 is the completion state. spawningLevel is never cleared, so this branch runs
		// every frame. The achievement calls repeat each frame, while the cleanup of mines,
		// roamers, power-ups and the player runs once.
		if (levelNumber == 51) {

			GetComponent<AchievementManager> ().CompleteGameAchievement ();

			// The one-credit achievement needs level 1 to have been played in this session.
			if (startedFromLevelOne) {
				GetComponent<AchievementManager> ().OneCreditCompletion ();
			}

			if (ranEndGameFunctions == false) {
				GameObject[] mines = GameObject.FindGameObjectsWithTag ("LevelMine");
				
				for (int i = 0; i < mines.Length; i++) {
					if (mines [i].gameObject.name == "LevelMine(Clone)") {
						Destroy (mines [i].gameObject);
					}
					
					mineCount = 0;
				}

				// Only objects named EnemyRoamer(Clone) under the Roamer tag are removed. Every
				// PowerUp-tagged object is removed, whatever its name.
				GameObject[] roamers = GameObject.FindGameObjectsWithTag ("Roamer");
				
				for (int i = 0; i < roamers.Length; i++) {
					if (roamers [i].gameObject.name == "EnemyRoamer(Clone)") {
						Destroy (roamers [i].gameObject);
					}
				}

				GameObject[] powerUps = GameObject.FindGameObjectsWithTag ("PowerUp");
				
				for (int i = 0; i < powerUps.Length; i++) {
					Destroy (powerUps [i].gameObject);
				}

				// Once the player is destroyed, Update searches for a Player-tagged object on each
				// later frame.
				Destroy (player);

				ranEndGameFunctions = true;
			}
		}
	}

	/// <summary>
	/// Pays a bonus once per level based on the time left on LevelTimer and shows it on the label.
	/// It then counts down the label's display time and requests a level timer reset on every call.
	/// The brackets are 5 seconds wide: 0 or less pays nothing, up to 5 pays 25, up to 10 pays 50.
	/// Each further bracket adds 50, reaching 950 at 100; the last brackets pay 1000, 1250, 1500
	/// and 2000.
	/// </summary>
	void LevelTimerBonus(){		
		if (awardedTimeBonus == false) {
			// Example: 12 seconds left fails the ≤ 0, ≤ 5 and ≤ 10 tests and matches ≤ 15, adding
			// 100 points and showing "TIME BONUS: 100".
			if (GetComponent<LevelTimer> ().levelTimer <= 0) {
				GetComponent<PointsManager> ().totalPoints += 0;
				timeBonusLabel.text = "NO TIME BONUS";
			} else if (GetComponent<LevelTimer> ().levelTimer <= 5) {
					GetComponent<PointsManager> ().totalPoints += 25;
					timeBonusLabel.text = "TIME BONUS: 25";
			} else if (GetComponent<LevelTimer> ().levelTimer <= 10) {
				GetComponent<PointsManager> ().totalPoints += 50;
				timeBonusLabel.text = "TIME BONUS: 50";
			} else if (GetComponent<LevelTimer> ().levelTimer <= 15) {
				GetComponent<PointsManager> ().totalPoints += 100;
				timeBonusLabel.text = "TIME BONUS: 100";
			} else if (GetComponent<LevelTimer> ().levelTimer <= 20) {
				GetComponent<PointsManager> ().totalPoints += 150;
				timeBonusLabel.text = "TIME BONUS: 150";
			} else if (GetComponent<LevelTimer> ().levelTimer <= 25) {
				GetComponent<PointsManager> ().totalPoints += 200;
				timeBonusLabel.text = "TIME BONUS: 200";
			} else if (GetComponent<LevelTimer> ().levelTimer <= 30) {					
				GetComponent<PointsManager> ().totalPoints += 250;
				timeBonusLabel.text = "TIME BONUS: 250";
			} else if (GetComponent<LevelTimer> ().levelTimer <= 35) {
				GetComponent<PointsManager> ().totalPoints += 300;
				timeBonusLabel.text = "TIME BONUS: 300";
			} else if (GetComponent<LevelTimer> ().levelTimer <= 40) {
				GetComponent<PointsManager> ().totalPoints += 350;
				timeBonusLabel.text = "TIME BONUS: 350";
			} else if (GetComponent<LevelTimer> ().levelTimer <= 45) {
				GetComponent<PointsManager> ().totalPoints += 400;
				timeBonusLabel.text = "TIME BONUS: 400";
			} else if (GetComponent<LevelTimer> ().levelTimer <= 50) {
				GetComponent<PointsManager> ().totalPoints += 450;
				timeBonusLabel.text = "TIME BONUS: 450";
			} else if (GetComponent<LevelTimer> ().levelTimer <= 55) {
				GetComponent<PointsManager> ().totalPoints += 500;
				timeBonusLabel.text = "TIME BONUS: 500";
			} else if (GetComponent<LevelTimer> ().levelTimer <= 60) {
				GetComponent<PointsManager> ().totalPoints += 550;
				timeBonusLabel.text = "TIME BONUS: 550";
			} else if (GetComponent<LevelTimer> ().levelTimer <= 65) {
				GetComponent<PointsManager> ().totalPoints += 600;
				timeBonusLabel.text = "TIME BONUS: 600";
			} else if (GetComponent<LevelTimer> ().levelTimer <= 70) {
				GetComponent<PointsManager> ().totalPoints += 650;
				timeBonusLabel.text = "TIME BONUS: 650";
			} else if (GetComponent<LevelTimer> ().levelTimer <= 75) {
				GetComponent<PointsManager> ().totalPoints += 700;
				timeBonusLabel.text = "TIME BONUS: 700";
			} else if (GetComponent<LevelTimer> ().levelTimer <= 80) {
				GetComponent<PointsManager> ().totalPoints += 750;
				timeBonusLabel.text = "TIME BONUS: 750";
			} else if (GetComponent<LevelTimer> ().levelTimer <= 85) {
				GetComponent<PointsManager> ().totalPoints += 800;
				timeBonusLabel.text = "TIME BONUS: 800";
			} else if (GetComponent<LevelTimer> ().levelTimer <= 90) {
				GetComponent<PointsManager> ().totalPoints += 850;
				timeBonusLabel.text = "TIME BONUS: 850";
			} else if (GetComponent<LevelTimer> ().levelTimer <= 95) {
				GetComponent<PointsManager> ().totalPoints += 900;
				timeBonusLabel.text = "TIME BONUS: 900";
			} else if (GetComponent<LevelTimer> ().levelTimer <= 100) {
				GetComponent<PointsManager> ().totalPoints += 950;
				timeBonusLabel.text = "TIME BONUS: 950";
			} else if (GetComponent<LevelTimer> ().levelTimer <= 105) {
				GetComponent<PointsManager> ().totalPoints += 1000;
				timeBonusLabel.text = "TIME BONUS: 1000";
			} else if (GetComponent<LevelTimer> ().levelTimer <= 110) {
				GetComponent<PointsManager> ().totalPoints += 1250;
				timeBonusLabel.text = "TIME BONUS: 1250";
			} else if (GetComponent<LevelTimer> ().levelTimer <= 115) {
				GetComponent<PointsManager> ().totalPoints += 1500;
				timeBonusLabel.text = "TIME BONUS: 1500";
			} else if (GetComponent<LevelTimer> ().levelTimer < 119) {
				GetComponent<PointsManager> ().totalPoints += 2000;
				timeBonusLabel.text = "TIME BONUS: 2000";
			} else if (GetComponent<LevelTimer> ().levelTimer >= 119) {
				
			}
			awardedTimeBonus = true;		
		}

		// When the label time runs out, the flag is cleared and the label emptied. Callers stop
		// calling once this timer is not positive, so no second payment happens within the same
		// level.
		timeBonusTimer -= Time.deltaTime;

		if (timeBonusTimer <= 0) {
			awardedTimeBonus = false;
			timeBonusLabel.text = "";
		}

		// Set on every call while the label is showing, not only on the frame the bonus is paid.
		GetComponent<LevelTimer> ().resetLevelTimer = true;
	}

	/// <summary>
	/// Spawns one random enemy each time the countdown expires, then restarts it with a new
	/// interval from Random.Range.
	/// </summary>
	void ControlRandomSpawm(){
		spawnTimer -= Time.deltaTime;
		
		if (spawnTimer <= 0) {
			RandomSpawn();
			spawnTimer = Random.Range(MIN_TIMER, MAX_TIMER);    
		}
	}

	/// <summary>
	/// Viewport coordinates just outside the screen edges. The edges are at 0 and 1, so -0.01 and
	/// 1.01 lie one percent beyond them.
	/// </summary>
	private float LeftxSpawnPos = -0.01f;
	private float RightxSpawnPos = 1.01f;
	private float TopYSpawnPos = -0.01f;
	private float BottomYSpawnPos = 1.01f;

	/// <summary>
	/// Picks an axis and a side with coin flips; the int Random.Range excludes its upper bound, so
	/// each flip is 1 or 2. It places a random enemy just off that side in viewport terms, converts
	/// the point to world space with the main camera, and points the enemy into the screen.
	/// Example: coin 1 and spawnX 2 give viewport (1.01, y) with y in [0.15, 0.85], and the enemy
	/// moves left.
	/// </summary>
	void RandomSpawn() {
		float randomX = 0f;
		float randomY = 0f;

		int coin = Random.Range (1, 3);

		if(coin == 1){
			int spawnX = Random.Range(1, 3);

			if(spawnX == 1){
				randomX = LeftxSpawnPos;	
			}else{
				randomX = RightxSpawnPos;
			}

			randomY = Random.Range (.15f, .85f);
		}else{
			int spawnY = Random.Range(1, 3);

			if(spawnY == 1){
				randomY = TopYSpawnPos;	
			} else{
				randomY = BottomYSpawnPos;
			}

			randomX = Random.Range (.09f, .9f);
		}

		// The int range 1 to 15 picks one of fifteen prefabs, each with one value, so the default
		// assignment is always overwritten.
		int spawnedEnemy = Random.Range (1, 16);
		GameObject enemyToLoad = enemyBouncer;

		if (spawnedEnemy == 1) {
			enemyToLoad = enemyBouncer;
		} else if (spawnedEnemy == 2) {
			enemyToLoad = enemyCharger;
		} else if (spawnedEnemy == 3) {
			enemyToLoad = enemyChaser;
		} else if (spawnedEnemy == 4) {
			enemyToLoad = enemyCluster;
		} else if (spawnedEnemy == 5) {
			enemyToLoad = enemyExploder;
		} else if (spawnedEnemy == 6) {
			enemyToLoad = enemyFourWayShooter;
		} else if (spawnedEnemy == 7) {
			enemyToLoad = enemyMineDropper;
		} else if (spawnedEnemy == 8) {
			enemyToLoad = enemyPushExploder;
		} else if (spawnedEnemy == 9) {
			enemyToLoad = enemyRandomShooter;
		} else if (spawnedEnemy == 10) {
			enemyToLoad = enemyRandomThreewayShooter;
		} else if (spawnedEnemy == 11) {
			enemyToLoad = enemyPatroller;
		} else if (spawnedEnemy == 12) {
			enemyToLoad = enemySpawner;
		} else if (spawnedEnemy == 13) {
			enemyToLoad = enemyTargetedShooter;
		} else if (spawnedEnemy == 14) {
			enemyToLoad = enemyWanderer;
		} else if (spawnedEnemy == 15) {
			enemyToLoad = enemyWanderThenChase;
		}

		// The instance is first created at the raw viewport numbers and moved to the converted
		// world position at the end of this method.
		lastSpawnedEnemy = Instantiate (enemyToLoad, new Vector2 (randomX, randomY), Quaternion.identity);

		Vector3 pos = lastSpawnedEnemy.transform.position;

		// Exact float comparison works because randomX or randomY was assigned one of these fields
		// directly. The coordinate drawn on the other axis stays within 0.09 to 0.9 and cannot
		// match.
		if(randomX == LeftxSpawnPos){				
			pos = Camera.main.ViewportToWorldPoint(new Vector3 (randomX, randomY, 0));
			// The depth is fixed at -1 after the conversion rather than kept from the camera
			// result.
			pos.z = -1;
			lastSpawnedEnemy.GetComponent<MoveEnemyIntoArena> ().movementDirection = "right";
			// Patrollers carry their own direction field on EnemyPatroller, which is set to match
			// MoveEnemyIntoArena.
			if(enemyToLoad == enemyPatroller){
				lastSpawnedEnemy.GetComponent<EnemyPatroller> ().movementDirection = "right";
			}
		}else if(randomX == RightxSpawnPos){
			pos = Camera.main.ViewportToWorldPoint(new Vector3 (randomX, randomY, 0));
			pos.z = -1;
			lastSpawnedEnemy.GetComponent<MoveEnemyIntoArena> ().movementDirection = "left";
			if(enemyToLoad == enemyPatroller){
				lastSpawnedEnemy.GetComponent<EnemyPatroller> ().movementDirection = "left";
			}
		}else if(randomY == TopYSpawnPos){
			pos = Camera.main.ViewportToWorldPoint(new Vector3 (randomX, randomY, 0));
			pos.z = -1;
			lastSpawnedEnemy.GetComponent<MoveEnemyIntoArena> ().movementDirection = "up";
			if(enemyToLoad == enemyPatroller){
				lastSpawnedEnemy.GetComponent<EnemyPatroller> ().movementDirection = "up";
			}
		}else if(randomY == BottomYSpawnPos){
			pos = Camera.main.ViewportToWorldPoint(new Vector3 (randomX, randomY, 0));
			pos.z = -1;
			lastSpawnedEnemy.GetComponent<MoveEnemyIntoArena> ().movementDirection = "down";
			if(enemyToLoad == enemyPatroller){
				lastSpawnedEnemy.GetComponent<EnemyPatroller> ().movementDirection = "down";
			}
		}

		// Moves the enemy from its provisional position at the raw viewport numbers to the world
		// point computed above.
		lastSpawnedEnemy.transform.position = pos;
		
	}
}
