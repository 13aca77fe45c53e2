/*
 * A variant of the object-state behaviour that holds four public Euler-angle fields. At
 * initialization it logs an error if transform_Std_Must or trasform_Return_Initials is off. Its
 * reset, update and manual-reset overrides only pass through to the base.
 */
using UnityEngine;


public class Behaviour_ObjectState_HeroOutPointer : Behaviour_ObjectState
{
	/// <summary>
	/// The defaults rotate only about z, by 270, 90, 180 and 0 degrees.
	/// </summary>
	public Vector3 eulerAngles_Le_Out = new Vector3(0f, 0f, 270);
	public Vector3 eulerAngles_Ri_Out = new Vector3(0f, 0f, 90);
	public Vector3 eulerAngles_Up_Out = new Vector3(0f, 0f, 180);
	public Vector3 eulerAngles_Do_Out = new Vector3(0f, 0f, 0);

	//-------------
	public override void Behaviour_ObjectState__Reset_Manually_Do(bool reset_Main_Is = false)
	{	
		base.Behaviour_ObjectState__Reset_Manually_Do(reset_Main_Is);
	}
	
	
	//-------------	
	public override void Update_Do(float deltaTime)
	{
		base.Update_Do(deltaTime);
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

		//furher initializations
		if(!transform_Std_Must)
		{
			Debug.LogError("Behaviour_ObjectState_HeroOutPointer. !transform_Std_Must. Why? obj = " + DebugMy.Hier(gameObject) + ". [Behaviour_ObjectState_HeroOutPointer. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
		}
		if(!trasform_Return_Initials)
		{
			Debug.LogError("Behaviour_ObjectState_HeroOutPointer. !trasform_Return_Initials. Why? obj = " + DebugMy.Hier(gameObject) + ". [Behaviour_ObjectState_HeroOutPointer. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
		}
	}
	
	//-------------
	public static new Behaviour_ObjectState_HeroOutPointer Get(GameObject obj, bool noError_If_NotFound = false)
	{
		// Declared new, so lookups through this class find only this type or its subclasses, while
		// Behaviour_ObjectState.Get still finds any state behaviour.
		Behaviour_ObjectState_HeroOutPointer beh = obj.GetComponent(typeof(Behaviour_ObjectState_HeroOutPointer)) as Behaviour_ObjectState_HeroOutPointer;
		if(!beh && !noError_If_NotFound)
		{
			Debug.LogError("Behaviour_ObjectState_HeroOutPointer. No component in obj = " + DebugMy.Hier(obj) + ". [Behaviour_ObjectState_HeroOutPointer. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
		}
		
		return beh;		
	}
}
