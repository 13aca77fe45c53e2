/*
 * Collects the texture-bearing objects under this object and switches their screen textures
 * between two prefixes when they are loaded or unloaded. Initialize runs from both Awake and
 * Start. It builds the collection through Reset, finds a LoadUnloadHead on this object or a
 * parent, and sets initialized only when both checks pass. LoadUnload_OnlyNx walks the collection
 * and hands each object to ScreenForGame with the load or unload prefix.
 * HEAD_FROM_USE_Obj_Is_Affected reports whether an object belongs to the collection.
 */
using UnityEngine;
using System;
using System.Reflection;

public class LoadUnloadTweak : BaseMono
{
	/// <summary>
	/// Depth passed to FindFastClear when Reset collects child objects.
	/// </summary>
	public int					childDeep;
	[NonSerialized]
	public FindFastClear finder_Obj_WithTypesForNx;//only datas



	/// <summary>
	/// When set, LoadUnload_OnlyNx returns before touching any texture, so the objects are only
	/// collected.
	/// </summary>
	public bool WARNING_onlyCollect_Nevel_Load_Unload;//?? - не очень валидная штука



	public LoadUnloadHead[]		WARNING_check_SameMegaGroup_AllowedHeads;//?? - не очень валидная штука

	public LoadUnloadMegaGroup[]WARNING_check_SameMegaGroup_AllowedMegaGroups;



	[NonSerialized]
	public bool			initialized;
	[NonSerialized]
	public LoadUnloadHead head;



	/// <summary>
	/// Returns true only when checkObj is among the objects Reset collected; a null argument or a
	/// missing finder logs an error and returns false.
	/// </summary>
	public bool HEAD_FROM_USE_Obj_Is_Affected(GameObject checkObj)
	{
		if(checkObj == null)
		{
			Debug.LogError ("LoadUnloadTweak. !checkObj. obj = " + gameObject.Hier () + 
				". [LoadUnloadTweak. " + MethodBase.GetCurrentMethod().Name + "]");

			return false;
		}
		if(!finder_Obj_WithTypesForNx)
		{
			Debug.LogError ("LoadUnloadTweak. !finder_Obj_WithTypesForNx. obj = " + gameObject.Hier () + 
				". [LoadUnloadTweak. " + MethodBase.GetCurrentMethod().Name + "]");

			return false;
		}

		if(finder_Obj_WithTypesForNx.IndexOf_GameObject(checkObj) >= 0)
			return true;

		return false;
	}

	public void LoadUnload_OnlyNx(bool load, bool log = false)
	{
		if(log)
			Debug.Log ("      * LoadUnloadTweak. load = " + load + ". Name : " +  gameObject.Hier());
		if(WARNING_onlyCollect_Nevel_Load_Unload)
		{
			if(log)
				Debug.Log("            Canceled by WARNING_onlyCollect_Nevel_Load_Unload. LUTweak: " + this.Hier());
			return;
		}

		// Unloading uses the 0x prefix string and loading uses the zoom prefix, both taken from
		// ScreenForGame.
		string newforScreenForGAme_texture_Prefix = ScreenForGame.screenForGame_Texture_Zoom_Prefix_0x_String;
		if(load)
			newforScreenForGAme_texture_Prefix = ScreenForGame.screenForGame_Texture_Zoom_Prefix;


		if(log)
			Debug.Log("            Affected count: " + finder_Obj_WithTypesForNx.Length);

		for(int i=0;i < finder_Obj_WithTypesForNx.Length;i++)
		{
			GameObject go = finder_Obj_WithTypesForNx.resultGameObjects[i];

			// A null entry ends the whole pass: after logging it and every collected entry, the
			// method returns, so later objects keep their current textures.
			if(go == null)
			{
				Debug.LogError("LoadUnloadTweak. resultGameObjects is null at i=" + i + ". obj = " + gameObject.Hier() + 
					". [LoadUnloadTweak. " + MethodBase.GetCurrentMethod().Name + "]");

				if(finder_Obj_WithTypesForNx.typesContain_Components_ZeroIndex_CollectIs)
				{
					Debug.LogError("LoadUnloadTweak. resultComponents_ZeroIndex[i]=" + finder_Obj_WithTypesForNx.resultComponents_ZeroIndex[i].Hier() + ". obj = " + gameObject.Hier() + 
						". [LoadUnloadTweak. " + MethodBase.GetCurrentMethod().Name + "]");
				}

				for(int ii=0;ii < finder_Obj_WithTypesForNx.Length;ii++)
				{
					Debug.LogError("     bbb[" + ii + "] -  resultObj: " + finder_Obj_WithTypesForNx.resultGameObjects[ii].Hier());
				}

				return;
			}
			if(log)
				Debug.Log("            Affected["+i+"] : " + go.Hier ());
			// A false result is only logged; the loop goes on to the next object.
			if(ScreenForGame.GameObject_To_ScreenForGame (go, newforScreenForGAme_texture_Prefix, true) == false)
			{
				Debug.LogError("LoadUnloadTweak. Cant GameObject_To_ScreenForGame for withObj " + go.Hier () + ". luTweak obj = " + 
								gameObject.Hier () + ". [LoadUnloadTweak. " + 
								MethodBase.GetCurrentMethod().Name + "]");
			}
		}
	}


