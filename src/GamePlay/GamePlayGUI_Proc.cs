using UnityEngine;

public partial class GamePlay : GamePlayMono {

//===+++=== Anamations ===+++=== //
//===+++=== Anamations ===+++=== //
//===+++=== Anamations ===+++=== //
//===+++=== Anamations ===+++=== //


//--- GUI_Animate_Off_Begin --- //
//--- GUI_Animate_Off_Begin --- //
//--- GUI_Animate_Off_Begin --- //
//--- GUI_Animate_Off_Begin --- //
    public void GUI_Animate_Off_Begin(GameObject panelObj, GUI_Anim guiAnim) {
        AnimatorMy pnlAnm = null;
        if (panelObj) { pnlAnm = panelObj.GetComponent(typeof(AnimatorMy)) as AnimatorMy; }
        float anm_F3 = GUI_Animate_GetTime(guiAnim);
        switch (guiAnim) {
        case GUI_Anim.Alpha:
            if (pnlAnm) { pnlAnm.materialAlphaAnim_Lerp_On_And_Init(1f, 0f, anm_F3*guiAnimation_Time_Outrun); }
            if (panelObj == menu_Panel_Obj) {
                menu_Background_Parent_Animator.materialAlphaAnim_Lerp_On_And_Init(1f, 0f, anm_F3*guiAnimation_Time_Outrun);
            }
            break;
        case GUI_Anim.GameOverAlpha:
            if (pnlAnm) { pnlAnm.materialAlphaAnim_Lerp_On_And_Init(1f, 0f, anm_F3*guiAnimation_Time_Outrun); }
            break;
        case GUI_Anim.RecommendationAlpha:
            if (pnlAnm) { pnlAnm.materialAlphaAnim_Lerp_On_And_Init(1f, 0f, anm_F3*guiAnimation_Time_Outrun); }
            break;
        case GUI_Anim.MenuAlpha:
            if (pnlAnm) { pnlAnm.materialAlphaAnim_Lerp_On_And_Init(1f, 0f, anm_F3*guiAnimation_Time_Outrun); }
            if (panelObj == menu_Panel_Obj) {
                menu_Background_Parent_Animator.materialAlphaAnim_Lerp_On_And_Init(1f, 0f, anm_F3*guiAnimation_Time_Outrun);
            }
            break;
        case GUI_Anim.Black:
            break;
        case GUI_Anim.Color_Classic_CoolBean:
            break;
        case GUI_Anim.Color_Levels_CoolBean:
            break;
        case GUI_Anim.No:
            if (panelObj) { GUI_Panel_Off_DoNow(panelObj,  false, 0, 0); }
            if (pnlAnm) { pnlAnm.materialAlphaAnim_Alpha_Set_2_Obj(1f); }
            break;
        default:
            Debug.LogError("Invalide guiAnim = " + guiAnim);
            break;
        } // switch
    }

//--- GUI_Animate_Off_End --- //
//--- GUI_Animate_Off_End --- //
//--- GUI_Animate_Off_End --- //
//--- GUI_Animate_Off_End --- //
    public void GUI_Animate_Off_End(GameObject panelObj, GUI_Anim guiAnim) {
        switch (guiAnim) {
        case GUI_Anim.Alpha:
            if (panelObj) { GUI_Panel_Off_DoNow(panelObj,  false, 0, 0); }
            break;
        case GUI_Anim.GameOverAlpha:
            if (panelObj) { GUI_Panel_Off_DoNow(panelObj,  false, 0, 0); }
            break;
        case GUI_Anim.RecommendationAlpha:
            if (panelObj) { GUI_Panel_Off_DoNow(panelObj,  false, 0, 0); }
            break;
        case GUI_Anim.MenuAlpha:
            if (panelObj) { GUI_Panel_Off_DoNow(panelObj,  false, 0, 0); }
            break;
        case GUI_Anim.Black:
            break;
        case GUI_Anim.Color_Classic_CoolBean:
            break;
        case GUI_Anim.Color_Levels_CoolBean:
            break;
        case GUI_Anim.No:
            break;
        default:
            Debug.LogError("Invalide guiAnim = " + guiAnim);
            break;
        } // switch
    }

//--- GUI_Animate_End
//--- GUI_Animate_End
//--- GUI_Animate_End
//--- GUI_Animate_End
    public void GUI_Animate_End() {
        // Turn off nonCurrent? Black
        if (black_Panel_Obj.activeInHierarchy) { Panel_Off(black_Panel_Obj, false); }
        if (colorClassicCoolBean_Panel_Obj.activeInHierarchy) { Panel_Off(colorClassicCoolBean_Panel_Obj, false); }
        if (colorLevelsCoolBean_Panel_Obj.activeInHierarchy) { Panel_Off(colorLevelsCoolBean_Panel_Obj, false); }
         
        guiSwitchingNow = false;
    }



//===+++=== GUI_Panel_Off ===+++=== //
//===+++=== GUI_Panel_Off ===+++=== //
//===+++=== GUI_Panel_Off ===+++=== //
//===+++=== GUI_Panel_Off ===+++=== //
//===+++=== GUI_Panel_Off ===+++=== //
    public void GUI_Panel_Off(GameObject panelObj, GUI_Anim guiAnim, GameObject panel_To_SetAsCurrent_Obj = null) {
    float anm_F2 = GUI_Animate_GetTime(guiAnim);

        // - Several before panel animation start         
        eq.Add(0,         EventWhat.GUI_Animate_Begin);

        // - Panel_Of --- Upper much stuff - begin stuff - because it can also loading and so on. Etc. [SLOW].
        eq.Add(0,         EventWhat.GUI_Off_Begin, panelObj, guiAnim, 0, 0);

        // - Panel_Off - If it will be out it will be state all nice funny 
        eq.Add( anm_F2,   EventWhat.GUI_Off_End,   panelObj, guiAnim, 0, 0);

        // - Skip a frame? It can be important
        eq.Add( 0,        EventWhat.Empty_Update);

        // - Set other as current - if need
        if (panel_To_SetAsCurrent_Obj) {
            eq.Add( 0,    EventWhat.GUI_Panel_Current_Set, panel_To_SetAsCurrent_Obj, GUI_Anim.No, 0, 0);
        }

        // - End
        eq.Add( 0,        EventWhat.GUI_Animate_End);

        // Process queue now. Go.
        eq.Update_Do();
    }


//===+++=== GUI_Panel_On ===+++=== //
//===+++=== GUI_Panel_On ===+++=== //
//===+++=== GUI_Panel_On ===+++=== //
//===+++=== GUI_Panel_On ===+++=== //
//===+++=== GUI_Panel_On ===+++=== //
    public void GUI_Panel_On(GameObject panelObj, GUI_Anim guiAnim) {
    float anm_F2 = GUI_Animate_GetTime(guiAnim);

        // - Several before panel animation start 
        eq.Add(0,         EventWhat.GUI_Animate_Begin);

        // - Panel_Off - Upper much stuff - begin stuff - because it can also loading and so on. Etc.
        eq.Add(0,         EventWhat.GUI_On_Begin, panelObj, guiAnim, 0, 0);

        // - Panel_Off - If it will be out it will be state all nice funny 
        eq.Add(0,         EventWhat.GUI_On_End, panelObj, guiAnim, 0, 0);

        // - End
        eq.Add( anm_F2,   EventWhat.GUI_Animate_End);

        if (panelObj == menu_Panel_Obj) {
            eq.Add( 0,    EventWhat.Game_Clear_Field);
        }

        // Process queue now. Go.
        eq.Update_Do();
    }

//===+++=== GUI_Panel_Switch ===+++=== //
//===+++=== GUI_Panel_Switch ===+++=== //
//===+++=== GUI_Panel_Switch ===+++=== //
//===+++=== GUI_Panel_Switch ===+++=== //
//===+++=== GUI_Panel_Switch ===+++=== //
    public void GUI_Panel_Switch(  GameObject newPanelObj, 
                                   GUI_Anim guiAnim = GUI_Anim.MenuAlpha
                                   ) { 
        if (! guiOn) { Debug.LogError("GUI_Panel_Switch without GUI on"); GUI_Panel_On(newPanelObj, GUI_Anim.No); return; }
        if (! gui_Current_Panel) { Debug.LogError("GUI_Panel_Switch. And guiOn. But no Current_Panel!!"); GUI_Panel_On(newPanelObj, GUI_Anim.No); return; }
        if (! gui_Current_Panel.activeInHierarchy) { Debug.LogError("GUI_Panel_Switch. And guiOn. But Current_Panel not active = "+gui_Current_Panel.name); GUI_Panel_On(newPanelObj, GUI_Anim.No); return; }
        
    float anm_F2 = GUI_Animate_GetTime(guiAnim);

        // - Several before panel animation start 
        eq.Add(0,         EventWhat.GUI_Animate_Begin);

        // - Panel_Off - Upper much stuff - begin stuff - because it can also loading and so on. Etc.
        eq.Add(0,         EventWhat.GUI_Off_Begin, gui_Current_Panel, guiAnim, 0, 0);

        // - Panel_On - Upper much stuff - begin stuff - because it can also loading and so on. Etc.
        eq.Add(0,         EventWhat.GUI_On_Begin, newPanelObj, guiAnim, 0, 0);

        // - Actual animation 
        eq.Add(anm_F2,    EventWhat.Empty_Update);

        // - Skip a frame? It can be important
        eq.Add(0,         EventWhat.Empty_Update);
            
        // - Panel_Off - If it will be out it will be state all nice funny 
        eq.Add(0,         EventWhat.GUI_Off_End, gui_Current_Panel, guiAnim, 0, 0);
        eq.Add(0,         EventWhat.Empty_Update);
        
        // - Panel_On - If it will be out it will be state all nice funny 
        eq.Add(0,         EventWhat.GUI_On_End, newPanelObj, guiAnim, 0, 0);
        

        // - End
        eq.Add(0,         EventWhat.GUI_Animate_End);

        if (newPanelObj == menu_Panel_Obj) {
            eq.Add( 0,    EventWhat.Game_Clear_Field);
        }

        // Process queue now. Go.
        eq.Update_Do();
    }



//===+++=== GUI_Something_Switch ===+++=== //
//===+++=== GUI_Something_Switch ===+++=== //
//===+++=== GUI_Something_Switch ===+++=== //
//===+++=== GUI_Something_Switch ===+++=== //
//===+++=== GUI_Something_Switch ===+++=== //
    public void GUI_Something_Switch(  
                                  EventWhat whatInTheMiddle, 
                                  GUI_Anim guiAnim,
                                  float what_In_Middle__Param_Float_1 = 0,
                                  float what_In_Middle__Param_Float_2 = 0
                                 ) { 
       
    float anm_F2 = GUI_Animate_GetTime(guiAnim);

        // - Several before panel animation start 
        eq.Add(0,         EventWhat.GUI_Animate_Begin);

        // - Panel_Off - Upper much stuff - begin stuff - because it can also loading and so on. Etc.
        eq.Add(0,         EventWhat.GUI_On_Begin, null, guiAnim, 0, 0);

        // - Actual animation 
        eq.Add(anm_F2,    EventWhat.Empty_Update);
        
            
        // - Actual change of something
        eq.Add(0,         EventWhat.Empty_Update);
        eq.Add(0,         whatInTheMiddle, what_In_Middle__Param_Float_1, what_In_Middle__Param_Float_2); 

        // - Actual animation 
        eq.Add(0,         EventWhat.Empty_Update);
        
        
        // - Panel_On - If it will be out it will be state all nice funny 
        eq.Add(0,         EventWhat.GUI_On_End, null, guiAnim, 0, 0);

        // - End
        eq.Add(anm_F2,    EventWhat.GUI_Animate_End);

        // Process queue now. Go.
        eq.Update_Do();
    }




