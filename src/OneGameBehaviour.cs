/*
 * The base of the game behaviours. The first Initialize_Do stores the owning OneGameObj and sets
 * initialized, and every override checks that flag before its own setup. Reset_Do logs an error
 * when called before initialization, and Update_Do returns when activeMono is false. The static
 * helpers gather OneGameBehaviour components, subclasses included, from one object or its whole
 * hierarchy.
 */
using UnityEngine;


public class OneGameBehaviour : OneMono
{
	[System.NonSerialized]
	public OneGameObj oneGameObj;
	
	protected bool initialized;
	
	public OneGameBehaviour()
	{		
	}
	
	//-------------
	public virtual void Other_And_OurTrigger_Do(OneGameObj otherOne, bool other_Hero_Is, bool itEnter)
	{	
	}
	
	//-------------	
	public virtual void Update_Do(float deltaTime)
	{
		// This return only leaves the base method; overrides go on with their own code after
		// calling base, whatever activeMono is.
		if(!activeMono) return;
	}
	
	//-------------
	public virtual void SetUsedSetActiveTrue_Do()
	{	
	}
	
	//-------------
	public virtual void Release_SetActiveFalse_Do()
	{	
	}
	
	//-------------	
	public virtual void Reset_Do()
	{
		// This return likewise only leaves the base method, so overrides still run their reset
		// steps after the error.
		if(!initialized)
		{
			Debug.LogError("OneGameBehaviour. Reset but not initialized. obj = " + DebugMy.Hier(gameObject) + ". [OneGameBehaviour. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
			return;
		}
	}

	//-------------	
	public virtual void Initialize_Do(OneGameObj oneGameObj_Param)
	{	
		// Subclasses also test initialized before calling base, so once this flag is set, later
		// calls skip their setup too.
		if(initialized) return;
		
		oneGameObj = oneGameObj_Param;
		initialized = true;
	}
	
	//-------------
	public static OneGameBehaviour[] GetAll_In_This(GameObject obj)
	{
		Component[] componentsArr = obj.GetComponents(typeof(OneGameBehaviour));
		OneGameBehaviour[] mainScriptArrBase = new OneGameBehaviour[componentsArr.Length];
		
		for(int i = 0; i < componentsArr.Length; i++)
		{
			mainScriptArrBase[i] = componentsArr[i] as OneGameBehaviour;
		}
		
		return mainScriptArrBase;		
	}
	
	//-------------
	public static OneGameBehaviour[] GetAll_In_Children(GameObject obj, bool includeInactive = true)
	{
		// includeInactive defaults to true, so behaviours on inactive descendants are returned;
		// obj's own components are included as well.
		Component[] componentsArr = obj.GetComponentsInChildren(typeof(OneGameBehaviour), includeInactive);
		OneGameBehaviour[] mainScriptArrBase = new OneGameBehaviour[componentsArr.Length];
		
		for(int i = 0; i < componentsArr.Length; i++)
		{
			mainScriptArrBase[i] = componentsArr[i] as OneGameBehaviour;
		}
		
		return mainScriptArrBase;		
	}
}
