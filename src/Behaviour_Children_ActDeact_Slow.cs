/*
 * On each reset, sets the listed objects and all their descendants inactive or active, depending
 * on two flags. Empty entries are skipped. Entries that are not children of this object are logged
 * and left untouched, and the loop goes on with the next one.
 */
using UnityEngine;

public class Behaviour_Children_ActDeact_Slow : OneGameBehaviour
{
	public GameObject[] childrenArr_To_Handle;
	public bool deactivate_On_Reset;
	public bool activate_If_Not_DeactivateOnReset;
			
	public Behaviour_Children_ActDeact_Slow()
	{		
	}
	
	//-------------	
	public override void Update_Do(float deltaTime)
	{
		//order important
		base.Update_Do(deltaTime);
	}
	
	//-------------	
	public override void Reset_Do()
	{
		//order important
		base.Reset_Do();
		
		foreach(GameObject child in childrenArr_To_Handle)
		{
			if(!child) continue;
				
			if(!ProcsUnityMy.Child_Is(gameObject, child, false))
			{
				Debug.LogError("Behaviour_DisablerSlow. Not child. child = " + DebugMy.Hier(child) + ". Of obj = " + DebugMy.Hier(gameObject) + ". [Behaviour_DisablerSlow. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
				continue;
			}
			
			// deactivate_On_Reset takes precedence; if both flags are false the children keep
			// whatever state they had.
			if(deactivate_On_Reset)
			{
				ProcsUnityMy.ObjectAndChildren_Active(child, false);
			}
			else
			if(activate_If_Not_DeactivateOnReset)
			{
				ProcsUnityMy.ObjectAndChildren_Active(child, true);
			}
		}
	}
	
	//-------------
	public override void Initialize_Do(OneGameObj oneGameObj_Param)
	{	
		if(initialized) return;

		//order important
		base.Initialize_Do(oneGameObj_Param);
	}
	
	//-------------
	public static Behaviour_Children_ActDeact_Slow Get(GameObject obj, bool noError_If_NotFound = false)
	{
		// Returns null when missing; the error is logged unless noError_If_NotFound is true.
		Behaviour_Children_ActDeact_Slow beh = obj.GetComponent(typeof(Behaviour_Children_ActDeact_Slow)) as Behaviour_Children_ActDeact_Slow;
		if(!beh && !noError_If_NotFound)
		{
			Debug.LogError("Behaviour_Animations. No component in obj = " + DebugMy.Hier(obj) + ". [Behaviour_Animations. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
		}
		
		return beh;		
	}
}
