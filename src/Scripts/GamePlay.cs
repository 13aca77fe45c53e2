using UnityEngine;
using System.Collections;

public partial class GamePlay :  GamePlayMono {
  
   
    #region Utils
 
  void WorldParams_Basic_Set () { //set params of basic world
   
    if ( mode== Mode.Easy ) { WorldParams_Basic_Set_Easy(); return; }
        
    #region Bonus appear progression
    cameraSpeed_Appear.                   BonusAppearTime_Set               ( 0f,0f,     0f,2f,     CameraSpeed_Acceleration, 6f,"cameraSpeed_Appear");
    
    belt_Appear.                          BonusAppearTime_Set               ( 14f, -0.05882353f,   6f,24f,-0.07692308f,    8f,"belt_Appear");
    belt_Appear.timeTill_Add_AtFirstTime = 15f;
    
    beltIce_Lasts_Appear.          BonusAppearTime_Set               ( 5f, -0,   0f,   8f, 0.04f,   12f,"beltIce_Lasts_Appear");
    beltIce_PlatfOneTime_Appear.   BonusAppearTime_Set               ( 0f, -0,    0f,  8f, -0.1f,    3f,"beltIce_PlatfOneTime_Appear");
    beltNarrow_Lasts_Appear.   BonusAppearTime_Set                (  5f,   -0, 0f,   BottomWall_LifeTime_Default,     0.04f,    20f,"beltNarrow_Lasts_Appear");
    beltNarrow_Amount_Appear.  BonusAppearTime_Set                (  1f,    0f, 0f,    1f, 1f/100,    beltNarrow_Amount_Appear_Max,"beltNarrow_Amount_Appear");
   
    beltPropEtc_Lasts_Appear.  BonusAppearTime_Set                ( 5f, -0, 0f,   8f, 5f/85,    15f,"beltPropEtc_Lasts_Appear");
    beltPropEtc_Narrow_Amount_Appear.BonusAppearTime_Set          ( 0f, 1f/180,    1f,   0f, 1f/140,    1f,"beltPropEtc_Narrow_Amount_Appear");
    beltPropEtc_obstaclePinball_Appear.BonusAppearTime_Set        ( 4f,   -1f/20,   1.5f, 6f,    -1f/20,       2,"beltPropEtc_obstaclePinball_Appear");
    beltPropEtc_obstaclePropeller_Appear.BonusAppearTime_Set      ( 4f,   -1f/20,   1.5f, 6f,    -1f/20,       2,"beltPropEtc_obstaclePropeller_Appear"); 
    beltPropEtc_Pinball_Instead_Propeller_Probability =               0.1f;
    beltPropEtc_Propeller_Instead_Pinball_Probability =               0.1f;
    
    if ( beltPropEtc_Pinball_Instead_Propeller_Probability + beltPropEtc_Propeller_Instead_Pinball_Probability>0.7f ) {
      Debug.LogError("Sum of beltPropEtc_xxx_Instead_Xxx is too big. Strange.");
    }

    

    System.Collections.ArrayList belts=new System.Collections.ArrayList();
    System.Collections.ArrayList beltsProbabilities=new System.Collections.ArrayList();
    belts.Add(Belt.Ice); beltsProbabilities.Add(0.15f);
    belts.Add(Belt.Narrow); beltsProbabilities.Add(0.45f);
    belts.Add(Belt.PropellersEtc); beltsProbabilities.Add(0.4f);
    
    beltSelect_Belt_PropellersEtc_FirstAppear.BonusAppearTime_Set(                 BottomWall_LifeTime_Default,      15f,"beltSelect_Belt_PropellersEtc_FirstAppear");
    beltSelect_Belt_PropellersEtc_FirstAppear_Until_This=                          Belt.Ice;
    
    beltSelect_Belt  =(Belt [])  belts.ToArray(typeof(Belt)); //belts and their probability must be in equality
    beltSelect_Probability=(float[])beltsProbabilities.ToArray(typeof(float)); 
    float sum=0f;
    foreach ( float v in beltsProbabilities ) { sum+=v; }
    if ( sum !=1f ) {
      Debug.LogError("beltSelect_Probability array in sum is not 1. But must.");
    }
    if ( beltSelect_Belt.Length!=beltSelect_Probability.Length ) {
      Debug.LogError("beltSelect_Belt.Length != beltSelect_Probability.Length.");
    }

    
    platforms_In_Line_Appear.                  BonusAppearTime_Set           ( 0,  0,    0f,  3f, 1f/90,        8,"platforms_In_Line_Appear");
    platforms_NInsteadOne_Appear.              BonusAppearTime_Set           ( 0f, 0f,   0f,  2f, -0.1f,        1,"platforms_NInsteadOne_Appear");        
    
    
    platformsBreaking_SkipNUsual_Appear.       BonusAppearTime_Set           ( 0f, 0f,   0f,   30f, -1f/11,    1,"platformsBreaking_SkipNUsual_Appear"); 
    platformsOneTime_SkipNUsual_Appear.        BonusAppearTime_Set           ( 0f, 0f,   0f,   25, -1f/11,         1,"platformsOneTime_SkipNUsual_Appear");
    
    bonusSlow_Appear.                          BonusAppearTime_Set           ( 4f, 0f,  0f,    12f, -0.1f,     8,"bonusSlow_Appear");
    bonusSlow_Appear.timeTill_Add_AtFirstTime= -4f;
    

    bonusBlowAllPlatf_Appear.                  BonusAppearTime_Set(            17f,   -1f/10,   BottomWall_LifeTime_Default, 45f, -0.1f,        30f,"bonusBlowAllPlatf_Appear");
    bonusBlowAllPlatf_Appear.timeTill_Add_AtFirstTime=15f;

    bonusbottomWall_Appear.                    BonusAppearTime_Set(            25,   -1f/10,   15f, 60f, -0.1f,        45f,"bonusbottomWall_Appear");
    bonusbottomWall_Appear.timeTill_Add_AtFirstTime=30f;
    
    
    obstacleHoleInTheUniverse_Appear.          BonusAppearTime_Set(            8f, 0f,   0f,   60f, -1f/30,    8f,"obstacleHoleInTheUniverse_Appear");
    obstacleHoleInTheUniverse_Appear.timeTill_Add_AtFirstTime=30f;    
    
        
    obstaclePinball_Appear.                    BonusAppearTime_Set(  BottomWall_LifeTime_Default,    -1f/20,  2f, 15f,-1f/20, 3,"obstaclePinball_Appear");
    obstaclePropeller_Appear.                  BonusAppearTime_Set( 12f, -1f/20,  2f, 16f, -1f/20,         3,"obstaclePropeller_Appear");
    
    obstaclePin_Appear.                        BonusAppearTime_Set( 7f, -1f/30, 2f, 15f, -1f/30, 2.5f,"obstaclePin_Appear");
    obstaclePin_Appear.timeTill_Add_AtFirstTime=BottomWall_LifeTime_Default;
    obstacleMonster1_Appear.BonusAppearTime_Set( 6f, -1f/20, 2f, 20f, -1f/20, 4f,"obstacleMonster1_Appear");
    obstacleMonster2_Appear.BonusAppearTime_Set( 6f, -1f/40, 2f, 24f, -1f/20, 5f,"obstacleMonster2_Appear");

    platformNSMoving1_Appear.BonusAppearTime_Set(100000000f,100000000f,"platformNSMoving1_Appear");
    

    #endregion
    
  }
  
