/*
 * Result codes: failure, success, missing, timeout, or Steamworks not initialized.
 */
namespace EasySteamLeaderboard {
    public enum ESL_ResultCode
    {
    	Failed,
    	Success,
    	DoesNotExist,
    	TimedOut,
        SteamworksNotInitialized
    }

};
