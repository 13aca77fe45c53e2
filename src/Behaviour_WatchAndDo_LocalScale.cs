/*
 * Fires the watch action the first time the watched transform's local x scale goes above a
 * threshold. The check runs in every Update_Do while watching is on and done is false.
 */
using UnityEngine;


public class Behaviour_WatchAndDo_LocalScale : Behaviour_WatchAndDo
{
	public bool watch_LocalScale = true;
	public float watch_LocalScale_More_X = 1.1f;

	//-------------
	public override void Behaviour_WatchAndDo__Start_Manually_Do()
	{	
		base.Behaviour_WatchAndDo__Start_Manually_Do();		
	}
	
	//-------------
	public override void Behaviour_WatchAndDo__Stop_Watching_Manually_Do()
	{	
		// Repeats the base's guard; the base returns on the same condition.
		if(!watch) return;
		
		base.Behaviour_WatchAndDo__Stop_Watching_Manually_Do();		
	}
	
	//-------------	
	public override void Update_Do(float deltaTime)
	{
		//order important
		base.Update_Do(deltaTime);
		
		//further
		if(!watch) return;
		// watchTr is read below, so this relies on Initialize_Do having resolved a watched object.
		if(done) return;
		
		if(watch_LocalScale)
		{
			// The test is strictly greater and uses only x. With the default 1.1, a scale x of 1.1
			// does not fire but 1.15 does.
			if(watchTr.localScale.x > watch_LocalScale_More_X)
			{
				// This sets done, so later updates return early until Reset_Do clears it.
				Behaviour_WatchAndDo__Start_Manually_Do();
				return;
			}
		}
	}
	
	//-------------	
	public override void Reset_Do()
	{
		base.Reset_Do();
	}

	//-------------	
	public override void Initialize_Do(OneGameObj oneGameObj_Param)
	{	
		if(initialized) return;
		
		//order important
		base.Initialize_Do(oneGameObj_Param);
	}

	//-------------
	public static new Behaviour_WatchAndDo_LocalScale Get(GameObject obj, bool noError_If_NotFound = false)
	{
		Behaviour_WatchAndDo_LocalScale beh = obj.GetComponent(typeof(Behaviour_WatchAndDo_LocalScale)) as Behaviour_WatchAndDo_LocalScale;
		if(!beh && !noError_If_NotFound)
		{
			Debug.LogError("Behaviour_WatchAndDo_LocalScale. No component in obj = " + DebugMy.Hier(obj) + ". [Behaviour_WatchAndDo. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
		}
		
		return beh;		
	}
}
