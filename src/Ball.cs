/*
 * Physics for the player's ball. Each trigger and collision event is first passed to GamePlay.gp,
 * and only while GamePlay.Ball_Is_InGamePlay() holds. Staying in a propeller zone adds a push
 * along that propeller's direction, weaker near the zone's edge. Hitting a pinball bumper replaces
 * the velocity with a fixed-speed bounce and starts a scale animation and a sound. Both events
 * raise a flag (inPropeller, afterPinball) and store a snapshot of velocity and position. Update
 * clears each flag on a timeout, an x-velocity sign change or enough x travel, then counts the
 * time since it cleared in the matching _Off_Time field.
 */
using UnityEngine;

public class Ball : MonoBehaviour {
	
	/// <summary>
	/// Set by a bumper hit in OnCollisionEnter; cleared by Update or by any other collision.
	/// </summary>
	public bool afterPinball = false;
	public Vector3 velocity_Was_WhenPinball = Vector3.zero;
	public Vector3 position_Was_WhenPinball = Vector3.zero;
	/// <summary>
	/// Seconds since the last bumper hit; Update counts it up only while afterPinball is set.
	/// </summary>
	public float pinballWasLast_Time = 10000;
	/// <summary>
	/// With 0.2, afterPinball ends on the first Update after more than 0.2 seconds have
	/// accumulated.
	/// </summary>
	public static float AfterPinball_PinballWas_Time_To_Stop = 0.2f;
	public static bool AfterPinball_Stop_When_X_Velocity_Changes = true;
	/// <summary>
	/// A value of -1 turns off the x-distance check in Update.
	/// </summary>
	public static float AfterPinball_Stop_When_Distance_X_MoreThan = 1.5f;
	/// <summary>
	/// Zero while afterPinball is set, then grows by deltaTime each frame; every non-bumper
	/// collision puts it back to 10000.
	/// </summary>
	public float afterPinball_Off_Time = 10000;
	
	public bool inPropeller = false;
	/// <summary>
	/// Every OnTriggerStay in a propeller resets this to 0 and each Update adds one; with the limit
	/// 2 the flag clears on the third Update with no stay in between.
	/// </summary>
	public int inPropeller_Not_Frames = 0;
	public int InPropeller_Not_Frames_To_Clear_InPropeller = 2;
	public static bool InPropeller_Clear_When_X_Velocity_Changes = true;
	public static float InPropeller_Clear_When_Distance_X_MoreThan = 0.1f;
	public Vector3 velocity_Was_WhenPropeller = Vector3.zero;
	public Vector3 position_Was_WhenPropeller = Vector3.zero;
	/// <summary>
	/// Zero while inPropeller is set, then grows by deltaTime; a non-bumper collision puts it back
	/// to 10000.
	/// </summary>
	public float inPropeller_Off_Time = 10000;
	
	void OnTriggerEnter (Collider other) 
	{
		if(!GamePlay.Ball_Is_InGamePlay()) return;
		
		GamePlay.gp.Ball_OnTriggerEnter(other);
		
		if(GamePlay.ballMovement_Off)return;

		
	}

	void OnTriggerStay (Collider other) 
	{
		if(!GamePlay.Ball_Is_InGamePlay()) return;

		GamePlay.gp.Ball_OnTriggerStay(other);
		
		// Objects without OneGameObj get no push, although GamePlay has already seen the event.
		OneGameObj one = other.gameObject.GetComponent(typeof(OneGameObj)) as OneGameObj;
		if(!one) return;
		
		ObjType otOfFriend = one.ot;

		// Matches the launch propellers and the two level propeller types; any other object gets
		// no push.
		if(ObjType.Arr_IsHaveOne(GamePlay.obstaclePropeller_Arr2Launch, one.one)
		   || one.one.ot == GamePlay.obstaclePropeller_LevelUp_Type
		   || one.one.ot == GamePlay.obstaclePropeller_LevelDo_Type 
		   )
		{
			Vector3 otOfFriend_PropellerDirection = otOfFriend.propellerDirection;
			Vector3 posFriendBody = one.transform.position;
			
			// The reference point is the body's position plus the collider offset, moved against
			// the propeller direction by half the collider size through MathMy.Vector3_Mul_Coo.
			posFriendBody += one.ot.colliderOffset;
			posFriendBody -= MathMy.Vector3_Mul_Coo(otOfFriend_PropellerDirection, one.ot.colliderSize / 2);
			float distance = Vector3.Distance(transf.position, posFriendBody);
			// The collider's full diagonal length is the distance at which the push fades to zero.
			float coldKeRadiusMax = one.ot.colliderSize.magnitude;
			
			float distancePercent = distance / coldKeRadiusMax;
			float dopForceCoo = 1;
			// Up to the fade threshold the push is full; past it, the push falls linearly to 0 at
			// distancePercent 1. E.g. with a threshold of 0.5 and distancePercent 0.75: (0.75 -
			// 0.5) / 0.5 = 0.5, so dopForceCoo = 0.5. Past 1 the value goes negative and is
			// clamped to 0.
			if(distancePercent > GamePlay.ObstaclePropeller_Blow_Fade_From_Zone_Percent)
			{
				dopForceCoo = (distancePercent - GamePlay.ObstaclePropeller_Blow_Fade_From_Zone_Percent) / (1 - GamePlay.ObstaclePropeller_Blow_Fade_From_Zone_Percent);
				dopForceCoo = 1 - dopForceCoo;
				if(dopForceCoo < 0) dopForceCoo = 0;
			}
			
			// Multiplying by deltaTime makes the acceleration setting act per second; the result
			// is added to the current velocity rather than replacing it.
			Vector3 impulseVect = otOfFriend_PropellerDirection * dopForceCoo * GamePlay.ObstaclePropeller_Blow_Acceleration * Time.deltaTime;
			
			gameObject.GetComponent<Rigidbody>().velocity += impulseVect;

			// The snapshot is taken after the push, so Update's sign and distance checks compare
			// against the pushed state.
			inPropeller = true;
			inPropeller_Not_Frames = 0;
			velocity_Was_WhenPropeller = GetComponent<Rigidbody>().velocity;
			position_Was_WhenPropeller = transf.position;
		}
	}
	
