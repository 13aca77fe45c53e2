/*
 * Holds load/unload settings for its GameObject. Initialize runs once, guarded by initialized, and
 * is called from both Awake and Start, so whichever fires first does the work. The static Get
 * helpers look the component up on an object or in its parents, and log an error when it is
 * missing unless told not to.
 */
using UnityEngine;
using System;
using System.Reflection;

public class LoadUnloadException : BaseMono
{
	public bool			except_WITH_Children_CheckSameMegaGroup;






	/// <summary>
	/// Not serialized, so every instance starts uninitialized instead of keeping a saved true.
	/// </summary>
	[NonSerialized]
	public bool			initialized;


	public void Reset()
	{
	}

	public void Initialize()
	{
		if(initialized)
			return;



		Reset ();



		initialized = true;
	}

	void Start()
	{
		Initialize ();
	}

	void Awake()
	{
		Initialize ();
	}





	public static LoadUnloadException Get(GameObject obj, bool noError_If_NotFound)
	{
		LoadUnloadException res = obj.GetComponent (typeof(LoadUnloadException)) as LoadUnloadException;

		if(res == null)
			if(noError_If_NotFound == false)
				Debug.LogError ("LoadUnloadException. No component in obj = " + obj.Hier () + ". [LoadUnloadException. " + MethodBase.GetCurrentMethod().Name + "]"); 

		return res;
	}
	public static LoadUnloadException Get_In_ParentsOrSelf(GameObject obj, bool noError_If_NotFound, bool self_Also = true)
	{
		LoadUnloadException res = ProcsUnityMy.Component_Get_InParents_SelfYesNo (obj, typeof(LoadUnloadException), self_Also, noError_If_NotFound) as LoadUnloadException;

		if(res == null)
			if(noError_If_NotFound == false)
				Debug.LogError ("LoadUnloadException. No component in parents or obj = " + obj.Hier () + ". [LoadUnloadException. " + MethodBase.GetCurrentMethod().Name + "]"); 

		return res;
	}
}
