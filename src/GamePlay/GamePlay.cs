/*
 * Resets and drives one play session of the ball-and-hero game: Replay rebuilds the field, the
 * ball, the hero, the scores and the interface for a new game, a loaded game or a tutorial/level
 * start. Game_Start_New, Game_Stop_Playing, Game_Clear_Field and Replay_Total_Off wrap Replay with
 * the playingNow flag, the pause time scale and panel changes, and Replay and Game_Stop_Playing
 * each advance gameNumber. The static helpers read shared static state: the score delta since the
 * last reset, and store links chosen by game type and platform. WorldParams_Basic_Set_Easy
 * configures every appearance schedule for the Basic world, and WorldParams_LerpByTime later winds
 * those same schedules forward by an elapsed time.
 */
using UnityEngine;
using System.Collections;
using System.Reflection;

/// <summary>
/// On ball. NOT On hero.
/// </summary>
/// <remarks>
/// If AudioListener On hero, and AudioListener stay on pause, and then back to hero, and then back to pause,
/// here will be shackles in AudioListener.
/// </remarks>
public partial class GamePlay : GamePlayMono
{

///===================================================================///
                        #region Testing
///===================================================================///

    private void Awake()
    {
        // Initialization runs as a coroutine so it can span several frames; Awake only starts it.
        StartCoroutine(InitializeAtStart());
    }
    #endregion
///===================================================================///
                        #region Restart
///===================================================================///


