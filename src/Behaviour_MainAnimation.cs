/*
 * Fetches the Animation component from a designated object once, in Initialize_Do, and exposes it
 * as mainAnimation. If obj_With_Animation is unset or has no Animation, an error is logged and
 * mainAnimation stays null. The behaviour still counts as initialized, because the base call has
 * already set the flag.
 */
using UnityEngine;


public class Behaviour_MainAnimation : OneGameBehaviour
{
	public GameObject obj_With_Animation;
	
	[System.NonSerialized]
	public Animation mainAnimation;
	
	public Behaviour_MainAnimation()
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
	}

	//-------------	
	public override void Initialize_Do(OneGameObj oneGameObj_Param)
	{	
		if(initialized) return;
		
		//order important
		base.Initialize_Do(oneGameObj_Param);

		//furher initializations
		if(!obj_With_Animation)
		{
			Debug.LogError("Character_Animation. !obj_With_Animation. obj = " + DebugMy.Hier(gameObject) + ". [Character_Animation. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
			return;
		}
		
		// Logs the missing component here and leaves mainAnimation null rather than assigning a
		// null result.
		if(!obj_With_Animation.GetComponent<Animation>())
		{
			Debug.LogError("Character_Animation. No animation in obj_With_Animation. obj = " + DebugMy.Hier(gameObject) + ". [Character_Animation. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
			return;
		}
		
		mainAnimation = obj_With_Animation.GetComponent<Animation>();
	}			
	
	//-------------
	public static Behaviour_MainAnimation Get(GameObject obj, bool noError_If_NotFound = false)
	{
		// Returns null when missing; the error is logged unless noError_If_NotFound is true.
		Behaviour_MainAnimation beh = obj.GetComponent(typeof(Behaviour_MainAnimation)) as Behaviour_MainAnimation;
		if(!beh && !noError_If_NotFound)
		{
			Debug.LogError("Behaviour_MainAnimation. No component in obj = " + DebugMy.Hier(obj) + ". [Behaviour_MainAnimation. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
		}
		
		return beh;		
	}
}
