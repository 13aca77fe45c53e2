using System.Reflection;
using UnityEngine;

// Leaderboards, achievements and ads of the game (component on the camera). The services behind are
// LeaderBoardsService and AdsService (Plugins).
public class LeaderBoardsEtc : MonoBehaviour {
  public static bool Log_Console = false;
  public static bool Log_Device = false;

  // Debug menu switches: no ads at all while on
  public static bool off_Ads_Banner_AtAnyTime = false;
  public static bool off_Ads_Interstitial_AtAnyTime = false;

  // Message boxes with a timer that the game shows while an interstitial or a board is open
  public static string Ads_InterstitialAd__MessageBox_TimerToShow_Name = "Wait. Ads. Interstitial";
  public static float Ads_InterstitialAd__MessageBox_TimerToShow_TimeToWait = 3f;
  public static string LeaderBoard__MessageBox_TimerToShow_Name = "Wait. LeaderBoard. Open";
  public static float LeaderBoard__MessageBox_TimerToShow_TimeToWait = 3f;

  public static string LeaderBoard_Open__Error_Message = string.Empty;

  private static bool initialized = false;
  private static bool leaderBoard_Reconnect_Now = false;
  private static bool leaderBoard_Reconnect_Failed_Once = false;

  /// <summary>
  /// Returns null when obj has no LeaderBoardsEtc. The error log is skipped only when
  /// noError_If_NotFound is true.
  /// </summary>
  public static LeaderBoardsEtc Get(GameObject obj, bool noError_If_NotFound = false) {
    LeaderBoardsEtc comp = obj.GetComponent(typeof(LeaderBoardsEtc)) as LeaderBoardsEtc;
    if (comp == null && noError_If_NotFound == false) {
      Debug.LogError("LeaderBoardsEtc. No component in obj = " + DebugMy.Hier(obj) + ". [LeaderBoardsEtc. " + MethodBase.GetCurrentMethod().Name + "]");
    }
    return comp;
  }

  /// <summary>
  /// Runs once per run; later calls return at once, even if the first sign-in failed. Later sign-in
  /// tries go through LeaderBoard_ReconnectLaunch_If_Not.
  /// </summary>
  public static void Initialize_Once() {
    if (initialized) return;
    // initialized is set before the calls below because LeaderBoard_ReconnectLaunch_If_Not returns
    // at once while it is false. Setting it after them would skip the first sign-in.
    initialized = true;

    LeaderBoard_ReconnectLaunch_If_Not();
    Ads_Banners_StartLoad_Background(true);
    Ads_Interstitial_StartLoad_Background(true);
  }

  /// <summary>
  /// Both outputs can be on at once; the device log also gets the seconds since start.
  /// </summary>
  private static void Log(string message) {
    if (Log_Console) Debug.Log(message);
    if (Log_Device) DebugDeviceLog.Log(message + ". Realtime: " + Time.realtimeSinceStartup);
  }

  // --- LeaderBoards ---

  public static bool LeaderBoard_Is_Initialized_And_Ready() {
    return initialized && LeaderBoardsService.Authenticated;
  }

  // Sign in again if not signed in (the answer comes later)
  public static void LeaderBoard_ReconnectLaunch_If_Not() {
    if (!initialized || leaderBoard_Reconnect_Now || LeaderBoardsService.Authenticated) return;

    // Set before Authenticate so a call made while the answer is still pending does not start a
    // second sign-in. LeaderBoard_Reconnect_Result clears it.
    leaderBoard_Reconnect_Now = true;
    Log("### LeaderBoard. Reconnect launch");
    LeaderBoardsService.Authenticate(LeaderBoard_Reconnect_Result);
  }

  private static void LeaderBoard_Reconnect_Result(bool success) {
    leaderBoard_Reconnect_Now = false;
    Log("### LeaderBoard. Reconnect result: " + success);
    // Only the first failed sign-in shows a message. leaderBoard_Reconnect_Failed_Once is never
    // reset, so later failures in the same run only log.
    if (success || leaderBoard_Reconnect_Failed_Once) return;

    // The game says once, in the menu, that the player is not signed in
    leaderBoard_Reconnect_Failed_Once = true;
    // Platforms other than iOS and Android get no message, but the failure is still counted as the
    // one time.
    PlatformIs platformIs = GamePlay.PlatformIs_By_UnityDEFINE(true);
    if (platformIs == PlatformIs.iOS) GamePlay.LeaderBoards_Show_MessageBox_Once__Request__GameCenter_Not_Login();
    if (platformIs == PlatformIs.Android) GamePlay.LeaderBoards_Show_MessageBox_Once__Request__GooglePlay_Not_Login();
  }

