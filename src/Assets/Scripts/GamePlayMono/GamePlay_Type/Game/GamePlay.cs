/*
 * Controls the ball, pause state, bottom water wall and jetpack fuel bar, and fills the playfield
 * grid with platforms, bonuses and obstacles. Grid helpers convert between world positions and
 * cells sized by platform_Size. The creation methods place objects into the field line arrays only
 * when the target cells are empty and the matching BonusAppearTime reports it is time, and they
 * restart that timer only on success. The bottom wall coroutine raises the wall, waits, lowers it
 * and resets it, and it stops early whenever gameNumber changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Linq;

public partial class GamePlay : GamePlayMono
{
	#region Classic2.
	//
	public void Ball_Movement_Off()
	{
		// Moving the ball and its children to Layer_Not_Traced_Num takes it out of tracing.
		// Ball_Movement_On restores ballLayer_Initial, so the two methods must stay paired.
		ProcsUnityMy.ObjectAndChildren_ToLayer( ball, Layer_Not_Traced_Num );

		// Velocity is zeroed and gravity disabled so the rigidbody stays where it is while
		// movement is off.
		ballRig.velocity = Vector3.zero;
		ballRig.useGravity = false;
		
		// All three jetpack flame objects are hidden so no thrust visual remains on a stopped
		// ball.
		if( jetPack_Flame_Obj.activeInHierarchy ){ jetPack_Flame_Obj.SetActive( false ); }
		if( jetPack_FlameMega_Levels_Obj.activeInHierarchy ){ jetPack_FlameMega_Levels_Obj.SetActive( false ); }
		if( jetPack_FlameMega_Classic_Obj.activeInHierarchy ){ jetPack_FlameMega_Classic_Obj.SetActive( false ); }

		// Set last, after physics has already been stopped.
		ballMovement_Off = true;
	}
	public void Ball_Movement_On()
	{
		ProcsUnityMy.ObjectAndChildren_ToLayer( ball, ballLayer_Initial );

		// Only gravity is restored, and the velocity is still zero from Ball_Movement_Off, so the
		// ball starts falling from rest.
		ballRig.useGravity = true;
		// eyesInObj is optional; when present it is updated once right away.
		if( hero_One.eyesInObj ){ hero_One.eyesInObj.Update_Do( true ); }
		ballMovement_Off = false;
	}

	//
	public void Pause_OnOff( bool on )
	{
		// Pausing hides the ball hierarchy and stops the jetpack sound. Unpausing only shows the
		// ball again; the sound is not restarted here.
		if( on )
		{
			ProcsUnityMy.ObjectAndChildren_Active( ball, false );
			jetPack_Work_Audio.Stop();
		}
		else
		{
			ProcsUnityMy.ObjectAndChildren_Active( ball, true );
		}

		// The pause flag is forwarded to all object types after the ball has been handled.
		typesAll.Pause_OnOff_All( on );
	}

	//
	public IEnumerator BallGameOver_Animate_WaitForSeconds( float time, bool itSmoothDampTime )
	{
		// The death is recorded and movement frozen before the wait, so the ball stays still for
		// the whole game-over delay.
		StatsCurrent_Death_Now();

		Ball_GameOver_Start( false );
		Ball_Movement_Off();

		float waitTime = time;
		//
		if( itSmoothDampTime )
		{
			// With smooth damp time the wait is scaled: time 2 and a factor of 0.5 give a 1 second
			// wait.
			waitTime *= BallGameOver_ItSmoothDampTime_Koeff;
		}
		//

		yield return new WaitForSeconds( waitTime );

		// Runs only after the wait, so stopping this coroutine early leaves game over started but
		// not ended.
		Ball_GameOver_End( false );
	}

	//
	public void BottomWall_Reset( bool itLoading = false )
	{
		// Puts the wall back at its lowered start position and resets its animator before all wall
		// parts are hidden.
		bottomWall_TheWall_Obj.transform.localPosition = bottomWall_localPos_Initial;
		bottomWall_TheWall_Animator.Reset_Do();

		bottomWall_TheWall_Obj.SetActive( false );
		bottomWall_AnimatedWater_Obj.SetActive( false );
		bottomWall_AmbientSound_Obj.SetActive( false );
		ProcsUnityMy.ObjectAndChildren_Active( bottomWall_Water_Bubbles_Obj, false );
		bottomWall_Water_WaterFramesParent_Obj.SetActive( false );
		bottomWall_Water_WaterFramesInChildren.Stop_And_Hide();

		// During loading the remaining hide time is kept; otherwise it is cleared.
		if( itLoading == false )
		{
			bottomWall_Time_To_Hide = 0;
		}
		// Lifetime, appear time and disappear time go back to their defaults, and the rise
		// distance goes back to 5 units, on every reset.
		bottomWall_LifeTime = BottomWall_LifeTime_Default;
		bottomWall_UpDistance_Y = 5;
		bottomWall_AppearTime = BottomWall_AppearTime_Default;
		bottomWall_DissapearTime = BottomWall_DissapearTime_Default;
		
		// Set to true on every reset.
		bottomWall_Sound_At_Get = true;
	}

	//
	void BottomWall_Visible()
	{
		//h1
		bottomWall_TheWall_Obj.SetActive( true );
		bottomWall_AnimatedWater_Obj.SetActive( true );
		// The Animation component is optional and is played only when present.
		if( bottomWall_AnimatedWater_Obj.GetComponent< Animation >() )
		{
			bottomWall_AnimatedWater_Obj.GetComponent< Animation >().Play();
		}
		bottomWall_AmbientSound_Obj.SetActive( true );
		ProcsUnityMy.ObjectAndChildren_Active( bottomWall_Water_Bubbles_Obj, true );
		bottomWall_Water_WaterFramesParent_Obj.SetActive( true );
		bottomWall_Water_WaterFramesInChildren.Play();
		//h2
	}

	//
	public void BottomWall_Direct_On()
	{
		// Shows the wall at its raised position at once, without the rise animation the coroutine
		// uses.
		BottomWall_Visible();

		//
		Vector3 upPos = bottomWall_localPos_Initial;
		upPos.y += bottomWall_UpDistance_Y;

		//
		bottomWall_TheWall_Obj.transform.localPosition = upPos;
	}

	//
	public IEnumerator BottomWall_Animate_WaitForSeconds( float bottomWall_Time_To_Hide__2_Set = -1 )
	{
		// Each wait below compares the current game number with this captured one, so a coroutine
		// from an earlier game exits without touching the new game's wall.
		float gameNumber_Was = gameNumber;

		// A negative argument (the default is -1) means the full appear time plus lifetime: appear
		// 1 and life 10 give 11 seconds. A non-negative argument resumes with that remaining time.
		bottomWall_Time_To_Hide = bottomWall_Time_To_Hide__2_Set;
		if( bottomWall_Time_To_Hide < 0 )
		{
			bottomWall_Time_To_Hide = bottomWall_AppearTime + bottomWall_LifeTime;
		}
		if( bottomWall_Time_To_Hide == 0 )
		{
			// This logs an error, waits one frame, and then continues with the time still zero.
			Debug.LogError( "BottomWall_Animate_WaitForSeconds. time_To_Hide==0. Strange." );
			yield return null;
		}

		//
		Vector3 upPos = bottomWall_localPos_Initial;
		upPos.y += bottomWall_UpDistance_Y;

		//
		BottomWall_Visible();

		//
		if( bottomWall_Time_To_Hide > bottomWall_LifeTime + 0.1f )
		{
			// The rise is animated only when the remaining time exceeds lifetime plus 0.1, which
			// means the wall had not yet risen. With appear 1 and life 10, 11 seconds animates the
			// rise, while a resumed 4 seconds places the wall straight at the top.
			bottomWall_TheWall_Animator.localPositionAnim.Lerp_On( bottomWall_localPos_Initial, upPos, bottomWall_AppearTime );
		
			yield return new WaitForSeconds( bottomWall_AppearTime );
		}
		else
		{
			// A resumed wall is already up, so it jumps to the raised position.
			bottomWall_TheWall_Obj.transform.localPosition = upPos;
		}

		//
		if( gameNumber_Was != gameNumber )
		{
			yield break;
		}

		//
		if( bottomWall_Time_To_Hide <= 0 )
		{
			// Keeps the wait positive, at least 0.1 seconds.
			bottomWall_Time_To_Hide = 0.1f;
		}
		yield return new WaitForSeconds( bottomWall_Time_To_Hide );
		if( gameNumber_Was != gameNumber )
		{
			yield break;
		}
		
		//
		bottomWall_Time_To_Hide = 0;

		//
		bottomWall_TheWall_Obj.GetComponent< AudioSource >().Play();
		// After its lifetime the hide timer is cleared, the wall's AudioSource plays, and the wall
		// lowers back to its start over the disappear time.
		bottomWall_TheWall_Animator.localPositionAnim.Lerp_On( upPos, bottomWall_localPos_Initial, bottomWall_DissapearTime );

		//
		yield return new WaitForSeconds( bottomWall_DissapearTime );
		// The wall is fully reset (hidden, timer cleared) only if no new game started during the
		// descent.
		if( gameNumber_Was != gameNumber )
		{
			yield break;
		}

		//
		BottomWall_Reset();
	}

	//
	void JetPack_Draw()
	{
		// Nothing is drawn while the bar is inactive in the hierarchy.
		if( fuelBar_Obj.activeInHierarchy )
		{
			// Fill is fuel divided by the maximum, so 30 of 100 gives 0.3. Texture tiling and x
			// scale both use it, so the texture is cropped rather than squashed.
			float fillCoefficient = jetPack_Fuel / JetPack_Fuel_Maximum;

			fuelBar_Rend.material.mainTextureScale = new Vector2( fillCoefficient, 1 );
			Vector3 scale = fuelBar_Transf.localScale;
			scale.x = fillCoefficient;
			fuelBar_Transf.localScale = scale;

			Vector3 pos = fuelBar_Transf.localPosition;
			// Shifts the bar left by half the lost width so its left edge stays fixed: width 4 and
			// fill 0.3 give x = -4 * 0.7 / 2 = -1.4.
			pos.x = -fuelBar_X_SizeWorld * ( 1 - fillCoefficient ) / 2;
			fuelBar_Transf.localPosition = pos;
		}
	}

	//
	void JetPack_Draw_Reinit( bool itPanelRedraw = false, bool itShopChages = false )
	{
		// A shop change is ignored while all three jetpack icons are inactive.
		if( itShopChages && ( ! jetPack_Fuel_Icon_Obj.activeSelf ) && ( ! jetPack_Fuel_Off_Icon_Obj.activeSelf ) && ( ! jetPack_Unlimited_Icon_Obj.activeSelf ) )
		{
			return;
		}

		//h1
		if( gameIs == GameIs.Classic )
		{
			// In Classic the bar and icons follow jetPack_Off. In other modes they follow the
			// unlimited shop item, which hides the bar and shows the unlimited icon.
			ProcsUnityMy.ObjectAndChildren_Active_UseTweaks( fuelBar_Parent_Obj, !jetPack_Off );
			jetPack_Fuel_Icon_Obj.SetActive( ! jetPack_Off );
			jetPack_Fuel_Off_Icon_Obj.SetActive( jetPack_Off );
			jetPack_Unlimited_Icon_Obj.SetActive( false );
		}
		else
		{
			bool unlimited = ShopItem_JetpackUnlimited_On_Is();
			ProcsUnityMy.ObjectAndChildren_Active_UseTweaks( fuelBar_Parent_Obj, !unlimited );
			jetPack_Fuel_Icon_Obj.SetActive( ! unlimited );
			jetPack_Fuel_Off_Icon_Obj.SetActive( false );
			jetPack_Unlimited_Icon_Obj.SetActive( unlimited );
		}

		//
		if( fuelBar_Invisible )
		{
			// fuelBar_Invisible overrides both branches and hides the bar.
			ProcsUnityMy.ObjectAndChildren_Active_UseTweaks( fuelBar_Parent_Obj, false );
		}

		//
		if( ! itPanelRedraw && ! itShopChages )
		{
			// Bar geometry is redrawn only on a plain reinit, not on panel redraws or shop
			// changes.
			JetPack_Draw();
		}
	}
	//
	#endregion Classic2.

	void Update_Appear_All()
	{
		//
		belt_Appear				.Update();
		// Advances every appear timer once per call. The four platform line timers tick only on
		// the usual belt, so they are frozen on other belts.
		beltIce_Lasts_Appear	.Update();
		beltIce_PlatfOneTime_Appear		.Update();
		beltNarrow_Lasts_Appear			.Update();
		beltNarrow_Amount_Appear		.Update();
		beltPropEtc_Lasts_Appear		.Update();
		beltPropEtc_Narrow_Amount_Appear	.Update();
		beltPropEtc_obstaclePinball_Appear	.Update();
		beltPropEtc_obstaclePropeller_Appear	.Update();
		beltSelect_Belt_PropellersEtc_FirstAppear.Update();
		bonusSlow_Appear		.Update();
		bonusBlowAllPlatf_Appear	.Update();
		bonusbottomWall_Appear		.Update();
		obstacleHoleInTheUniverse_Appear.Update();
		obstaclePinball_Appear	.Update();
		obstaclePropeller_Appear.Update();
		obstaclePin_Appear		.Update();
		obstacleMonster1_Appear	.Update();
		obstacleMonster2_Appear	.Update();
		platformNSMoving1_Appear.Update();
		switch( belt )
		{
			case Belt.Usual	:

			platforms_In_Line_Appear				.Update();
			platforms_NInsteadOne_Appear			.Update();
			platformsBreaking_SkipNUsual_Appear		.Update();
			platformsOneTime_SkipNUsual_Appear		.Update();

			break;
		}
	}

	//
	public Vector3 Pos_2_Net( Vector3 pos )
	{
		// Floor division maps a position to its cell: with a cell width of 2, x 3.9 gives 1 and x
		// -0.1 gives -1.
		Vector3 net;

		//
		net.x = Mathf.FloorToInt( pos.x / platform_Size.x );
		//
		net.y = Mathf.FloorToInt( pos.y / platform_Size.y );
		//
		net.z = Mathf.FloorToInt( pos.z / platform_Size.z );
		//
		return net;
	}
	//
	public Vector3 Net_2_Size( int x, int y )
	{
		Vector3 posWithoutZ;
		// Multiplies cell counts by cell size with z 0. Net_2_PosMin gives the same product, read
		// as a cell's minimum corner.
		posWithoutZ.x = x * platform_Size.x;
		posWithoutZ.y = y * platform_Size.y;
		posWithoutZ.z = 0;
		return posWithoutZ;
	}
	//
	public Vector3 Net_2_Size( Vector3 net )
	{
		Vector3 pos;
		pos.x = net.x * platform_Size.x;
		pos.y = net.y * platform_Size.y;
		pos.z = net.z * platform_Size.z;
		return pos;
	}
	//
	public Vector3 Net_2_PosMin( int x, int y )
	{
		Vector3 posWithoutZ;
		posWithoutZ.x = x * platform_Size.x;
		posWithoutZ.y = y * platform_Size.y;
		posWithoutZ.z = 0;
		return posWithoutZ;
	}
	//
	public Vector3 Net_2_PosMin( Vector3 net )
	{
		Vector3 pos;
		pos.x = net.x * platform_Size.x;
		pos.y = net.y * platform_Size.y;
		pos.z = net.z * platform_Size.z;
		return pos;
	}
	//
	public Vector3 Net_2_PosCentre( int x, int y )
	{
		Vector3 posWithoutZ;
		// Half a cell is added to reach the centre: cell width 2 and x 3 give 7.
		posWithoutZ.x = x * platform_Size.x + platform_Size.x / 2;
		posWithoutZ.y = y * platform_Size.y + platform_Size.y / 2;
		posWithoutZ.z = 0;
		return posWithoutZ;
	}
	//
	public Vector3 Net_2_PosCentre( Vector3 net )
	{
		Vector3 pos;
		pos.x = net.x * platform_Size.x + platform_Size.x / 2;
		pos.y = net.y * platform_Size.y + platform_Size.y / 2;
		pos.z = net.z * platform_Size.z + platform_Size.z / 2;
		return pos;
	}
	//
	public void Position_And_ObjTypeZ( ObjOne one, float posX, float posY )
	{
		// z is always set to 0, whatever the object's previous depth.
		one.transf.position = new Vector3( posX, posY, 0 );
	}
	//
	public void Position_To_Net_And_ObjTypeZ( ObjOne one, int netX, int netY )
	{
		// Places the object at the centre of the given cell with z 0.
		Vector3 posWithoutZ = Net_2_PosCentre( netX, netY );
		posWithoutZ.z = 0;
		one.transf.position = posWithoutZ;
	}

	//
	ObjOne One_Get_AtXdY( int field_X, int field_Delta_Y )
	{
		// The cached line is cleared first so a failed lookup leaves it null. One_Create reads
		// both cached lines right after calling this.
		line_FromLast__One_Get_AtXdY = null;

		//
		if( field_X < 0 || field_X >= field.sizeX )
		{
			Debug.LogError( "One_Get_AtXdY. Invalide fx=" + field_X );
			return null;
		}

		//
		ObjOne[] lineToUseArr = null;
		ObjOne[] lineAboveToUseArr = null;
		//
		if( field_Delta_Y == 0 )
		{
			// Only deltas 0 and 1 are valid. Delta 0 is the new line, with the last line above it;
			// delta 1 is the last line, with the line before it above.
			lineToUseArr = field.lineNew_L;
			lineAboveToUseArr = field.lineLast_L;
		}
		//
		if( field_Delta_Y == 1 )
		{
			lineToUseArr = field.lineLast_L;
			lineAboveToUseArr = field.lineBeforeLast_L;
		}
		//
		if( lineToUseArr == null )
		{
			Debug.LogError( "One_Get_AtXdY. Invalide fy=" + field_Delta_Y );
			return null;
		}
		//
		line_FromLast__One_Get_AtXdY = lineToUseArr;
		lineAbove_FromLast__One_Get_AtXdY = lineAboveToUseArr;

		//
		return lineToUseArr[ field_X ];
	}
	//
	ObjOne One_Create( ObjType objType, int field_X, int field_Delta_Y )
	{
		// The target cell must be empty; an occupied cell is logged and null is returned.
		ObjOne one_in_need_pos = One_Get_AtXdY( field_X, field_Delta_Y );
		if(one_in_need_pos != null )
		{
			Debug.LogError( "One_Create. Place is used allready! objType=" + objType.prefabName );
			return null;
		}
		//
		ObjOne[] lineMayBeNewArr = line_FromLast__One_Get_AtXdY;

		//
		bool grass = true;
		// A usual platform keeps grass unless the cell above holds a usual, narrow, or classic
		// grass or under substitute platform, so grass shows only on the top of a stack.
		if( objType == platfUsualType )
		{
			ObjOne oneAboveMaybe = lineAbove_FromLast__One_Get_AtXdY[ field_X ];
			if( oneAboveMaybe )
			{
				if( oneAboveMaybe.ot == platfUsualType ){ grass = false; }
				if( oneAboveMaybe.ot == platfNarrowType ){ grass = false; }
				//
				if( platf_Classic_AsUsual_Grass_Type_List.IndexOf( oneAboveMaybe.ot ) != -1 ){ grass = false; }
				if( platf_Classic_AsUsual_Under_Type_List.IndexOf( oneAboveMaybe.ot ) != -1 ){ grass = false; }
			}
		}
		//
		ObjOne oneToReturn = null;
		//
		if( objType == platfUsualType &&
			UnityEngine.Random.Range( 0f, platf_Classic_AsUsual_Random_Less1 ) < 1 )
		{
			// With platf_Classic_AsUsual_Random_Less1 of 4, a value in [0,4) is below 1 a quarter
			// of the time. A random grass or under substitute type is then tried instead of the
			// usual one.
			ObjType objType_To_Change = null;
			if( grass )
			{
				int randomType = RandomMy.Range_Integer_MaxIncludes( 0, platf_Classic_AsUsual_Grass_Type_List.Count - 1 );
				objType_To_Change = platf_Classic_AsUsual_Grass_Type_List[ randomType ] as ObjType;
				if( ! objType_To_Change )
				{
					Debug.LogError( "One_Create. !objType_To_Change for replacing from platf_Classic_AsUsual_Grass_Type_List. typeIndex=" + randomType );
					return null;
				}
			}
			else
			{
				int randomType = RandomMy.Range_Integer_MaxIncludes( 0, platf_Classic_AsUsual_Under_Type_List.Count - 1 );
				objType_To_Change = platf_Classic_AsUsual_Under_Type_List[ randomType ] as ObjType;
				if( ! objType_To_Change )
				{
					Debug.LogError( "One_Create. !objType_To_Change for replacing from platf_Classic_AsUsual_Under_Type_List. typeIndex=" + randomType );
					return null;
				}
			}
			//
			oneToReturn = objType_To_Change.GetFree_SetUsedSetActiveTrue();
			// If the substitute pool has no free object, objType stays the usual type and the
			// fallback below draws from its own pool.
			if( oneToReturn ) objType = objType_To_Change;
		}
		//
		if( ! oneToReturn )
		{
			oneToReturn = objType.GetFree_SetUsedSetActiveTrue();
		}

		//
		if( ! oneToReturn )
		{
			// Null when the pool has no free object; the cell stays empty.
			return null;
		}

		//
		Vector3 pos;
		pos = oneToReturn.transf.position;
		pos.z = 0;
		// After z is zeroed, grass toggling below applies only when the usual type itself was
		// used; substitutes keep their own look.
		oneToReturn.transf.position = pos;

		//
		if( objType == platfUsualType )
		{
			//
			oneToReturn.oneGame.Platform_Std_Set_Grass_OnOff( grass );
		}

		//
		Position_To_Net_And_ObjTypeZ( oneToReturn,
					(int)fieldCreation_StartOfLine_Net.x + field_X,
					(int)fieldCreation_StartOfLine_Net.y + field_Delta_Y );
		// The cell is the line start plus the offsets, so field_X 3 and delta 1 with a start of
		// (10,20) land at (13,21). The object is recorded in the same line array that
		// One_Get_AtXdY looked at.
		lineMayBeNewArr[ field_X ] = oneToReturn;

		//
		return oneToReturn;
	}

	//
	void FieldCreation_WithPlatform_One_InitAfterCreate_PlatformUnder( ObjOne one, int fx, bool noPlatformUnder = false )
	{
		//
		if( ! noPlatformUnder )
		{
			// Links the new object to whatever sits in the new line directly below its cell.
			one.oneGame.bonus_OnePlatformUnder = field.lineNew_L[ fx ];
		}
	}

	//
	ObjOne FieldCreation_WithPlatform_Create_One( int fx, ObjType objType, BonusAppearTime appear, bool noPlatformUnder = false )
	{
		//
		if( ! appear.IsItTime() )
		{
			// Objects here go at delta 1, the last line, one above the new line. Because the timer
			// restarts only after a successful creation, a failed try is retried on the next call.
			return null;
		}

		//
		ObjOne one = One_Create( objType, fx, 1 );
		//
		if( ! one )
		{
			return null;
		}

		//
		FieldCreation_WithPlatform_One_InitAfterCreate_PlatformUnder( one, fx, noPlatformUnder );

		//
		appear.Restart();

		//
		return one;
	}

	//
	ObjOne FieldCreation_WithPlatform_Create_All( int fx, bool onlyBonuses = false, bool noPlatformUnder = false )
	{
		// Priority is the slow bonus, then the blow-all bonus, then the bottom wall bonus, then
		// the pin obstacle. The first that is due and fits is returned, so at most one object is
		// made per cell.
		if( field.lineLast_L[ fx ] != null )
		{
			return null;
		}

		//
		if( fx < field_OnlyVisible_Start_Net.x )
		{
			// Columns outside the visible range are skipped.
			return null;
		}

		//
		if( fx >= field_OnlyVisible_Start_Net.x + field_OnlyVisible_Size_Net.x )
		{
			return null;
		}

		//
		ObjOne one = null;

		//
		if( one = FieldCreation_WithPlatform_Create_One( fx, bonusSlow_Type, bonusSlow_Appear, false ) )
		{
			return one;
		}

		//
		if( ! noPlatformUnder )
		{
			// The blow-all bonus and the pin both require a platform under them.
			if( one = FieldCreation_WithPlatform_Create_One( fx, bonusBlowAllPlatf_Type, bonusBlowAllPlatf_Appear, false ) )
			{
				return one;
			}
		}

		//
		if( ! bottomWall_TheWall_Obj.activeInHierarchy )
		{
			// The bottom wall bonus is not offered while the wall is already active.
			if( one = FieldCreation_WithPlatform_Create_One( fx, bonusbottomWall_Type, bonusbottomWall_Appear, false ) )
			{
				return one;
			}
		}

		//
		if( ! onlyBonuses && ! noPlatformUnder )
		{
			if( one = FieldCreation_WithPlatform_Create_One( fx, obstaclePin_Type, obstaclePin_Appear, false ) )
			{
				Audio_PlayOneShot_No3D( obstaclePin_Appear_Sound );
				return one;
			}
		}

		//
		return null;
	}

	//
	ObjOne FieldCreation_InEmptyness_Before_Create_One( Vector3 needEmptyNet, ObjType objType, BonusAppearTime appear, MoveType moveType )
	{
		//
		if( ! appear.IsItTime() )
		{
			return null;
		}
		//
		if( needEmptyNet.x > field.sizeX )
		{
			// needEmptyNet is the block size in cells, x wide and y tall, that must be free
			// starting from the new line index.
			Debug.LogError( "needNetX>field. ot=" + objType.prefabName );
			return null;
		}
		//
		if( needEmptyNet.y > field.sizeY - field.lineNewIndex )
		{
			Debug.LogError( "needNetY>field under new line. ot=" + objType.prefabName );
			return null;
		}

		//
		int start_x;
		// Narrow belts keep columns clear at both edges. With sizeX 10, a narrow amount of 2 and a
		// width of 3, the start ranges from 2 to 5; if the block cannot fit, nothing is created.
		int startX_Narrow_Min = 0;
		int startX_Narrow_Max = 0;

		//
		switch( belt )
		{
			case Belt.Narrow	:

				//
				startX_Narrow_Min = beltNarrow_Amount_ThisTime;
				startX_Narrow_Max = field.sizeX - beltNarrow_Amount_ThisTime - (int)needEmptyNet.x;
				if( startX_Narrow_Max < startX_Narrow_Min )
				{
					return null;
				}

				break;
			//
			case Belt.PropellersEtc	:

				//
				startX_Narrow_Min = beltPropEtc_Narrow_Amount_ThisTime;
				startX_Narrow_Max = field.sizeX - beltPropEtc_Narrow_Amount_ThisTime - (int)needEmptyNet.x;
				if( startX_Narrow_Max < startX_Narrow_Min )
				{
					return null;
				}

				break;
			//
			default:

				//
				startX_Narrow_Min = 0;
				startX_Narrow_Max = field.sizeX - (int)needEmptyNet.x;
				break;
		}

		//
		start_x = MathUnityMy.Random_Range_Integer_MaxIncludes( startX_Narrow_Min , startX_Narrow_Max );
		//
		if( start_x == startX_Narrow_Min + 1 && UnityEngine.Random.value <= 0.5f )
		{
			// A start one column from either edge is moved onto that edge half of the time.
			start_x = startX_Narrow_Min;
		}
		//
		if( start_x == startX_Narrow_Max - 1 && UnityEngine.Random.value <= 0.5f )
		{
			start_x = startX_Narrow_Max;
		}

		//
		float hero_CanThrough_StepsAfter = needEmptyNet.x + 2;
		if( objType.hero_CanThrough )
		{
			hero_CanThrough_StepsAfter = 0;
		}
		if( objType.hero_CanThroughWithConditions )
		{
			hero_CanThrough_StepsAfter = ( needEmptyNet.x + 1 );
		}

		//
		for( int y = field.lineNewIndex ; y < field.lineNewIndex + needEmptyNet.y ; y++ )
		{
			// Every row of the block must be empty across its columns. Any occupied cell aborts
			// creation without restarting the timer.
			ObjOne[] lineAtY = field.f[ y ].l;

			//
			float startX_RndEnd = start_x + needEmptyNet.x;
			for( int x = start_x ; x < startX_RndEnd ; x++ )
			{
				if( x < 0 || x >= field.sizeX )
				{
					Debug.LogError( "FieldCreation_InEmptyness_Before_Create_One. Invalide fx = " + x + ". startX=" + start_x + ". needEmptyNet=" + needEmptyNet + ". field.lineNewIndex=" + field.lineNewIndex + ". startX_Narrow_Min=" + startX_Narrow_Min + ". startX_Narrow_Max=" + startX_Narrow_Max );
					return null;
				}
				//
				if( lineAtY[ x ] != null )
				{
					return null;
				}
			}

			//
			if( hero_CanThrough_StepsAfter > 0 )
			{
				// The count includes the block's own cells, so a width of 2 needs 4 free cells,
				// leaving 2 free after placement.
				int free_Count_After = 0;
				for( int x = 0 ; x < field.sizeX ; x++ )
				{
					if( x < 0 || x >= field.sizeX )
					{
						Debug.LogError( "FieldCreation_InEmptyness_Before_Create_One. Test if it's only free place. Invalide fx = " + x + ". startX=" + start_x + ". needEmptyNet=" + needEmptyNet + ". field.lineNewIndex=" + field.lineNewIndex + ". startX_Narrow_Min=" + startX_Narrow_Min + ". startX_Narrow_Max=" + startX_Narrow_Max );
						return null;
					}

					//
					if( lineAtY[ x ] == null )
					{
						free_Count_After++;
					}
				}

				//
				if( free_Count_After < hero_CanThrough_StepsAfter )
				{
					Debug.Log( "FieldCreation_InEmptyness_Before_Create_One. Almost used last free place. Just for infrmation. After test this message could be removed." );
					return null;
				}
			}
		}

		//
		ObjOne createdObj = objType.GetFree_SetUsedSetActiveTrue();
		if( ! createdObj )
		{
			return null;
		}

		//
		Vector3 pos;
		pos = createdObj.transf.position;
		pos.z = 0;
		createdObj.transf.position = pos;

		//
		int startX_Plus_NeedEmptyNetX = (int)fieldCreation_StartOfLine_Net.x + start_x;
		int endX = startX_Plus_NeedEmptyNetX + (int)needEmptyNet.x;
		//
		int startY_Minus_NeedEmptyNetY = (int)( fieldCreation_StartOfLine_Net.y );
		int startY_Minus_NeedEmptyNetY_Plus_NeedEmptyNetY = startY_Minus_NeedEmptyNetY - (int)needEmptyNet.y;

		//
		Vector3 posMin = Net_2_PosMin( startX_Plus_NeedEmptyNetX, startY_Minus_NeedEmptyNetY_Plus_NeedEmptyNetY );
		Vector3 posMax = Net_2_PosMin( endX, startY_Minus_NeedEmptyNetY );

		//
		Vector3 posCentreWithoutAnyZ = Vector3.zero;
		// The object is anchored at the block's left edge for ByX, its bottom edge for ByY, or its
		// centre for Stand. It is then shifted by the collider offset, plus half the collider size
		// along the move axis.
		switch( moveType )
		{
			case MoveType.ByX:

				Position_And_ObjTypeZ( createdObj, posMin.x, posMin.y + ( posMax.y - posMin.y ) / 2 );
				posCentreWithoutAnyZ = createdObj.transf.position;
				posCentreWithoutAnyZ.x += objType.colliderSize.x/2;
				posCentreWithoutAnyZ.x -= objType.colliderOffset.x;
				posCentreWithoutAnyZ.y -= objType.colliderOffset.y;

				break;
			case MoveType.ByY:

				Position_And_ObjTypeZ( createdObj, posMin.x + ( posMax.x - posMin.x ) / 2, posMin.y );
				posCentreWithoutAnyZ = createdObj.transf.position;
				posCentreWithoutAnyZ.x -= objType.colliderOffset.x;
				posCentreWithoutAnyZ.y += objType.colliderSize.y/2;
				posCentreWithoutAnyZ.y -= objType.colliderOffset.y;

				break;
			case MoveType.Stand:

				Position_And_ObjTypeZ( createdObj, posMin.x + ( posMax.x - posMin.x ) / 2, posMin.y + ( posMax.y - posMin.y ) / 2 );
				posCentreWithoutAnyZ = createdObj.transf.position;
				posCentreWithoutAnyZ.x -= objType.colliderOffset.x;
				posCentreWithoutAnyZ.y -= objType.colliderOffset.y;

				break;
			default:

				// With an unknown move type the position is then set to the zero vector.
				Debug.LogError( "FieldCreation_InEmptyness_Before_Create_One. Invalide moveType=" + moveType + ". obj=" + createdObj.transf.name );

				break;
		}
		//
		createdObj.transf.position = posCentreWithoutAnyZ;

		//h1
		for( int y = field.lineNewIndex ; y < field.lineNewIndex + needEmptyNet.y ; y++ )
		{
			// Every block cell is marked with the created object, so later placements see those
			// cells as taken.
			ObjOne[] lineAtY = field.f[ y ].l;

			//
			float startX_RndEnd = start_x + needEmptyNet.x;
			for( int x = start_x ; x < startX_RndEnd ; x++ )
			{
				if( lineAtY[ x ] != null )
				{
					Debug.LogError( "FieldCreation_InEmptyness_Before_Create_One. Filling with created, but some place is not null! moveType=" + moveType + ". obj=" + createdObj.transf.name );
					continue;
				}

				lineAtY[ x ] = createdObj;
			}
		}
		//h2

		//
		appear.Restart();

		//
		return createdObj;
	}

	//
	ObjOne FieldCreation_InEmptyness_Before_Create_One_Moving( ObjType objType, BonusAppearTime appear, int moveDelta_X_Min, int moveDelta_X_Max, int moveDelta_Y_Min, int moveDelta_Y_Max, float speed )
	{
		//
		if( ! appear.IsItTime() )
		{
			return null;
		}

		//
		MoveType moveType = MoveType.ByX;
		// Picks horizontal or vertical motion at even odds, then widens the required block along
		// that axis by a random travel distance in cells.
		if( UnityEngine.Random.value < 0.5f )
		{
			moveType = MoveType.ByY;
		}
		Vector3 net = objType.colliderSize_Net;

		//
		int deltaMove_X_Net = 0;
		int deltaMove_Y_Net = 0;
		if( moveType == MoveType.ByX )
		{
			//
			deltaMove_X_Net = MathUnityMy.Random_Range_Integer_MaxIncludes( moveDelta_X_Min , moveDelta_X_Max );
		}
		else
		{
			//
			deltaMove_Y_Net = MathUnityMy.Random_Range_Integer_MaxIncludes( moveDelta_Y_Min , moveDelta_Y_Max );
		}
		//
		net.x += deltaMove_X_Net;
		net.y += deltaMove_Y_Net;

		//
		ObjOne createdObj;
		if( createdObj = FieldCreation_InEmptyness_Before_Create_One( net, objType, appear, moveType ) )
		{
			//
			Vector3 posDelta = Net_2_Size( deltaMove_X_Net, deltaMove_Y_Net );
			// The travel in world units becomes the ping-pong end point: 3 cells of width 2 move 6
			// units. The animation is then wound forward by up to 2 so several objects move out of
			// phase.
			posDelta.z = 0;

			//
			if( ! createdObj.animator )
			{
				// Null is returned when there is no animator component.
				Debug.LogError( "No animator component in ot=" + createdObj.ot.prefabName );
				return null;
			}
			//
			createdObj.animator.localPositionAnim.PingPong_On( createdObj.transf.position, createdObj.transf.position + posDelta, speed );
			//
			createdObj.animator.localPositionAnim.Wind( UnityEngine.Random.value * 2 );

			//
			return createdObj;
		}

		//
		return null;
	}

	//
	ObjType FieldCreation_ObstacleMonster_Next_Get()
	{
		// -1 means no launch mode was chosen; if neither mode is set, the method logs and returns
		// null.
		int i = -1;
		//
		if( ObstacleMonsters_Launch_Random )
		{
			if( i != -1 ){ Debug.LogError( "FieldCreation_ObstacleMonster_Next_Get. Different types of launch together." ); }
			i = MathUnityMy.Random_Range_Integer_MaxIncludes( 0, obstacleMonsters_Arr2Launch.Length - 1 );
		}
		//
		if( ObstacleMonsters_Launch_OneByOne )
		{
			if( i != -1 ){ Debug.LogError( "FieldCreation_ObstacleMonster_Next_Get. Different types of launch together." ); }
			//
			if( obstacleMonsters_Launch_Last_Index >= 0 )
			{
				// One-by-one mode cycles through the array from index 0 and wraps at its end, so 3
				// types launch in the order 0,1,2,0. The chosen index is stored and shared by both
				// monster timers.
				i = obstacleMonsters_Launch_Last_Index + 1;
				if( i >= obstacleMonsters_Arr2Launch.Length )
				{
					i = 0;
				}
			}
			else
			{
				i = 0;
			}
		}
		//
		if( i == -1 )
		{
			Debug.LogError( "FieldCreation_ObstacleMonster_Next_Get. Types of launch not defined." );
			return null;
		}
		//
		obstacleMonsters_Launch_Last_Index = i;
		//
		return obstacleMonsters_Arr2Launch[ i ];
	}
	//
	bool FieldCreation_Create_Propeller( BonusAppearTime appear )
	{
		//
		if( ! appear.IsItTime() )
		{
			// False before the timer is due. Otherwise a random propeller type is placed standing
			// in a block the size of its collider.
			return false;
		}

		//
		int i = MathUnityMy.Random_Range_Integer_MaxIncludes( 0, obstaclePropeller_Arr2Launch.Length - 1 );
		//
		ObjType otLaunch = obstaclePropeller_Arr2Launch[ i ];

		//
		if( FieldCreation_InEmptyness_Before_Create_One(otLaunch.colliderSize_Net, otLaunch, appear, MoveType.Stand ) )
		{
			return true;
		}
		//
		return false;
	}

	//
	void FieldCreation_InEmptyness_Before_Create_All()
	{
		//
		if( FieldCreation_InEmptyness_Before_Create_One( obstacleHoleInTheUniverse_Type.colliderSize_Net, obstacleHoleInTheUniverse_Type, obstacleHoleInTheUniverse_Appear, MoveType.Stand ) )
		{
		}

		//
		if( belt != Belt.PropellersEtc )
		{
			// Each obstacle type is tried once per call, and each depends on its own timer and on
			// free space.
			if( FieldCreation_InEmptyness_Before_Create_One( obstaclePinball_Type.colliderSize_Net, obstaclePinball_Type, obstaclePinball_Appear, MoveType.Stand ) )
			{
			}
			if( FieldCreation_Create_Propeller( obstaclePropeller_Appear ) )
			{
			}
		}
		else
		{
			//
			if( obstaclePinball_Appear.IsItTime() )
			{
				// On the PropellersEtc belt, two extra timers join the pinball and propeller
				// timers, and the Instead flags swap each pinball for a propeller or each
				// propeller for a pinball.
				if( ! beltPropEtc_Propeller_Instead_Pinball )
				{
					//
					FieldCreation_InEmptyness_Before_Create_One( obstaclePinball_Type.colliderSize_Net, obstaclePinball_Type, obstaclePinball_Appear, MoveType.Stand );
				}
				else
				{
					FieldCreation_Create_Propeller( obstaclePinball_Appear );
				}
			}
			//
			if( beltPropEtc_obstaclePinball_Appear.IsItTime() )
			{
				if( ! beltPropEtc_Propeller_Instead_Pinball )
				{
					//
					FieldCreation_InEmptyness_Before_Create_One( obstaclePinball_Type.colliderSize_Net, obstaclePinball_Type, beltPropEtc_obstaclePinball_Appear, MoveType.Stand );
				}
				else
				{
					FieldCreation_Create_Propeller( beltPropEtc_obstaclePinball_Appear );
				}
			}

			//
			if( obstaclePropeller_Appear.IsItTime() )
			{
				if( ! beltPropEtc_Pinball_Instead_Propeller )
				{
					//
					FieldCreation_Create_Propeller( obstaclePropeller_Appear );
				}
				else
				{
					FieldCreation_InEmptyness_Before_Create_One( obstaclePinball_Type.colliderSize_Net, obstaclePinball_Type, obstaclePropeller_Appear, MoveType.Stand );
				}
			}
			//
			if( beltPropEtc_obstaclePropeller_Appear.IsItTime() )
			{
				if( ! beltPropEtc_Pinball_Instead_Propeller )
				{
					//
					FieldCreation_Create_Propeller( beltPropEtc_obstaclePropeller_Appear );
				}
				else
				{
					FieldCreation_InEmptyness_Before_Create_One( obstaclePinball_Type.colliderSize_Net, obstaclePinball_Type, beltPropEtc_obstaclePropeller_Appear, MoveType.Stand );
				}
			}
		}

		//
		if( obstacleMonster1_Appear.IsItTime() )
		{
			//
			ObjType otLaunch = FieldCreation_ObstacleMonster_Next_Get();
			// Both monster timers take the next type from the shared launch sequence and create a
			// moving obstacle with their own travel range and speed. A null type ends the rest of
			// this method.
			if( ! otLaunch )
			{
				Debug.LogError( "FieldCreation_InEmptyness_Before_Create_All. otLaunch is null!!! obstacleMonsters_Launch_Last_Index=" + obstacleMonsters_Launch_Last_Index );
				return;
			}

			//
			if( FieldCreation_InEmptyness_Before_Create_One_Moving( otLaunch, obstacleMonster1_Appear, MathMy.F2I( obstacleMonster1_DeltaMove_Net_X_Min ), MathMy.F2I( obstacleMonster1_DeltaMove_Net_X_Max ),
				MathMy.F2I( obstacleMonster1_DeltaMove_Net_Y_Min ), MathMy.F2I( obstacleMonster1_DeltaMove_Net_Y_Max ), obstacleMonster1_Speed ) )
			{
			}
		}

		//
		if( obstacleMonster2_Appear.IsItTime() )
		{
			//
			ObjType otLaunch = FieldCreation_ObstacleMonster_Next_Get();
			if( ! otLaunch )
			{
				Debug.LogError( "FieldCreation_InEmptyness_Before_Create_All. otLaunch is null!!! obstacleMonsters_Launch_Last_Index=" + obstacleMonsters_Launch_Last_Index );
				return;
			}

			//
			if( FieldCreation_InEmptyness_Before_Create_One_Moving( otLaunch, obstacleMonster2_Appear, MathMy.F2I( obstacleMonster2_DeltaMove_Net_X_Min ), MathMy.F2I( obstacleMonster2_DeltaMove_Net_X_Max ),
				MathMy.F2I( obstacleMonster2_DeltaMove_Net_Y_Min ), MathMy.F2I( obstacleMonster2_DeltaMove_Net_Y_Max ), obstacleMonster2_Speed ) )
			{
			}
		}

		//
		if( platformNSMoving1_Appear.IsItTime() )
		{
			// When this timer is due it only logs; no platform is created.
			Debug.LogError( "platformNSMoving1_Appear. Ready! But not done because of X and Y moving. Just make as monsters and :)" );
		}
	}
}