    void Replay(
        World worldNew = World.Basic,
        bool itLoading = false, bool itNewGame = false,
        bool onlyAsInitialization = false,
        bool ballMovement_Not_On = false)
    {

#region Varios
        // Picks the difficulty tables for the current mode. Any other mode only logs an error and
        // keeps whatever values these fields already held.
        switch(mode)
        {
        case Mode.Easy:
            CameraSpeed_Acceleration = CameraSpeed_Acceleration_Easy;
            // The slow bonus slows the camera at six times its acceleration; for example, an
            // acceleration of 0.1 gives a decrease speed of 0.6.
            BonusSlow_CameraDecreaseSpeed =CameraSpeed_Acceleration * 6f;
            JetPack_Fuel_DecreaseSpeed =     JetPack_Fuel_DecreaseSpeed_Easy;
            JetPack_Fuel_RegenerationSpeed = JetPack_Fuel_RegenerationSpeed_Easy;
            break;
        case Mode.Advanced:
            CameraSpeed_Acceleration = CameraSpeed_Acceleration_Adva;
            BonusSlow_CameraDecreaseSpeed =CameraSpeed_Acceleration * 6f;
            JetPack_Fuel_DecreaseSpeed =     JetPack_Fuel_DecreaseSpeed_Adva;
            JetPack_Fuel_RegenerationSpeed = JetPack_Fuel_RegenerationSpeed_Adva;
            break;

        default:
            Debug.LogError("Replay. Invalide mode = " + mode);
            break;
        }
#endregion

        // Switches to worldNew first, passing the same loading and new-game flags; every reset
        // step below runs after it.
        World_Set(worldNew, itLoading, itNewGame);


#region Startup positions
        // Every !itLoading guard in this method keeps saved state (camera, ball position, fuel,
        // scores, obstacles, skip counts, belt) when a game is being loaded.
        if(! itLoading)
            cameraTr.position = camera_Position_Init;

        ProcsUnityMy.ObjectAndChildren_Active(background_Bac_Obj, true);
        // Zeroing the texture offsets makes the scrolling backgrounds start again from their first
        // position.
        background_Bac_Rend.material.mainTextureOffset = Vector2.zero;
        if(background_Med_Has)
        {
            ProcsUnityMy.ObjectAndChildren_Active(background_Med_Obj, true);
            background_Med_Rend.material.mainTextureOffset = Vector2.zero;
        }
        if(background_BordersLeRi_Rend_Le)
            background_BordersLeRi_Rend_Le.material.mainTextureOffset =Vector2.zero;
        if(background_BordersLeRi_Rend_Ri)
            background_BordersLeRi_Rend_Ri.material.mainTextureOffset =Vector2.zero;

        // In a game type other than Classic, the background renderers are registered for skin
        // switching; Classic leaves them out.
        if(gameIs != GameIs.Classic)
        {
            Skins_CollectWhatToSwitch_Add_RendererInstance_Safe(background_Bac_Rend);
            if(background_Med_Has)
                Skins_CollectWhatToSwitch_Add_RendererInstance_Safe(background_Med_Rend);
        }

        // The side borders are registered only when they scroll, and only the sides that exist.
        if(background_BordersLeRi_Scroll)
        {
            if(background_BordersLeRi_Rend_Le)
                Skins_CollectWhatToSwitch_Add_RendererInstance_Safe(background_BordersLeRi_Rend_Le);
            if(background_BordersLeRi_Rend_Ri)
                Skins_CollectWhatToSwitch_Add_RendererInstance_Safe(background_BordersLeRi_Rend_Ri);
        }

        // The ball is reactivated and its scale, rotation, velocity, gravity and layer are
        // restored, because a previous run can leave them changed.
        ProcsUnityMy.ObjectAndChildren_Active(ball, true);
            ballTr.localScale = ballScale_Initial;
            ballTr.eulerAngles = Vector3.zero;
            ballRig.velocity = Vector3.zero;
            ballRig.useGravity = true;
            ProcsUnityMy.ObjectAndChildren_ToLayer(ball, ballLayer_Initial);    //Ball after magnet maybe with non correct layer
        // Callers can pass ballMovement_Not_On to keep the ball still after the reset.
        if(! ballMovement_Not_On)
            Ball_Movement_On();

        if(! itLoading)
        {
            // The audio listener is moved to the ball only when it is not already attached to it.
            ballTr.position = ballPos_Initial;
            if(! AudioListener_Connect_To_Ball)
                audioListener_Tr.position = ballTr.position;
        }

    
        ProcsUnityMy.ObjectAndChildren_Active(hero_Obj, true);
            // The hero is placed after the ball, so the offset applies to the ball's current
            // position; when loading, this is the loaded position.
            hero_Transf.position = ballTr.position+ hero_Shift_Initial;
            hero_Transf.localScale = heroScale_Initial;       //Ball has scale up distance. Set to 1.
            hero_Transf.eulerAngles = heroAngles_Initial;   // Without this may be strange hero's position.
            heroEulerAngles_Need = heroAngles_Initial;  //After magnet anims left may be changed. It must be initial.

            // Stops the hero animation so that no animation from the last run carries over.
            heroAnim.Off();

        
        if(! itLoading)
        {
            // A fresh game starts with full fuel, or with none when the jet pack is disabled.
            jetPack_Fuel = JetPack_Fuel_Maximum;
            if(jetPack_Off)
                jetPack_Fuel = 0;
        }

        // All jet pack flames and its sound are turned off in every case, loading included, and
        // the last-frame flag is cleared.
        jetPack_Flame_Obj.SetActive(false);

        #region Mega
        jetPack_FlameMega_Levels_Obj.SetActive(false);
        jetPack_FlameMega_Classic_Obj.SetActive(false);
        #endregion
        jetPack_Work_Audio.Stop();
        jetPack_LastTime_Was = false;

        // Repeated here so the listener also follows the ball when loading, where the block above
        // was skipped.
        if(! AudioListener_Connect_To_Ball)
            audioListener_Tr.position = ballTr.position;

#endregion
        #region Score
        // Highest score, camera score addition and monster hits reset only for a new game, so a
        // plain replay within the same game keeps them.
        if(itNewGame)   //For cases of Init and Replay
        {
            scores_Addition2Cam = 0;
            scores_ThisGame_Highest  = 0;
            statistic_MonstersHit = 0;
        }

        // Scores reset on any fresh start, but play times reset only when it is also a new game.
        if(! itLoading)
        {
            scores = 0;
            if(itNewGame)
            {
                timeThisGame = 0;
                worldBasic_TimeTotal = 0;
            }
        }
        // Syncing the last-update mark makes deltaScores return 0 right after a reset.
        scores_Last_Update = scores;

        #endregion

        Statictics_CountAndDraw();
        // Current stats are reset only for a Classic game in the Basic world.
        if(gameIs == GameIs.Classic && worldNew == World.Basic)
            StatsCurrent_Reset();

        #region Init of All Types
        if(! itLoading)
        {
            // Returning every pooled obstacle and disabling level objects clears the old field
            // before a new one is built.
            typesAll.Release_All();     //Release all obstacles and so on

            Level_DisableAll_In_ReplayOrSo();
        }

        // Monster launch order starts over on a new game or after loading, but not on a plain
        // replay.
        if(itNewGame || itLoading)
            obstacleMonsters_Launch_Last_Index = -1;
        #endregion


        field.Clear();
    
        #region Next After One
        if(! itLoading)
        {
            // Draws how many usual platforms pass before the next breaking one: 1 plus a random
            // integer between the floored limits, both ends included. For limits 0 and 30 the
            // result is 1 to 31.
            platformsBreaking_SkipNUsual = 1+MathUnityMy.Random_Range_Integer_MaxIncludes(
                Mathf.FloorToInt(platformsBreaking_SkipNUsual_Appear.minTime_Without),
                Mathf.FloorToInt(platformsBreaking_SkipNUsual_Appear.maxTime_Without));
        
            platformsOneTime_SkipNUsual = 1+MathUnityMy.Random_Range_Integer_MaxIncludes(
                Mathf.FloorToInt(platformsOneTime_SkipNUsual_Appear.minTime_Without),
                Mathf.FloorToInt(platformsOneTime_SkipNUsual_Appear.maxTime_Without));
        }
        #endregion

        #region Bon_BottomWall
            
        StopCoroutine(BottomWall_Animate_WaitForSeconds(-1));
        ProcsUnityMy.ObjectAndChildren_Active(bottomWall_TheWall_Obj, false);
        // The bottom wall object is hidden and then reset with the loading flag.
        BottomWall_Reset(itLoading);
        #endregion

        #region Belt
        // A fresh start always begins on the usual belt; loading re-applies the belt already
        // stored.
        if(! itLoading)
        {
            Belt_Set(Belt.Usual, itLoading, true);
        }
        else
        {
            Belt_Set(belt, itLoading, true);
        }
        #endregion
    

#region Platform cleaning
        /// Not need active = false. Clear with it. - Tut, already cleared.
        /// 
        if(! onlyAsInitialization && ! itLoading)
        {
            // Normal endless play: two starting platforms, then the field is pre-filled by
            // simulating camera travel.
            if(! tutorialNow && ! levelNow)
            {
                
                ProcsUnityMy.ObjectAndChildren_Active(tutorial_Exit_Obj, false);
                Level_DisableAll_In_ReplayOrSo();

                ObjOne pp;

                pp = platfUsualType.GetFree_SetUsedSetActiveTrue(false);
                if(pp)
                    Position_To_Net_And_ObjTypeZ(pp, -1, 0);

                pp = platfUsualType.GetFree_SetUsedSetActiveTrue(false);
                if(pp)
                    Position_To_Net_And_ObjTypeZ(pp, 0, 0);
            
                // Number of platform heights to pre-fill: the fall-out net height divided by 4,
                // truncated. For a height of 10 this gives 2.
                int countScreens =(int)(fallOut_Size_Net.y/4);
                Vector3 camPos = cameraTr.position;
                // The camera is first lifted by that many platform heights; the loop then steps it
                // back down one height at a time, ending where it began.
                camPos.y += countScreens*platform_Size.y;
                cameraTr.position = camPos;

                BonusAppearTime.update_Emulate = true;
                // While emulating, appearance timers advance by a fixed step of 1 over the camera
                // speed's maximum time, e.g. 1/1.5, about 0.67, per step.
                BonusAppearTime.update_Emulate_deltaTime = 1f/cameraSpeed_Appear.maxTime_Without;
            
                // Runs exactly countScreens times; with zero or a negative count the loop body
                // never runs.
                while(0 < countScreens--)
                {
                    Update_Appear_All();
                    camPos.y -= platform_Size.y;
                    cameraTr.position = camPos;
                
                    Update_Field();
                }

                // Emulation is switched off again so normal frame timing drives the appearance
                // timers afterwards.
                BonusAppearTime.update_Emulate = false;

            }

            else
            {
                if(tutorialNow)
                {
                    Level_DisableAll_In_ReplayOrSo();
                    // The tutorial builds its own fixed field instead of the simulated one.
                    Tutorial_Create_Field();        //! onlyAsInitialization. At game starting. Not always as in Tut.

                    // A tutorial must run in the Basic world; otherwise the tutorial is restarted
                    // and this method returns early, skipping the rest, including the gameNumber
                    // increment.
                    if(worldNew != World.Basic)
                    {
                        Debug.LogError("Replay. Now is tutorial, but setting NOT basic world! Do Tutorial_Start(). worldNew = " + worldNew);
                        Tutorial_Start();
                        return;
                    }
                }
                if(levelNow)
                {
                    ProcsUnityMy.ObjectAndChildren_Active(tutorial_Exit_Obj, false);
                    Level_DisableAll_In_ReplayOrSo();
                    // Levels rebuild their field through Replay_Reload using the same arguments.
                    Replay_Reload(worldNew, itLoading, itNewGame, onlyAsInitialization);
                }
            }
        
        }
#endregion



        // Stored after every camera move above, so the next field update starts from the camera's
        // final net cell.
        cameraNet_Last = Pos_2_Net(cameraTr.position);

        // Input state is cleared after the reset so scrolls or hits made before the replay do not
        // act on the new game.
        RealTime_Input_Reset();      //Before: scroll then replay - and all wrong!
        RealTime_Input_Panel_Reset();

        InputProcs.HitInput_Reset();

        #region GUI. Panel stuff
        Panel_On(gamePlay_Panel_Obj);
        #endregion

        ProcsUnityMy.ObjectAndChildren_Active(gamePlay_Background_At_Camera_Obj, true);

        #region Level stars
        if(tutorialNow)
        {
            // These level star widgets are found by exact child names and hidden during the
            // tutorial; the names must match the panel hierarchy.
            ProcsUnityMy.Object_Find_In_Children(gamePlay_Panel_Obj, "Levels. Star icon", false).SetActive(false);
            ProcsUnityMy.Object_Find_In_Children(gamePlay_Panel_Obj, "Levels. Star background", false).SetActive(false);
            ProcsUnityMy.Object_Find_In_Children(gamePlay_Panel_Obj, "Levels. Star count", false).SetActive(false);
        }
        #endregion

        #region Jetpack fuel label
        // Redraws the fuel label so it shows the fuel set above.
        JetPack_Draw_Reinit(false, false);
        #endregion


        #region World.Parallel information panel
        // The parallel world info panel is shown at most once per game and never once the player
        // has opted out.
        if(itNewGame)
            worldParallelInfo_WasThisGame = false;

        if(world == World.Parallel && ! worldParallelInfo_DontShowAgain && !worldParallelInfo_WasThisGame)
        {
            GUI_Panel_On(worldParallelInfo_Panel_Obj, GUI_Anim.Alpha);
            worldParallelInfo_WasThisGame = true;
        }
        #endregion
        // Unused assets are not unloaded during start-up initialization.
        if(! initializeAtStart_Now)     // At init still have time lag (nothing appears on field for few seconds). Not need at init.
            ResourcesLoadUnload.Launch_UnloadUnusedAssets("Replay");

        // Counts every completed replay.
        gameNumber ++;
    }

