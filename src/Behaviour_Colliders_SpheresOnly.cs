/*
 * After the base collider setup fills collidersArr, checks that each collider is a SphereCollider
 * and logs an error for the first one that is not.
 */
using UnityEngine;


public class Behaviour_Colliders_SpheresOnly : Behaviour_Colliders_SpheresBoxes
{
	public Behaviour_Colliders_SpheresOnly()
	{		
	}
		
	//-------------	
	public override void Initialize_Do(OneGameObj oneGameObj_Param)
	{	
		if(initialized) return;
		
		//order important
		base.Initialize_Do(oneGameObj_Param);

		//furher initializations

		foreach(Collider coll in collidersArr)
		{			
			SphereCollider seph = coll as SphereCollider;
			
			if(seph)
			{				
			}
			else
			{
				Debug.LogError("Behaviour_Colliders_SpheresOnly. collider is not Sphere. coll =" + DebugMy.Hier(coll) + ". obj = " + DebugMy.Hier(gameObject) + ". [EventZoneSpheresOnly. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
				// Stops at the first non-sphere, so at most one error is logged per
				// initialization.
				break;
			}
		}
		
	}
}
