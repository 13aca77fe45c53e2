/*
 * Records the local position, scale and Euler angles of obj_StateOf at initialization. When
 * trasform_Return_Initials is set, it writes them back on each reset or on a manual call.
 * Initialize_Do must run first, since it sets transf_StateOf and the stored values. When
 * transform_Std_Must is set, the transform is also handed to TransformLockStd during
 * initialization.
 */
using UnityEngine;


public class Behaviour_ObjectState : OneGameBehaviour
{
	public GameObject obj_StateOf;
	
	[System.NonSerialized]
	public Transform transf_StateOf;
	
	public bool transform_Std_Must;
	public bool trasform_Return_Initials;
	
	/// <summary>
	/// These three values are captured once, in Initialize_Do, and never updated, so a restore
	/// always returns to the state seen at first initialization.
	/// </summary>
	[System.NonSerialized]
	private Vector3 transform_Initial_LocalPosition;
	[System.NonSerialized]
	private Vector3 transform_Initial_LocalScale;
	[System.NonSerialized]
	private Vector3 transform_Initial_LocalEulerAngles;
	
	public Behaviour_ObjectState()
	{		
	}
	
	//-------------
	public virtual void Behaviour_ObjectState__Reset_Manually_Do(bool reset_Main_Is = false)
	{	
		// reset_Main_Is is not read here; Reset_Do passes true, and manual calls default to false.
		if(trasform_Return_Initials)
		{
			transf_StateOf.localPosition = transform_Initial_LocalPosition;
			transf_StateOf.localScale = transform_Initial_LocalScale;
			// Euler angles read from a transform can differ from those typed in the editor, for
			// example -90 reads back as 270, but they describe the same rotation.
			transf_StateOf.localEulerAngles = transform_Initial_LocalEulerAngles;
		}
	}
	
	//-------------	
	public override void Update_Do(float deltaTime)
	{
		base.Update_Do(deltaTime);
	}
	
	//-------------	
	public override void Reset_Do()
	{
		//order important
		base.Reset_Do();
		
		//further
		Behaviour_ObjectState__Reset_Manually_Do(true);
	}

	//-------------	
	public override void Initialize_Do(OneGameObj oneGameObj_Param)
	{	
		if(initialized) return;
		
		//order important
		base.Initialize_Do(oneGameObj_Param);

		//furher initializations
		if(!obj_StateOf)
		{
			// On this path transf_StateOf and the stored values stay unset, while the behaviour
			// still counts as initialized.
			Debug.LogError("Behaviour_ObjectState. !obj_StateOf. obj = " + DebugMy.Hier(gameObject) + ". [Behaviour_ObjectState. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
			return;
		}
		
		transf_StateOf = obj_StateOf.transform;
		// The snapshot is taken before TransformLockStd is called below, so it records the
		// transform as it was before that call.
		transform_Initial_LocalPosition = transf_StateOf.localPosition;
		transform_Initial_LocalScale = transf_StateOf.localScale;
		transform_Initial_LocalEulerAngles = transf_StateOf.localEulerAngles;
		
		if(transform_Std_Must)
		{
			TransformLockStd.Transform_Std_Is_CanSet(transf_StateOf, false, false);
		}
	}
	
	//-------------
	public static Behaviour_ObjectState Get(GameObject obj, bool noError_If_NotFound = false)
	{
		Behaviour_ObjectState beh = obj.GetComponent(typeof(Behaviour_ObjectState)) as Behaviour_ObjectState;
		if(!beh && !noError_If_NotFound)
		{
			Debug.LogError("Behaviour_ObjectState. No component in obj = " + DebugMy.Hier(obj) + ". [Behaviour_ObjectState. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
		}
		
		return beh;		
	}
}
