/*
 * Holds only an initialized flag, set by whichever of Awake or Start runs Initialize first; Reset
 * does nothing. The static Get and Get_In_ParentsOrSelf look up the component on an object, or
 * also among its parents, and return null, logging an error unless noError_If_NotFound is set.
 */
using UnityEngine;

// Not used much. Since EffectsMegaGroup.cs and ObstaclesMegaGroup.cs.
public class LoadUnloadMegaGroup : BaseMono
{
	private bool		initialized;
	
	
	
	// Left for backcompability only.
	
	
	public void Reset ()
		{
		}
	
	
	public void Initialize ()
		{
		if (initialized)
			return;
		
		
		
		initialized				=	true;
		}
	
	
	void Start ()				// Uses for physics instance objs also.
		{
		Initialize ();
		}
	void Awake ()
		{
		Initialize ();
		}
	



	
	
	// GAME OBJECT
	
	public static LoadUnloadMegaGroup Get (GameObject obj, bool noError_If_NotFound)
		{
		LoadUnloadMegaGroup					result				=	(LoadUnloadMegaGroup)(obj.GetComponent (typeof (LoadUnloadMegaGroup)));
		
		if (result == null)
			{
			if (!noError_If_NotFound)
				Debug.LogError ("LoadUnloadMegaGroup. No component in obj = " + DebugMy.Hier (obj) + ". [LoadUnloadMegaGroup. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
			
			return null;
			}
		
		
		return result;
		}
	
	
	/// <summary>
	/// With self_Also false, obj itself is skipped and only its parents are searched.
	/// </summary>
	public static LoadUnloadMegaGroup Get_In_ParentsOrSelf (GameObject obj, bool noError_If_NotFound, bool self_Also = true)
		{
		LoadUnloadMegaGroup					result				=	(LoadUnloadMegaGroup)(ProcsUnityMy.Component_Get_InParents_SelfYesNo (obj, typeof (LoadUnloadMegaGroup), self_Also, noError_If_NotFound));
		
		if (result == null)
			{
			if (!noError_If_NotFound)
				Debug.LogError ("LoadUnloadMegaGroup. No component in parents or obj = " + DebugMy.Hier (obj) + ". [LoadUnloadMegaGroup. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
			
			return null;
			}
		
		
		return result;
		}
	}
