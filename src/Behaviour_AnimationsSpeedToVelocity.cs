/*
 * Scales the playback speed of playing Animation clips to how fast the object moves. The speed
 * comes from a non-kinematic Rigidbody's velocity, or else from the ping-pong x speed of
 * AnimatorMy's local position animation. Initialize_Do finds both components among the children.
 * AnimationSpeed_To_Velocity then applies the computed speed on every reset, and also on each
 * update when eachUpdate is set, always after the base behaviour has run.
 */
using UnityEngine;


public class Behaviour_AnimationsSpeedToVelocity : Behaviour_Animations
{
	public bool log;
	public bool eachUpdate = true;
	
	public float standing_SpeedScale = 1f;
	public float standing_Velocity_Magnitude = 0.9f;
	
	public float speedScale_1_Velocity = 1f;
	public float speedScale_2_Velocity = 1.1f;
	
	[System.NonSerialized]
	protected Rigidbody rigidBody;
	[System.NonSerialized]
	protected AnimatorMy animatorMy;
		
	public Behaviour_AnimationsSpeedToVelocity()
	{		
	}
	
	//-------------
	public float AnimationSpeed_Count()
	{
		if(log) Debug.Log("Anim_Speed_To_Vel. Count start. Obj = " + gameObject.name);
		
		// The value -1 marks that no source has been read yet, so the animator is consulted only
		// when no usable Rigidbody was found.
		float velocityMagnitude = -1;
		
		if(rigidBody)
		if(!rigidBody.isKinematic)
		{
			if(log) Debug.Log("    * from rigidbody.");
			velocityMagnitude = rigidBody.velocity.magnitude;
		}
		if(velocityMagnitude < 0)
		if(animatorMy)
		{
			// Once an AnimatorMy exists, the magnitude falls back to 0, so an idle animator or a
			// mode other than ping-pong yields the standing scale.
			velocityMagnitude = 0f;
			
			if(animatorMy.localPositionAnim.IsOn())
			{
				if(log) Debug.Log("    * from animator PuingPong.");
				if(animatorMy.localPositionAnim.pingPong)
				{
					velocityMagnitude = animatorMy.localPositionAnim.pp_speed.x;
				}
				else
				{
					Debug.LogWarning("Behaviour_AnimationsSpeedToVelocity. Unknow animatorMy AnimatorVector3 in On. obj = " + DebugMy.Hier(gameObject) + ". [Behaviour_AnimationsSpeedToVelocity. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
					Debug.LogWarning("    Only OingPong can be used for the moment.");
				}
			}
		}
		
		if(velocityMagnitude < 0f)
		{
			Debug.LogError("Behaviour_AnimationsSpeedToVelocity. magniture is < 0. Returning standing_SpeedScale. obj = " + DebugMy.Hier(gameObject) + ". [Behaviour_AnimationsSpeedToVelocity. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
			return standing_SpeedScale;
		}
		if(log) Debug.Log("    velocityMagnitude = " + velocityMagnitude);
				
		// Speeds below this threshold count as standing.
		if(velocityMagnitude < standing_Velocity_Magnitude) return standing_SpeedScale;
		
		float coeff = speedScale_2_Velocity/speedScale_1_Velocity;
		// The speed grows linearly from 1 at the threshold. With the defaults, coeff is 1.1/1 =
		// 1.1, and a magnitude of 2.9 gives 1 + 0.1*(2.9-0.9) = 1.2.
		float finalAnimSpeed = 1f + (coeff - 1f)*(velocityMagnitude - standing_Velocity_Magnitude);
		if(log) Debug.Log("    coeff = " + coeff);
		if(log) Debug.Log("    finalAnimSpeed = " + finalAnimSpeed);
		return finalAnimSpeed;
	}
	
	//-------------
	public void AnimationSpeed_To_Velocity()
	{
		float animationSpeed = AnimationSpeed_Count();
		
		foreach(Animation anim in animArr)
		{
			if(anim.clip)
			if(anim.IsPlaying(anim.clip.name))
			{
				// Only the default clip's state is changed, and clips that are not playing keep
				// their current speed.
				anim[anim.clip.name].speed = animationSpeed;
			}
		}
	}
	
	//-------------	
	public override void Update_Do(float deltaTime)
	{
		//order important
		base.Update_Do(deltaTime);
		
		//further
		if(eachUpdate)
		{
			AnimationSpeed_To_Velocity();
		}
	}
	
	//-------------	
	public override void Reset_Do()
	{
		//order important
		base.Reset_Do();
		
		//further
		AnimationSpeed_To_Velocity();
	}
	
	//-------------
	public override void Initialize_Do(OneGameObj oneGameObj_Param)
	{	
		if(initialized) return;

		//order important
		base.Initialize_Do(oneGameObj_Param);

		//furher initializations
		rigidBody = gameObject.GetComponentInChildren(typeof(Rigidbody)) as Rigidbody;
		animatorMy = gameObject.GetComponentInChildren(typeof(AnimatorMy)) as AnimatorMy;
		
		// With neither component, AnimationSpeed_Count logs an error and returns
		// standing_SpeedScale.
		if(!rigidBody && !animatorMy)
		{
			Debug.LogError("Behaviour_AnimationsSpeedToVelocity. No RigidBody and AnimatorMy. obj = " + DebugMy.Hier(gameObject) + ". [Behaviour_AnimationsSpeedToVelocity. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
			return;
		}
	}
}
