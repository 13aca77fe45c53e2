/*
 * Batches requests to free unused assets and runs Resources.UnloadUnusedAssets at most one at a
 * time. Callers record a need with Request_UnloadUnusedAssets and start the work with
 * Launch_UnloadUnusedAssets. They must then keep polling Launching_Update to notice completion.
 * All state is static and shared, so Launching_Is stays true until such a poll sees the operation
 * done.
 */
using UnityEngine;
using System.Reflection;

public static class ResourcesLoadUnload
{
	static string Log_Prefix = "&&&&&&";
	static float Log_Updates_Each_Time = 1;
	static float Warning_If_NotUnloaded_For_Time = 20;



	public static bool 			Log;
	static float 				log_Updates_Last_RealTime;
	static string				log_LogAddition;

	static int 					requestCount;
	static float 				request_Last_RealTime;
	static bool 				request_Last_WarningForLongTime_Was;

	static AsyncOperation		asynchOperation;
	static bool 				asynchOperation_In_Action;
	static float 				asynchOperation_Last_RealTime;



	public static void Request_UnloadUnusedAssets()
	{
		// Each request also resets the long-wait warning, so a new batch can warn again.
		requestCount++;
		request_Last_RealTime = Time.realtimeSinceStartup;
		request_Last_WarningForLongTime_Was = false;

		if(Log)
			Debug.Log (Log_Prefix + " request (" + requestCount + ")");
	}

	public static void Launch_UnloadUnusedAssets(string logAddition)
	{
		if(requestCount <= 0)
		{
			if(Log)
				Debug.Log (Log_Prefix + " Launch. BUT not required. logAddition = " + logAddition);

			return;
		}

		// Only one unload runs at a time; the pending count is left untouched so a later launch
		// picks these requests up.
		if(asynchOperation_In_Action == true)
		{
			Debug.LogWarning ("ResourcesLoadUnload. asynchOperation_In_Action allredy. Keeping requests");
			Debug.LogWarning ("   In progress: '" + log_LogAddition + "' (buy log_LogAddition)");
			Debug.LogWarning ("   Wanted (but not launched: '" + logAddition + "'");
			return;
		}

		asynchOperation = Resources.UnloadUnusedAssets();
		asynchOperation_In_Action = true;
		asynchOperation_Last_RealTime = Time.realtimeSinceStartup;
		// Backdates the log clock by two intervals so the first poll logs at once: launching at 10
		// s with a 1 s interval sets it to 8 s, and a poll at 10 s sees 2 > 1.
		log_Updates_Last_RealTime = asynchOperation_Last_RealTime - Log_Updates_Each_Time - Log_Updates_Each_Time;
		log_LogAddition = logAddition;
		// Requests that arrive while this operation runs start a fresh count for the next launch.
		requestCount = 0;

		if(Log)
			Debug.Log (Log_Prefix + " !!!!!!!!!!! Launch. UnloadUnusedAssets. logAddition = " + logAddition);
	}

	public static bool Launching_Is()
	{
		return asynchOperation_In_Action;
	}

	public static void Launching_Update()
	{
		if(asynchOperation_In_Action == false)
		{
			// Warns once per batch when requests wait more than 20 s without a launch, but not
			// while GamePlay.gp.initializeAtStart_Now is true.
			if(requestCount > 0)
				if(Time.realtimeSinceStartup - request_Last_RealTime > Warning_If_NotUnloaded_For_Time)
					if(request_Last_WarningForLongTime_Was == false)
						if(GamePlay.gp.initializeAtStart_Now == false)
						{
							request_Last_WarningForLongTime_Was = true;
							Debug.LogWarning ("ResourcesLoadUnload. Has requestCount (" + requestCount + ") for a long time (>" + Warning_If_NotUnloaded_For_Time + ")");
						}

			return;
		}



		if(Log == true && Time.realtimeSinceStartup - log_Updates_Last_RealTime > Log_Updates_Each_Time)
		{
			log_Updates_Last_RealTime = Time.realtimeSinceStartup;
			Debug.Log(Log_Prefix + " update (time allready: " + (Time.realtimeSinceStartup - asynchOperation_Last_RealTime));
		}



		// Clears the in-action flag so a lost operation cannot block every later launch.
		if(asynchOperation == null)
		{
			Debug.LogError ("ResourcesLoadUnload. asynchOperation is null.. [ResourcesLoadUnload. " + MethodBase.GetCurrentMethod().Name + "]");
			asynchOperation_In_Action = false;
			return;
		}

		// Clearing the flag here is what lets the next Launch_UnloadUnusedAssets proceed.
		if(asynchOperation.isDone == true)
		{
			asynchOperation_In_Action = false;
			asynchOperation = null;

			if(Log)
				Debug.Log (Log_Prefix + " *** Finished ('" + log_LogAddition + "'). Time lapsed: " + (Time.realtimeSinceStartup - asynchOperation_Last_RealTime));
		}
	}
}