  void World_Set_4_Textures (  World worldNew ) {
    typesAll.World_Go_All(worldNew);
    background_Bac_Type .World_Go_NotShared(worldNew, background_Bac_Rend);
    if ( background_Med_Has ) {
      background_Med_Type.World_Go_NotShared(worldNew, background_Med_Rend);
    }
  }
  
  void World_Set(  World worldNew, bool itLoading=false, bool itNewGame=false ) {
    World worldOld=world;
    world=worldNew;
    

    switch ( world ) {
    default:
      Debug.LogError("Invalide world = "+world);
      World_Set(World.Basic);
      break;
      
    case World.Basic:
      if ( gameIs==GameIs.Classic ) { Skins_Skin_Set(LevelSkin.SkinType.Classic_StdWorld, true); }
      if ( !itLoading ) { scores_Addition2Cam=scores; }  
      
      if ( !itLoading )  {
        float worldBasic_Camera_LastSpeed_Used=cameraSpeed_Appear.maxTime_Without;
        if ( worldBasic_Camera_LastSpeed_Used>cameraSpeed_Appear.maxTime_Max ) { worldBasic_Camera_LastSpeed_Used=cameraSpeed_Appear.maxTime_Max*0.8f; }
        WorldParams_Basic_Set();
        if ( !itNewGame) { 
          WorldParams_LerpByTime(worldBasic_LastTime, itLoading, itNewGame);
        }
        else {WorldParams_LerpByTime(0f, itLoading, itNewGame); }
        
        if ( !itLoading && !itNewGame) {
          cameraSpeed_Appear.maxTime_Without=worldBasic_Camera_LastSpeed;
        }
      }

      ProcsUnityMy.ObjectAndChildren_Active(worldTeleport_Obj,false);
      LoadUnloadHead.LoadUnload_From_Obj_SlowIfTree(worldTeleport_Obj,0,true,false,true);
      jetPack_WorldParallel_Is = false;
      break;
      
    case World.Parallel:
      if ( !itLoading && gameIs==GameIs.Classic ) { Skins_Skin_Set(LevelSkin.SkinType.Classic_ParallelWorld, true); }
      if ( !itLoading && worldOld!=World.Basic )  { Debug.LogError("World parallel could be only after Basic. was="+worldOld); return; }      
      
      if ( !itLoading ) {
        float hereFlys=scores*World_Parallel_Fly_Koeff_ToCurrentScore;
        if ( hereFlys>World_Parallel_Fly_Not_More_Than ) { hereFlys=World_Parallel_Fly_Not_More_Than; }
        scores_Addition2Cam=scores-(int)hereFlys;
      }
      
      if ( !itLoading ) {
        worldBasic_Camera_LastSpeed=cameraSpeed_Appear.maxTime_Without;
        worldBasic_LastTime=world_Time;
        
        float maxTime_Without=cameraSpeed_Appear.maxTime_Without;
        if ( maxTime_Without>cameraSpeed_Appear.maxTime_Max ) { maxTime_Without=cameraSpeed_Appear.maxTime_Max*0.8f; }          
        
        WorldParams_Basic_Set();
        
        //cameraSpeed_Appear has range(settable from params)
        cameraSpeed_Appear.BonusAppearTime_Set  ( 0f, 0f, 0f, cameraSpeed_Appear.maxTime_Min, 0.6f*CameraSpeed_Acceleration, cameraSpeed_Appear.maxTime_Max,"cameraSpeed_Appear" );

        
        switch ( mode ) {
          case Mode.Easy:
            platforms_In_Line_Appear.BonusAppearTime_Set(0,0,   0f,  6f, -0.0033333334f,        3,"platforms_In_Line_Appear");
            platforms_NInsteadOne_Appear.BonusAppearTime_Set(0f, 0f,   0f,  1f, 0f,        1,"platforms_NInsteadOne_Appear");
            
            platformsBreaking_SkipNUsual_Appear.BonusAppearTime_Set(0f, 0f, 0f,  20f, -1f/(15),    4,"platformsBreaking_SkipNUsual_Appear");
            platformsOneTime_SkipNUsual_Appear.BonusAppearTime_Set(0f, 0f, 0f,   17, -1f/(15),      2,"platformsOneTime_SkipNUsual_Appear");
            
            
            belt_Appear.BonusAppearTime_Set( 2f,-0.5f/60,   1f,20f, -1f/30,   5f,"belt_Appear");
            beltIce_Lasts_Appear.           BonusAppearTime_Set( 3, -0, 0f,  4, 1f/40,      7,"beltIce_Lasts_Appear");
            beltIce_PlatfOneTime_Appear.    BonusAppearTime_Set( 0, -0, 0f,  8, -0.1f/5,    3,"beltIce_PlatfOneTime_Appear");
            
            beltNarrow_Lasts_Appear.        BonusAppearTime_Set( 7f, -0, 0f,  15, 1f/30,  25,"beltNarrow_Lasts_Appear");
            beltNarrow_Amount_Appear.       BonusAppearTime_Set( 1f, 1f/240,   beltNarrow_Amount_Appear_Max,  1f, 1f/180,      beltNarrow_Amount_Appear_Max,"beltNarrow_Amount_Appear");
            beltPropEtc_Lasts_Appear.       BonusAppearTime_Set( 3f, 1f/60, 5f,  6, 1f/40,  15,"beltPropEtc_Lasts_Appear");
            break;
          case Mode.Advanced:
            platforms_In_Line_Appear.BonusAppearTime_Set(0,0,   0f,  6f, -0.0033333334f,        3,"platforms_In_Line_Appear");
            platforms_NInsteadOne_Appear.BonusAppearTime_Set(0f, 0f,   0f,  1f, 0f,        1,"platforms_NInsteadOne_Appear");
            
            platformsBreaking_SkipNUsual_Appear.BonusAppearTime_Set(0f, 0f, 0f,  20f, -1f/(8),    4,"platformsBreaking_SkipNUsual_Appear");
            platformsOneTime_SkipNUsual_Appear.BonusAppearTime_Set(0f, 0f, 0f,   17, -1f/(9),      2,"platformsOneTime_SkipNUsual_Appear");
            
            belt_Appear.BonusAppearTime_Set(        2f,-0.5f/30,   1f,7f, -1f/15,   2,"belt_Appear");
            
            beltIce_Lasts_Appear.           BonusAppearTime_Set( 3, -0, 0f,  5, 1f/30,      7,"beltIce_Lasts_Appear");
            beltIce_PlatfOneTime_Appear.    BonusAppearTime_Set( 0, -0, 0f,  8, -0.1f/4,    3,"beltIce_PlatfOneTime_Appear");
            
            beltNarrow_Lasts_Appear.        BonusAppearTime_Set( 7f, -0, 0f,  15, 1f/30,  25,"beltNarrow_Lasts_Appear");
            beltNarrow_Amount_Appear.       BonusAppearTime_Set( 1f, 1f/160,   beltNarrow_Amount_Appear_Max,  1f, 1f/70,      beltNarrow_Amount_Appear_Max,"beltNarrow_Amount_Appear");
            
            beltPropEtc_Lasts_Appear.       BonusAppearTime_Set( 7f, -0, 0f,  BottomWall_LifeTime_Default, BottomWall_InitiallyOnLevel_AppearTime_Default, 15f,"beltPropEtc_Lasts_Appear");
            break;
        }
      
        { //!!Don't refactor this bracket
          float hereVel=0f;
          
          obstacleHoleInTheUniverse_Appear.Wind(hereVel);
          obstaclePinball_Appear.Wind(hereVel);
          obstaclePropeller_Appear.Wind(hereVel);
          obstaclePin_Appear.Wind(hereVel);
          obstacleMonster1_Appear.Wind(hereVel);
          obstacleMonster2_Appear.Wind(hereVel);
          
          float parallelSpeed_AbsoluteTime=(worldBasic_TimeTotal)*1.3f;
          if ( !itLoading ) { WorldParams_LerpByTime(parallelSpeed_AbsoluteTime,itLoading,itNewGame); }
        }
      
        cameraSpeed_Appear.maxTime_Without=maxTime_Without*1f;
      }
      
          
      scores_Parallel_WhereTeleport=scores_ThisGame_Highest;
      ProcsUnityMy.ObjectAndChildren_Active(worldTeleport_Obj,true);
      LoadUnloadHead.LoadUnload_From_Obj_SlowIfTree(worldTeleport_Obj,0,true,true,true);
      
      var posT=worldTeleport_Obj.transform.position;
      
      posT.y=-MathMy.I2F(scores_Parallel_WhereTeleport-scores_Addition2Cam)/scores_CountBy_Multiplier_ToCameraY;
      worldTeleport_Obj.transform.position=posT;
      jetPack_WorldParallel_Is = true;
      break;
    }
    
    World_Set_4_Textures(world);

    world_Time=0;
    ProcsUnityMy.ObjectAndChildren_Active(tutorial_BackGround_Obj,tutorialNow); 
    if ( tutorialNow ) { 
      cameraSpeed_Appear.BonusAppearTime_Set ( 0,0, 0f,0f, 0f,  0f, "cameraSpeed_Appear" );     
      tutorial_Fuel_Hint_Animator.Reset_Do();
    }
    if ( OLDCLASSIC_Lite_Version && OLDCLASSIC_Lite_BonusBottomWall_No ) {
      bonusbottomWall_Appear.BonusAppearTime_Set  ( 100000,100000,"bonusbottomWall_Appear");
      bonusbottomWall_Appear.timeTill_Add_AtFirstTime=30;
    }
   
    World_Set_Reload(world, itLoading,itNewGame);
  }

