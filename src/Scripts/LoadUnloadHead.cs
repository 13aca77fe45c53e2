/*
 * Acts as the single root component that loads or unloads every LoadUnloadTweak found around its
 * object. Reset gathers those tweaks into finder_LUTweak and initializes or resets each one, and
 * Initialize runs Reset once and then checks that no second head sits on the same object, in its
 * parents or in its children. LoadUnload passes a load or unload request to every gathered tweak,
 * after an optional gate driven by a TweakMy game check. The static LoadUnload_From_Obj_SlowIfTree
 * finds heads from an object and forwards the request to them. Reset must have built
 * finder_LUTweak before Obj_Is_Affected or LoadUnload are called.
 */
using UnityEngine;

public class LoadUnloadHead : BaseMono
{
	// Use disabled_By_ChildDeep0 only if all tweaks are TweakForUse.
	// Use onlyUnload_If_DisabledBy_TweakMy
	
	// The head of the family. Store {disabled_By_ChildDeep0, onlyUnload_If_DisabledBy_TweakMy}
	// Reset seek for a new Tweak childs.
	
	// Use LoadUnloadHead.Reset() to reseek new tweaks childs.
	
	
	
	
	public	bool	disabled_By_ChildDeep0;								// UnloadPropagationAll - use childDeep 0 in tweaks.
	