    void Panel_Off(GameObject panelObj, bool keepVisible = false) {
        GUI_Panel guiPanel = GUI_Panel.Get(panelObj, false);
        if ( !guiPanel ) { Debug.LogWarning("Panel_Off. No GUI_Panel in panelObj = "+DebugMy.Hier(panelObj)); }

        GUIMy.Panel_Off(panelObj, keepVisible);

        GUI_Element guiElem = panelObj.GetComponent(typeof(GUI_Element)) as GUI_Element;
        if (!guiElem) { Debug.LogError("Panel_Off. Panel without GUI_Element. name = "+panelObj.name); }
        if (guiElem) { guiElem.Initialize_As_Panel_Try(); }

        // --- Loading / unloading stuff ----
        if (!keepVisible) { LoadUnloadHead.LoadUnload_From_Obj_SlowIfTree(panelObj, 0,  true, false, true); }
        
        if (initialized) {
            // Special pannel stuff 
            if (panelObj == gamePlay_Panel_Obj) {
                if (inputByPanels) { Panel_Off(input_Panel_Obj, false); }
                Panel_Off(inputSlider_Panel_Obj, false);
                RealTime_Input_Buttons_Panel_SwitchByBool();
                if (inputButtons_Panel_Obj) { Panel_Off(inputButtons_Panel_Obj, false); }
            }
            // Etc.
            InputProcs.On_Panel_Off(panelObj);
        }
    }

