// Stand-in for Steam (Steamworks.NET and the Steam client with its service): one local signed-in
// user, achievements and leaderboards kept in memory, API calls answered through CallResult<T>
// when callbacks are run. SteamManager is the scene component that starts it. Callbacks are run on
// the game's own thread, the one that started Steam; RunCallbacks on another thread leaves them to it.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Host;

namespace Steamworks
{
    public struct CSteamID
    {
        public ulong m_SteamID;

        public CSteamID(ulong id) { m_SteamID = id; }

        public override string ToString() { return m_SteamID.ToString(); }
    }

    public struct SteamAPICall_t
    {
        public ulong m_SteamAPICall;

        public static readonly SteamAPICall_t Invalid = new SteamAPICall_t { m_SteamAPICall = 0 };

        public override string ToString() { return m_SteamAPICall.ToString(); }
    }

    public struct SteamLeaderboard_t
    {
        public ulong m_SteamLeaderboard;

        public override string ToString() { return m_SteamLeaderboard.ToString(); }
    }

    public struct SteamLeaderboardEntries_t
    {
        public ulong m_SteamLeaderboardEntries;
    }

    public enum ELeaderboardUploadScoreMethod
    {
        k_ELeaderboardUploadScoreMethodNone = 0,
        k_ELeaderboardUploadScoreMethodKeepBest = 1,
        k_ELeaderboardUploadScoreMethodForceUpdate = 2,
    }

    public enum ELeaderboardDataRequest
    {
        k_ELeaderboardDataRequestGlobal = 0,
        k_ELeaderboardDataRequestGlobalAroundUser = 1,
        k_ELeaderboardDataRequestFriends = 2,
        k_ELeaderboardDataRequestUsers = 3,
    }

    public struct LeaderboardFindResult_t
    {
        public SteamLeaderboard_t m_hSteamLeaderboard;
        public byte m_bLeaderboardFound;
    }

    public struct LeaderboardScoreUploaded_t
    {
        public byte m_bSuccess;
        public SteamLeaderboard_t m_hSteamLeaderboard;
        public int m_nScore;
        public byte m_bScoreChanged;
        public int m_nGlobalRankNew;
        public int m_nGlobalRankPrevious;
    }

    public struct LeaderboardScoresDownloaded_t
    {
        public SteamLeaderboard_t m_hSteamLeaderboard;
        public SteamLeaderboardEntries_t m_hSteamLeaderboardEntries;
        public int m_cEntryCount;
    }

    public struct LeaderboardEntry_t
    {
        public CSteamID m_steamIDUser;
        public int m_nGlobalRank;
        public int m_nScore;
    }

    public static class SteamAPI
    {
        // Whether the Steam client runs with a signed-in user; a test may turn it off
        public static bool clientRunning = true;

        internal static readonly object gate = new object();
        internal static bool initialized;
        static ulong nextCall = 1;
        static readonly List<KeyValuePair<ulong, object>> completed = new List<KeyValuePair<ulong, object>>();
        internal static readonly Dictionary<ulong, Action<object>> handlers = new Dictionary<ulong, Action<object>>();

        static System.Threading.Thread gameThread;

        public static bool Init()
        {
            lock (gate)
            {
                initialized = clientRunning;
                gameThread = System.Threading.Thread.CurrentThread;
            }
            return initialized;
        }

        // A new machine: nothing stored, no calls pending
        internal static void ResetService()
        {
            lock (gate)
            {
                initialized = false;
                clientRunning = true;
                completed.Clear();
                handlers.Clear();
                SteamUserStats.Clear();
            }
        }

        // Calls back the CallResults of the calls that have completed
        public static void RunCallbacks()
        {
            List<KeyValuePair<Action<object>, object>> due = new List<KeyValuePair<Action<object>, object>>();
            lock (gate)
            {
                if (System.Threading.Thread.CurrentThread != gameThread) return;
                foreach (KeyValuePair<ulong, object> call in completed.ToArray())
                {
                    Action<object> handler;
                    if (!handlers.TryGetValue(call.Key, out handler)) continue;
                    handlers.Remove(call.Key);
                    completed.Remove(call);
                    due.Add(new KeyValuePair<Action<object>, object>(handler, call.Value));
                }
            }
            foreach (KeyValuePair<Action<object>, object> call in due) call.Key(call.Value);
        }

        internal static SteamAPICall_t Complete(object result)
        {
            lock (gate)
            {
                if (!initialized) return SteamAPICall_t.Invalid;
                SteamAPICall_t handle = new SteamAPICall_t { m_SteamAPICall = nextCall++ };
                completed.Add(new KeyValuePair<ulong, object>(handle.m_SteamAPICall, result));
                return handle;
            }
        }
    }

    public sealed class CallResult<T>
    {
        public delegate void APIDispatchDelegate(T param, bool bIOFailure);