    /// <summary>
    /// Shortcut for a new game in the Basic world without loading.
    /// </summary>
    void Replay_NewGame(bool onlyAsInitialization = false, bool ballMovement_Not_On = false)
    {
        Replay(
                World.Basic,
                false, true,
                onlyAsInitialization,
                ballMovement_Not_On);
    }
    
    
    /// <summary>
    /// Resets everything as an initialization-only new game, then hides the play objects, so
    /// nothing is left on screen or in play.
    /// </summary>
    public void Replay_Total_Off()
    {
        Tutorial_Stop();            //Even it is not in playingNow = false.

        // Runs before the hiding steps below, and before the reset.
        Replay_Total_Off_Reload();      //Before all Hide
        Replay_NewGame(true, false);

        // playingNow is cleared after the reset, and the ball's movement is stopped before it is
        // deactivated.
        playingNow = false;
        ProcsUnityMy.ObjectAndChildren_Active(background_Bac_Obj, false);
        if(background_Med_Has)
            ProcsUnityMy.ObjectAndChildren_Active(background_Med_Obj, false);

        Panel_Off(gamePlay_Panel_Obj, false);
        ProcsUnityMy.ObjectAndChildren_Active(gamePlay_Background_At_Camera_Obj, false);
        ProcsUnityMy.ObjectAndChildren_Active_UseTweaks(fuelBar_Parent_Obj, false);
    
        Ball_Movement_Off();
        ProcsUnityMy.ObjectAndChildren_Active(ball, false);
        ProcsUnityMy.ObjectAndChildren_Active(hero_Obj, false);
    
        // Obstacles are released again here after the reset.
        typesAll.Release_All();
        Level_DisableAll_In_ReplayOrSo();
    }

