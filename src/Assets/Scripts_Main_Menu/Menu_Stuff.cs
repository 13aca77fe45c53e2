/*
 * Handles the options, debug-options, language and input-selection menu panels of GamePlay. Each
 * GUI_Update_When_GUI_Is_On__ method acts only while its panel is gui_Current_Panel. It polls
 * named buttons through GUIMy.Button_HitTest_And_Update and usually returns after the first
 * action. Open methods store a switch-back event and float parameter in fields, and the matching
 * Close method reads them to return to whichever screen opened the panel. A language choice takes
 * two passes: a click relocalizes the panel and records a pending language, and the next full pass
 * applies it to the whole scene and saves it.
 */
using UnityEngine;

public partial class GamePlay : GamePlayMono {
	
	/// <summary>
	/// Each button is hit-tested before the `&amp;&amp; !onlyUpdate` check, so with onlyUpdate true
	/// the buttons are still refreshed but no action runs.
	/// </summary>
	void GUI_Update_When_GUI_Is_On__DebugOptionsLevels(bool onlyUpdate=false) {
		GameObject panelObj = null;
		
		panelObj = optionsDebug_Levels_Panel_Obj;
		// If another panel is current, nothing here runs, not even the button refresh.
		if (panelObj == gui_Current_Panel) {
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Menu") && !onlyUpdate) {
				// Options are saved before leaving, so toggles made on this panel persist when
				// returning to the options panel.
				GamePrefs.OptionsAndStats_Save();
				GUI_Panel_Switch(options_Panel_Obj, GUI_Anim.MenuAlpha);	
				return;
			}
			
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Device Log") && !onlyUpdate) {
				GamePrefs.OptionsAndStats_Save();
				GUI_DebugDeviceLog_Open();	
				return;
			}
			
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Ads_Banner. OnOff") && !onlyUpdate) {	
				// No save call follows this toggle or the interstitial one, unlike the item and
				// input toggles below.
				LeaderBoardsEtc.off_Ads_Banner_AtAnyTime = !LeaderBoardsEtc.off_Ads_Banner_AtAnyTime;
				Debug.Log("off_Ads_Banner_AtAnyTime. Now: " + LeaderBoardsEtc.off_Ads_Banner_AtAnyTime);
				DebugDeviceLog.Log("off_Ads_Banner_AtAnyTime. Now: " + LeaderBoardsEtc.off_Ads_Banner_AtAnyTime);	
				return;
			}
			
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Ads_Interstitial. OnOff") && !onlyUpdate) {	
				LeaderBoardsEtc.off_Ads_Interstitial_AtAnyTime = !LeaderBoardsEtc.off_Ads_Interstitial_AtAnyTime;
				Debug.Log("off_Ads_Interstitial_AtAnyTime. Now: " + LeaderBoardsEtc.off_Ads_Interstitial_AtAnyTime);
				DebugDeviceLog.Log("off_Ads_Interstitial_AtAnyTime. Now: " + LeaderBoardsEtc.off_Ads_Interstitial_AtAnyTime);	
				return;
			}
			
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Reset prefs") && !onlyUpdate) {	
				Debug.Log("Preferences reset.");
				// The map, bonus-info and recommendation resets run first, and
				// PlayerPrefs.DeleteAll then removes every stored key, including any those calls
				// wrote.
				GamePrefs.LevelsComplete_CloseAllMap_Save();
				LevelMap_BonusInfo_CloseAllMap_Save();
				RecommendationConditions_Prefs_DELETE_All();
				PlayerPrefs.DeleteAll();
				return;
			}
			
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Reset recommendations") && !onlyUpdate) {	
				Debug.Log("Reset recommendations.");
				RecommendationConditions_Prefs_DELETE_All();
				return;
			}
			
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Open all map") && !onlyUpdate) {	
				Debug.Log("Open all map.");
				GamePrefs.LevelsComplete_OpenAllMap_Save();
				return;
			}
			
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Stars. Add 1K") && !onlyUpdate) {	
				// Adds 1000 stars, passing true to StarsRecording_ChangeAmount_CanSave.
				StarsRecording_ChangeAmount_CanSave(1000, true);
				Debug.Log("Stars. Add 1K. Now: " + levelsStatistic_Stars);
				return;
			}
			
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Stars. Set 0") && !onlyUpdate) {	
				Debug.Log("Stars. Set 0");
				// Zeroes the total by adding its negative: with 1350 stars the change is -1350,
				// leaving 0.
				StarsRecording_ChangeAmount_CanSave(-levelsStatistic_Stars, true);
				return;
			}
			
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Item. Jetpack. Switch") && !onlyUpdate) {	
				// The bought and on fields always change together here: an owned item becomes
				// unowned and off, otherwise it becomes owned and on (both 1).
				if (levelsStatistic_Jetpack_Unlimited_Bought_Int > 0) {
					levelsStatistic_Jetpack_Unlimited_Bought_Int = 0;
					levelsStatistic_Jetpack_Unlimited_On_Int = 0;
					Debug.Log("Item. Jetpack. Now: off");
				} else {
					levelsStatistic_Jetpack_Unlimited_Bought_Int = 1;
					levelsStatistic_Jetpack_Unlimited_On_Int = 1;
					Debug.Log("Item. Jetpack. Now: on");
				}
				GamePrefs.OptionsAndStats_Save();
				return;
			}
			
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Item. Flame. Switch") && !onlyUpdate) {	
				// Same switch as the jetpack above, applied to the BigFlame bought and on fields.
				if (levelsStatistic_Jetpack_BigFlame_Bought_Int > 0) {
					levelsStatistic_Jetpack_BigFlame_Bought_Int = 0;
					levelsStatistic_Jetpack_BigFlame_On_Int = 0;
					Debug.Log("Item. Jetpack. Now: off");
				} else {
					levelsStatistic_Jetpack_BigFlame_Bought_Int = 1;
					levelsStatistic_Jetpack_BigFlame_On_Int = 1;
					Debug.Log("Item. Jetpack. Now: on");
				}
				GamePrefs.OptionsAndStats_Save();
				return;
			}
			
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Input. Slider switch") && !onlyUpdate) {
				input_Slider_Use = !input_Slider_Use;
				Debug.Log("input_Slider_Use. Now: " + input_Slider_Use);
				GamePrefs.OptionsAndStats_Save();
				return;
			}
			
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Input. Slider Le-Ri") && !onlyUpdate) {
				input_Slider_Righthanded = !input_Slider_Righthanded;
				Debug.Log("input_Slider_Righthanded. Now: " + input_Slider_Righthanded);
				GamePrefs.OptionsAndStats_Save();
				return;
			}
			
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Input. Buttons switch") && !onlyUpdate) {
				input_Buttons_Use = !input_Buttons_Use;
				Debug.Log("input_Buttons_Use. Now: " + input_Buttons_Use);
				GamePrefs.OptionsAndStats_Save();
				return;
			}
			
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Input. Buttons Tablet switch") && !onlyUpdate) {
				input_ButtonsTablet_Use = !input_ButtonsTablet_Use;
				Debug.Log("input_ButtonsTablet_Use. Now: " + input_ButtonsTablet_Use);
				GamePrefs.OptionsAndStats_Save();
				return;
			}
			
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Input. Show all zones") && !onlyUpdate) {
				// Not followed by a save, so this flag is not written by OptionsAndStats_Save at
				// this point.
				input_Debug_ShowAllZones = !input_Debug_ShowAllZones;
				Debug.Log("input_Debug_ShowAllZones. Now: " + input_Debug_ShowAllZones);
				return;
			}

			if (GUIMy.Button_HitTest_And_Update (panelObj, "FPS") && !onlyUpdate) {
				Debug_FPS_On = !Debug_FPS_On;
				// Shows or hides the FPS readout by enabling its GUIText to match the new flag.
				debugFPS_Obj.GetComponent<GUIText>().enabled= Debug_FPS_On;
				Debug.Log("FPS now: " + Debug_FPS_On);
				return;
			}
			
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Some 1") && !onlyUpdate) {	
				Debug.Log("Some 1.");
				return;
			}
			
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Some 2") && !onlyUpdate) {	
				Debug.Log("Some 2.");
				return;
			}
			
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Some 3") && !onlyUpdate) {	
				Debug.Log("Some 3.");
				return;
			}
		}
	}	
	
	/// <summary>
	/// Classic debug panel. Unlike the levels panel, the input-mode buttons do not return, so later
	/// buttons are still tested in the same pass.
	/// </summary>
	void GUI_Update_When_GUI_Is_On__DebugOptionsEtc(bool onlyUpdate=false) {
		GameObject panelObj = null;
		
		panelObj = optionsDebug_Panel_Obj;
		if (panelObj == gui_Current_Panel) {
			// Only clears PlayerPrefs; none of the in-memory resets done by the levels panel's
			// reset run here.
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Reset prefs") && !onlyUpdate) {	
				PlayerPrefs.DeleteAll();
				return;
			}
			
			// The third argument is true when this option is the current one. Choosing Touch keeps
			// the current touch subtype, and choosing Tilt below keeps it as well, so switching
			// back to Touch restores it.
			if (GUIMy.Button_HitTest_And_Update(panelObj, "Input. Touch", inputType == InputType.Touch) && !onlyUpdate) {	
				RealTime_Input_Set_Type(InputType.Touch, inputType_Touch);
			}
			if (GUIMy.Button_HitTest_And_Update(panelObj, "Input. Touch. Usual", inputType_Touch==InputType_Touch.Usual) && !onlyUpdate) {	
				RealTime_Input_Set_Type(InputType.Touch, InputType_Touch.Usual);
			}
			if (GUIMy.Button_HitTest_And_Update(panelObj, "Input. Touch. LRNear", inputType_Touch==InputType_Touch.LRNear) && !onlyUpdate) {	
				RealTime_Input_Set_Type(InputType.Touch, InputType_Touch.LRNear);
			}
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Input. Tilt", inputType == InputType.Tilt) && !onlyUpdate) {
				RealTime_Input_Set_Type(InputType.Tilt, inputType_Touch);		
			}
			// Three jump modes are encoded in two flags: touch is !FromTilt, tilt button is
			// FromTilt && !Smooth, and tilt smooth is both true, so exactly one of these states is
			// true.
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Input. Tilt. Jump touch", !JetPack_Input_From_Tilt_If_Possible) && !onlyUpdate) {	
				JetPack_Input_From_Tilt_If_Possible = false;
			}
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Input. Tilt. Jump tilt butt", JetPack_Input_From_Tilt_If_Possible&&(!JetPack_Tilt_Smooth)) && !onlyUpdate) {	
				JetPack_Input_From_Tilt_If_Possible = true;
				JetPack_Tilt_Smooth = false;
			}
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Input. Tilt. Jump tilt smooth", JetPack_Input_From_Tilt_If_Possible&&JetPack_Tilt_Smooth) && !onlyUpdate) {	
				JetPack_Input_From_Tilt_If_Possible = true;
				JetPack_Tilt_Smooth = true;
			}
			
			// Saves before switching back to the options panel.
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Menu") && !onlyUpdate) {	
				GamePrefs.OptionsAndStats_Save();
				GUI_Panel_Switch (options_Panel_Obj, GUI_Anim.MenuAlpha);	
				return;
			}
		}
	}
	
	/// <summary>
	/// Records whether this is the first language choice and what to return to, both for
	/// GUI_Language_Close. A direct gameplay launch turns the panel on immediately instead of using
	/// the alpha switch animation.
	/// </summary>
	void GUI_Language_Open(bool itFirstSelection, bool it_Direct_GameplayLaunch, EventWhat switch_Back_Event, float switch_Back_Param_Float_1) {
		languagePanel_Opened_For_FirstSelection = itFirstSelection;
		languagePanel_Switch_Back_Event = switch_Back_Event;
		
		languagePanel_Switch_Back_Event_Param_Float_1 = switch_Back_Param_Float_1;
		if (it_Direct_GameplayLaunch) {
			GUI_Panel_On_DoNow (language_Panel_Obj);
		} else {
			GUI_Panel_Switch(language_Panel_Obj, GUI_Anim.MenuAlpha);	
		}
	}
	
	void GUI_Language_Close() {
		// On first selection, GUI_Language_On_Panel_On left the global click sound off, so it is
		// turned back on here.
		if (languagePanel_Opened_For_FirstSelection) GUI_Element.Sound_Click_Play__Global_On();
		
		// With no stored event, closing returns to the options panel.
		if (languagePanel_Switch_Back_Event == EventWhat.None) {
			GUI_Something_Switch(EventWhat.GUI_Panel_On_DoNow_Options, guiAnim_ColorPanelChange);
		} else {
			GUI_Something_Switch(languagePanel_Switch_Back_Event, guiAnim_ColorPanelChange, languagePanel_Switch_Back_Event_Param_Float_1);
		}
	}
	
	void GUI_Language_On_Panel_On(GameObject panelObj) {
		// The refresh pass runs with the global click sound switched off, and the sound is
		// switched back on afterwards.
		GUI_Element.Sound_Click_Play__Global_Off();
		
		GUI_Update_When_GUI_Is_On__Language(true);
		
		GUI_Element.Sound_Click_Play__Global_On();
		
		GUI_LanguagePanel_Reset_In_Update(panelObj, true);
		
		// During first selection the click sound stays off until GUI_Language_Close turns it on.
		if (languagePanel_Opened_For_FirstSelection) {
			GUI_Element.Sound_Click_Play__Global_Off();
		}
		
		// Applies the current language to the entire scene when the panel appears.
		LanguageSwitcher.LanguageUpdate_Scene_All_EvenEditor(languageIs);
	}
		
	/// <summary>
	/// Writes the current language's guiName into the "Language current. Language" text if both the
	/// object and the info exist. When not called from panel-on, it reactivates the panel with its
	/// children and runs a silent refresh pass.
	/// </summary>
	void GUI_LanguagePanel_Reset_In_Update (GameObject panelObj, bool it_On_Panel_On) {
		GameObject currentLanguageTxtObj = ProcsUnityMy.Object_Find_In_Children(panelObj, "Language current. Language");
		if (currentLanguageTxtObj) {
			LanguageTypeInfo languageTypeInfo = LanguageSwitcher.LanguageTypeInfo_Get(languageIs);
			if (languageTypeInfo) currentLanguageTxtObj.GetComponent<GUIText>().text = languageTypeInfo.guiName;
		}
		
		if (!it_On_Panel_On) {
			ProcsUnityMy.ObjectAndChildren_Active_UseTweaks(panelObj, true);
			
			GUI_Element.Sound_Click_Play__Global_Off();
			
			GUI_Update_When_GUI_Is_On__Language(true);
			
			GUI_Element.Sound_Click_Play__Global_On();
		}
		
		// Hides Back on first selection, so the panel can only be left by choosing a language.
		if (languagePanel_Opened_For_FirstSelection) {
			ProcsUnityMy.Object_Find_In_Children(panelObj, "Back").SetActive(false);
		}
	}
	
	void GUI_Update_When_GUI_Is_On__Language(bool onlyUpdate=false) {
		GameObject panelObj = null;
		
		panelObj = language_Panel_Obj;
		if (panelObj == gui_Current_Panel) {
			// Second phase of a choice: applies the pending language to the whole scene, clears
			// the pending value, marks a language as chosen and saves options. On first selection
			// the panel then closes by itself.
			if (!onlyUpdate && languagePanel_NextUpdate_SwitchTo != LanguageType.None) {
				languageIs = languagePanel_NextUpdate_SwitchTo;
				languagePanel_NextUpdate_SwitchTo = LanguageType.None;
				LanguageSwitcher.LanguageUpdate_Scene_All__Fast_By_Last_Slow(languageIs, true);
				
				GUI_LanguagePanel_Reset_In_Update (panelObj, false);
				
				language_Was_SelectedOnce = true;
				GamePrefs.Options_Save();
				
				if (languagePanel_Opened_For_FirstSelection) GUI_Language_Close();
				return;
			}
			
			// Back is not hit-tested during first selection, which matches its being hidden by the
			// reset method.
			if (!languagePanel_Opened_For_FirstSelection) {
				if (GUIMy.Button_HitTest_And_Update (panelObj, "Back") && !onlyUpdate) {	
					GUI_Language_Close();
					return;
				}
			}
			
			// Buttons are checked in order and later hits overwrite earlier ones, so if several
			// hit in one pass, Ger wins over Rus, and Rus over Eng.
			LanguageType newLanguage = LanguageType.None;
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Language Eng") && !onlyUpdate) {	
				newLanguage = LanguageType.Eng;
			}
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Language Rus") && !onlyUpdate) {	
				newLanguage = LanguageType.Rus;
			}
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Language Ger") && !onlyUpdate) {	
				newLanguage = LanguageType.Ger;
			}
			if (newLanguage != LanguageType.None) {
				// First phase: only the panel's own objects are relocalized now. languageIs is set
				// at once so the reset shows the new name, and the scene-wide update waits for the
				// next full pass.
				languagePanel_NextUpdate_SwitchTo = newLanguage;
				LanguageSwitcher.LanguageUpdate_ObjectAndChildren (language_Panel_Obj.transform, newLanguage, false);
				
				languageIs = newLanguage;
				GUI_LanguagePanel_Reset_In_Update (panelObj, false);
				return;
			}
		}
	}
	//// <summary>
	//// 		Options
	//// </summary>
	
		public bool MessageBox_CallBack_Button__Yes__SureResetScores(float float_Param_1=0, float float_Param_2=0, float float_Param_3=0) {
			// Passed to MessageBox_Show_YesNo from the options panel; resets all statistics and
			// saves them.
			Statictics_ResetAll_And_Save();
			return true;
		}
		
		public bool MessageBox_CallBack_Button__Yes__RestorePurchases(float float_Param_1=0, float float_Param_2=0, float float_Param_3=0) {
			Debug.LogWarning("RestorePurchases");
			return true;
		}
		
		public bool MessageBox_CallBack_Button__Yes__Levels_ResetGame(float float_Param_1=0, float float_Param_2=0, float float_Param_3=0) {
			// Soft reset: only closes the level map. The hard variant below also clears
			// recommendations, stars and shop items.
			GamePrefs.LevelsComplete_CloseAllMap_Save();
			return true;
		}
		
		public bool MessageBox_CallBack_Button__Yes__Levels_ResetGameHard(float float_Param_1=0, float float_Param_2=0, float float_Param_3=0) {
			GamePrefs.LevelsComplete_CloseAllMap_Save();
			RecommendationConditions_Prefs_DELETE_All();
			StarsRecording_ERASE_AND_SAVE(true);
			ShopItems_Reset_ERASE_AND_SAVE();
			
			return true;
		}
	
	/// <summary>
	/// The stored event and parameter are what GUI_Options_Close switches back to.
	/// </summary>
	void GUI_Options_Open(EventWhat switch_Back_Event, float switch_Back_Param_Float_1 = 0) {
		optionsPanel_Switch_Back_Event = switch_Back_Event;
		optionsPanel_Switch_Back_Event_Param_Float_1 = switch_Back_Param_Float_1;
		
		GUI_Something_Switch (EventWhat.GUI_Panel_On_DoNow_Options, guiAnim_ColorPanelChange);	
	}
	void GUI_Options_Close() {
		GUI_Something_Switch (optionsPanel_Switch_Back_Event, guiAnim_ColorPanelChange, optionsPanel_Switch_Back_Event_Param_Float_1);	
	}
	
	void GUI_OptionsEtc_On_Panel_On(GameObject panelObj) {		
		// Debug buttons are shown only when both DEBUG and Debug_OptionsDebug_Button_On are set,
		// and never in the business demo version.
		bool debugOn = (DEBUG && Debug_OptionsDebug_Button_On);
		if (BusinessDemo_Version) debugOn = false;
		
		ProcsUnityMy.ObjectAndChildren_Active_UseTweaks(ProcsUnityMy.Object_Find_In_Children(panelObj, "Options debug", false), debugOn);
		ProcsUnityMy.ObjectAndChildren_Active_UseTweaks(ProcsUnityMy.Object_Find_In_Children(panelObj, "Options debug levels", false), debugOn);
		
		// Cheat buttons are set up each time the panel appears.
		options_CheatButtons.GUI_On_Panel_On();
		
		if (Language_Disabled) {
			ProcsUnityMy.Object_Find_In_Children(panelObj, "Language").SetActive(false);
		}
	}
	
	void GUI_Update_When_GUI_Is_On__OptionsEtc(bool onlyUpdate=false) {
		GameObject panelObj = null;
		
		panelObj = options_Panel_Obj;
		if (panelObj == gui_Current_Panel) {
			
			// Code checks happen only when GUI_Update returns true. Each matching code calls
			// Code_Reset, so the sequence must be entered again to trigger it a second time.
			if (options_CheatButtons.GUI_Update(onlyUpdate)) {
				if (options_CheatButtons.Code_Check("LRLRlrlr")) {
					options_CheatButtons.Code_Reset();
					GUI_DebugDeviceLog_Open();
					return;
				}
				
				// The map-open code works only in Levels mode and outside the lite version. It
				// saves options and leaves the options panel.
				if (gameIs == GameIs.Levels && !levelsLiteVersion_Is && options_CheatButtons.Code_Check("LRrllrRLLRLR")) {
					options_CheatButtons.Code_Reset();
					GamePrefs.LevelsComplete_OpenAllMap_Save();
					DebugDeviceLog.Log("))) Map opened");
					
					GamePrefs.Options_Save();
					GUI_Options_Close();
					return;
				}
			}
			
			//// <summary>
			//// game
			//// </summary>
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Show hints", !worldParallelInfo_DontShowAgain) && !onlyUpdate) {
				worldParallelInfo_DontShowAgain = !worldParallelInfo_DontShowAgain;
				return;
			}
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Show hints. Button") && !onlyUpdate) {
				worldParallelInfo_DontShowAgain = !worldParallelInfo_DontShowAgain;
				return;
			}
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Sound", soundOn) && !onlyUpdate) {
				// Unlike the hint toggle, the sound change is saved at once.
				SoundsOn_Set(!soundOn);
				
				GamePrefs.Options_Save();
				return;
			}
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Reset highScores") && !onlyUpdate) {	
				// Destructive and purchase actions go through a yes/no message box and run only
				// through the callbacks defined above.
				MessageBox_Show_YesNo("Options. Sure to reset scores", MessageBox_CallBack_Button__Yes__SureResetScores, null);
				return;
			}
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Reset Game") && !onlyUpdate) {	
				MessageBox_Show_YesNo("Options. Sure to reset Levels", MessageBox_CallBack_Button__Yes__Levels_ResetGame, null);
				return;
			}
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Reset Game Hard") && !onlyUpdate) {	
				MessageBox_Show_YesNo("Options. Sure to reset Levels. Hard", MessageBox_CallBack_Button__Yes__Levels_ResetGameHard, null);
				return;
			}
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Restore purchases") && !onlyUpdate) {	
				MessageBox_Show_YesNo("Options. Restore purchases", MessageBox_CallBack_Button__Yes__RestorePurchases, null);
				return;
			}
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Controls") && !onlyUpdate) {	
				// Controls opens either the keyboard info panel or the input selection panel. The
				// selection panel is told to return to options.
				if (optionsInputKeyboardInfo_InsteadOf_Selection) {
					GUI_OptionsInputKeyboardInfo_Open(false);
				} else {
					GUI_OptionsInputSelection_Open(EventWhat.GUI_Panel_On_DoNow_Options, 0);
				}
				return;
			}
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Language") && !onlyUpdate) {	
				// Opened from options as a normal choice with no back event, so closing returns
				// here (see GUI_Language_Close).
				GUI_Language_Open(false, false, EventWhat.None, 0);
				return;
			}
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Credits") && !onlyUpdate) {
				GUI_Panel_Switch(credits_Panel_Obj, GUI_Anim.MenuAlpha);	
				return;
			}	
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Back") && !onlyUpdate) {	
				// Saves options before returning to whatever GUI_Options_Open stored.
				GamePrefs.Options_Save();
				GUI_Options_Close();
				return;
			}
			
			//// <summary>
			//// Debug
			//// </summary>
			if (Debug_OptionsDebug_Button_On && GUIMy.Button_HitTest_And_Update (panelObj, "Options debug") && !onlyUpdate) {
				Debug.LogWarning("Debug options for Classic are unstable!");
				Debug.LogWarning("It is deprecated but can be usefull for further development. But must be rewritten.");
				Debug.LogWarning(">> Use __Levels__ debug options to reset prefs!");
				return;
			}	
			if (Debug_OptionsDebug_Button_On && GUIMy.Button_HitTest_And_Update (panelObj, "Options debug levels") && !onlyUpdate) {
				GUI_Panel_Switch(optionsDebug_Levels_Panel_Obj, GUI_Anim.MenuAlpha);	
				return;
			}
		}
	}
	
	/// <summary>
	/// The flag picks where Close returns: the pause panel when true, the options panel otherwise.
	/// </summary>
	void GUI_OptionsInputKeyboardInfo_Open(bool param__optionsInputKeyboardInfo_Beck_To_Pause) {
		optionsInputKeyboardInfo_Beck_To_Pause = param__optionsInputKeyboardInfo_Beck_To_Pause;
		GUI_Panel_Switch(optionsInputKeyboardInfo_Panel_Obj, GUI_Anim.MenuAlpha);	
	}
	void GUI_OptionsInputKeyboardInfo_Close() {
		if (optionsInputKeyboardInfo_Beck_To_Pause) {
			GUI_Panel_Switch(pause_Panel_Obj, GUI_Anim.MenuAlpha);
		} else {
			GUI_Panel_Switch(options_Panel_Obj, GUI_Anim.MenuAlpha);
		}
	}
	
	void GUI_Update_When_GUI_Is_On__OptionsInputKeyboardInfo(bool onlyUpdate=false) {
		GameObject panelObj = null;
		
		panelObj = optionsInputKeyboardInfo_Panel_Obj;
		if (panelObj == gui_Current_Panel) {		
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Back") && !onlyUpdate) {	
				GUI_OptionsInputKeyboardInfo_Close();
				return;
			}	
		}
	}
	
	void GUI_OptionsInputSelection_Open(EventWhat switch_Back_Event, float switch_Back_Param_Float_1) {
		optionsInputSelection_Switch_Back_Event = switch_Back_Event;
		optionsInputSelection_Switch_Back_Event_Param_Float_1 = switch_Back_Param_Float_1;
		
		GUI_Something_Switch (EventWhat.GUI_Panel_On_DoNow_OptionsInputSelection, guiAnim_ColorPanelChange);	
	}
	void GUI_OptionsInputSelection_Close() {
		// With no stored event the panel simply fades out instead of switching to another screen.
		if (optionsInputSelection_Switch_Back_Event == EventWhat.None) {
			GUI_Panel_Off(optionsInputSelection_Panel_Obj, GUI_Anim.Alpha);
		} else {
			GUI_Something_Switch (optionsInputSelection_Switch_Back_Event, guiAnim_ColorPanelChange, optionsInputSelection_Switch_Back_Event_Param_Float_1);
		}
	}
	// <summary>
	// 		on Panel On
	// </summary>
	void GUI_OptionsInputSelection_On_Panel_On(GameObject panelObj) {
	}
	/// <summary>
	/// Reapplies the gameplay panel setup if that panel is active, then resets the two tutorial
	/// hint containers so they match the current input choice.
	/// </summary>
	void RealTime_OptionsInputSelection_Reset() {
		if (gamePlay_Panel_Obj && gamePlay_Panel_Obj.activeSelf) GUI_GamePlay_On_Panel_On(gamePlay_Panel_Obj);
		
		//// <summary>
		//// Tilt info showing
		//// </summary>
		GameObject containerObj = ProcsUnityMy.Object_Find_In_Children(levels_AdditionObjects_Container_Obj, "tutorial. Tilt to move. Container");
			// For the tilt container, each active tweak object is deactivated, and its position is
			// remembered; if several are active, the last one's position is kept. Every tweak is
			// then reset.
			Component[] tweakMyComponents = ProcsUnityMy.GetComponentsInChildren_Dividers(containerObj, typeof(TweakMy), true, true);
			bool deactivate = false;
			Vector3 deactivateToPos = Vector3.zero;
			foreach (TweakMy tweakMy in tweakMyComponents) {
				if (tweakMy.gameObject.activeSelf) {
					deactivateToPos = tweakMy.transform.position;
					deactivate = true; 
					ProcsUnityMy.ObjectAndChildren_Active(tweakMy.gameObject, false);
				}
				
				tweakMy.Reset(false, false);
			}
			// If any tweak was active, each tweak whose severalSame_Name_Removed is non-null is
			// reactivated at the remembered position.
			if (deactivate) {
				foreach (TweakMy tweakMy in tweakMyComponents) {
					if (tweakMy.severalSame_Name_Removed != null) {
						ProcsUnityMy.ObjectAndChildren_Active_UseTweaks(tweakMy.gameObject, true);
						tweakMy.transform.position = deactivateToPos;	
					}
				}
			}
		// <summary>
		// Tap info showing
		// </summary>
		containerObj = ProcsUnityMy.Object_Find_In_Children(levels_AdditionObjects_Container_Obj, "tutorial. Tap to fly. Container");
			// Same deactivate, reset and reactivate sequence for the tap-to-fly container.
			tweakMyComponents = ProcsUnityMy.GetComponentsInChildren_Dividers(containerObj, typeof(TweakMy), true, true);
			deactivate = false;
			deactivateToPos = Vector3.zero;
			foreach (TweakMy tweakMy in tweakMyComponents) {
				if (tweakMy.gameObject.activeSelf) {
					deactivateToPos = tweakMy.transform.position;
					deactivate = true; 
					ProcsUnityMy.ObjectAndChildren_Active(tweakMy.gameObject, false);
				}
				
				tweakMy.Reset(false, false);
			}
			if (deactivate) {
				foreach (TweakMy tweakMy in tweakMyComponents) {
					if (tweakMy.severalSame_Name_Removed != null) {
						ProcsUnityMy.ObjectAndChildren_Active_UseTweaks(tweakMy.gameObject, true);
						tweakMy.transform.position = deactivateToPos;	
					}
				}
			}
		
		// Resets the tweaks under the part-0 hints, passing the object's current activeSelf as the
		// third argument.
		TweakMy.Reset_All_In_Obj(tutorial_Part_0_Hints, true, tutorial_Part_0_Hints.activeSelf);
	}
}