    void Panel_On(GameObject panelObj) {
        GUI_Panel guiPanel = GUI_Panel.Get(panelObj, false);
        if ( !guiPanel ) { Debug.LogWarning("Panel_Off. No GUI_Panel in panelObj = "+DebugMy.Hier(panelObj)); }

        GUIMy.Panel_On(panelObj);

        // --- Loading / unloading stuff ----
		LoadUnloadHead.LoadUnload_From_Obj_SlowIfTree(panelObj, 0, true, true, true);


        if (initialized) {
            // Special pannel stuff 
            
            if (panelObj == gamePlay_Panel_Obj) {
                GUI_GamePlay_On_Panel_On(gamePlay_Panel_Obj);
            }
            if (panelObj == input_Panel_Obj) { RealTime_Input_Panel_Reset(); }
            if (panelObj == inputSlider_Panel_Obj) { RealTime_Input_Slider_Panel_Reset(); }
            if (panelObj == inputButtons_Panel_Obj) { 
                RealTime_Input_Buttons_Panel_Reset();
            }
            
            // Etc.
            InputProcs.On_Panel_On(panelObj);
        }
    }


    //--- GUI_Panel_Off_DoNow() ---
    //--- GUI_Panel_Off_DoNow() ---
    //--- GUI_Panel_Off_DoNow() ---
    //--- GUI_Panel_Off_DoNow() ---
    public void GUI_Panel_Off_DoNow(GameObject panelObj, bool keepVisible = false, float param_Float_1 = 0, float param_Float_2 = 0) {
        // Do first - And Do always not matter what is current...
        Panel_Off(panelObj, keepVisible);

        // Special GUI stuff
        // Defaults
        if (panelObj == gui_Current_Panel) {
            guiOn = false; Screen.sleepTimeout = SleepTimeout.NeverSleep;
            gui_Last_Panel = panelObj;
            gui_Current_Panel = null;
            
            // GUI start off - change time
            bool needOfficialTimeSafe = true;
            if ((panelObj != menu_Panel_Obj) && (menu_Panel_Obj.activeSelf)) { needOfficialTimeSafe = false; }
            if ((panelObj != levelCompleteGame_Panel_Obj) && (levelCompleteGame_Panel_Obj.activeSelf)) { needOfficialTimeSafe = false; }
            if ((panelObj != levelFinished_Panel_Obj) && (levelFinished_Panel_Obj.activeSelf)) { needOfficialTimeSafe = false; }
            if ((panelObj != pause_Panel_Obj) && (pause_Panel_Obj.activeSelf)) { needOfficialTimeSafe = false; }
            if ((panelObj != shop_Panel_Obj) && (shop_Panel_Obj.activeSelf)) { needOfficialTimeSafe = false; }
            if (needOfficialTimeSafe) { Pause_OnOff(false); Time.timeScale = 1; if (Debug_TimeScale_Log) { Debug.Log("Time.timeScale (1f) = " + Time.timeScale + ". In GUI_Panel_Off_DoNow() panelObj = " + DebugMy.Hier(panelObj)+". (Debug_TimeScale_Log). [GamePlay. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]"); } }
        }

        // Specific - Menu
        if (panelObj == menu_Panel_Obj) { GUI_Menu_On_Panel_Off(panelObj); }

        // Specific - GameOver _ Endless
        if (panelObj == gameOver_Panel_Obj) { GUI_GameOverEndless_On__PanelOff(panelObj); }
        
        // Specific - LevelComplete Game
        if (panelObj == levelCompleteGame_Panel_Obj) {
            ProcsUnityMy.ObjectAndChildren_Active(levelCompleteGame_Background_Parent_Obj, false);
            LoadUnloadHead.LoadUnload_From_Obj_SlowIfTree(levelCompleteGame_Background_Parent_Obj, -1, true, false, true);
        }
        
        // Specific - Level Complete
        if (panelObj == levelFinished_Panel_Obj)  { GUI_LevelFinished_On_PanelOff(param_Float_1); }

        // Yes - Restart input by panels
        Input.ResetInputAxes();
    }
    

