/*
 * Handles the ball entering or staying inside a trigger collider during play, routing each contact
 * by what it touched. Fixed scene objects are checked first (bottom wall, teleport, side
 * boundaries, tutorial and level exits), and each returns on a match. Any other trigger must carry
 * a OneGameObj, and its object type index picks the effect: breakable platforms fall, bonuses
 * apply and are released, and holes, pins or monsters start the ball's game-over animation. The
 * enter and stay callbacks share the one routine, so the itEnter flag limits one-off effects like
 * sounds, pickups and deaths to the first contact.
 */
using UnityEngine;
using System;

public partial class GamePlay : GamePlayMono {

private void Ball_AndTrigger ( Collider other, bool itEnter )    {
	// No trigger effect of any kind applies while the ball is out of gameplay.
	if( !Ball_Is_InGamePlay() ) { return; }
	
	//Trigger can be not OneGameObj -> test if OneGameObj first
		 	OneGameObj trigOne = OneGameObj.Get( other.gameObject, true );
			// A trigger's own reaction to the hero runs first, before any routing below, so it
			// also fires for the fixed scene objects.
			if( trigOne ) 
			{
				trigOne.Other_And_OurTrigger_Do ( gp.hero_One.oneGame, true, itEnter );
			}
			
	//bottomWall
	if ( other.gameObject == bottomWall_TheWall_Obj )  {
		// The wall pushes on every enter and stay frame, scaled by deltaTime, with separate rates
		// for rising and falling balls.
		Vector3 vel= ballRig.velocity;
		if( vel.y > 0 ) {
			vel.y += bottomWall_Acceleration_Y_WhenUp * Time.deltaTime;
		}
		else {
			vel.y += bottomWall_Acceleration_Y_WhenDown * Time.deltaTime;	
		}
		ballRig.velocity = vel;
		//sound
		if (itEnter)  {
			float speed = ballRig.velocity.magnitude;
			float volume = 1;
			// The volume rises linearly between the two speed settings and stays 1 from the max
			// speed up. With no-volume at 2, max at 10 and speed 6, the volume is (6-2)/(10-2) =
			// 0.5.
			if( speed < hero_WaterIn_Sound_MaxVolume_AtSpeed ) 	{
				volume = (speed - hero_WaterIn_Sound_NoVolume_AtSpeed)/(hero_WaterIn_Sound_MaxVolume_AtSpeed - hero_WaterIn_Sound_NoVolume_AtSpeed);
			}
			Audio_PlayClipAtPoint ( hero_WaterIn_Sound, ballRig.transform.position, false, volume       );
		}
		return;
	}
	
	//worldTeleport
	if ( other.gameObject == worldTeleport_Obj )  {
		if (itEnter)  {
			// The score is raised to this game's highest before game over starts, and the start
			// and end calls run one after the other in the same frame.
			scores = scores_ThisGame_Highest;
			Ball_GameOver_Start ( true );
			Ball_GameOver_End ( false );
		}
		return;
	}
	
	//boundaryPlayFiled
	if ( (other.gameObject == boundaryPlayFiled_Left_Obj) ||    (other.gameObject == boundaryPlayFiled_Right_Obj)      )  {
		// A value of -1 means side acceleration is switched off, so the boundaries only log and
		// exert no push.
		if( boundaryPlayFiled_Acceleration_X == -1 ) {
			Debug.LogError ( "boundaries playfield acceleration tirnd off. But still they are triggers." );
			return;
		}
		Vector3 vel= ballRig.velocity;
		// The left wall adds positive x speed and the right one subtracts it, so both push the
		// ball back toward the middle on every enter and stay frame.
		if( other.gameObject == boundaryPlayFiled_Left_Obj ) {
			vel.x += boundaryPlayFiled_Acceleration_X * Time.deltaTime;
		}
		else {
			vel.x -= boundaryPlayFiled_Acceleration_X * Time.deltaTime;
		}
		ballRig.velocity = vel;
		return;
	}
	
	// tutorial_Exit_Obj, level_Exit_Obj
	if ( other.gameObject == tutorial_Exit_Obj ) {
		if(  itEnter ) {
			Ball_AndTrigger_Tutorial_Exit();
		}
		return;
	}
	if ( other.gameObject == level_Exit_Obj ) {
		if(  itEnter ) {
			// The exit object is passed to the reload coroutine, so the reload runs over later
			// frames rather than at once.
			StartCoroutine ( Ball_AndTrigger_Level_Exit_Reload (  level_Exit_Obj  ) );
		}
		return;
	}
	
	
	OneGameObj oneOher = ((GameObject)other.gameObject).GetComponent( typeof(OneGameObj) ) as OneGameObj;
	if( ! oneOher ) {
		Debug.LogWarning ("Ball_AndTrigger. Trigger is not OneGameObj. other.gameObject = " + DebugMy.Hier(other.gameObject ) + ". Why?");
		return;
	}
	
	// Unlike the fixed objects above, the type branches below do not all return, so several of
	// them are tested against the same type index.
	ObjType otherOT = oneOher.ot;
	
	//platformBreaking, platfOneTimeFalling
	if (  otherOT.index == platfBreakingType.index     ||      otherOT.index == platfOneTimeFallingType.index  )  {
		if ( itEnter ) {
			// The platform takes over the ball's velocity and turns into a falling physics body.
			Rigidbody har = oneOher.gameObject.GetComponent<Rigidbody>();
			har.useGravity = true;
			har.velocity = ballRig.velocity;
			// When the sign comes from the ball, the random spin follows the ball's spin
			// direction. With a random 3 and a ball spin z of -5, speedAng becomes -3 and the
			// platform spins at -8.
			float speedAng = UnityEngine.Random.Range ( PlatfBreakingOrIceEtc__AngSpeed_Addition_Rnd_Min, PlatfBreakingOrIceEtc__AngSpeed_Addition_Rnd_Max );
			if ( PlatfBreakingOrIceEtc__Sign_From_Ball_Is ) {
				speedAng = Mathf.Abs(speedAng);
				if( ballRig.angularVelocity.z < 0 ) {
					speedAng = -speedAng;
				}
			}
			har.angularVelocity = new Vector3 ( 0, 0, ballRig.angularVelocity.z + speedAng );
			// The platform moves to the not-traced layer with its children, the same layer the
			// monster branch below checks.
			ProcsUnityMy.ObjectAndChildren_ToLayer ( har.gameObject, Layer_Not_Traced_Num );
			
			
			
			if(   oneOher.one.animator  ) {
				oneOher.one.animator.Off();
			}
			//sound
			if( otherOT.index == platfBreakingType.index ) {
				Audio_PlayClipAtPoint ( platformBreaking_Sound, ballTr.position, false, 1);
			}
			if( otherOT.index == platfOneTimeFallingType.index ) {
				Audio_PlayClipAtPoint ( platformOneTime_Sound, ballTr.position, false, 1);
			}
			
		}
	}
	
	//bonusSlow
	if (    otherOT.index == bonusSlow_Type.index      &&          itEnter       ) {
		// maxTime_Without is the camera's downward speed in Update, so this slows the scroll,
		// clamped at maxTime_Min. For example, 5 minus 1 gives 4, and a min of 4.5 would lift it
		// back to 4.5.
		cameraSpeed_Appear.maxTime_Without = cameraSpeed_Appear.maxTime_Without - BonusSlow_CameraDecreaseSpeed;
		if( cameraSpeed_Appear.maxTime_Without < cameraSpeed_Appear.maxTime_Min ) {
			cameraSpeed_Appear.maxTime_Without = cameraSpeed_Appear.maxTime_Min; 
		}
		Audio_PlayOneShot_No3D    ( bonusSlow_On_Sound, 1  );
		oneOher.one.Release_SetActiveFalse();
	}
	
	//BonusBlowAllPlatf
	if (    otherOT.index == bonusBlowAllPlatf_Type.index      &&          itEnter       ) {
		ObjOne except = null;
		// The platform under the bonus is spared unless the setting says to remove it too. Pins
		// pass null, so none of them are spared.
		if( ! BonusBlowAllPlatf_Remove_Also_Under_Him ) {
			except = oneOher.bonus_OnePlatformUnder;
		}
		
		platfUsualType.Do_All ( OneGameObj_Command.Disappear_By_Scale, except, 0 );
		foreach ( ObjType otPlatfym in platf_AsUsual_Type_List ) {
			otPlatfym.Do_All ( OneGameObj_Command.Disappear_By_Scale, except, 0 );
		}
		platfOneTimeType.Do_All ( OneGameObj_Command.Disappear_By_Scale, except, 0 );

		platfBreakingType.Do_All ( OneGameObj_Command.Disappear_By_Scale, except, 0 );
		obstaclePin_Type  .Do_All (OneGameObj_Command.Disappear_By_Scale, null, 0  );
		obstaclePin_LevelDo_Type.Do_All ( OneGameObj_Command.Disappear_By_Scale, null, 0 );
		obstaclePin_LevelLe_Type.Do_All ( OneGameObj_Command.Disappear_By_Scale, null, 0 );
		obstaclePin_LevelRi_Type.Do_All ( OneGameObj_Command.Disappear_By_Scale, null, 0 );
		
		
		Audio_PlayOneShot_No3D    ( bonusBlowAllPlatf_On_Sound, 1  );
		oneOher.one.Release_SetActiveFalse();
	}
	
	//bonusbottomWall
	if (    otherOT.index == bonusbottomWall_Type.index      &&          itEnter       ) {
		StartCoroutine ( BottomWall_Animate_WaitForSeconds ( -1 ) );
		if( bottomWall_Sound_At_Get ) {
			Audio_PlayOneShot_No3D    ( bonusBottomWall_On_Sound, 1  );
		}
		
		oneOher.one.Release_SetActiveFalse();
	}
		
	
	//bonusStar
		if (    otherOT.index == bonusStar_Type.index      &&          itEnter       ) {
		Audio_PlayOneShot_No3D    ( bonusStar_On_Sound, 1  );
		Ball_AndTrigger_Level_Star();
		otherOT.Release_SetActiveFalse(  oneOher.one );
	}
	
	//bonusCrystal
	if (    otherOT.index == bonusCrystal_Type.index      &&          itEnter       ) {
		Audio_PlayOneShot_No3D    ( bonusCrystal_On_Sound, 1  );
		Ball_AndTrigger_Level_Crystal();
		otherOT.Release_SetActiveFalse(  oneOher.one );
	}
	
	//bonusCrystalHuge
	if (    otherOT.index == bonusCrystalHuge_Type.index      &&          itEnter       ) {
		Audio_PlayOneShot_No3D    ( bonusCrystalHuge_On_Sound, 1  );
		Ball_AndTrigger_Level_CrystalHuge();
	}
	
	//bonusFuel
	if (    otherOT.index == bonusFuel_Type.index      &&          itEnter       ) {
		if( levelNow ) {
			Audio_PlayOneShot_No3D    ( bonusFuel_On_Sound, 1  );
			jetPack_Fuel = JetPack_Fuel_Maximum; 
		}
		else {
			Debug.LogWarning("Ball_AndTrigger. bonusFuel_Type not levelNow.");			
		}
		otherOT.Release_SetActiveFalse(  oneOher.one );
	}
	
	//bonusKey
	if (    otherOT.index == bonusKey_Type.index      &&          itEnter       ) {
		if( levelNow ) {
			Audio_PlayOneShot_No3D    ( bonusKey_On_Sound, 1  );
			Ball_AndTrigger_Level_Key();
		}
		else {
			Debug.LogWarning("Ball_AndTrigger. bonusKey_Type not levelNow.");			
		}
		otherOT.Release_SetActiveFalse(  oneOher.one );
	}
	
	
	//obstacleHoleInTheUniverse
	if (    otherOT.index == obstacleHoleInTheUniverse_Type.index      &&          itEnter       ) {
		// The hero shrinks to 0.01 and slides to the hole's x and y, keeping the ball's z. The
		// game-over coroutine waits out the same duration.
		heroAnim.localScaleAnim.Lerp_On ( heroAnim.transform.localScale, new Vector3(0.01f, 0.01f, 0.01f), obstacleHoleInTheUniverse_BallFallTime );
		heroAnim.localPositionAnim.SmoothDamp_On ( new Vector3(other.transform.position.x, other.transform.position.y, ballTr.position.z), obstacleHoleInTheUniverse_BallFallTime );
		StartCoroutine ( BallGameOver_Animate_WaitForSeconds ( obstacleHoleInTheUniverse_BallFallTime, false ) );
		return;
	}


	//obstaclePin, obstaclePin_LevelDo, obstaclePin_LevelLe,  obstaclePin_LevelRi
	if (    otherOT.index == obstaclePin_Type.index      ||
            otherOT.index == obstaclePin_LevelDo_Type.index    ||
            otherOT.index == obstaclePin_LevelLe_Type.index    ||
            otherOT.index == obstaclePin_LevelRi_Type.index   
	   ) {
		if( itEnter ) {
			heroAnim.localScaleAnim.Lerp_On( heroAnim.transform.localScale, new Vector3(0.01f, 0.01f, 0.01f), obstaclePin_BallAwayTime  );
			StartCoroutine ( BallGameOver_Animate_WaitForSeconds ( obstaclePin_BallAwayTime, false ) );
			return;
		}
	}

	//obstacleMonster
	if ( ObjType.Arr_IsHaveOne ( obstacleMonsters_Arr2Launch, oneOher.one )    &&   itEnter ) {
		// A monster already killed by the jet flame sits on the not-traced layer and no longer
		// kills the ball.
		if( oneOher.gameObject.layer == Layer_Not_Traced_Num ) { return; }
		StatsCurrent_Death_By_Monster_Now();
		
		heroAnim.localScaleAnim.Lerp_On( heroAnim.transform.localScale, new Vector3(0.01f, 0.01f, 0.01f), obstacleMonster_BallAwayTime  );
		// In the tutorial the game-over coroutine is skipped, and the GUI switches to restart the
		// current tutorial part instead.
		if( ! tutorialNow ) {
			StartCoroutine ( BallGameOver_Animate_WaitForSeconds ( obstacleMonster_BallAwayTime, false ) );
		}
		else {
			Ball_GameOver_VisualAndEtc_DoOnStart (false);
			GUI_Something_Switch ( EventWhat.Tutorial_Restart_Part, guiAnim_ColorPanelChange );
		}
		return;
	}

}

        /// <summary>
        /// Enter passes itEnter true, so one-off effects fire only here.
        /// </summary>
        public void Ball_OnTriggerEnter ( Collider other ) {
		
		Ball_AndTrigger ( other 				, 	true );
	}

        /// <summary>
        /// Stay passes false, so only the continuous pushes and the stay-safe branches act each
        /// frame.
        /// </summary>
        public void Ball_OnTriggerStay ( Collider other ) {
		Ball_AndTrigger ( other 				, 	false    );
	}

}