  public static InputIs InputIs_By_Booleans() { //*show InputIs
    if ( Debug_GameIs ) {
      if ( App.Editor_Now() ) { 
        GamePlayAdditions gpa=App.GPA_Get_EvenEditor(); 
        if ( gpa ) { inputIs_Debug_Override=gpa.inputIs_Debug_Override; }
      }
      if ( inputIs_Debug_Override!=InputIs.None ) { return inputIs_Debug_Override; }  
    }
    
    if ( optionsInputKeyboardInfo_InsteadOf_Selection ) { return InputIs.Keyboard; }
    if ( input_Buttons_Use || input_ButtonsTablet_Use ) { return InputIs.Buttons; }
    if ( input_Slider_Use ) { return InputIs.Slider; }
    return InputIs.Tilt;
  }

  public static PlatformIs PlatformIs_By_UnityDEFINE ( bool noWarinig_If_Unknown=false ) { //get unity-define
    if ( Debug_GameIs ) {
      if ( App.Editor_Now() ) { 
        GamePlayAdditions gpa=App.GPA_Get_EvenEditor(); 
        if ( gpa ) { platformIs_Debug_Override=gpa.platformIs_Debug_Override; }
      }
      if ( platformIs_Debug_Override!=PlatformIs.None ) { return platformIs_Debug_Override; }
    }
    PlatformIs ret=PlatformIs.None;

    #region DEFINE
    #if UNITY_WEBPLAYER
      ret = PlatformIs.Web;
    #endif    
    #endregion
    
    if ( ( ret==PlatformIs.None ) && !noWarinig_If_Unknown ) {
      Debug.LogWarning("PlatformIs_By_UnityDEFINE. Unknown PlatformIs by Unity-defines.. [GamePlay. "+System.Reflection.MethodBase.GetCurrentMethod().Name+"]" );
    }
    return ret;
  }  
  