	void OnCollisionEnter (Collision collisionInfo) 
	{
		if(!GamePlay.Ball_Is_InGamePlay()) return;
		
		GamePlay.gp.Ball_AndCollision(collisionInfo);
		
		OneGameObj one = collisionInfo.transform.gameObject.GetComponent(typeof(OneGameObj)) as OneGameObj;
		if(!one) return;
		
		ObjType otOfFriend = one.ot;
		
		if(otOfFriend == GamePlay.obstaclePinball_Type)
		{
			
			// Direction from the bumper centre to the ball in the XY plane; Normalize gives a zero
			// vector if the two centres coincide.
			Vector3 vect = transf.position - one.transform.position;
			vect.z = 0;
			vect.Normalize();
			vect *= GamePlay.obstaclePinball_Push_Speed;
			// Replaces the whole velocity, so the bounce speed is obstaclePinball_Push_Speed
			// whatever the incoming speed.
			gameObject.GetComponent<Rigidbody>().velocity = vect;
			
			AnimatorMy anim = one.one.animatorInChild; 

			// Scales from 1 toward pinball_Animation_ScaleTo and back. The rate is the
			// out-and-back distance 2*(ScaleTo-1) divided by pinball_Animation_Time; e.g. 1.2 and
			// 0.2 give 2 per second.
			anim.localScaleAnim.PingPong_On(Vector3.one, 
			                           new Vector3(GamePlay.pinball_Animation_ScaleTo,
			            				GamePlay.pinball_Animation_ScaleTo,
			            				GamePlay.pinball_Animation_ScaleTo), 
			            					2 * (GamePlay.pinball_Animation_ScaleTo - 1) / GamePlay.pinball_Animation_Time, 
			            					AnimatorApply.Coordinate_Each);
			
			// Ends the scale animation after pinball_Animation_Time.
			anim.localScaleAnim.OffByTime_On(GamePlay.pinball_Animation_Time, true);
			
			GamePlay.Audio_PlayClipAtPoint(GamePlay.obstaclePinball_Sound, 
			                               transf.position);
			
			afterPinball = true;
			pinballWasLast_Time = 0;
			velocity_Was_WhenPinball = GetComponent<Rigidbody>().velocity;
			position_Was_WhenPinball = transf.position;
		}		
		else
		{
			// Any collision other than a bumper ends the after-bounce state at once and sets both
			// off-timers back to 10000.
			inPropeller_Off_Time = 10000;
			afterPinball = false;
			afterPinball_Off_Time = 10000;
		}
	}

	void Update () 
	{
		float deltaTime = Time.deltaTime;
		
		// OnTriggerStay re-raises this flag while the ball stays in a propeller, so here it is
		// only cleared; each of the three checks below can clear it.
		if(inPropeller)
		{
			inPropeller_Off_Time = 0;
			inPropeller_Not_Frames ++;
			if(inPropeller_Not_Frames > InPropeller_Not_Frames_To_Clear_InPropeller)
			{
				inPropeller = false;
			}
			
			if(InPropeller_Clear_When_X_Velocity_Changes)
			{
				// Mathf.Sign returns 1 for 0, so an x-velocity of exactly zero counts as positive.
				if( Mathf.Sign(GetComponent<Rigidbody>().velocity.x) !=  Mathf.Sign(velocity_Was_WhenPropeller.x) )
				{
					inPropeller = false;
				}
			}
			
			// -1 disables this check.
			if(InPropeller_Clear_When_Distance_X_MoreThan != -1)
			{
				if( Mathf.Abs(transf.position.x - position_Was_WhenPropeller.x) > InPropeller_Clear_When_Distance_X_MoreThan )
				{
					inPropeller = false;
				}
			}
		} else
		{
			inPropeller_Off_Time += deltaTime;
		}
		
		if(afterPinball)
		{
			afterPinball_Off_Time = 0;
			pinballWasLast_Time += deltaTime;
			if(pinballWasLast_Time > AfterPinball_PinballWas_Time_To_Stop)
			{
				afterPinball = false;
			}
			
			if(AfterPinball_Stop_When_X_Velocity_Changes)
			{
				if( Mathf.Sign(GetComponent<Rigidbody>().velocity.x) !=  Mathf.Sign(velocity_Was_WhenPinball.x) )
				{
					afterPinball = false;
				}
			}
			
			if(AfterPinball_Stop_When_Distance_X_MoreThan != -1)
			{
				if( Mathf.Abs(transf.position.x - position_Was_WhenPinball.x) > AfterPinball_Stop_When_Distance_X_MoreThan )
				{
					afterPinball = false;
				}
			}
		} else
		{
			afterPinball_Off_Time += deltaTime;
		}
	}
	
	/// <summary>
	/// Cached in Awake, before any trigger or collision callback reads it.
	/// </summary>
	private Transform transf;
	
	void Awake()
	{
		transf = gameObject.transform;
	}
}