  // boardName: Game Center board; boardIdKey: Google Play board
  public static void LeaderBoard_SubmitScore(int score, string boardName, string boardIdKey) {
    // Android uses boardIdKey and every other platform uses boardName. The id is picked before the
    // sign-in check so the log names the board.
    string boardId = (GamePlay.PlatformIs_By_UnityDEFINE(true) == PlatformIs.Android) ? boardIdKey : boardName;
    if (!LeaderBoard_Is_Initialized_And_Ready()) {
      Log("### LeaderBoard. Not signed in. Score not submitted: " + boardId + " = " + score);
      return;
    }

    if (!LeaderBoardsService.ReportScore(score, boardId)) {
      Debug.LogWarning("LeaderBoardsEtc. Score refused: " + boardId + " = " + score + ". [LeaderBoardsEtc. " + MethodBase.GetCurrentMethod().Name + "]");
    }
  }

  // boardName null: all boards. On false LeaderBoard_Open__Error_Message says why
  public static bool LeaderBoard_Open(string boardName) {
    // Cleared on every call, so after a true result the message is empty.
    LeaderBoard_Open__Error_Message = string.Empty;
    if (!LeaderBoard_Is_Initialized_And_Ready()) {
      LeaderBoard_Open__Error_Message = "Not signed in";
      return false;
    }
    if (!LeaderBoardsService.ShowLeaderboardUI(boardName)) {
      LeaderBoard_Open__Error_Message = "Board not opened by service. boardName = " + boardName;
      return false;
    }
    return true;
  }

  public static void Achievements_Classic_Do_All(Mode mode, int scores, int monstersHit) {
    if (!LeaderBoard_Is_Initialized_And_Ready()) {
      Log("### Achievements. Not signed in. Not checked: mode = " + mode + ", scores = " + scores + ", monstersHit = " + monstersHit);
      return;
    }

    // The achievements (their ids and thresholds) are not in the game's sources
    Debug.LogWarning("LeaderBoardsEtc. No achievements known. [LeaderBoardsEtc. " + MethodBase.GetCurrentMethod().Name + "]");
  }

  // --- Ads ---

  // ifNot_Loaded_Only: no new load while one is ready
  public static void Ads_Banners_StartLoad_Background(bool ifNot_Loaded_Only) {
    // The switch is read on every call, so turning it on at run time stops new loads and shows
    // from then on.
    if (off_Ads_Banner_AtAnyTime) return;
    // With true, a banner already loaded is kept. With false, a new load starts even when one is
    // ready.
    if (ifNot_Loaded_Only && AdsService.Banner_Loaded) return;

    Log("### Ads_Banner. Start load");
    AdsService.Banner_Load();
  }

  public static bool Ads_Banners_ReadyToShow_Is() {
    return !off_Ads_Banner_AtAnyTime && AdsService.Banner_Loaded;
  }

  public static void Ads_Banners_Show() {
    if (!Ads_Banners_ReadyToShow_Is()) {
      Log("### Ads_Banner. Not ready. Not shown");
      return;
    }
    AdsService.Banner_Show();
  }

  public static void Ads_Banners_Hide() {
    // Hide ignores the switch and readiness, so it can be called in any state.
    AdsService.Banner_Hide();
  }

  public static void Ads_Interstitial_StartLoad_Background(bool ifNot_Loaded_Only) {
    if (off_Ads_Interstitial_AtAnyTime) return;
    // Same rule as for banners: true keeps a loaded interstitial, false always starts a new load.
    if (ifNot_Loaded_Only && AdsService.Interstitial_Loaded) return;

    Log("### Ads_Interstitial. Start load");
    AdsService.Interstitial_Load();
  }

  public static bool Ads_Interstitial_ReadyToShow_Is() {
    return !off_Ads_Interstitial_AtAnyTime && AdsService.Interstitial_Loaded;
  }

  public static void Ads_Interstitial_Show() {
    if (!Ads_Interstitial_ReadyToShow_Is()) {
      Log("### Ads_Interstitial. Not ready. Not shown");
      return;
    }
    AdsService.Interstitial_Show();
  }
}
