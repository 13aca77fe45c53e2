/*
 * Adds a Rigidbody reference to the main animation behaviour and resolves it in Initialize_Do
 * after the base has looked up the Animation.
 */
using UnityEngine;


public class Behaviour_MainAnimationBody : Behaviour_MainAnimation
{
	public GameObject obj_With_RigidBody;
	
	[System.NonSerialized]
	public Rigidbody mainRigidbody;

	public Behaviour_MainAnimationBody()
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
		if(!obj_With_RigidBody)
		{
			Debug.LogError("Character_Animation. !obj_With_RigidBody. obj = " + DebugMy.Hier(gameObject) + ". [Character_Animation. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
			return;
		}
		if(!obj_With_RigidBody.GetComponent<Rigidbody>())
		{
			Debug.LogError("Character_Animation. No rigidbody in obj_With_RigidBody. obj = " + DebugMy.Hier(gameObject) + ". [Character_Animation. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
			return;
		}
		
		// mainRigidbody stays null on either failure above.
		mainRigidbody = obj_With_RigidBody.GetComponent<Rigidbody>();
	}	
	//-------------
	public static new Behaviour_MainAnimationBody Get(GameObject obj, bool noError_If_NotFound = false)
	{
		// Declared new, so calls through Behaviour_MainAnimation still use the base lookup. This
		// one finds only components of this type or its subclasses.
		Behaviour_MainAnimationBody beh = obj.GetComponent(typeof(Behaviour_MainAnimationBody)) as Behaviour_MainAnimationBody;
		if(!beh && !noError_If_NotFound)
		{
			Debug.LogError("Behaviour_MainAnimationBody. No component in obj = " + DebugMy.Hier(obj) + ". [Behaviour_MainAnimationBody. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
		}
		
		return beh;		
	}
}
