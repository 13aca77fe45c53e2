/*
 * Resolves an object to watch. It is either set directly or found by name among the children of a
 * given object, this object, or this object's parent. It also tracks whether its action has fired.
 * Subclasses test watchTr in Update_Do and call Behaviour_WatchAndDo__Start_Manually_Do, which
 * plays an optional sound and sets done. Reset_Do turns watching back on and clears done; the stop
 * method turns watching off until the next reset.
 */
using UnityEngine;


public class Behaviour_WatchAndDo : OneGameBehaviour
{
	public GameObject watchObj;
	/// <summary>
	/// The name lookup runs only when watchObj is empty and this string is non-empty.
	/// </summary>
	public string watch_Child_Named;
	/// <summary>
	/// When set, the parent replaces watch_Child_Named_InsideObj as the search root.
	/// </summary>
	public bool watch_Child_Named_Inside_Parent;
	public GameObject watch_Child_Named_InsideObj;
	
	[System.NonSerialized]
	public Transform watchTr;
	
	public AudioSource do_Sound;
	/// <summary>
	/// done and watch are serialized fields, but every Reset_Do sets them back to false and true.
	/// </summary>
	public bool done;
	
	public bool watch = true;
	
	public Behaviour_WatchAndDo()
	{		
	}
	
	//-------------
	public virtual void Behaviour_WatchAndDo__Start_Manually_Do()
	{	
		if(do_Sound)
		{
			// PlayOneShot plays the source's own clip without stopping anything that source is
			// already playing.
			do_Sound.PlayOneShot(do_Sound.clip);
		}
		
		// This method checks neither done nor watch, so a direct call fires the sound again even
		// after an earlier one.
		done = true;		
	}
	
	//-------------
	public virtual void Behaviour_WatchAndDo__Stop_Watching_Manually_Do()
	{	
		if(!watch) return;
		
		watch = false;		
	}
	
	//-------------	
	public override void Update_Do(float deltaTime)
	{
		//order important
		base.Update_Do(deltaTime);
		
		//further
		if(!watch) return;
		// The base has nothing to do after these guards; subclasses repeat them before testing the
		// watched object.
		if(done) return;
	}
	
	//-------------	
	public override void Reset_Do()
	{
		//order important
		base.Reset_Do();
		
		//further
		
		watch = true;
		// Resetting rearms the watcher even after a manual stop.
		done = false;
	}

	//-------------	
	public override void Initialize_Do(OneGameObj oneGameObj_Param)
	{	
		if(initialized) return;

		//order important
		base.Initialize_Do(oneGameObj_Param);

		//further initializations
		if(!watchObj && !string.IsNullOrEmpty(watch_Child_Named))
		{
			// With no container assigned, the search defaults to this object's own children.
			if(!watch_Child_Named_InsideObj)
			{
				watch_Child_Named_InsideObj = gameObject;
			}
			
			// The parent choice is applied after the default, so it overrides both an assigned
			// container and the default.
			if(watch_Child_Named_Inside_Parent)
			{
				if(!gameObject.transform.parent)
				{
					Debug.LogError("Behaviour_WatchAndDo. watch_Child_Named_Inside_Parent but no parent. watch_Child_Named = " + watch_Child_Named + ". In obj = " + DebugMy.Hier(gameObject) + ". [Behaviour_WatchAndDo. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
					return;
				}
				
				watch_Child_Named_InsideObj = gameObject.transform.parent.gameObject;
			}
			
			watchObj = ProcsUnityMy.Object_Find_In_Children(watch_Child_Named_InsideObj, watch_Child_Named, false);
			// On failure watchTr stays null, while the behaviour already counts as initialized
			// from the base call.
			if(!watchObj)
			{
				Debug.LogError("Behaviour_WatchAndDo. Cant find watch_Child_Named in watch_Child_Named_InsideObj. watch_Child_Named = " + watch_Child_Named + ". watch_Child_Named_InsideObj = " + DebugMy.Hier(watch_Child_Named_InsideObj) + ". In obj = " + DebugMy.Hier(gameObject) + ". [Behaviour_WatchAndDo. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
				return;
			}
		}
		
		// Reached after a directly set watchObj or a successful name lookup. It also catches the
		// case where neither watchObj nor a name was given.
		if(!watchObj)
		{
			Debug.LogError("Behaviour_WatchAndDo. !watchObj. In obj = " + DebugMy.Hier(gameObject) + ". [Behaviour_WatchAndDo. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
			return;
		}
		// Cached so subclasses can read the watched transform each update without calling through
		// watchObj.
		watchTr = watchObj.transform;
	}
	
	//-------------
	public static Behaviour_WatchAndDo Get(GameObject obj, bool noError_If_NotFound = false)
	{
		Behaviour_WatchAndDo beh = obj.GetComponent(typeof(Behaviour_WatchAndDo)) as Behaviour_WatchAndDo;
		if(!beh && !noError_If_NotFound)
		{
			Debug.LogError("Behaviour_WatchAndDo. No component in obj = " + DebugMy.Hier(obj) + ". [Behaviour_WatchAndDo. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
		}
		
		return beh;		
	}

	//-------------
	public static new Behaviour_WatchAndDo[] GetAll_In_This(GameObject obj)
	{
		// A typed GetComponents also returns subclasses such as Behaviour_WatchAndDo_LocalScale;
		// the loop copies them into an array of the same length.
		Component[] componentsArr = obj.GetComponents(typeof(Behaviour_WatchAndDo));
		Behaviour_WatchAndDo[] mainScriptArrBase = new Behaviour_WatchAndDo[componentsArr.Length];
		
		for(int i = 0; i < componentsArr.Length; i++)
		{
			mainScriptArrBase[i] = componentsArr[i] as Behaviour_WatchAndDo;
		}
		
		return mainScriptArrBase;		
	}
	
	//-------------
	public static new Behaviour_WatchAndDo[] GetAll_In_Children(GameObject obj, bool includeInactive = true)
	{
		// includeInactive defaults to true, so watchers on inactive descendants and on obj itself
		// are returned as well.
		Component[] componentsArr = obj.GetComponentsInChildren(typeof(Behaviour_WatchAndDo), includeInactive);
		Behaviour_WatchAndDo[] mainScriptArrBase = new Behaviour_WatchAndDo[componentsArr.Length];
		
		for(int i = 0; i < componentsArr.Length; i++)
		{
			mainScriptArrBase[i] = componentsArr[i] as Behaviour_WatchAndDo;
		}
		
		return mainScriptArrBase;		
	}
}
