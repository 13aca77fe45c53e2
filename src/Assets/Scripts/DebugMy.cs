/*
 * Draws two static shape lists as gizmos and clears them once when the inspector flag is set. It
 * also offers static helpers that format an object's hierarchy path for log messages and dump byte
 * arrays line by line. Because the lists are static, every DebugMy component draws and clears the
 * same shared data.
 */
using UnityEngine;

public class DebugMy : MonoBehaviour {

	public static bool ev0 = false;
	public static bool ev1 = false;
	public static bool ev2 = false;
	public static bool ev3 = false;
	public static bool ev4 = false;
	public static bool ev5 = false;

	public static void LogTime()
	{
		Debug.Log("                               " + Time.time);
	}

	public static  DebugDrawArray draw_common = new DebugDrawArray();
	public static  DebugDrawArray draw_generatorOne = new DebugDrawArray();
	/// <summary>
	/// One-shot request: Update clears both lists and resets it to false, so each set clears once.
	/// </summary>
	public bool clearAllDraw_Do = false;
	
	public void OnDrawGizmos()
	{
		draw_common.DrawGizmos();
		draw_generatorOne.DrawGizmos();
	}
	
	public void Update()
	{
		if (clearAllDraw_Do)
		{
			draw_common.Clear();
			draw_generatorOne.Clear();
			clearAllDraw_Do = false;
		}
	}

	public static string HierarchyStr(GameObject obj)
	{
		string ret = string.Empty;

		// Unity's bool conversion also treats destroyed objects as null here.
		if (!obj)
		{
			ret += "obj is NULL.";
			return ret;
		}

		ret += "obj = " + "'" + ProcsUnityMy.GameObjectPath_Full(obj) + "'";

		return ret;
	}

	// Descr: short name of HierarchyStr()
	public static string Hier(GameObject obj)
	{
		return HierarchyStr(obj);
	}

	// Descr: short name of HierarchyStr()
	public static string Hier(Transform transf)
	{
		if (!transf)
			return "transf is NULL.";

		return HierarchyStr(transf.gameObject);
	}

	// Descr: short name of HierarchyStr()
	public static string Hier(Component comp)
	{
		if (!comp)
			return "comp is NULL.";
		
		// Adds the runtime type, so a Rigidbody yields the path followed by "; (type:
		// UnityEngine.Rigidbody)".
		return HierarchyStr(comp.gameObject) + "; (type: " + comp.GetType() + ")";
	}

	public static void LogError_WithHierarchy(string errString, GameObject obj)
	{
		Debug.LogError(errString + ". " + HierarchyStr(obj));
	}
	
	public static void LogWarning_WithHierarchy(string errString, GameObject obj)
	{
		Debug.LogWarning(errString + ". " + HierarchyStr(obj));
	}

	public static void Log_Array(byte[] arr, string title, string beforeTitle = "**************")
	{
		Debug.Log(beforeTitle + title);

		if (arr == null)
		{
			Debug.Log("    Array is NULL.");
			return;
		}

		Debug.Log("    Array of: " + arr.GetType());
		Debug.Log("         Length = " + arr.Length);

		for (int i=0; i<arr.Length; ++i)
		{
			Debug.Log("        [" + i + "] = " + arr[i]);
		}

		Debug.Log("-------------------- end array");
	}
}

public static class DebugMy_Extensions
{
	// Descr: obj.Hier() - the same as DebugMy.Hier(obj)
	public static string Hier(this GameObject obj)
	{
		return DebugMy.Hier(obj);
	}

	// Descr: comp.Hier() - the same as DebugMy.Hier(comp)
	public static string Hier(this Component comp)
	{
		// A Transform has no extension of its own, so transform.Hier() lands here and adds the
		// type text, unlike DebugMy.Hier(Transform).
		return DebugMy.Hier(comp);
	}
}
