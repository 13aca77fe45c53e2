/*
 * Collects every Animation component under the game object, inactive ones included, into animArr
 * during Initialize_Do, and can jump each one's default clip to its end. Subclasses read animArr
 * in their Reset_Do, so Initialize_Do must have run before any reset or wind call.
 */
using UnityEngine;

public class Behaviour_Animations : OneGameBehaviour
{
	[System.NonSerialized]
	public Animation[] animArr;
		
	public Behaviour_Animations()
	{
	}
	
	//-------------
	public void Behaviour_Animations__Wind_To_End()
	{
		// animArr is built only in Initialize_Do, so this needs initialization first.
		foreach(Animation anim in animArr)
		{
			if(anim.clip)
			{
				AnimationState state = anim[anim.clip.name];
				// Setting time to the clip length puts the state on its last frame; for a 2 s
				// clip, time becomes 2.
				state.time = state.length;
			}
		}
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
		// Repeated calls return here, so animArr is built only once.
		if(initialized) return;

		//order important
		base.Initialize_Do(oneGameObj_Param);

		//furher initializations
		Component[] componentsArr = gameObject.GetComponentsInChildren(typeof(Animation), true);
		animArr = new Animation[componentsArr.Length];
		
		for(int i = 0; i < componentsArr.Length; i++)
		{
			animArr[i] = componentsArr[i] as Animation;
		}
	}
	
	//-------------
	public static Behaviour_Animations Get(GameObject obj, bool noError_If_NotFound = false)
	{
		// Returns null when the component is missing; the error is logged unless
		// noError_If_NotFound is true.
		Behaviour_Animations beh = obj.GetComponent(typeof(Behaviour_Animations)) as Behaviour_Animations;
		if(!beh && !noError_If_NotFound)
		{
			Debug.LogError("Behaviour_Animations. No component in obj = " + DebugMy.Hier(obj) + ". [Behaviour_Animations. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
		}
		
		return beh;		
	}
}