    #endregion
///===================================================================///
                        #region Info
///===================================================================///

    public void Game_Start_New()
    {
        // The tutorial and any level are stopped before the new game is set up.
        Tutorial_Stop();
        Level_Stop_Reload();
        Replay_NewGame(false, false);

            // After the first run, the normal get-ready panel is shown; on the very first run, the
            // tutorial get-ready panel is shown once, and the flag is saved to options so it is
            // not shown again.
            if(tutorialWasCompletedOnce_FinalReady_Was)
            {
                Panel_On(gamePlay_GetReady_Panel_Obj);
                AnimatorMy anim = gamePlay_GetReady_Panel_Obj.GetComponent(typeof(AnimatorMy)) as AnimatorMy;
                if(anim)
                    anim.materialAlphaAnim_Alpha_Set_2_Obj(1f);
                // The game waits on the get-ready panel at the pause time scale.
                Time.timeScale = Time_TimeScale_At_Pause;
                if(Debug_TimeScale_Log)   Debug.Log("Time.timeScale (Time_TimeScale_At_Pause) = " + Time.timeScale + ". In Game_Start_New(). (Debug_TimeScale_Log). [GamePlay. " + MethodBase.GetCurrentMethod().Name + "]");
                GUI_Panel_On(gamePlay_GetReady_Panel_Obj, GUI_Anim.No);
            }
            else
            {
                Panel_On(gamePlay_GetReadyTutorial_Panel_Obj);
                AnimatorMy anim = gamePlay_GetReadyTutorial_Panel_Obj.GetComponent(typeof(AnimatorMy)) as AnimatorMy;
                if(anim)
                    anim.materialAlphaAnim_Alpha_Set_2_Obj(1f);
                Time.timeScale = Time_TimeScale_At_Pause;
                if(Debug_TimeScale_Log)   Debug.Log("Time.timeScale (Time_TimeScale_At_Pause) = " + Time.timeScale + ". In Game_Start_New(). (Debug_TimeScale_Log). [GamePlay. " + MethodBase.GetCurrentMethod().Name + "]");
                GUI_Panel_On(gamePlay_GetReadyTutorial_Panel_Obj, GUI_Anim.No);

                tutorialWasCompletedOnce_FinalReady_Was = true;
                GamePrefs.Options_Save();
            }

        // playingNow is set after the panels are up; music stops for play.
        playingNow = true;

        Music_Stop();
    }
    public void Game_Stop_Playing()
    {
        // Guard: stopping when not playing only logs an error and changes nothing.
        if(! playingNow)
        {
            Debug.LogError("Game_Stop_Playing. But not playing now.");
            return;
        }

        // Stats are saved before playingNow is cleared; gameNumber also advances, as it does in
        // Replay.
        Stats_Count_And_Save();
        playingNow = false;

        gameNumber ++;
    }

