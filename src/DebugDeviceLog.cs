/// <summary>
/// Passes each message straight to GamePlay.DebugDeviceLog_Log through one static method.
/// </summary>
public static class DebugDeviceLog {
  
  public static void Log(string message) {
    GamePlay.DebugDeviceLog_Log(message);
  }
} // Class DebugDeviceLog