    public void GUI_Panel_BeforeCurrentSet_PauseOn() {	Pause_OnOff(true); Time.timeScale = Time_TimeScale_At_Pause; if (Debug_TimeScale_Log) { Debug.Log("Time.timeScale = " + Time.timeScale + ". In GUI_Panel_BeforeCurrentSet_Pause(). (Debug_TimeScale_Log). [GamePlay. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]"); } }

    public void GUI_Panel_Current_Set(GameObject panelObj, bool itDirectOn) { // GUI_Panel_Current_Set
        if (gui_Current_Panel == panelObj) { return; }

        gui_Current_Panel = panelObj;
        gui_Panel_On_Last_4_Debug_Purposes = panelObj;

        // GUI start on - change time
        Pause_OnOff(true); Time.timeScale = Time_TimeScale_At_Pause; if (Debug_TimeScale_Log) { Debug.Log("Time.timeScale = " + Time.timeScale + ". In GUI_Panel_Current_Set() panelObj = "+DebugMy.Hier(panelObj)+". (Debug_TimeScale_Log). [GamePlay. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]"); }

        // Directly On? 
        if (itDirectOn) { guiOn = true; }
    }

    public void GUI_Panel_On_DoNow(GameObject panelObj, float param_Float_1 = 0, float param_Float_2 = 0) {
        // Do first - And Do always not matter what is current...
        Panel_On(panelObj);
                    
        // GUI_Panel_Current_Set
        GUI_Panel_Current_Set(panelObj, false);

        
        
        // Special GUI stuff
        // Specific - Menu 
        if (panelObj == menu_Panel_Obj) { GUI_Menu_On_Panel_On(menu_Panel_Obj); }

        // Specific - LevelComplete Game
        if (panelObj == levelCompleteGame_Panel_Obj) {
            ProcsUnityMy.ObjectAndChildren_Active(levelCompleteGame_Background_Parent_Obj, true);
            LoadUnloadHead.LoadUnload_From_Obj_SlowIfTree(levelCompleteGame_Background_Parent_Obj, -1, true, true, true);

            // 1/X_t
            // LevelCompleteGame animation
            levelCompleteGame_Background_ObjWithAnimation  .GetComponent<Animation>()[levelCompleteGame_Background_ObjWithAnimation  .GetComponent<Animation>().clip.name].speed = 1f / Time_TimeScale_At_Pause;
            if (levelCompleteGame_Background_ObjWithAnimation_2) {
            levelCompleteGame_Background_ObjWithAnimation_2.GetComponent<Animation>()[levelCompleteGame_Background_ObjWithAnimation_2.GetComponent<Animation>().clip.name].speed = 1f / Time_TimeScale_At_Pause;
            }
        }

        // Specific - Options etc
        if (panelObj == options_Panel_Obj) { GUI_OptionsEtc_On_Panel_On(panelObj); }
        if (panelObj == optionsInputSelection_Panel_Obj) { GUI_OptionsInputSelection_On_Panel_On(panelObj); }

        // Specific - Options Debug
        if (panelObj == optionsDebug_Levels_Panel_Obj) { GUI_DebugOptionsLevels_On_Panel_On(panelObj); }
        if (panelObj == debugDeviceLog_Panel_Obj) { GUI_DebugDeviceLog_On_Panel_On(debugDeviceLog_Panel_Obj); }
        
        // Specific - Shop
        if (panelObj == shop_Panel_Obj) { GUI_Shop_On_Panel_On(); }
        
        // Specific - Level Finished
        if (panelObj == levelFinished_Panel_Obj)  { GUI_LevelFinished_On_PanelOn(param_Float_1); }
        
        // Specific - Level map
        if (panelObj == levelMap_Panel_Obj)  { LevelMap_Init_OnPanelOn((int)param_Float_1); }
        
        // Specific - Recommendation
        if (GUI_Recommendation_Get(panelObj.name, true)) { GUI_Recommendation_On_Panel_On(panelObj); }
        
        
        // Specific - Pause
        if (panelObj == pause_Panel_Obj) { GUI_Pause_On_PanelOn(); }

        // Specific - Game over Endless
        if (panelObj == gameOver_Panel_Obj) { GUI_GameOverEndless_On__PanelOn(); }

        // Specific - Message Box
        // !!! --- Message Box is separate from GUI_Panel_On_DoNow. 'Cause it should work with 'LoadUnload' known objects.
        if (panelObj == messageBox_Panel_Obj) { MessageBox_Init_OnOpen(); }

        // Specific - Shop Message Box
        if (panelObj == shopMessageBox_Panel_Obj) { ShopMessageBox_Init_OnOpen(); }

        // Specific - Language
        if (panelObj == language_Panel_Obj) { GUI_Language_On_Panel_On(language_Panel_Obj); }

        // Specific - Lite/WebOver
        if (panelObj == lite_ThatsAllWantBuy_Panel_Obj) { GUI_Lite_ThatsAll_On_Panel_On(lite_ThatsAllWantBuy_Panel_Obj); }
        
        // Specific - Fake Loading 
        if (panelObj == fakeLoading_Panel_Obj) {
            fakeLoadingPanel_Frames_On_Count = 0;
            // Move it - just to be not over camera - So it can be used for camera invselector courutine fix cap and so on...
            Vector3 tmpPos = cameraTr.position; tmpPos.z = fakeLoading_Panel_Obj.transform.position.z;
            fakeLoading_Panel_Obj.transform.position = tmpPos;
        }

        // Check - If you ask LoadUnload_Do in Panel On can you Fully unload on Open Always??? NO NO NO NO NO NO NO.
        if ( !LoadUnloadSystem.SystemCheck_Al_Visible_0x__If_Allowed__VERY_SLOW() ) {
            Debug.LogError("GamePlay. *. Now is GUI_Panel_On panelObj = " + DebugMy.Hier(panelObj) + ". [GamePlay. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
        }
        
        
        // Yes - Restart input by panels
        Input.ResetInputAxes();

        // CheckFull - During the same frame - Real update
        GameObject curPanelSaveThenSetBack = gui_Current_Panel;
        gui_Current_Panel = panelObj; // Need for correct work. 
        GUIMy.update_TouchPhase_EndedEtc_NotUse = true;
        GUI_Update_When_GUI_Is_On(true);
        GUIMy.update_TouchPhase_EndedEtc_NotUse = false;
        gui_Current_Panel = curPanelSaveThenSetBack;

        // GC.Collect - after world object changes... And it forces GC first step to ... Be...
        ResourcesLoadUnload.Launch_UnloadUnusedAssets("GUI_Panel_On_DoNow, panel '"+panelObj.name+"'"); // Else it will heve to be later. In meteors!
         
        // Try guiOn = true; - when? Now.
        guiOn = true;

        // Sleep - Screen Sleep
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
    }

    //--- Update_When_GUI_Is_On() ---
    //--- Update_When_GUI_Is_On() ---
    //--- Update_When_GUI_Is_On() ---
    //--- Update_When_GUI_Is_On() ---
    //--- Update_When_GUI_Is_On() ---
    //--- Update_When_GUI_Is_On() ---
    //--- Update_When_GUI_Is_On() ---
    //--- Update_When_GUI_Is_On() ---
    //--- Update_When_GUI_Is_On() ---
    //--- Update_When_GUI_Is_On() ---
    //--- Update_Gui() ---
    private void GUI_Update_When_GUI_Is_On(bool onlyUpdate = false) {
        GameObject panelObj = null;

        // Fake loading to show effects etc
        if (fakeLoading_Panel_Obj.activeInHierarchy) {
            if (GamePlayAdditions.fastLaunch_If_Possible) {
                FakeLoadingPanel_AutoClose_After_Frames = 3; // So on iPhone 4 can be 2 frames
            }
            
            fakeLoadingPanel_Frames_On_Count++;
            if (fakeLoadingPanel_Frames_On_Count == FakeLoadingPanel_AutoClose_After_Frames) {
                    bool needOpenLanguageForFirstTime = false;
                    if (!Language_Disabled && !language_Was_SelectedOnce) {
                        needOpenLanguageForFirstTime = true;
                    }
                
                // Very first Play - Menu open
                if (guiOn) {
                    eq.Reinit_Time(); // Disable stupid queue stuff in the middle - Two calls - One starts stuff smooth, one requirs something...

                    if (needOpenLanguageForFirstTime) {
                        GUI_Language_Open(true, false, EventWhat.GUI_Panel_On_DoNow_Menu, 0); 
                    } else {
                        Music_Play();
                        GUI_Panel_Switch(menu_Panel_Obj, GUI_Anim.MenuAlpha);
                    }
                        
                    return;
                } 
                else {
                    eq.Reinit_Time(); // Disable stupid queue stuff in the middle - Two calls - One starts stuff smooth, one requirs something...
                
                    if (needOpenLanguageForFirstTime) {
                        GUI_Language_Open(true, true, EventWhat.GUI_Panel_On_DoNow_Menu, 0); 
                    } else {
                        Music_Play();
                        GUI_Panel_On_DoNow(menu_Panel_Obj, 0, 0); 
                    }
                    return;
                }
            } 
            return;
        } // fakeLoading_Panel_Obj

        // Debug - Last7 panel on
        if (gui_Panel_On_Last_4_Debug_Purposes == panelObj) { gui_Panel_On_Last_4_Debug_Purposes = panelObj; } // Bad, but 'last' is for debug. Nevermind. O(-_-)O
            
        // GUI switching Now case
        if (guiSwitchingNow && !onlyUpdate) { return; } 
        
        // === Non now klick sound rule violated
        // ===
        if (GUI_Element.Sound_Click_Play__Global_Disabled_Is() && gui_Current_Panel != language_Panel_Obj) {
            Debug.LogError("GamePlay. GUI_Element.Sound_Click_Play__Global_Disabled_Is in global Update. Not right.. [GamePlay. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
            Debug.LogError("    Turning on.");
            GUI_Element.Sound_Click_Play__Global_On();
        }
        // ===

        // --- GamePlayAdditions - Extra buttons
        if (GamePlayAdditions.gpa) { GamePlayAdditions.gpa.GUI_Update_When_GUI_Is_On(onlyUpdate); }

        
        // --- Menu
        GUI_Update_When_GUI_Is_On__Menu(onlyUpdate);
        
        // Game mode
        GUI_Update_When_GUI_Is_On__GameMode(onlyUpdate);
        
        // --- GameOver
        GUI_Update_When_GUI_Is_On__GameOverEndless(onlyUpdate);

        // --- Options Etc
        GUI_Update_When_GUI_Is_On__OptionsEtc(onlyUpdate);

        // --- Language
        GUI_Update_When_GUI_Is_On__Language(onlyUpdate);

        // --- OptionsInputSelection
        GUI_Update_When_GUI_Is_On__OptionsInputSelection(onlyUpdate);

        // --- OptionsInputKeyboardInfo
        GUI_Update_When_GUI_Is_On__OptionsInputKeyboardInfo(onlyUpdate);

        // --- DebugOptions Etc
        GUI_Update_When_GUI_Is_On__DebugOptionsEtc(onlyUpdate);
        
        // --- Options Levels
        GUI_Update_When_GUI_Is_On__DebugOptionsLevels(onlyUpdate);
        
        // --- Device Log 
        GUI_Update_When_GUI_Is_On__DebugDeviceLog(onlyUpdate);
        
        // --- Recommendation Etc - Here probably for webplayer or other non classic platforms
        GUI_Update_When_GUI_Is_On__Recommendation(onlyUpdate);
        
        // --- Shop
        GUI_Update_When_GUI_Is_On__Shop(onlyUpdate);
        
        // --- Shop - Message Box
        GUI_Update_When_GUI_Is_On__ShopMessageBox(onlyUpdate);
        
        // --- Pause
        GUI_Update_When_GUI_Is_On__Pause(onlyUpdate);
        
        // --- Level Map
        GUI_Update_When_GUI_Is_On__LevelMap(onlyUpdate, false);
        
        // --- Level Finished
        GUI_Update_When_GUI_Is_On__LevelFinished(onlyUpdate);

        // --- Level Complete Game
        GUI_Update_When_GUI_Is_On__LevelCompleteGame(onlyUpdate);

        // --- Message Box
        GUI_Update_When_GUI_Is_On__MessageBox(onlyUpdate);
        
        // --- Credits
        GUI_Update_When_GUI_Is_On__Credits(onlyUpdate);

        // --- Lite / WebOver - ThatsAll
        GUI_Update_When_GUI_Is_On__Lite_ThatsAll(onlyUpdate);
        
        // ----------        SEVERAL          ----------
        // --- 'All' always 'active' panels    ------- //
        // ----------                          ---------
        GUI_Update__SEVERAL__Small_Panels(onlyUpdate);
    } // Update_Gui()


    //--- GUI Panel Lite / WebOver ---
    //--- GUI Panel Lite / WebOver ---
    //--- GUI Panel Lite / WebOver ---
    //--- GUI Panel Lite / WebOver ---
    //--- GUI Panel Lite / WebOver ---
    //--- GUI Panel Lite / WebOver ---
    //--- GUI Panel Lite / WebOver ---
    //--- GUI Panel Lite / WebOver ---
    void GUI_Lite_ThatsAll_Open(EventWhat switch_Back_Event, float switch_Back_Param_Float_1) {
        liteThatsAll_Switch_Back_Event          = switch_Back_Event;
        liteThatsAll_Switch_Back_Event_Param_Float_1 = switch_Back_Param_Float_1;

        GUI_Something_Switch(EventWhat.GUI_Panel_On_DoNow_Lite_ThatsAll, this.guiAnim_ColorPanelChange);
    }
    void GUI_Lite_ThatsAll_Close() {
        GUI_Something_Switch(liteThatsAll_Switch_Back_Event, this.guiAnim_ColorPanelChange, liteThatsAll_Switch_Back_Event_Param_Float_1);
    }

    //--- GUI_Lite_ThatsAll_On_Panel_On() ---
    //--- GUI_Lite_ThatsAll_On_Panel_On() ---
    //--- GUI_Lite_ThatsAll_On_Panel_On() ---
    //--- GUI_Lite_ThatsAll_On_Panel_On() ---
    void GUI_Lite_ThatsAll_On_Panel_On(GameObject panelObj) {
        liteThatsAll_For_Lite = liteThatsAll_For_WebOver = false;
        liteThatsAll_For_Lite = GameFlags.GPA_EvenEditor_Lite_Version_Is();
        liteThatsAll_For_WebOver = levelsWeb_Is;

        if (liteThatsAll_For_Lite && liteThatsAll_For_WebOver)   { Debug.LogError("GamePlay. Both liteThatsAll_For_Lite and liteThatsAll_For_WebOver. [GamePlay. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]"); Debug.LogError("    Keep WebOver"); liteThatsAll_For_Lite = false; }
        if (!liteThatsAll_For_Lite && !liteThatsAll_For_WebOver) { Debug.LogError("GamePlay. NO ONE of the liteThatsAll_For_Lite and liteThatsAll_For_WebOver. [GamePlay. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]"); Debug.LogError("    Make WebOver"); liteThatsAll_For_WebOver = true; }


        // Late the same - For lite content
        liteThatsAll_Lite_SubPanel.SetActive(false); 
        if (liteThatsAll_For_Lite) { 
            ProcsUnityMy.ObjectAndChildren_Active_UseTweaks(liteThatsAll_Lite_SubPanel, true);
        }
        
        // Late the same
        liteThatsAll_WebOver_SubPanel.SetActive(false);
        if (liteThatsAll_For_WebOver) {
            ProcsUnityMy.ObjectAndChildren_Active_UseTweaks(liteThatsAll_WebOver_SubPanel, true);
        }
    }

    //--- GUI_Update_When_GUI_Is_On__Lite_ThatsAll() ---
    //--- GUI_Update_When_GUI_Is_On__Lite_ThatsAll() ---
    //--- GUI_Update_When_GUI_Is_On__Lite_ThatsAll() ---
    //--- GUI_Update_When_GUI_Is_On__Lite_ThatsAll() ---
    private void GUI_Update_When_GUI_Is_On__Lite_ThatsAll(bool onlyUpdate = false) {
    GameObject panelObj = null;
    
        panelObj = lite_ThatsAllWantBuy_Panel_Obj;
        if ((panelObj == gui_Current_Panel)) {
            if (GUIMy.Button_HitTest_And_Update(panelObj, "Back")) { if (!onlyUpdate) {
                GUI_Lite_ThatsAll_Close();
                return;
            }}
            if (liteThatsAll_For_Lite) {
                if (GUIMy.Button_HitTest_And_Update(panelObj, "Full Version Button")) { if (!onlyUpdate) {
                    // Buy button
                    URL_Open(Buy_URL());
                    GUI_Lite_ThatsAll_Close();
                    return;
                }}
            }
            if (liteThatsAll_For_WebOver) {
                if (GUI_Update__Available_Standard_Buttons(liteThatsAll_WebOver_SubPanel, onlyUpdate)) { return;}
            }
        } // panelObj == lite_ThatsAllWantBuy_Panel_Obj
    }



    //--- GUI Message Box ---
    //--- GUI Message Box ---
    //--- GUI Message Box ---
    //--- GUI Message Box ---
    //--- GUI Message Box ---
    //--- GUI Message Box ---
    //--- GUI Message Box ---
    //--- GUI Message Box ---
    //--- GUI Message Box ---

    // --- CallBack ---
    // --- CallBack ---
    // --- CallBack ---
    // --- CallBack ---
    // --- CallBack ---
    // --- CallBack ---
    // --- CallBack ---
    public  bool MessageBox_CallBack_Button__Yes__Sure_PromoLink(float float_Param_1 = 0, float float_Param_2 = 0, float float_Param_3 = 0) {
        URL_Open(Promo_URL());
        return true;
    }

    public bool MessageBox_CallBack_Button__Yes__SureNewGame(float float_Param_1 = 0, float float_Param_2 = 0, float float_Param_3 = 0) {
        if (tutorialWasCompletedOnce) {
          Game_Start_New();
        } else {
          Tutorial_Start();
        }
        
        Pause_OnOff(true);
        if (tutorialWasCompletedOnce) {
          GUI_Panel_On(gamePlay_GetReady_Panel_Obj, GUI_Anim.No);
        }
        
        return true;
    }

    public bool Menu_MessageBox_CallBack_Button__Back__Ads_Finished(float float_Param_1 = 0, float float_Param_2 = 0, float float_Param_3 = 0) {
        gameMode_Panel_Open_By_NewGame = true;
        GUI_Something_Switch(EventWhat.GUI_Panel_On_DoNow_GameMode, guiAnim_ColorPanelChange);
        menu_ErrorOnce_WasOnce = true;

        messageBox_Button_Pressed__CloseDirectly_No_Switch = true; 
        messageBox_Button_Pressed__CloseDirectly_No_Switch__Immediate = true;
        
        return true;
    }






//===+++=== Menu ===+++=== //
//===+++=== Menu ===+++=== //
//===+++=== Menu ===+++=== //
//===+++=== Menu ===+++=== //
//===+++=== Menu ===+++=== //

    // --- GUI_Menu_On_Panel_Off ---
    // --- GUI_Menu_On_Panel_Off ---
    // --- GUI_Menu_On_Panel_Off ---
    // --- GUI_Menu_On_Panel_Off ---
    void GUI_Menu_On_Panel_Off(GameObject panelObj) {
        ProcsUnityMy.ObjectAndChildren_Active(menu_Background_Parent_Obj, false);
        LoadUnloadHead.LoadUnload_From_Obj_SlowIfTree(menu_Background_Parent_Obj, -1, true, false, true);

        if (gameIs == GameIs.Classic) {
          LeaderBoardsEtc.Ads_Banners_Hide();
        }
    }
}