    public void Game_Clear_Field(bool forced = false)
    {
        // Clearing while playing is refused unless forced is set.
        if(! forced && playingNow)
        {
            Debug.LogError("Game_Clear_Field. Can;t be done when playingNow=true.");
            return;
        }

        typesAll.Release_All();     //Release all obstacles and so on
        ProcsUnityMy.ObjectAndChildren_Active(tutorial_Exit_Obj, false);
        Level_DisableAll_In_ReplayOrSo();

        // Field textures fall back to the Basic world.
        World_Set_4_Textures(World.Basic);

        Game_Clear_Field_Reload();
    }
    #endregion
///===================================================================///
                        #region StaticMethods. Getting Stored as Static. In specific situations.
///===================================================================///

    public static float deltaScores()
    {
        // Score gained since the last reset in Replay.
        return scores - scores_Last_Update;
    }

    public static string Promo_URL()
    {
        // GameIs_Var picks the Classic or Levels set, and each set is then picked by platform from
        // four values: Android, iPhone, PC and Web.
        return GameIs_Var(      //Levels belongs - to switching possibility.
            PlatformIs_Var__MobIA_PCAll_WebAll(    //LevelsLite belongs - only to global local var of Editor.
                PromoLite_Inside_Classic__Android__URL,
                PromoLite_Inside_Classic__iPhone__URL,
                PromoLite_Inside_Classic__PC__URL,
                PromoLite_Inside_Classic__Web__URL      
                ),

            PlatformIs_Var__MobIA_PCAll_WebAll(    //LevelsLite belongs - only to global local var of Editor.
                Promo_Inside_Levels__Android__URL,
                Promo_Inside_Levels__iPhone__URL,
                Promo_Inside_Levels__PC__URL,
                Promo_Inside_Levels__Web__URL       
                )
            );
    }

    public static string Rate_URL()
    {
        // Rate links exist only for the two mobile platforms.
        return GameIs_Var(      //Levels belongs - to switching possibility.
            PlatformIs_Var__MobIA(    //LevelsLite belongs - only to global local var of Editor.
                Rate_Inside_Classic__Android__URL,
                Rate_Inside_Classic__iPhone__URL
                ),
            PlatformIs_Var__MobIA(    //LevelsLite belongs - only to global local var of Editor.
                Rate_Inside_Levels__Android__URL,
                Rate_Inside_Levels__iPhone__URL             
                )       
            );
    }
    /// <summary>
    /// The platform is fixed here; only the game type selects the link.
    /// </summary>
    public static string Available_Appstore_URL()
    {
        return GameIs_Var(      //Levels belongs - to switching possibility.
            Available_Inside_Classic__iPhone__URL,  
            Available_Inside_Levels__iPhone__URL
            );
    }
    public static string Available_GooglePlay_URL()
    {
        return GameIs_Var(      //Levels belongs - to switching possibility.
            Available_Inside_Classic__Android__URL,     
            Available_Inside_Levels__Android__URL
            );
    }
    public static string Available_WP_URL()
    {
        return GameIs_Var(      //Levels belongs - to switching possibility.
            Available_Inside_Classic__WP__URL,  
            Available_Inside_Levels__WP__URL
            );
    }

    public static string Buy_URL()
    {
        // Both branches pass the same LevelsLite pair, so the game type does not change the
        // result; only the mobile platform does.
        return GameIs_Var(      //Levels belongs - to switching possibility.
                            //Lite - only for editor switching. Can't use in single one source.
            PlatformIs_Var__MobIA(    //LevelsLite belongs - only to global local var of Editor.
                Buy_Inside_LevelsLite__Android__URL,
                Buy_Inside_LevelsLite__iPhone__URL
                ),
            PlatformIs_Var__MobIA(      //To GameIs_Var. Only Lite.
                Buy_Inside_LevelsLite__Android__URL,
                Buy_Inside_LevelsLite__iPhone__URL
                )       
            );
    }
    #endregion
///===================================================================///
                        #region Supply
///===================================================================///