  public static PlatformGroupIs PlatformGroupIs_By_UnityDEFINE ( bool noWarinig_If_Unknown=false ) { //get unity-define
    if ( Debug_GameIs ) {
      if ( App.Editor_Now() ) { 
        GamePlayAdditions gpa=App.GPA_Get_EvenEditor(); 
        if ( gpa ) { platformGroupIs_Debug_Override=gpa.platformGroupIs_Debug_Override; }
      }
      if ( platformGroupIs_Debug_Override!=PlatformGroupIs.None ) { return platformGroupIs_Debug_Override; }
    }
    PlatformIs platformIs=PlatformIs_By_UnityDEFINE(noWarinig_If_Unknown);
    if ( platformIs==PlatformIs.None ) {
      if ( !noWarinig_If_Unknown ) {
        Debug.LogWarning("PlatformGroupIs_By_UnityDEFINE. Unknown PlatformIs by Unity-defines.. [GamePlay. "+System.Reflection.MethodBase.GetCurrentMethod().Name+"]");
      }
      return PlatformGroupIs.None;
    }
    switch( platformIs ) {
      case PlatformIs.iOS: return PlatformGroupIs.Mobile;
      case PlatformIs.Android: return PlatformGroupIs.Mobile;
      case PlatformIs.WinPhone8: return PlatformGroupIs.Mobile;
      case PlatformIs.Windows: return PlatformGroupIs.PC;
      case PlatformIs.Mac: return PlatformGroupIs.PC;
      case PlatformIs.Linux: return PlatformGroupIs.PC;
      case PlatformIs.Web: return PlatformGroupIs.Web;
      case PlatformIs.Web_GL: return PlatformGroupIs.Web;
    }
    Debug.LogError("PlatformIs_By_UnityDEFINE. PlatformIs is got. But not in switch: "+platformIs+". [GamePlay. "+System.Reflection.MethodBase.GetCurrentMethod().Name+"]");
    return PlatformGroupIs.None;
  }  
  
  
  public static bool URL_Open_TabBehaviour_Is( ) { //Web - in tab
    var platfGroupIs=PlatformGroupIs_By_UnityDEFINE();     
    if ( platfGroupIs==PlatformGroupIs.Web ) { return true; }
    return false;
  }
  
