/*
 * Unlocks Steam achievements through Steamworks.NET: Start unlocks the game-started achievement,
 * and each public method sets one fixed achievement ID and then calls StoreStats. Every method
 * follows that same two-step pattern and takes no arguments, so callers only pick which method to
 * invoke. The level methods cover levels 5 to 50 in steps of five. The others cover finishing the
 * game, a one-credit finish and killing particular enemy types.
 */
using UnityEngine;

public class AchievementManager : MonoBehaviour {

	/// <summary>
	/// Empty; Unity creates MonoBehaviour instances itself, so setup belongs in Start rather than
	/// here.
	/// </summary>
	public AchievementManager()
	{

	}

	/// <summary>
	/// Runs when the component first becomes active, so every scene load that includes this object
	/// repeats the game-started unlock.
	/// </summary>
	void Start()
	{
	Steamworks.SteamUserStats.SetAchievement("GAME_STARTED");
	// SetAchievement only changes the local stats cache and StoreStats sends it to Steam; each
	// method below repeats this pair for the same reason.
	Steamworks.SteamUserStats.StoreStats();
	}
		
		// Update is called once per frame
		void Update () {
		
		}

	public void Level5Achievement()
	    {
		// The ID string must match an achievement defined for the app on Steam, spelling and case
		// included, or the unlock does nothing.
		Steamworks.SteamUserStats.SetAchievement("LEVEL_5");
		Steamworks.SteamUserStats.StoreStats();
		}

	public void Level10Achievement()
	    {
		Steamworks.SteamUserStats.SetAchievement("LEVEL_10");
		Steamworks.SteamUserStats.StoreStats();
		}

	public void Level15Achievement()
	    {
		Steamworks.SteamUserStats.SetAchievement("LEVEL_15");
		Steamworks.SteamUserStats.StoreStats();
		}

	public void Level20Achievement()
	    {
		Steamworks.SteamUserStats.SetAchievement("LEVEL_20");
		Steamworks.SteamUserStats.StoreStats();
	}

	public void Level25Achievement()
	    {
		Steamworks.SteamUserStats.SetAchievement("LEVEL_25");
		Steamworks.SteamUserStats.StoreStats();
	}

	public void Level30Achievement()
	    {
		Steamworks.SteamUserStats.SetAchievement("LEVEL_30");
		Steamworks.SteamUserStats.StoreStats();
	}

	public void Level35Achievement()
	    {
		Steamworks.SteamUserStats.SetAchievement("LEVEL_35");
		Steamworks.SteamUserStats.StoreStats();
	}

	public void Level40Achievement()
	    {
		Steamworks.SteamUserStats.SetAchievement("LEVEL_40");
		Steamworks.SteamUserStats.StoreStats();
	}

	public void Level45Achievement()
	    {
		Steamworks.SteamUserStats.SetAchievement("LEVEL_45");
		Steamworks.SteamUserStats.StoreStats();
	}

	public void Level50Achievement()
	    {
		Steamworks.SteamUserStats.SetAchievement("LEVEL_50");
		Steamworks.SteamUserStats.StoreStats();
		}

	/// <summary>
	/// Sets only GAME_COMPLETED; the one-credit method below is separate, so a one-credit finish
	/// needs both called to unlock both.
	/// </summary>
	public void CompleteGameAchievement()
	{
		Steamworks.SteamUserStats.SetAchievement("GAME_COMPLETED");
		Steamworks.SteamUserStats.StoreStats();
	}

	public void OneCreditCompletion()
	{
		Steamworks.SteamUserStats.SetAchievement("ONE_CREDIT_COMPLETE");
		Steamworks.SteamUserStats.StoreStats();
	}

	/// <summary>
	/// Each Killed method unlocks only its own achievement; nothing here counts kills, so calling
	/// one repeatedly just sets the same ID again.
	/// </summary>
	public void KilledBouncer()
	{
		Steamworks.SteamUserStats.SetAchievement("KILLED_BOUNCER");
		Steamworks.SteamUserStats.StoreStats();
	}

    public void KilledCharger ()
	{
		Steamworks.SteamUserStats.SetAchievement("KILLED_CHARGER");
		Steamworks.SteamUserStats.StoreStats();
	}

	public void KilledChaser ()
	{
		Steamworks.SteamUserStats.SetAchievement("KILLED_CHASER");
		Steamworks.SteamUserStats.StoreStats();
	}

	public void KilledCluster()
	{
		Steamworks.SteamUserStats.SetAchievement("KILLED_CLUSTER");
		Steamworks.SteamUserStats.StoreStats();
	}

	public void KilledClusterSpawn ()
	{
		Steamworks.SteamUserStats.SetAchievement("KILLED_CLUSTER_SPAWN");
		Steamworks.SteamUserStats.StoreStats();
	}

	public void KilledExploder()
	{
		Steamworks.SteamUserStats.SetAchievement("KILLED_EXPLODER");
		Steamworks.SteamUserStats.StoreStats();
	}

	public void KilledFourwayShooter ()
	{
		Steamworks.SteamUserStats.SetAchievement("KILLED_FOURWAY_SHOOTER");
		Steamworks.SteamUserStats.StoreStats();
	}

	public void KilledMineDropper ()
	{
		Steamworks.SteamUserStats.SetAchievement("KILLED_MINE_DROPPER");
		Steamworks.SteamUserStats.StoreStats();
	}

	public void KilledRandomShooter ()
	{
		Steamworks.SteamUserStats.SetAchievement("KILLED_RANDOM_SHOOTER");
		Steamworks.SteamUserStats.StoreStats();
	}

    public void KilledThreewayShooter ()
	{
		Steamworks.SteamUserStats.SetAchievement("KILLED_THREEWAY_SHOOTER");
		Steamworks.SteamUserStats.StoreStats();
	}

	public void KilledRoamer ()
	{
		Steamworks.SteamUserStats.SetAchievement("KILLED_ROAMER");
		Steamworks.SteamUserStats.StoreStats();
	}

	public void KilledPatroller ()
	{
		Steamworks.SteamUserStats.SetAchievement("KILLED_PATROLLER");
		Steamworks.SteamUserStats.StoreStats();
	}

	/// <summary>
	/// KILLED_ENEMY_SPAWN and KILLED_SPAWNER are distinct IDs, so these two methods unlock
	/// different achievements.
	/// </summary>
	public void KilledEnemySpawn()
	{
		Steamworks.SteamUserStats.SetAchievement("KILLED_ENEMY_SPAWN");
		Steamworks.SteamUserStats.StoreStats();
	}

	public void KilledSpawner ()
	{
		Steamworks.SteamUserStats.SetAchievement("KILLED_SPAWNER");
		Steamworks.SteamUserStats.StoreStats();
	}

	public void KilledTargetedShooter ()
	{
		Steamworks.SteamUserStats.SetAchievement("KILLED_TARGETED_SHOOTER");
		Steamworks.SteamUserStats.StoreStats();
	}
	public void KilledWanderer ()
	{
		Steamworks.SteamUserStats.SetAchievement("KILLED_WANDERER");
		Steamworks.SteamUserStats.StoreStats();
	}
	/// <summary>
	/// Distinct from KilledWanderer, so a kill reports only the achievement of the method the
	/// caller chose.
	/// </summary>
	public void KilledWandererChaser ()
	{
		Steamworks.SteamUserStats.SetAchievement("KILLED_WANDERER_CHASER");
		Steamworks.SteamUserStats.StoreStats();
	}
}