    void WorldParams_LerpByTime(float timeApprox, bool itLoading = false, bool itNewGame = false)   //Suppose this fun called frequently. At least times are valid only because of this.
    {
        const float PenaltyForAppearIfSpeedBigger = 50;
        
        const float WorldParallel_CameraSpeedWorkingSpeed = 0.4f;
        const float WorldParallel_NInsteadOneMinimalTime = 0.15f;
        
        // Camera and other schedules are wound by timeApprox plus the 50-second penalty.
        timeApprox += PenaltyForAppearIfSpeedBigger;
        float cameraSpeedMul = 1;
        float nInsteadOneMinimalTimeMul = 1;
        if(itNewGame)
        {
            cameraSpeedMul = WorldParallel_CameraSpeedWorkingSpeed;
            nInsteadOneMinimalTimeMul = WorldParallel_NInsteadOneMinimalTime;
        }
        // deltaTime is just the negated original time: for timeApprox 10, the schedules are wound
        // by 60 and deltaTime is -10.
        float deltaTime = -(timeApprox-PenaltyForAppearIfSpeedBigger);  //Time subtracted by camera speed penalty. If along with PenaltyForAppearIfSpeedBigger parameter -in Wind.
        
        // On a new game the camera winds at 0.4 of the time and the multiple-platform schedule at
        // 0.15; with 10 seconds, these wind by 24 and 9 instead of 60.
        cameraSpeed_Appear.Wind(timeApprox*cameraSpeedMul);
        
        belt_Appear.Wind(timeApprox);
        if(world == World.Basic)
            belt_Appear.timeTill_Next += MathMy.F_WihtAdd_And_More0(15, deltaTime);
        
        beltIce_Lasts_Appear.Wind(timeApprox);
        beltIce_PlatfOneTime_Appear.Wind(timeApprox);
        beltNarrow_Lasts_Appear.Wind(timeApprox);
        beltNarrow_Amount_Appear.Wind(timeApprox);
        beltPropEtc_Lasts_Appear.Wind(timeApprox);
        beltPropEtc_Narrow_Amount_Appear.Wind(timeApprox);
        beltPropEtc_obstaclePinball_Appear.Wind(timeApprox);
        beltPropEtc_obstaclePropeller_Appear.Wind(timeApprox);
        
        beltSelect_Belt_PropellersEtc_FirstAppear.Wind(timeApprox);
        if(world == World.Basic)
            beltSelect_Belt_PropellersEtc_FirstAppear.timeTill_Next += MathMy.F_WihtAdd_And_More0(25, deltaTime);
        
        platforms_In_Line_Appear.Wind(timeApprox);
        
        platforms_NInsteadOne_Appear.Wind(timeApprox*nInsteadOneMinimalTimeMul);
        
        platformsBreaking_SkipNUsual_Appear.Wind(timeApprox);
        platformsOneTime_SkipNUsual_Appear.Wind(timeApprox);
        
        bonusSlow_Appear.Wind(timeApprox);
        
        bonusBlowAllPlatf_Appear.Wind(timeApprox);
        if(world == World.Basic)
            bonusBlowAllPlatf_Appear.timeTill_Next += MathMy.F_WihtAdd_And_More0(7, deltaTime);
        
        bonusbottomWall_Appear.Wind(timeApprox);
        if(world == World.Basic)
            bonusbottomWall_Appear.timeTill_Next += MathMy.F_WihtAdd_And_More0(15, deltaTime);
        
        obstacleHoleInTheUniverse_Appear.Wind(timeApprox);
        if(world == World.Basic)
            obstacleHoleInTheUniverse_Appear.timeTill_Next += MathMy.F_WihtAdd_And_More0(20, deltaTime);
        
        obstaclePinball_Appear.Wind(timeApprox);
        if(world == World.Basic)
            obstaclePinball_Appear.timeTill_Next += MathMy.F_WihtAdd_And_More0(15, deltaTime);
        
        obstaclePropeller_Appear.Wind(timeApprox);
        if(world == World.Basic)
            obstaclePropeller_Appear.timeTill_Next += MathMy.F_WihtAdd_And_More0(25, deltaTime);
        
        obstaclePin_Appear.Wind(timeApprox);
        
        obstacleMonster1_Appear.Wind(timeApprox);


        obstacleMonster2_Appear.Wind(timeApprox);
        if(world == World.Basic)
            obstacleMonster2_Appear.timeTill_Next += MathMy.F_WihtAdd_And_More0(BottomWall_LifeTime_Default, deltaTime); //Only for start


        platformNSMoving1_Appear.Wind(timeApprox);
    }

