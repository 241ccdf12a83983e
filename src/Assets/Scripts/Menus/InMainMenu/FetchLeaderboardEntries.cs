/*
 * Holds three HIGH_SCORES routines for the EasySteamLeaderboards singleton: listing global entries
 * into scoreTable, reading the local player's score, and conditionally submitting newScore. Each
 * works through an asynchronous callback. UpdateScore chains into FetchEntries so the table is
 * refreshed after an upload or a skipped upload.
 */
using UnityEngine;
using EasySteamLeaderboard;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FetchLeaderboardEntries : MonoBehaviour
{
    private int currentUserScore;

    private string currentScoresString;
    public GameObject scoreTable;

    /// <summary>
    /// Score that UpdateScore submits; it is sent only when it is higher than the stored entry.
    /// </summary>
    private int newScore = 800;

    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// Builds one line per global entry, logs each line, and writes the whole list to scoreTable.
    /// On failure, only the result code is logged and the table is left unchanged.
    /// </summary>
    void FetchEntries()
    {
        RFG_ESL_Singleton<EasySteamLeaderboards>.Instance.GetLeaderboard("HIGH_SCORES", (ESL_Leaderboard result) =>
        {
            if (result.resultCode == ESL_ResultCode.Success)
            {
                currentScoresString = null;
                for (int i = 0; i < result.GlobalEntries.Count; i++)
                {
                    currentScoresString = currentScoresString + "Entry " + (i + 1) + " : " + result.GlobalEntries[i].PlayerName + " - " + result.GlobalEntries[i].Score + "\n";
                    Debug.Log("Entry " + (i + 1) + " : " + result.GlobalEntries[i].PlayerName + " - " + result.GlobalEntries[i].Score + "\n");
                }
                scoreTable.GetComponent<Text>().text = currentScoresString;
            }
            else
            {
                Debug.Log("Failed fetching: " + result.resultCode);
            }
        }, 1, 100);
    }

    void FetchThisPlayerEntry()
    {
        RFG_ESL_Singleton<EasySteamLeaderboards>.Instance.GetLeaderboard("HIGH_SCORES", (ESL_Leaderboard result) =>
        {
            if (result.resultCode == ESL_ResultCode.Success)
            {
                // A non-numeric score leaves currentUserScore at 0.
                int.TryParse(result.SteamUserEntry.Score, out currentUserScore);
                Debug.Log(currentUserScore);
            }
            else
            {
                Debug.Log("Failed fetching: " + result.resultCode);
            }
        }, 1, 100);
    }

    /// <summary>
    /// Example: with a stored 650, newScore 800 is uploaded and the list is refreshed in the upload
    /// callback. With a stored 900, no upload is made and the list is refreshed directly.
    /// </summary>
    void UpdateScore()
    {
        RFG_ESL_Singleton<EasySteamLeaderboards>.Instance.GetLeaderboard("HIGH_SCORES", (ESL_Leaderboard result) =>
        {
            if (result.resultCode == ESL_ResultCode.Success)
            {
                int.TryParse(result.SteamUserEntry.Score, out currentUserScore);

                if (newScore > currentUserScore)
                {
                    RFG_ESL_Singleton<EasySteamLeaderboards>.Instance.UploadScoreToLeaderboard("HIGH_SCORES", newScore, (ESL_UploadResult uploadResult) =>
                    {
                        // Refreshes without inspecting the upload result.
                        FetchEntries();
                    });
                }
                else
                {
                    FetchEntries();
                }
            }
            else
            {
                // If the first fetch fails, neither an upload nor a refresh happens.
                Debug.Log("Failed fetching: " + result.resultCode);
            }
        }, 1, 100);
    }
}