  public static void URL_Open( string url ) {
    if ( URL_Open_TabBehaviour_Is() ) {    
      if ( url_OpenInTab_Pref ) {
        string urlEscaped=(url??"").Replace("\\","\\\\").Replace("'","\\'").Replace("\r","\\r").Replace("\n","\\n");
        Application.ExternalEval( "window.open('"+urlEscaped+"','_blank')" );
        if ( URL_Open_Log ) { Debug.Log("** Open URL (web in tab): '"+url+"'"); }
      }
      else {
        Application.OpenURL(url);
        if ( URL_Open_Log ) { Debug.Log("** Open URL (web direct): '"+url+"'"); }
      }
    }
    else {
      Application.OpenURL(url);
      if ( URL_Open_Log ) { Debug.Log("** Open URL: '"+url+"'"); }
    }
  }
  
  
#region LoadingProgress_Utils
    //uses: Awake, UpdateAwake_Last_4_Splash - in initAtStart_Phase before Logo_And_Launch.SplashInstantiate()
    void LoadingProgress_Init() {      
      loadingProgress_Parts_TimeStart=Time.realtimeSinceStartup;
      loadingProgress_Parts_Time_LastOne=Time.realtimeSinceStartup;
      loadingProgress_Parts=new System.Collections.ArrayList();
      
      if ( !LoadingProgress_CollectionMode) {
        LoadingProgress_Init_AllParts_CoolBean(loadingProgress_Parts);
      }
      
      else { //------------Collection mode
        loadingProgress_Parts.Add( new LoadingProgress_Part("LoadingProgress_CollectionMode",1f,1f) );
        loadingProgress_CollectionMode_CS="";
        loadingProgress_CollectionMode_NameOfPart_Last="";
        
        loadingProgress_CollectionMode_CS+="        //~~~~~~~~~~~~~" +StrMy.CRLF;
        loadingProgress_CollectionMode_CS+="        //~~~ Auto created array for LoadingProgress_Part() " +StrMy.CRLF;
        loadingProgress_CollectionMode_CS+="        //~~~" +StrMy.CRLF;
        loadingProgress_CollectionMode_CS+="        //" +StrMy.CRLF;
        
        Debug.Log("================ Collection loading progress info");
        Debug.Log("             === Time start: "+(loadingProgress_Parts_TimeStart));
        Debug.Log("             === Delta limit: "+LoadingProgress_CollectionMode_Warning_DeltaLast);
      }    
      loadingProgress_Precent01=0;
      loadingProgress_Parts_TotalWeight=LoadingProgress_Part.WeightTotal(loadingProgress_Parts);
      if ( loadingProgress_Parts_TotalWeight <=0 ) {
        Debug.LogError("GamePlay. LoadingProgress_Init. loadingProgress_Parts_TotalWeight <= 0. Invalide loadingProgress_Parts_TotalWeight = "+loadingProgress_Parts_TotalWeight+". [GamePlay. "+System.Reflection.MethodBase.GetCurrentMethod().Name+"]"  );
        return;
      }
    }