    void WorldParams_Basic_Set_Easy()
    {
        // Sets the Easy tables for every schedule. Arguments in order: minTime, slope,
        // minTime_Without, maxTime_Without, fluxDown_Per_Second, max_Max_Max, and a name used for
        // identification.
        cameraSpeed_Appear.BonusAppearTime_Set(
            0, //minTime
            0,
            0, //minTime_Without
            1.5f,  //maxTime_Without
            CameraSpeed_Acceleration, //fluxDown_Per_Second
            6.5f, //max_Max_Max
            "cameraSpeed_Appear");
        
        belt_Appear.BonusAppearTime_Set(28, -1f/14,   //minTime
        6, //minTime_Without
        48, //maxTime_Without
        -0.10f, //fluxDown_Per_Second
        8, //max_Max_Max
        "belt_Appear");
        // Schedules with a first-time addition set it right before Reinitialize(true); a negative
        // value, as with the slow bonus, shortens the first wait.
        belt_Appear.timeTill_Add_AtFirstTime = 25; //Easy-Hard
        belt_Appear.Reinitialize(true);
        
        
        beltIce_Lasts_Appear.BonusAppearTime_Set(5, //minTime
        0,
        0, //minTime_Without
        8, //maxTime_Without
        0.04f, //fluxDown_Per_Second
        12, //max_Max_Max
        "beltIce_Lasts_Appear");
        
        beltIce_PlatfOneTime_Appear.BonusAppearTime_Set(0, //minTime
        0,
        0, //minTime_Without
        8, //maxTime_Without
        -0.1f, //fluxDown_Per_Second
        3, //max_Max_Max
        "beltIce_PlatfOneTime_Appear");




        beltNarrow_Lasts_Appear.BonusAppearTime_Set(2, //minTime
        0,
        0, //minTime_Without
        5, //maxTime_Without
        0.04f, //fluxDown_Per_Second
        20, //max_Max_Max
        "beltNarrow_Lasts_Appear");

        beltNarrow_Amount_Appear.BonusAppearTime_Set(1, //minTime
        0,
        0, //minTime_Without
        1, //maxTime_Without
        0.004f, //fluxDown_Per_Second
        beltNarrow_Amount_Appear_Max, //max_Max_Max
        "beltNarrow_Amount_Appear");

        beltPropEtc_Lasts_Appear.BonusAppearTime_Set(2, //minTime
        0,
        0, //minTime_Without
        4, //maxTime_Without
        1f/17, //fluxDown_Per_Second
        15, //max_Max_Max
        "beltPropEtc_Lasts_Appear");

        // The inline comments here give a different argument order: minTime,
        // slopeWhenMore_Without, minTime_Without.
        beltPropEtc_Narrow_Amount_Appear.BonusAppearTime_Set(0, 1f/440, 1, //minTime, slopeWhenMore_Without, minTime_Without,
        0, //maxTime_Without
        1.0f/300, //fluxDown_Per_Second
        1, //max_Max_Max
        "beltPropEtc_Narrow_Amount_Appear"
        );

        beltPropEtc_obstaclePinball_Appear.BonusAppearTime_Set(4, //minTime
        -1f/20,
        1.5f, //minTime_Without
        6, //maxTime_Without
        -0.05f, //fluxDown_Per_Second
        2, //max_Max_Max
        "beltPropEtc_obstaclePinball_Appear");

        beltPropEtc_obstaclePropeller_Appear.BonusAppearTime_Set(4, //minTime 
        -1f/20,
        1.5f, //minTime_Without
        6, //maxTime_Without
        -0.05f, //fluxDown_Per_Second
        2, //max_Max_Max
        "beltPropEtc_obstaclePropeller_Appear");

        
        beltPropEtc_Pinball_Instead_Propeller_Probability   = 0.1f;
        beltPropEtc_Propeller_Instead_Pinball_Probability   = 0.1f;
        
        // Both substitution chances are 0.1, summing to 0.2, which is below the 0.7 limit, so no
        // error is logged.
        if(beltPropEtc_Pinball_Instead_Propeller_Probability + beltPropEtc_Propeller_Instead_Pinball_Probability > 0.7f)
            Debug.LogError("Sum of beltPropEtc_xxx_Instead_Xxx is too big. Strange.");

        // Belts and their weights are added in pairs, so index i in one array matches index i in
        // the other.
        ArrayList belts = new ArrayList();
        ArrayList beltProbs = new ArrayList();

        belts.Add(Belt.Ice);
        beltProbs.Add(0.15f);
        belts.Add(Belt.Narrow);
        beltProbs.Add(0.45f);
        belts.Add(Belt.PropellersEtc);
        beltProbs.Add(0.4f);

        // Uses the shorter overload, which takes only minTime, maxTime_Without and a name.
        beltSelect_Belt_PropellersEtc_FirstAppear.BonusAppearTime_Set( //Easy
            BottomWall_LifeTime_Default, //minTime
            15, //maxTime_Without
            "beltSelect_Belt_PropellersEtc_FirstAppear");
        beltSelect_Belt_PropellersEtc_FirstAppear_Until_This = Belt.Ice;
        
        // The lists are copied into typed arrays that are later used for belt selection.
        beltSelect_Belt = (Belt[])belts.ToArray(typeof(Belt));
        beltSelect_Probability= (float[])beltProbs.ToArray(typeof(float));
        float sumProbs =0;
        foreach(float f in beltProbs)
            sumProbs += f;
        // The weights are summed in insertion order and compared for exact equality with 1.
        if(sumProbs !=1)
            Debug.LogError("beltSelect_Probability array in sum is not 1. But must.");
        if(beltSelect_Belt.Length != beltSelect_Probability.Length)
            Debug.LogError("beltSelect_Belt.Length != beltSelect_Probability.Length.");

        platforms_In_Line_Appear.BonusAppearTime_Set(0, //minTime
        0,
        0, //minTime_Without
        3, //maxTime_Without
        1f/90, //fluxDown_Per_Second
        8, //max_Max_Max
        "platforms_In_Line_Appear");

        platforms_NInsteadOne_Appear.BonusAppearTime_Set(0, //minTime
        0,
        0, //minTime_Without
        2, //maxTime_Without
        -0.05f, //fluxDown_Per_Second
        1, //max_Max_Max
        "platforms_NInsteadOne_Appear");

        platformsBreaking_SkipNUsual_Appear.BonusAppearTime_Set(0, //minTime
        0,
        0, //minTime_Without
        30, //maxTime_Without
        -1f/9, //fluxDown_Per_Second
        1, //max_Max_Max
        "platformsBreaking_SkipNUsual_Appear");

        platformsOneTime_SkipNUsual_Appear.BonusAppearTime_Set(0, //minTime
        0,
        0, //minTime_Without
        25, //maxTime_Without
        -1f/9, //fluxDown_Per_Second
        1, //max_Max_Max
        "platformsOneTime_SkipNUsual_Appear");

        bonusSlow_Appear.BonusAppearTime_Set(4, //minTime
        0,
        0, //minTime_Without
        12, //maxTime_Without
        -0.1f, //fluxDown_Per_Second
        8, //max_Max_Max
        "bonusSlow_Appear");
        bonusSlow_Appear.timeTill_Add_AtFirstTime = -4; //Easy-Hard
        bonusSlow_Appear.Reinitialize(true);
        
        bonusBlowAllPlatf_Appear.BonusAppearTime_Set(17, //minTime
        -0.1f,
        BottomWall_LifeTime_Default, //minTime_Without
        45, //maxTime_Without
        -0.1f, //fluxDown_Per_Second
        30, //max_Max_Max
        "bonusBlowAllPlatf_Appear");
        bonusBlowAllPlatf_Appear.timeTill_Add_AtFirstTime = 65; //Easy-Hard
        bonusBlowAllPlatf_Appear.Reinitialize(true);
        
        bonusbottomWall_Appear.BonusAppearTime_Set(25, //minTime //Easy-Hard
        -0.1f,
        15, //minTime_Without
        60, //maxTime_Without
        -0.1f, //fluxDown_Per_Second
        45, //max_Max_Max
        "bonusbottomWall_Appear");
        bonusbottomWall_Appear.timeTill_Add_AtFirstTime = 80;
        bonusbottomWall_Appear.Reinitialize(true);
        
        obstacleHoleInTheUniverse_Appear.BonusAppearTime_Set(8, //minTime
        0,
        0, //minTime_Without
        60, //maxTime_Without
        -0.04f, //fluxDown_Per_Second
        8, //max_Max_Max
        "obstacleHoleInTheUniverse_Appear");
        obstacleHoleInTheUniverse_Appear.timeTill_Add_AtFirstTime = 140;
        obstacleHoleInTheUniverse_Appear.Reinitialize(true);
        
        obstaclePinball_Appear.BonusAppearTime_Set(BottomWall_LifeTime_Default, //minTime
        -1f/30,
        2, //minTime_Without
        15, //maxTime_Without
        -1f/30, //fluxDown_Per_Second
        3, //max_Max_Max
        "obstaclePinball_Appear");
        obstaclePinball_Appear.timeTill_Add_AtFirstTime = 55; //Easy-Hard
        obstaclePinball_Appear.Reinitialize(true);
        
        obstaclePropeller_Appear.BonusAppearTime_Set(12, //minTime
        -1f/30,
        2, //minTime_Without
        16, //maxTime_Without
        -1f/30, //fluxDown_Per_Second
        3, //max_Max_Max
        "obstaclePropeller_Appear");
        obstaclePropeller_Appear.timeTill_Add_AtFirstTime = 95;
        obstaclePropeller_Appear.Reinitialize(true);
        
        obstaclePin_Appear.BonusAppearTime_Set(17, //minTime
        -1f/45,
        2, //minTime_Without
        27, //maxTime_Without
        -1f/45, //fluxDown_Per_Second
        2.5f, //max_Max_Max
        "obstaclePin_Appear");
        obstaclePin_Appear.timeTill_Add_AtFirstTime = 160;
        obstaclePin_Appear.Reinitialize(true);
        
        obstacleMonster1_Appear.BonusAppearTime_Set(17, //minTime
        -0.05f,
        2, //minTime_Without
        30, //maxTime_Without
        -0.05f, //fluxDown_Per_Second
        4, //max_Max_Max
        "obstacleMonster1_Appear");
        obstacleMonster1_Appear.timeTill_Add_AtFirstTime = 115;
        obstacleMonster1_Appear.Reinitialize(true);

        obstacleMonster2_Appear.BonusAppearTime_Set(20, //minTime
        -0.05f,
        2, //minTime_Without
        50, //maxTime_Without
        -0.05f, //fluxDown_Per_Second
        5, //max_Max_Max
        "obstacleMonster2_Appear");
        
        obstacleMonster2_Appear.timeTill_Add_AtFirstTime = 45; //Easy-Hard
        obstacleMonster2_Appear.Reinitialize(true);
        

// Uses the short overload with both times set to 100000000.
platformNSMoving1_Appear.                              BonusAppearTime_Set(100000000, 100000000, "platformNSMoving1_Appear");

    }
	#endregion
	}
