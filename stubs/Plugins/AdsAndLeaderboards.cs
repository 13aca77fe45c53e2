// Stand-in for the outside leaderboard service (Game Center / Google Play Games) and the ad network that the
// game's LeaderBoardsEtc talks to; written for this project, not their code. It is a service that never signs in
// and never loads an ad: sign-in fails, score submissions and board opens are refused, ads are never ready.
using System;

public static class LeaderBoardsService
{
    public static bool Authenticated { get { return false; } }

    // the answer comes through the callback, as the real sign-in does
    public static void Authenticate(Action<bool> callback) { callback(false); }

    public static bool ReportScore(long score, string boardId) { return false; }

    // boardId null: all boards
    public static bool ShowLeaderboardUI(string boardId) { return false; }
}

public static class AdsService
{
    public static bool Banner_Loaded { get { return false; } }
    public static void Banner_Load() { }
    public static void Banner_Show() { }
    public static void Banner_Hide() { }

    public static bool Interstitial_Loaded { get { return false; } }
    public static void Interstitial_Load() { }
    public static void Interstitial_Show() { }
}
