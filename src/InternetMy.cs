using UnityEngine;

// Internet reachability as the device reports it (Application.internetReachability).
// A check is started by InternetReachability_Start and taken on the next InternetReachability_Update_Do (each frame).
public static class InternetMy
{
	public static bool IR_Debug_Allways_Connected = false;

	private static bool ir_Check_Started = false;
	private static int ir_LastCheck_Result = -1; // -1 not checked yet, 0 not reachable, 1 reachable
	private static float ir_LastCheck_RealTime = 0f;

	public static void InternetReachability_Start()
	{
		ir_Check_Started = true;
	}

	public static void InternetReachability_Update_Do()
	{
		if (!ir_Check_Started)
			return;

		ir_Check_Started = false;
		ir_LastCheck_Result = InternetReachability(false);
		ir_LastCheck_RealTime = Time.realtimeSinceStartup;
	}

	// true if never checked or the last check is older than seconds
	public static bool InternetReachability_LastCheck_RealTime_More(float seconds)
	{
		if (ir_LastCheck_Result == -1)
			return true;

		return Time.realtimeSinceStartup - ir_LastCheck_RealTime > seconds;
	}

	// lastCheck: result of the last check (-1 if none yet); else the device's reachability now. 1 = connected, 0 = not
	public static int InternetReachability(bool lastCheck)
	{
		if (IR_Debug_Allways_Connected)
			return 1;

		if (lastCheck)
			return ir_LastCheck_Result;

		return (Application.internetReachability == NetworkReachability.NotReachable) ? 0 : 1;
	}
}
