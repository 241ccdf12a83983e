// Stand-in for the EasySteamLeaderboard plug-in (its ESL_ResultCode.cs is in src/, in the game
// assembly, so result codes are looked up by name and handed on as that enum): a singleton
// component that fetches and uploads leaderboard scores through the Steam stand-in.
using System;
using System.Collections.Generic;
using Steamworks;
using UnityEngine;

namespace EasySteamLeaderboard
{
    public class RFG_ESL_Singleton<T> : MonoBehaviour where T : MonoBehaviour, new()
    {
        static T instance;

        // The scene's one instance, made on first use
        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<T>();
                    if (instance == null) instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
                return instance;
            }
        }
    }

    public class ESL_LeaderboardEntry
    {
        public string PlayerName;
        public string Score;
        public int GlobalRank;
    }

    public class ESL_Leaderboard
    {
        // An EasySteamLeaderboard.ESL_ResultCode
        public dynamic resultCode;
        public List<ESL_LeaderboardEntry> GlobalEntries = new List<ESL_LeaderboardEntry>();
        public List<ESL_LeaderboardEntry> FriendsEntries = new List<ESL_LeaderboardEntry>();
        public ESL_LeaderboardEntry SteamUserEntry = new ESL_LeaderboardEntry();
    }

    public class ESL_UploadResult
    {
        // An EasySteamLeaderboard.ESL_ResultCode
        public dynamic resultCode;
        public int Score;
        public int GlobalRank;
    }

    public class EasySteamLeaderboards : RFG_ESL_Singleton<EasySteamLeaderboards>
    {
        readonly CallResult<LeaderboardFindResult_t> findResult = new CallResult<LeaderboardFindResult_t>();
        readonly CallResult<LeaderboardScoreUploaded_t> uploadResult = new CallResult<LeaderboardScoreUploaded_t>();

        static object Code(string name)
        {
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType("EasySteamLeaderboard.ESL_ResultCode");
                if (type != null) return Enum.Parse(type, name);
            }
            throw new InvalidOperationException("EasySteamLeaderboard.ESL_ResultCode is not loaded");
        }

        // Finds the board, then its global entries from start to end, the friends' entries and the user's own
        public void GetLeaderboard(string leaderboardName, Action<ESL_Leaderboard> callback, int start, int end)
        {
            if (!SteamManager.Initialized)
            {
                callback(new ESL_Leaderboard { resultCode = Code("SteamworksNotInitialized") });
                return;
            }
            FindBoard(leaderboardName, callback, board =>
            {
                ESL_Leaderboard result = new ESL_Leaderboard();
                Download(SteamUserStats.DownloadLeaderboardEntries(board, ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobal, start, end), result.GlobalEntries, () =>
                Download(SteamUserStats.DownloadLeaderboardEntries(board, ELeaderboardDataRequest.k_ELeaderboardDataRequestFriends, start, end), result.FriendsEntries, () =>
                {
                    List<ESL_LeaderboardEntry> own = new List<ESL_LeaderboardEntry>();
                    Download(SteamUserStats.DownloadLeaderboardEntriesForUsers(board, new[] { SteamUser.GetSteamID() }, 1), own, () =>
                    {
                        if (own.Count > 0) result.SteamUserEntry = own[0];
                        else result.SteamUserEntry = new ESL_LeaderboardEntry { PlayerName = SteamFriends.GetPersonaName(), Score = "0", GlobalRank = 0 };
                        result.resultCode = Code("Success");
                        callback(result);
                    });
                }));
            });
        }

        public void UploadScoreToLeaderboard(string leaderboardName, int score, Action<ESL_UploadResult> callback)
        {
            if (!SteamManager.Initialized)
            {
                callback(new ESL_UploadResult { resultCode = Code("SteamworksNotInitialized"), Score = score });
                return;
            }
            FindBoard(leaderboardName, found => callback(new ESL_UploadResult { resultCode = found.resultCode, Score = score }), board =>
            {
                SteamAPICall_t handle = SteamUserStats.UploadLeaderboardScore(board, ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodKeepBest, score, null, 0);
                uploadResult.Set(handle, (uploaded, failure) => callback(new ESL_UploadResult
                {
                    resultCode = Code(failure || uploaded.m_bSuccess == 0 ? "Failed" : "Success"),
                    Score = uploaded.m_nScore,
                    GlobalRank = uploaded.m_nGlobalRankNew,
                }));
            });
        }

        void FindBoard(string leaderboardName, Action<ESL_Leaderboard> failed, Action<SteamLeaderboard_t> found)
        {
            findResult.Set(SteamUserStats.FindLeaderboard(leaderboardName), (result, failure) =>
            {
                if (failure) failed(new ESL_Leaderboard { resultCode = Code("Failed") });
                else if (result.m_bLeaderboardFound == 0) failed(new ESL_Leaderboard { resultCode = Code("DoesNotExist") });
                else found(result.m_hSteamLeaderboard);
            });
        }

        static void Download(SteamAPICall_t handle, List<ESL_LeaderboardEntry> into, Action done)
        {
            new CallResult<LeaderboardScoresDownloaded_t>().Set(handle, (downloaded, failure) =>
            {
                for (int i = 0; i < downloaded.m_cEntryCount; i++)
                {
                    LeaderboardEntry_t entry;
                    if (!SteamUserStats.GetDownloadedLeaderboardEntry(downloaded.m_hSteamLeaderboardEntries, i, out entry, null, 0)) continue;
                    into.Add(new ESL_LeaderboardEntry
                    {
                        PlayerName = SteamFriends.GetFriendPersonaName(entry.m_steamIDUser),
                        Score = entry.m_nScore.ToString(),
                        GlobalRank = entry.m_nGlobalRank,
                    });
                }
                done();
            });
        }
    }
}