	public void Reset()
	{
		// Replaces any earlier collection by searching this object and its children, down to
		// childDeep, for the types listed by ScreenForGame.
		finder_Obj_WithTypesForNx = new FindFastClear(gameObject, true, childDeep, true, false, ScreenForGame.GameObject_To_ScreenForGame__TypesWithTextures_Array, true, false);



		for(int i=0;i < finder_Obj_WithTypesForNx.Length;i++)
		{
			GameObject goo = finder_Obj_WithTypesForNx.resultGameObjects[i];

			ScreenTweak scrT = ScreenTweak.Get(goo, true);

			if(scrT != null)
			{
				// An object with a ScreenTweak is accepted only when both JPG_As_BYTES and
				// JPG_As_BYTES_Allow_LoadUnload are set; otherwise an error is logged, but the
				// object stays in the collection.
				bool pass = false;
				if(scrT.JPG_As_BYTES)
					if(scrT.JPG_As_BYTES_Allow_LoadUnload)
						pass = true;

				if(pass == false)
					Debug.LogError ("LoadUnloadTweak. Can't be with ScreenTweak. obj with Tweaks = " + goo.Hier () + 
					                ". [LoadUnloadTweak. " + MethodBase.GetCurrentMethod().Name + "]");
			}
		}
	}

	public void Initialize()
	{
		// Once initialized, later calls do nothing; a failed run leaves the flag false, so the
		// call from Start repeats the whole setup, Reset included.
		if(initialized)
			return;


		Reset ();


		// The third argument includes this object itself in the search, in the same order
		// Get_In_ParentsOrSelf uses.
		head = ProcsUnityMy.Component_Get_InParents_SelfYesNo
			(gameObject, typeof(LoadUnloadHead), true, false) as LoadUnloadHead;

		if(head == null)
		{
			Debug.LogError ("LoadUnloadTweak. No LoadUnloadHead upper or near Tweak. obj = " + gameObject.Hier () + 
				". [LoadUnloadTweak. " + MethodBase.GetCurrentMethod().Name + "]");

			return;
		}

		if(!ProcsUnityMy.Component_Get (gameObject, typeof(LoadUnloadTweak), false, 1))
		{
			Debug.LogError ("LoadUnloadTweak. More than one LoadUnloadTweak in obj = " + gameObject.Hier () + 
				". [LoadUnloadTweak. " + MethodBase.GetCurrentMethod().Name + "]");

			return;
		}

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





	public static LoadUnloadTweak Get(GameObject obj, bool noError_If_NotFound)
	{
		// A missing component returns null, and is logged only when noError_If_NotFound is false.
		LoadUnloadTweak res = obj.GetComponent (typeof(LoadUnloadTweak)) as LoadUnloadTweak;

		if(res == null)
			if(noError_If_NotFound == false)
				Debug.LogError ("LoadUnloadTweak. No component in obj = " + obj.Hier () + ". [LoadUnloadTweak. " + MethodBase.GetCurrentMethod().Name + "]"); 

		return res;
	}
	public static LoadUnloadTweak Get_In_ParentsOrSelf(GameObject obj, bool noError_If_NotFound, bool self_Also = true)
	{
		// noError_If_NotFound is also passed to the helper, and this method adds its own log when
		// nothing is found.
		LoadUnloadTweak res = ProcsUnityMy.Component_Get_InParents_SelfYesNo (obj, typeof(LoadUnloadTweak), self_Also, noError_If_NotFound) as LoadUnloadTweak;

		if(res == null)
			if(noError_If_NotFound == false)
				Debug.LogError ("LoadUnloadTweak. No component in parents or obj = " + obj.Hier () + ". [LoadUnloadTweak. " + MethodBase.GetCurrentMethod().Name + "]"); 

		return res;
	}
}
