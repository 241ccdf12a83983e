/*
 * Uploads a score to the Steam leaderboard named HIGH_SCORES. When Steam is initialized, Start
 * requests the leaderboard lookup and schedules Test123 five seconds later to submit a fixed
 * score. The lookup's answer arrives through m_findResult and stores the board handle that
 * UpdateScore uses. A thread-pool timer calls SteamAPI.RunCallbacks every second so that pending
 * call results reach their handlers.
 */
using Steamworks;
using System.Threading;
using UnityEngine;

public class test : MonoBehaviour
{
    const string s_leaderboardName = "HIGH_SCORES";
    /// <summary>
    /// ForceUpdate makes Steam replace the stored entry with the submitted score even when the new
    /// score is lower.
    /// </summary>
    const ELeaderboardUploadScoreMethod s_leaderboardMethod = ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodForceUpdate;

    /// <summary>
    /// Guards UpdateScore: while false, uploads are refused with a log message instead of being
    /// sent.
    /// </summary>
    static bool s_initialized = false;

    static SteamLeaderboard_t s_currentLeaderboard;
    static System.Threading.Timer callbackTimer;

    static CallResult<LeaderboardFindResult_t> m_findResult = new CallResult<LeaderboardFindResult_t>();
    static CallResult<LeaderboardScoreUploaded_t> m_uploadResult = new CallResult<LeaderboardScoreUploaded_t>();


    // Use this for initialization
    void Start()
    {
        if (SteamManager.Initialized)
        {
            Init();
            s_initialized = true;
            Invoke("Test123", 5);
        }
    }

    void Test123()
    {
        UpdateScore(13236);
    }

    public static void UpdateScore(int score)
    {
        if (!s_initialized)
        {
            Debug.Log("Can't upload to the leaderboard because isn't loadded yet");
            return;
        }

        // Sends no extra details (null array, count 0); the upload outcome is reported later to
        // OnLeaderboardUploadResult.
        SteamAPICall_t handle = SteamUserStats.UploadLeaderboardScore(s_currentLeaderboard, s_leaderboardMethod, score, null, 0);
        m_uploadResult.Set(handle, OnLeaderboardUploadResult);
        var users = new [] { SteamUser.GetSteamID()};
        // Requests the leaderboard entries for the current user only, passing a one-element array.
        SteamAPICall_t downloadHandle = SteamUserStats.DownloadLeaderboardEntriesForUsers(s_currentLeaderboard, users, users.Length);
        print(downloadHandle);
    }
    public static void Init()
    {
        var handle = SteamUserStats.FindLeaderboard(s_leaderboardName);
        m_findResult.Set(handle, OnLeaderboardFindResult);
        InitTimer();
    }

    private static void OnLeaderboardFindResult(LeaderboardFindResult_t pCallback, bool failure)
    {
        s_currentLeaderboard = pCallback.m_hSteamLeaderboard;
        s_initialized = true;
    }

    private static void OnLeaderboardUploadResult(LeaderboardScoreUploaded_t pCallback, bool failure)
    {
        Debug.Log(
            "STEAM LEADERBOARDS: failure - " + failure +
            " Completed - " + pCallback.m_bSuccess +
            " NewScore: " + pCallback.m_nGlobalRankNew +
            " Score " + pCallback.m_nScore +
            " HasChanged - " + pCallback.m_bScoreChanged);
    }

    public static void InitTimer()
    {
        if (callbackTimer != null)
        {
            callbackTimer.Dispose();
        }
        // Due time 0 and period 1000 ms: the first tick fires at once, then once per second.
        // Disposing any earlier timer keeps a repeated Init from leaving two timers polling.
        callbackTimer = new System.Threading.Timer(callbackTimer_Tick, null, 0, 1000);
    }

    private static void callbackTimer_Tick(object state)
    {
        SteamAPI.RunCallbacks();
    }
}