        public void Set(SteamAPICall_t hAPICall, APIDispatchDelegate func)
        {
            if (hAPICall.m_SteamAPICall == 0) return;
            // Every result arrives with bIOFailure false, though Steam can report a failed call
            // with true; and a second Set on the same CallResult here leaves the first call's
            // handler in place, where Steamworks.NET cancels it.
            lock (SteamAPI.gate) SteamAPI.handlers[hAPICall.m_SteamAPICall] = result => func((T)result, false);
        }
    }

    public static class SteamUser
    {
        /// <summary>
        /// The same fixed id on every run, where Steam gives the id of whoever is signed in.
        /// </summary>
        internal static readonly CSteamID localUser = new CSteamID(76561197960287930UL);

        public static CSteamID GetSteamID() { return localUser; }
    }

    public static class SteamFriends
    {
        /// <summary>
        /// A fixed name, where Steam gives the signed-in user's chosen name.
        /// </summary>
        public static string GetPersonaName() { return "Player"; }

        public static string GetFriendPersonaName(CSteamID steamIDFriend)
        {
            return steamIDFriend.m_SteamID == SteamUser.localUser.m_SteamID ? GetPersonaName() : "[unknown]";
        }
    }

    public static class SteamUserStats
    {
        class Board
        {
            public string name;
            public readonly Dictionary<ulong, int> scores = new Dictionary<ulong, int>();
        }

        static readonly List<Board> boards = new List<Board>();
        static readonly List<LeaderboardEntry_t[]> downloads = new List<LeaderboardEntry_t[]>();
        static readonly HashSet<string> setAchievements = new HashSet<string>();
        static readonly HashSet<string> storedAchievements = new HashSet<string>();

        internal static void Clear()
        {
            boards.Clear();
            downloads.Clear();
            setAchievements.Clear();
            storedAchievements.Clear();
        }

        // What the Steam service holds for this user
        public static IEnumerable<string> StoredAchievements()
        {
            lock (SteamAPI.gate) return new List<string>(storedAchievements);
        }

        public static bool SetAchievement(string pchName)
        {
            lock (SteamAPI.gate)
            {
                // Any name is accepted, where Steam returns false for an achievement the app does
                // not define.
                if (!SteamAPI.initialized) return false;
                setAchievements.Add(pchName);
                return true;
            }
        }

        // Sends the achievements set so far; the Steam overlay shows each new one
        public static bool StoreStats()
        {
            List<string> unlocked = new List<string>();
            lock (SteamAPI.gate)
            {
                if (!SteamAPI.initialized) return false;
                foreach (string name in setAchievements)
                {
                    // The overlay report happens at once, within this call, while Steam stores
                    // stats asynchronously and confirms them with a callback.
                    if (storedAchievements.Add(name)) unlocked.Add(name);
                }
            }
            foreach (string name in unlocked) Engine.Report("achievement " + name);
            return true;
        }

        public static SteamAPICall_t FindLeaderboard(string pchLeaderboardName)
        {
            lock (SteamAPI.gate)
            {
                int index = boards.FindIndex(b => b.name == pchLeaderboardName);
                // A missing board is made for any name, so m_bLeaderboardFound is always 1,
                // whereas Steam's FindLeaderboard reports 0 for a name not set up for the game.
                if (index < 0 && SteamAPI.initialized)
                {
                    // Leaderboards are made on the Steamworks site; this game's one exists there
                    boards.Add(new Board { name = pchLeaderboardName });
                    index = boards.Count - 1;
                }
                return SteamAPI.Complete(new LeaderboardFindResult_t
                {
                    m_hSteamLeaderboard = new SteamLeaderboard_t { m_SteamLeaderboard = (ulong)(index + 1) },
                    m_bLeaderboardFound = 1,
                });
            }
        }

        static Board Find(SteamLeaderboard_t board)
        {
            int index = (int)board.m_SteamLeaderboard - 1;
            return index >= 0 && index < boards.Count ? boards[index] : null;
        }

        /// <summary>
        /// The score details are ignored and never stored, where Steam keeps them with each entry.
        /// </summary>
        public static SteamAPICall_t UploadLeaderboardScore(SteamLeaderboard_t hSteamLeaderboard, ELeaderboardUploadScoreMethod eLeaderboardUploadScoreMethod, int nScore, int[] pScoreDetails, int cScoreDetailsCount)
        {
            lock (SteamAPI.gate)
            {
                Board board = Find(hSteamLeaderboard);
                if (board == null) return SteamAPI.Complete(new LeaderboardScoreUploaded_t { m_hSteamLeaderboard = hSteamLeaderboard, m_nScore = nScore });
                ulong user = SteamUser.localUser.m_SteamID;
                int previousRank = Rank(board, user);
                int old;
                bool had = board.scores.TryGetValue(user, out old);
                // Keep-best here always means higher, and Rank also treats higher as better; on
                // Steam both follow the board's sort order, which may be ascending.
                bool change = !had || eLeaderboardUploadScoreMethod == ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodForceUpdate || nScore > old;
                if (change) board.scores[user] = nScore;
                return SteamAPI.Complete(new LeaderboardScoreUploaded_t
                {
                    m_bSuccess = 1,
                    m_hSteamLeaderboard = hSteamLeaderboard,
                    m_nScore = nScore,
                    m_bScoreChanged = (byte)(change && (!had || old != nScore) ? 1 : 0),
                    m_nGlobalRankNew = Rank(board, user),
                    m_nGlobalRankPrevious = previousRank,
                });
            }
        }