    //uses: Awake - in initAtStart_Phase before Logo_And_Launch.SplashInstantiate()
    void LoadingProgress_PartSize_New(string nameOfPart, float newSize) {
      if ( LoadingProgress_CollectionMode ) { //------------Collection mode
        loadingProgress_CollectionMode_CS+="     //>>>> Changing size of '"+nameOfPart+"' to '"+newSize+"'"+StrMy.CRLF;
        loadingProgress_CollectionMode_CS+="     //    >>>> 1. Weight will be added in the end AS A SUM."+StrMy.CRLF;
        loadingProgress_CollectionMode_CS+="     //    >>>> 2. Also add this string:"+StrMy.CRLF;
        loadingProgress_CollectionMode_CS+="                                  , "+newSize+"f)); //size - number of cycles"+StrMy.CRLF;
        Debug.Log("    **** Loading progress new size. Name = "+nameOfPart+". New size = "+newSize);
        return;
      }
      LoadingProgress_Part lp=LoadingProgress_Part.Get(loadingProgress_Parts, nameOfPart);
      lp.size=newSize;
    }
    
    //uses: initAtStart_Phase_Update_PreLogo,initAtStart_Phase_Update_PosLogo/Awake_Last,Load()/OnLoad
    void LoadingProgress_Set(string nameOfPart, float numberInside=1f, bool coolection_No_LimitWarning=false) {
      float deltaTime_NowEnd=loadingProgress_Parts_Time_LastOne;
      loadingProgress_Parts_Time_LastOne=Time.realtimeSinceStartup;
      if ( initAtStart_Log_Phase ) { 
        initAtStart_Log_ProgressText.text=nameOfPart;
        if ( numberInside>1 ) { initAtStart_Log_ProgressText.text+=" (number "+numberInside+")"; }
        initAtStart_Log_AdditionText.text="A: ";
      }
      if ( LoadingProgress_CollectionMode ) { //------------Collection mode
        float deltaNowPrev=Time.realtimeSinceStartup-deltaTime_NowEnd;
        if ( nameOfPart==loadingProgress_CollectionMode_NameOfPart_Last ) {
          loadingProgress_CollectionMode_CS+="                                  + "+(deltaNowPrev)+"f" +StrMy.CRLF;
        }
        else {
          loadingProgress_CollectionMode_CS+="        listToAdd.Add(new LoadingProgress_Part("+StrMy.DQ+nameOfPart+StrMy.DQ+", "+deltaNowPrev+"f));"+StrMy.CRLF;
          loadingProgress_CollectionMode_NameOfPart_Last=nameOfPart;
        }
        Debug.Log("    "+nameOfPart+" - "+deltaNowPrev+" (last deltatime) - "+(Time.realtimeSinceStartup-loadingProgress_Parts_TimeStart)+"(start deltatime)");
        if ( !coolection_No_LimitWarning && (deltaNowPrev>LoadingProgress_CollectionMode_Warning_DeltaLast) ) {
          Debug.LogWarning("       ! Delta to last more limit by "+(deltaNowPrev-LoadingProgress_CollectionMode_Warning_DeltaLast)+". Limit = "+LoadingProgress_CollectionMode_Warning_DeltaLast);
        }
        return;
      }
      
      LoadingProgress_Part lp=LoadingProgress_Part.Get(loadingProgress_Parts, nameOfPart);
      float weightPrev=LoadingProgress_Part.WeightBefore(loadingProgress_Parts, nameOfPart);
      if ( numberInside<0 ) {
         Debug.LogError("GamePlay. LoadingProgress_Set. numberInside < 0. numberInside = "+numberInside+". nameOfPart = "+nameOfPart+". [GamePlay. "+System.Reflection.MethodBase.GetCurrentMethod().Name+"]"  );
         return;
      }
      if ( numberInside>lp.size ) {
         Debug.LogError("GamePlay. LoadingProgress_Set. numberInside > lp.size. numberInside = "+numberInside+". lp = "+lp.Log()+". nameOfPart = "+nameOfPart+". [GamePlay. "+System.Reflection.MethodBase.GetCurrentMethod().Name+"]"  );
         return;
      }
      
      float newPercent01=(weightPrev+lp.weight*(numberInside/lp.size))/loadingProgress_Parts_TotalWeight;
      if ( newPercent01>1 ) { 
        Debug.LogError("GamePlay. LoadingProgress_Set. newPercent01 > 1. newPercent01 = "+newPercent01+". numberInside = "+numberInside+". lp = "+lp.Log()+". [GamePlay. "+System.Reflection.MethodBase.GetCurrentMethod().Name+"]"  );
      }
      if ( newPercent01<loadingProgress_Precent01 ) { 
        Debug.LogError("GamePlay. LoadingProgress_Set. newPercent01 < loadingProgress_Precent01. MAY BE order of Parts was changed in the source code? (Remake with LoadingProgress_CollectionMode)) newPercent01 = "+newPercent01+". numberInside = "+numberInside+". loadingProgress_Precent01 = "+loadingProgress_Precent01+". lp = "+lp.Log()+". [GamePlay. "+System.Reflection.MethodBase.GetCurrentMethod().Name+"]"  );
      }
      loadingProgress_Precent01=newPercent01;
      if ( Logo_And_Launch.progressBar_Behaviour ) { 
        Logo_And_Launch.progressBar_Behaviour.Behaviour_ProgressBar__Progress_Set(loadingProgress_Precent01); 
      }
    }  
    
    void LoadingProgress_Finally() {
      if ( LoadingProgress_CollectionMode ) { //------------Collection mode
        loadingProgress_CollectionMode_CS+="        //" +StrMy.CRLF;
        loadingProgress_CollectionMode_CS+="        //~~~" +StrMy.CRLF;
        loadingProgress_CollectionMode_CS+="        //~~~ End. Auto created" +StrMy.CRLF;
        loadingProgress_CollectionMode_CS+="        //~~~~~~~~~~~~~" +StrMy.CRLF;
        Debug.Log("******* Almost ready C# code in the next line:");
        Debug.Log(loadingProgress_CollectionMode_CS);
        Debug.Log("================ End. Collection loading progress");
        Debug.Log("================ Time total delta: "+(Time.realtimeSinceStartup-loadingProgress_Parts_TimeStart));
      }
    }
#endregion

  #endregion
}