	/// <summary>
	/// When set, loads are dropped while the TweakMy check found this game disabled, and unloads
	/// are dropped while it found it enabled. Initialize may clear this flag at runtime.
	/// </summary>
	public	bool	onlyUnload_If_DisabledBy_TweakMy;					// OnlyOneCanExistAtAtime
	[System.NonSerialized]
	public	bool	onlyUnload_TweakMy_Disabled;						// Dynamic on initialize.
	/// <summary>
	/// Read only in Initialize: when set and the TweakMy check passes,
	/// onlyUnload_If_DisabledBy_TweakMy is switched off, so both loads and unloads go through.
	/// </summary>
	public	bool	onlyUnloadIf_REMOVE_If_Enabled = false;				// OnlyOneCanExistAtAtime. Not used by LU.

	
	public		bool	log_LoadUnload;


	
	/// <summary>
	/// Returns true as soon as any gathered tweak reports the object as affected. Returns false
	/// when no tweak does, when checkObj is null, or when the finder check fails.
	/// </summary>
	public bool Obj_Is_Affected (GameObject checkObj)
		{
		if (checkObj == null)
			{
			Debug.LogError ("LoadUnloadHead. !checkObj. obj = " + DebugMy.Hier (this.gameObject) + ". [LoadUnloadHead. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
			return false;
			}
		
		if (!finder_LUTweak)
			{
			Debug.LogError ("LoadUnloadHead. !finder_LUTweak. obj = " + DebugMy.Hier (this.gameObject) + ". [LoadUnloadHead. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
			return false;
			}
		
		
		LoadUnloadTweak							luTweak;
		for (int i=0 ; i < finder_LUTweak.Length ; i++)
			{
			luTweak								=	(LoadUnloadTweak)(finder_LUTweak.resultComponents_ZeroIndex [i]);
			
			if (luTweak.HEAD_FROM_USE_Obj_Is_Affected (checkObj))
				return true;
			}
		
		return false;
		}

	
	public void LoadUnload (bool load, bool unity_UnloadUnused_Also)
		{
		if (log_LoadUnload)
			Debug.Log ("LoadUnloadHead. load = " + load + ". Head: " + DebugMy.Hier (this.gameObject) + ". log_LoadUnload.");



		
		
		// Example: if the TweakMy check passed (onlyUnload_TweakMy_Disabled false), the object
		// stays loaded, because a load passes and an unload is dropped. If the check failed, the
		// reverse holds: an unload passes and a load is dropped.
		if (onlyUnload_If_DisabledBy_TweakMy)
			{
			if (load)
				{
				if (onlyUnload_TweakMy_Disabled)
					{
					if (log_LoadUnload)
						Debug.Log ("         Dropped by onlyUnload_TweakMy_Disabled. Load but disabled.");
					return;
					}
				}
			
			else
				{
				if (!onlyUnload_TweakMy_Disabled)
					{
					if (log_LoadUnload)
						Debug.Log ("         Dropped by onlyUnload_TweakMy_Disabled. Unload but allway loaded.");
					return;
					}
				}
			}
		
		
		
		if (log_LoadUnload)
			Debug.Log ("    Tweaks count: " + finder_LUTweak.Length);

		
		for (int i=0 ; i < finder_LUTweak.Length ; i++)
			{
			((LoadUnloadTweak)finder_LUTweak.resultComponents_ZeroIndex [i]).LoadUnload_OnlyNx (load, log_LoadUnload);
			}
		
		
		
		// Asset cleanup is requested only after an unload, once per head, after all its tweaks
		// have run.
		if ((!load) && unity_UnloadUnused_Also)
			ResourcesLoadUnload.Request_UnloadUnusedAssets ();
		}

	
	
	/// <summary>
	/// Depth 0 handles only a head on obj itself. Any other depth collects heads through the
	/// children down to that depth, which walks the tree and costs more. Each head found runs
	/// LoadUnload with the same flags, so unity_UnloadUnused_Also requests cleanup once per head.
	/// </summary>
	public static void LoadUnload_From_Obj_SlowIfTree (GameObject obj, int childDeep_All_Will_SLOW, bool noError_If_NoAtAll, bool load, bool unity_UnloadUnused_Also)
		{
		if (childDeep_All_Will_SLOW == 0)
			{
			LoadUnloadHead						lh					=	LoadUnloadHead.Get (obj, noError_If_NoAtAll);
			
			if (lh == null)
				{
				if (!noError_If_NoAtAll)
					Debug.LogError ("LoadUnloadHead. *. obj = " + DebugMy.Hier (obj) + ". [LoadUnloadHead. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
				
				return;
				}
			
			lh.LoadUnload (load, unity_UnloadUnused_Also);
			}
		
		else
			{
			Component[]							hArr				=	ProcsUnityMy.GetComponentsInChildren_Dividers (obj, typeof (LoadUnloadHead), true, true, true, childDeep_All_Will_SLOW);
			
			if (hArr == null)
				{
				Debug.LogError ("LoadUnloadHead. hArr null after GetComponentsInChildren_Dividers. obj = " + DebugMy.Hier (obj) + ". [LoadUnloadHead. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
				return;
				}
			
			
			if (hArr.Length <= 0)
				{
				if (!noError_If_NoAtAll)
					Debug.LogError ("LoadUnloadHead. No LoadUnloadHead at all in obj = " + DebugMy.Hier (obj) + ". [LoadUnloadHead. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
				
				return;
				}
			
			
			LoadUnloadHead						one;
			foreach (Component oneOrg in hArr)
				{
				one								=	(LoadUnloadHead)oneOrg;
				one.LoadUnload (load, unity_UnloadUnused_Also);
				}
			}
		}
	
	
	
	
	public void Reset ()
		{
		if (log_LoadUnload)
			Debug.Log ("LoadUnloadHead. Reset. Head: " + DebugMy.Hier (this.gameObject) + ". log_LoadUnload.");



		// Keep this finder for Obj_Is_Affected ().
		
		finder_LUTweak			=	new FindFastClear (this.gameObject, true, -1, true, true, new System.Type[]{typeof (LoadUnloadTweak)}, true, true);
		
		// Each tweak is set to childDeep 0 before its Initialize or Reset runs. An already
		// initialized tweak is reset rather than initialized again.
		for (int i=0 ; i < finder_LUTweak.Length ; i++)
			{
			LoadUnloadTweak						luTweak				=	(LoadUnloadTweak)finder_LUTweak.resultComponents_ZeroIndex [i];
			
			if (disabled_By_ChildDeep0)
				luTweak.childDeep = 0;

			
			if (luTweak.initialized)
				luTweak.Reset ();
			else
				luTweak.Initialize ();
			}
		
		
		if (log_LoadUnload)
			Debug.Log ("    Reset. After. Tweaks count: " + finder_LUTweak.Length);
		}
	
	
	
	[System.NonSerialized]
	public bool									initialized;
	[System.NonSerialized]
	public FindFastClear						finder_LUTweak;									// Store these components all time. All parents and local. All = any gameMode tweaks.
	
	
	/// <summary>
	/// Reset runs first, so the tweaks are gathered even when a later check fails. Every failed
	/// check logs and returns before initialized is set, so the next call (Start after Awake)
	/// repeats Reset and the checks.
	/// </summary>
	public void Initialize ()
		{
		if (initialized)
			return;
		
		
		
		
		Reset ();
		
		
		
		// No several Heads in one obj. Check it.
		if (ProcsUnityMy.Component_Get (this.gameObject, typeof (LoadUnloadHead), false, 1) == null)
			{
			Debug.LogError ("LoadUnloadHead. More than one LoadUnloadHead in obj = " + DebugMy.Hier (this.gameObject) + ". [LoadUnloadHead. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
			return;
			}
		
		
		
		// No parents enything.
		if (LoadUnloadHead.Get_In_ParentsOrSelf (this.gameObject, true, false) != null)
			{
			Debug.LogError ("LoadUnloadHead. Has parent LoadUnloadHead in obj = " + DebugMy.Hier (this.gameObject) + ". [LoadUnloadHead. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
			return;
			}
		
		
		// No LoadUnloadHead in childs.
		LoadUnloadHead							hInChild				=	(LoadUnloadHead)(ProcsUnityMy.Component_Get_AlsoChildren_SelfYesNo (this.gameObject, typeof (LoadUnloadHead), false, true));
		
		if (hInChild != null)
			{
			Debug.LogError ("LoadUnloadHead. Has another Head in children. hInChild = " + DebugMy.Hier (hInChild) + ". In obj = " + DebugMy.Hier (this.gameObject) + ". [LoadUnloadHead. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
			return;
			}
		
		
		
		
		// OnlyOneCanExistAtAtime.
		if (onlyUnload_If_DisabledBy_TweakMy)
			{
			TweakMy tweakMy = (TweakMy)(ProcsUnityMy.Component_Get_InParents_SelfYesNo (this.gameObject, typeof (TweakMy), true, false));
			if (tweakMy == null)
				{
				Debug.LogError ("LoadUnloadHead. onlyUnload_If_DisabledBy_TweakMy but no TweakMy local or in parents. obj = " + DebugMy.Hier (this.gameObject) + ". [LoadUnloadHead. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
				return;
				}
		
			// The TweakMy game check is made here, and its result decides the LoadUnload gate
			// until Initialize runs again.
			onlyUnload_TweakMy_Disabled = !(tweakMy.GameIs_This (new TweakMy.Params (), true, true, false));
			
			if (onlyUnloadIf_REMOVE_If_Enabled && (!onlyUnload_TweakMy_Disabled))
				onlyUnload_If_DisabledBy_TweakMy = false;
			}
		
		
		
		
		initialized				=	true;
		}
	
	
	/// <summary>
	/// Both Awake and Start call Initialize. After a successful first call, the initialized flag
	/// makes the second call return at once.
	/// </summary>
	void Start ()				// Uses for physics instance objs also.
		{
		Initialize ();
		}
	void Awake ()
		{
		Initialize ();
		}
	
	
	
	
	
	// GAME OBJECT
	
	public static LoadUnloadHead Get (GameObject obj, bool noError_If_NotFound)
		{
		LoadUnloadHead						result				=	(LoadUnloadHead)(obj.GetComponent (typeof (LoadUnloadHead)));
		
		if (result == null)
			{
			if (!noError_If_NotFound)
				Debug.LogError ("LoadUnloadHead. No component in obj = " + DebugMy.Hier (obj) + ". [LoadUnloadHead. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
			
			return null;
			}
		
		
		return result;
		}
	
	
	/// <summary>
	/// With self_Also false only the parents are searched; Initialize uses this to find a head
	/// above this one.
	/// </summary>
	public static LoadUnloadHead Get_In_ParentsOrSelf (GameObject obj, bool noError_If_NotFound, bool self_Also = true)
		{
		LoadUnloadHead						result				=	(LoadUnloadHead)(ProcsUnityMy.Component_Get_InParents_SelfYesNo (obj, typeof (LoadUnloadHead), self_Also, noError_If_NotFound));
		
		if (result == null)
			{
			if (!noError_If_NotFound)
				Debug.LogError ("LoadUnloadHead. No component in parents or obj = " + DebugMy.Hier (obj) + ". [LoadUnloadHead. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
			
			return null;
			}
		
		
		return result;
		}
	}
