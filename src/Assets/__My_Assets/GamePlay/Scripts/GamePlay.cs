/*
 * Runs the ball hero each frame. Update_GUI_GamePlay checks the pause button and, while the debug
 * container is visible, its named buttons, opening a panel when one is hit. Update_Hero starts
 * from the rigidbody velocity and works out horizontal steering from the axis or tilt, shortened
 * by platform raycasts. It then handles jetpack thrust, fuel, sounds and flames, clamps falling
 * speed, writes the velocity back and places and rolls the hero view. jetPack_Fuel and
 * jetPack_LastTime_Was carry over between frames. Static helpers pick a value by game mode or
 * platform, and add text to start-up log labels.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;
using UnityEngine;


public partial class GamePlay : GamePlayMono
{
  // Update_GUI_GamePlay() - returns false if needed to exit. to wait during next cadre.
  private bool Update_GUI_GamePlay()
  {
    // Pause is only checked while the ball can move; a pause-button hit or the pending pause flag
    // both open the pause panel.
    if(!(ballMovement_Off))
    {  
      if(GUIMy.Button_HitTest_And_Update(pauseButton_Usu_Obj, pauseButton_Act_Obj, null, null, false, null) ||
         update_GUI_GamePlay_Pause_If_Possible_ThisTime)
      { 
        GUI_Panel_On(pause_Panel_Obj, GUI_Anim.Alpha);
        // Returning false right after opening a panel makes the caller skip the rest of this
        // frame's gameplay.
        return false;
      }
    }
    
    // Each debug button is found by name under the container; the first one hit opens its
    // recommendation with its own follow-up event and ends the method.
    if(gamePlay_DebugContainer_Obj.activeSelf)
    {
      if(GUIMy.Button_HitTest_And_Update(gamePlay_DebugContainer_Obj, "some 1"))
      {
        Debug.Log("recommend_Rate_Levels");        
        GUI_Recommendation_Open(recommend_Rate_Classic, EventWhat.None);
        return false;
      }
      if(GUIMy.Button_HitTest_And_Update(gamePlay_DebugContainer_Obj, "some 2"))
      {
        Debug.Log("recommend_Rate_Classic");
        GUI_Recommendation_Open(recommend_Rate_Classic, EventWhat.GUI_Panel_On_DoNow_LevelFinished);
        return false;       
      }
      if(GUIMy.Button_HitTest_And_Update(gamePlay_DebugContainer_Obj, "some 3"))
      {
        Debug.Log("recommend_Jetpack_Levels");
        GUI_Recommendation_Open(recommend_Jetpack_Levels, EventWhat.Level_Start_Current);
        return false;       
      }
      if(GUIMy.Button_HitTest_And_Update(gamePlay_DebugContainer_Obj, "some 4"))
      {
        Debug.Log("recommend_Flame_Levels");        
        GUI_Recommendation_Open(recommend_Flame_Levels, EventWhat.Level_Start_Current);
        return false;
      }
      if(GUIMy.Button_HitTest_And_Update(gamePlay_DebugContainer_Obj, "some 5"))
      {
        Debug.Log("recommend_SkipLevel_Levels");        
        GUI_Recommendation_Standard_Open__SkipLevel_And_After_StartCurrentLevel();
        return false;
      }
    }

    // True means no panel was opened, so gameplay goes on this frame.
    return true;  
  }


// Update_Hero() - a main ball body_class-method.
void Update_Hero(float deltaTime)
{ 
    // Holding the pause button can later block jetpack thrust when input_PauseEtcHold_Blocks_Up is
    // set.
    bool pauseAndSoonButtonHold_Is = false;

    if(InputProcs.HitTest_AllInput(pauseButton_Usu_Obj)) 
    {
      pauseAndSoonButtonHold_Is = true;
    }

    //       Left-Right.

  float vel_X;
  float vel_X_MaximumAnyAbs;

  // Starting from the rigidbody's velocity keeps the current vertical speed; z is zeroed to keep
  // the ball in the play plane.
  Vector3 vel = ballRig.velocity;
  vel.z = 0;

  // Axis input is scaled to a target speed, e.g. axis 0.5 with Ball_Speed_X 10 gives 5; the cap
  // used later is Ball_Speed_X.
  vel_X = axis_Horizontal * Ball_Speed_X;
  vel_X_MaximumAnyAbs = Ball_Speed_X;


  switch(inputType) 
  {
    case InputType.Touch:
    break;

    case InputType.Tilt:
    
    // In tilt mode the cap becomes the tilt maximum; if tilt.x is zero, the axis-based target
    // above is kept.
    vel_X_MaximumAnyAbs = Ball_Speed_X_Tilt_Maximum_Anyway;

    if(tilt.x != 0)
    { 
      // Example: tilt.x 0.8 and Ball_Speed_X_Tilt 20 give 16, which a maximum of 12 clamps to 12
      // with the same sign.
      vel_X = tilt.x * Ball_Speed_X_Tilt;

      if(Mathf.Abs(vel_X) > Ball_Speed_X_Tilt_Maximum_Anyway)
      {
        vel_X = Mathf.Sign(vel_X) * Ball_Speed_X_Tilt_Maximum_Anyway;
      }
    }
    
    break;
  } // switch(inputType_).
  
  

  vel_X_MaximumAnyAbs += 1;
  vel_X_MaximumAnyAbs -= 1;

  // Disabled movement zeroes only the horizontal target; jetpack, limits and the velocity write
  // still run.
  if(ballMovement_Off)
  { 
    vel_X = 0;
  }

  //       Hit Platform

  if(vel_X != 0)
  { 
    RaycastHit hit;
    float abs;
    float addX;
    
    abs = Mathf.Abs(vel_X);
    // addX is how far the ball would move in one physics step, so the ray reaches one radius plus
    // that distance ahead.
    addX = abs * Time.fixedDeltaTime;
    

    // The ray points along the sign of vel_X and only hits the platform layer.
    if (Physics.Raycast(ballTr.position, new Vector3(vel_X, 0f, 0f), out hit, ball_Radius + addX, Layer_Platform_Mask))  
    {   
      // okDirectly marks objects the ball may run into at full speed: breaking or one-time
      // platforms, propeller obstacles, level exits and the tutorial exit.
      bool okDirectly = false;

      OneGameObj oneGO = hit.transform.gameObject.GetComponent(typeof(OneGameObj)) as OneGameObj;
      if(oneGO)
      {
        if(oneGO.ot == platfBreakingType || oneGO.ot == platfOneTimeType)
        {
          okDirectly = true;
        }

        if(ObjType.Arr_IsHaveOne(obstaclePropeller_Arr2Launch, oneGO.one) ||
           oneGO.one.ot == obstaclePropeller_LevelUp_Type || oneGO.one.ot == obstaclePropeller_LevelDo_Type
          )
        {
          okDirectly = true;
        }

        if(oneGO.gameObject == level_Exit_Closed_Obj || oneGO.gameObject == level_Exit_Obj)
        { 
          okDirectly = true;
        }

        if(oneGO.gameObject == tutorial_Exit_Obj)  
        {
          okDirectly = true;
        }
      }


      if(!okDirectly)
      { 
        float hitDistance;

        // Gap between the ball's surface and the wall it is heading toward.
        hitDistance = hit.distance - ball_Radius;

        // A gap under the threshold stops the ball; otherwise the speed is set to cover exactly
        // the gap in one fixed step, e.g. gap 0.2 with fixedDeltaTime 0.02 gives 10.
        if(hitDistance < Ball_DistanceToWall_To_Ignore)
        { 
          vel_X = 0;
        }
        else
        { 
          vel_X = Mathf.Sign(vel_X) * (hitDistance) / Time.fixedDeltaTime;  
        }
      } // if(!okDirectly).
    } // if (Physics.Raycast(). Hit the platform. 
  } // if(vel_X != 0). We move along the platform.

  //       Actual movement

  float vel_X_Abs = Mathf.Abs(vel_X);
  float vel_RigX_Abs = Mathf.Abs(vel.x);
  float ruler_Need;
  float vel_X_Moveto;
  
  // ruler_Need is the normal change rate toward the target speed; vel_X_Moveto is the step factor
  // used in propeller or after-pinball mode.
  ruler_Need = 70f;
  vel_X_Moveto = 9;

  if(!ballScript.inPropeller && !ballScript.afterPinball)
  {   
    // Speeding up, or matching the target, is applied at once; only slowing from a larger speed is
    // gradual through MoveValueTo.
    if(vel_RigX_Abs <= vel_X_Abs) 
    {
        vel.x = vel_X;
    }
    else
    {
      float ruler_Need_By = ruler_Need;
      float afterPinball_MaximumTime = 0.01f;
      float inpropeller_MaximumTime  = 0.01f;

      // Right after leaving a propeller or pinball (off-time below 0.01), the slowing rate is
      // scaled by koeff, capped at 1: target 0 with cap 10 gives 0.1 and a rate of 7; target 5
      // gives 0.6 and 42.
      if((ballScript.inPropeller_Off_Time < inpropeller_MaximumTime)||
         (ballScript.afterPinball_Off_Time < afterPinball_MaximumTime))
      { 
        float kf = 0.1f;
        float koeff = (vel_X_Abs + vel_X_MaximumAnyAbs * kf) / vel_X_MaximumAnyAbs;                
        
        if(koeff > 1)  // above 1 - doesn't need.
        { 
          koeff = 1;
        }

        ruler_Need_By *= koeff;
      }

      vel.x = MathMy.MoveValueTo(vel.x, vel_X, ruler_Need_By * deltaTime);
    }
  }
  else
  { 
    // In propeller or after-pinball mode the step is abs(vel_X) times 9 times deltaTime, e.g. 5
    // and 0.02 give 0.9; a zero target gives a zero step, so the speed is left as is.
    float vel_X_Plus = vel_X * vel_X_Moveto * deltaTime;

    // The speed is only changed when it points against the target or is slower; a faster speed in
    // the same direction is kept.
    if(Mathf.Sign(vel.x) != Mathf.Sign(vel_X) || vel_RigX_Abs < vel_X_Abs)
    {   
      vel.x = MathMy.MoveValueTo(vel.x, vel_X,  Mathf.Abs(vel_X_Plus));  
    }
  }

  //       Sounds
    
  if(!AudioListener_Connect_To_Ball)
  {
    // When the listener isn't attached to the ball, it is moved to the ball each frame.
    audioListener_Tr.position = ballTr.position;
  }
    
    //       Fuel
    float up_Y = 0f;
    float fuelDecrease = 0f;
    

    // Vertical input asks for full thrust and the full fuel rate; tilt can replace these below.
    if(axis_Vertical_Raw > 0)  // Jetpack. To understand, computer/someone want to launch Ball up always.
    {
      up_Y = JetPack_Fuel_Acceleration_Y;
      fuelDecrease = JetPack_Fuel_DecreaseSpeed;
    }

    switch(inputType) 
    {
      case InputType.Touch:
      break;

      case InputType.Tilt:

      if(!JetPack_Input_From_Tilt_If_Possible)
      {
      }
      else
      {  
          // Smooth tilt gives thrust in proportion to tilt.y and scales fuel use by the same share
          // of full thrust; e.g. up_Y 10 against a full 40 uses a quarter of the fuel rate. With
          // tilt.y at or below zero, the axis values stay.
          if(JetPack_Tilt_Smooth)
          {
            if(tilt.y > 0)
            {	
              up_Y = tilt.y * JetPack_Tilt_Smooth_Acceleration_Y;
              fuelDecrease = JetPack_Fuel_DecreaseSpeed * (up_Y / JetPack_Fuel_Acceleration_Y);
            } 
          }	
          else
          if(tilt.y > JetPack_Tilt_AsButton_DeltaToStill_Y)
          {                  
              up_Y = JetPack_Fuel_Acceleration_Y;
              fuelDecrease = JetPack_Fuel_DecreaseSpeed;
          }

      } // if(JetPack_Input_From_Tilt).
      break;
    } // switch(inputType_).   


    // The fuel rate per second becomes this frame's amount.
    fuelDecrease *= deltaTime;


    // Thrust needs a request (fuelDecrease above zero) and fuel for this frame. A new burst also
    // needs at least the launch minimum, which lets a running burst go on below that level.
    // Disabled movement or jetpack cancel it last.
    bool jetPack_Can_Up = false;
    {
      if(pauseAndSoonButtonHold_Is && input_PauseEtcHold_Blocks_Up)
      {
      }
      else
      if(fuelDecrease > 0)
      {
        if(jetPack_Fuel >= fuelDecrease)
        {
          jetPack_Can_Up = true;

          if(!jetPack_LastTime_Was && jetPack_Fuel < JetPack_Fuel_Minimum_To_Launch)  // i.e. - not play sound again, again.
          {
            if(jetPack_NoFuel_Audio != null && !jetPack_NoFuel_Audio.isPlaying)
              jetPack_NoFuel_Audio.Play();
            jetPack_Can_Up = false;
          }

        }
        else
        { 
          if(jetPack_NoFuel_Audio != null && !jetPack_NoFuel_Audio.isPlaying)
            jetPack_NoFuel_Audio.Play();
          // Called on every frame where thrust is asked for but fuel is short.
          StatsCurrent_FuelOver_Now();
          
          jetPack_Can_Up = false;
        }
      }

      if (ballMovement_Off) // Off  
      {   
        jetPack_Can_Up = false;
      }

      if(jetPack_Off)  // Off - we cancel fueling, sounds, and so on.
      {
        jetPack_Can_Up = false;
      }
    }



    //     Jetpack_UpDecrase  


    if(jetPack_Can_Up)
    { 
      // Below the threshold speed, full thrust is added. Above it, thrust blends toward the
      // threshold acceleration by the share of the way to the transition speed, e.g. threshold 5,
      // transition 10 and vel.y 7.5 give a midpoint blend. The result is capped at the transition
      // speed.
      if(vel.y < JetPack_Fuel_Speed_Y_Treshold)
			{
        vel.y += up_Y * deltaTime;
			}
			else
			{
				float deltaTreshold = (vel.y - JetPack_Fuel_Speed_Y_Treshold) / (JetPack_Fuel_Treshold_Transition_Speed_Y - JetPack_Fuel_Speed_Y_Treshold);

        vel.y += Mathf.Lerp(up_Y, JetPack_Fuel_Treshold_Acceleration_Y, deltaTreshold) * deltaTime;

				if(vel.y > JetPack_Fuel_Treshold_Transition_Speed_Y)
				{
					vel.y = JetPack_Fuel_Treshold_Transition_Speed_Y;
				} 
			}
      

      if(jetPack_FuelLow_Audio != null && !jetPack_FuelLow_Audio.isPlaying)
      {
        // The low-fuel warning plays when this frame's spend crosses the warning level, or when a
        // new burst starts already below it, and also pulses the fuel hint's scale.
        if((jetPack_Fuel >= JetPack_Fuel_Warning_Low && jetPack_Fuel - fuelDecrease < JetPack_Fuel_Warning_Low) ||
           (!jetPack_LastTime_Was && jetPack_Fuel < JetPack_Fuel_Warning_Low)
          )
        {
          jetPack_FuelLow_Audio.Play();


          tutorial_Fuel_Hint_Animator.localScaleAnim.PingPong_On(Vector3.one, new Vector3(FuelHint_Anim_ScaleTo, FuelHint_Anim_ScaleTo, FuelHint_Anim_ScaleTo), FuelHint_Anim_Speed, AnimatorApply.Coordinate_Each);
          tutorial_Fuel_Hint_Animator.localScaleAnim.OffByTime_On_ByPingPongXTimes(FuelHint_Anim_TimesToWork, true, false);
        }
      }


      // Fuel is spent unless the unlimited item is on in Levels mode; Classic mode always spends.
      if((!(ShopItem_JetpackUnlimited_On_Is())) || gameIs != GameIs.Levels)
      {
        jetPack_Fuel -= fuelDecrease;
      }

      // Keeps fuel at zero or above.
      if(jetPack_Fuel < 0)
      {
        jetPack_Fuel = 0;
      }

      { 
        // With the Flame item, the mega flame for the current mode replaces the normal flame;
        // without it, only the normal flame shows.
        if(ShopItem_Flame_On_Is())
        { 
          jetPack_Flame_Obj.SetActive(false);
          if(gameIs == GameIs.Levels && jetPack_FlameMega_Levels_Obj.activeInHierarchy == false)
          {
            jetPack_FlameMega_Levels_Obj.SetActive(true);
          }
          if(gameIs == GameIs.Classic && jetPack_FlameMega_Classic_Obj.activeInHierarchy == false)
          {
            jetPack_FlameMega_Classic_Obj.SetActive(true);
          }						
        }
        else 
        {
          if(jetPack_Flame_Obj.activeInHierarchy == false)
          { 
            jetPack_Flame_Obj.SetActive(true);
          }

          if(gameIs == GameIs.Levels)
          {		
            jetPack_FlameMega_Levels_Obj.SetActive(false);
          }
          if(gameIs == GameIs.Classic)
          {		
            jetPack_FlameMega_Classic_Obj.SetActive(false);
          }
        }
			}

			if(!jetPack_Work_Audio.isPlaying)
			{ 
        jetPack_Work_Audio.Play();
			}

      // Stored for the next frame, where it tells a running burst from a new one for the
      // launch-minimum and warning checks.
      jetPack_LastTime_Was = true;
    } // if(jetPack_Can_Up).   
    else     
    {
      // Fuel refills only while not thrusting, not while the jetpack is off, and not in the
      // parallel world unless the unlimited item is on; it is capped at the maximum.
      if(!jetPack_Off)  // jetPack_Off - we don't regenerate fuel when jetPack is off... 
      {
        bool can_Now = true;

        if(jetPack_WorldParallel_Is && (!(ShopItem_JetpackUnlimited_On_Is())))
        {
          can_Now = false;
        }

        if(can_Now)
        {  
          jetPack_Fuel += JetPack_Fuel_RegenerationSpeed * deltaTime;

          if((jetPack_Fuel > JetPack_Fuel_Maximum))
          { 
            jetPack_Fuel = JetPack_Fuel_Maximum;
          }
        }
      }

      // With no thrust, all flames are hidden and the engine sound is stopped.
      if(ShopItem_Flame_On_Is())
			{
				jetPack_Flame_Obj.SetActive(false);
        if(jetPack_FlameMega_Levels_Obj.activeInHierarchy)
		    {
			    jetPack_FlameMega_Levels_Obj.SetActive(false);
		    }
        if(jetPack_FlameMega_Classic_Obj.activeInHierarchy)
		    {
			    jetPack_FlameMega_Classic_Obj.SetActive(false);
		    }
			}
			else
			{
        if(jetPack_Flame_Obj.activeInHierarchy)
				{	
          jetPack_Flame_Obj.SetActive(false);
				}
				
        jetPack_FlameMega_Levels_Obj.SetActive(false);  
        jetPack_FlameMega_Classic_Obj.SetActive(false);
			}

      if(jetPack_Work_Audio.isPlaying)
      {     
        jetPack_Work_Audio.Stop();
      }

      jetPack_LastTime_Was = false;
    } // if(jetPack_Can_Up). else.


  //       Draw Fuel bottle.
	
  JetPack_Draw();
    

  //       Limits Y.

    if(vel.y < -Ball_Speed_Falling_Y_AbsMax)
  {
    // Caps falling speed at the absolute maximum.
    vel.y = -Ball_Speed_Falling_Y_AbsMax;
  }

  if(gameIs == GameIs.Levels)
  {
    // In Levels mode the velocity goes through this call, and its result is what gets applied.
    vel = RealTime_Input_Update__Reload_FinalVelocity(vel);
  }

  // The rigidbody is written once, after every adjustment above.
  ballRig.velocity = vel;


  //       Hero-View.

  if(!ballMovement_Off)
  {

    

    // The hero view follows the ball at a fixed offset, but not while movement is disabled.
    hero_Transf.position = ballTr.position + hero_Shift_Initial;

    
    // Animation.

    if(hero_Anim_GoSide_AsTilt)
    { 
      heroEulerAngles_Need = hero_Transf.localEulerAngles;                
      // The target roll is opposite to the horizontal speed, e.g. vel.x 4 with factor 5 gives -20
      // degrees; the current angle turns toward it by the damp speed times deltaTime.
      heroEulerAngles_Need.z = -vel.x * hero_Anim_SideTilt_SpeedKoeff;

      Vector3 hero_EulerAngles_Current = hero_Transf.localEulerAngles;

      hero_EulerAngles_Current.z = MathMy.Move_Angle_ValueTo(hero_EulerAngles_Current.z, heroEulerAngles_Need.z, HeroEulerAngles_DampSpeed * deltaTime);
      hero_Transf.localEulerAngles = hero_EulerAngles_Current;
    }  
  }
}

// STATIC METHODS OF CLASS.

// Do it as method.
static public bool GameIs_Var(bool classic, bool levels)
{
  // Returns the argument for the current mode; an unknown mode logs an error and falls back to the
  // Levels value.
  if(gameIs == GameIs.Classic)
  {
    return classic;
  }
  if(gameIs == GameIs.Levels)
  {
    return levels;
  }
  Debug.LogError("GamePlay GameIs_Var. Unknown gameIs_:" + gameIs + ". [GamePlay. ]");
  return levels;
}

/// <summary>
/// Same selection and fallback as the bool overload.
/// </summary>
static public int GameIs_Var(int classic, int levels)
{
  if(gameIs == GameIs.Classic)
  {
    return classic;
  }
  if(gameIs == GameIs.Levels)
  {
    return levels;
  }
  Debug.LogError("GamePlay GameIs_Var. Unknown gameIs_:" + gameIs + ". [GamePlay. ]");
  return levels;
}

static public float GameIs_Var(float classic, float levels)
{
  if(gameIs == GameIs.Classic)
  {
    return classic;
  }
  if(gameIs == GameIs.Levels)
  {
    return levels;
  }
  Debug.LogError("GamePlay GameIs_Var. Unknown gameIs_:" + gameIs + ". [GamePlay. ]");
  return levels;
}

static public string GameIs_Var(string classic, string levels)
{
  if(gameIs == GameIs.Classic)
  {
    return classic;
  }
  if(gameIs == GameIs.Levels)
  {
    return levels;
  }
  Debug.LogError("GamePlay GameIs_Var. Unknown gameIs_:" + gameIs + ". [GamePlay. ]");
  return levels;
}


static public string PlatformIs_Var__MobIA_PCAll_WebAll(string Android, string iOS, string Group_PC, string Group_Web)
{
  // Every failure path returns the iOS value.
  string ret = iOS;

  PlatformIs pi = PlatformIs_By_UnityDEFINE(false);
  if(pi == PlatformIs.None)
  {
    Debug.LogError("PlatformIs_Var__MobIA_PCAll_WebAll. Unknown PlatformIs by Unity-defines. Return iOS. [GamePlay. " + MethodInfo.GetCurrentMethod().Name + "]");
    return ret;
  }
  PlatformGroupIs pg = PlatformGroupIs_By_UnityDEFINE(false);
  if(pg == PlatformGroupIs.None)
  {
    Debug.LogError("PlatformIs_Var__MobIA_PCAll_WebAll. Unknown PlatformGroupIs by Unity-defines. Return iOS. [GamePlay. " + MethodInfo.GetCurrentMethod().Name + "]");
    return ret;
  }
  // Mobile picks iOS or Android; other mobile platforms fall out of the switch to the error log
  // and return iOS.
  switch(pg)
  {
    case PlatformGroupIs.Mobile:
    switch(pi)
    {
      case PlatformIs.iOS: return iOS;
      case PlatformIs.Android: return Android;
    }
    break;

    case PlatformGroupIs.PC:
    return Group_PC;

    case PlatformGroupIs.Web:
    return Group_Web;
  }

  Debug.LogError("PlatformIs_Var__MobIA_PCAll_WebAll. PlatformIs/PlatformGroupIs not IAPW. Return iOS. pi = " + pi + " pg = " +  pg +  ". [GamePlay. " + MethodInfo.GetCurrentMethod().Name + "]");
  DebugDeviceLog.Log("!!! PlatformIs_Var__MobIA_PCAll_WebAll. PlatformIs/PlatformGroupIs not IAPW. Return iOS. pi = " + pi + " pg = " +  pg +  ". [GamePlay. " + MethodInfo.GetCurrentMethod().Name + "]");
  return ret;
}

static public string PlatformIs_Var__MobIA(string Android, string iOS)
{
  // PC and Web get empty strings, so an empty result means a non-mobile group, or an empty mobile
  // argument; both cases return iOS.
  string ret = PlatformIs_Var__MobIA_PCAll_WebAll(Android, iOS, string.Empty, string.Empty);
  if(ret == string.Empty)
  {
    Debug.LogError("PlatformIs_Var__MobIA. No iOS/Androif. Return iOS. . [GamePlay. " + MethodInfo.GetCurrentMethod().Name + "]");
    DebugDeviceLog.Log("!!! PlatformIs_Var__MobIA. No iOS/Androif. Return iOS. . [GamePlay. " + MethodInfo.GetCurrentMethod().Name + "]");
    return iOS;
  }
  return ret;
}

static public void InitAtStart_Log_ProgressText(string message, bool add = false) 
{
  // Only acts during the start-up log phase; add set to true replaces the label text, false
  // appends to it.
  if(!initAtStart_Log_Phase)  { return;  }
  initAtStart_Log_ProgressText.text = add? message : initAtStart_Log_ProgressText.text + message;
}
static public void InitAtStart_Log_AdditionText(string message, bool add = false) 
{
  if(!initAtStart_Log_Phase)  { return;  }
  initAtStart_Log_AdditionText.text = add? message : initAtStart_Log_AdditionText.text + message;
}
static public void InitAtStart_Log_PreciseText(string message, bool add = false) 
{
  if(!initAtStart_Log_Phase)  { return;  }
  initAtStart_Log_PreciseText.text = add? message : initAtStart_Log_PreciseText.text + message;
}


private void Init_Yield_CommonBefore()
{
  // Logs the time scale only when Init_Yield_Log is set.
  if(!Init_Yield_Log) { return;  }
  Debug.Log("### Init. Yeild. Time.scale: " + Time.timeScale + ".");
}

}