        // Highest score first; 0 for a user with no entry
        static int Rank(Board board, ulong user)
        {
            int score;
            if (!board.scores.TryGetValue(user, out score)) return 0;
            int rank = 1;
            foreach (KeyValuePair<ulong, int> entry in board.scores)
            {
                if (entry.Value > score || (entry.Value == score && entry.Key < user)) rank++;
            }
            return rank;
        }

        static SteamAPICall_t Download(SteamLeaderboard_t hSteamLeaderboard, Func<ulong, int, bool> keep)
        {
            Board board = Find(hSteamLeaderboard);
            List<LeaderboardEntry_t> entries = new List<LeaderboardEntry_t>();
            if (board != null)
            {
                foreach (KeyValuePair<ulong, int> pair in board.scores)
                {
                    int rank = Rank(board, pair.Key);
                    if (keep(pair.Key, rank)) entries.Add(new LeaderboardEntry_t { m_steamIDUser = new CSteamID(pair.Key), m_nGlobalRank = rank, m_nScore = pair.Value });
                }
            }
            entries.Sort((a, b) => a.m_nGlobalRank.CompareTo(b.m_nGlobalRank));
            downloads.Add(entries.ToArray());
            return SteamAPI.Complete(new LeaderboardScoresDownloaded_t
            {
                m_hSteamLeaderboard = hSteamLeaderboard,
                m_hSteamLeaderboardEntries = new SteamLeaderboardEntries_t { m_SteamLeaderboardEntries = (ulong)downloads.Count },
                m_cEntryCount = entries.Count,
            });
        }

        public static SteamAPICall_t DownloadLeaderboardEntries(SteamLeaderboard_t hSteamLeaderboard, ELeaderboardDataRequest eLeaderboardDataRequest, int nRangeStart, int nRangeEnd)
        {
            lock (SteamAPI.gate)
            {
                ulong user = SteamUser.localUser.m_SteamID;
                switch (eLeaderboardDataRequest)
                {
                    case ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobal:
                        return Download(hSteamLeaderboard, (id, rank) => rank >= nRangeStart && rank <= nRangeEnd);
                    case ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobalAroundUser:
                        Board board = Find(hSteamLeaderboard);
                        int own = board != null ? Rank(board, user) : 0;
                        return Download(hSteamLeaderboard, (id, rank) => own > 0 && rank >= own + nRangeStart && rank <= own + nRangeEnd);
                    default:
                        // The local user has no friends with entries
                        return Download(hSteamLeaderboard, (id, rank) => id == user);
                }
            }
        }

        public static SteamAPICall_t DownloadLeaderboardEntriesForUsers(SteamLeaderboard_t hSteamLeaderboard, CSteamID[] prgUsers, int cUsers)
        {
            lock (SteamAPI.gate)
            {
                HashSet<ulong> users = new HashSet<ulong>();
                for (int i = 0; i < cUsers; i++) users.Add(prgUsers[i].m_SteamID);
                return Download(hSteamLeaderboard, (id, rank) => users.Contains(id));
            }
        }

        /// <summary>
        /// pDetails is never filled, where Steam writes the entry's stored details into it up to
        /// cDetailsMax.
        /// </summary>
        public static bool GetDownloadedLeaderboardEntry(SteamLeaderboardEntries_t hSteamLeaderboardEntries, int index, out LeaderboardEntry_t pLeaderboardEntry, int[] pDetails, int cDetailsMax)
        {
            lock (SteamAPI.gate)
            {
                int download = (int)hSteamLeaderboardEntries.m_SteamLeaderboardEntries - 1;
                pLeaderboardEntry = new LeaderboardEntry_t();
                if (download < 0 || download >= downloads.Count || index < 0 || index >= downloads[download].Length) return false;
                pLeaderboardEntry = downloads[download][index];
                return true;
            }
        }
    }

    // The scene component that starts Steam and runs its callbacks every frame
    public class SteamManager : MonoBehaviour
    {
        public static bool Initialized { get; private set; }

        void Awake()
        {
            Initialized = SteamAPI.Init();
        }

        void Update()
        {
            if (Initialized) SteamAPI.RunCallbacks();
        }
    }
}
