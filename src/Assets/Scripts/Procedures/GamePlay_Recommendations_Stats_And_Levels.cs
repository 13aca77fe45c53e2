/*
 * Drives the recommendation popups (rate, jetpack, flame and skip-level panels), the per-level
 * counters that feed their conditions, and the start, reload and stop steps of a level.
 * GUI_Recommendation_Open records a switch-back event, its parameter and the current panel, then
 * shows the panel. Each GUI update hit-tests the Yes, No and Dont again buttons on whichever panel
 * is current and routes the result to the rate link, a shop message box, or a close that returns
 * to the recorded panel or event. The static death and fuel-over counters are cleared only when
 * the level or bonus index changes, so they build up across retries of one level.
 * RecommendationConditions_Init_LoadPrefs__After_Shop must run before the save and delete methods,
 * which read all five condition fields, and InitializeAtStart_Reload_1 and _2 must run before
 * Level_DisableAll_In_ReplayOrSo, which walks the list and container they set up.
 */
using System.Collections;
using UnityEngine;
using System;


public partial class GamePlay : GamePlayMono {

	/// <summary>
	/// Shop callback for the skip-level message box's get-more-stars button. It ignores its three
	/// float arguments, opens the shop with the switch-back event and parameter last stored by
	/// GUI_Recommendation_Open, and returns false in every case.
	/// </summary>
	public bool RecommendationGUI___SkipLevel___Shop_MessageBox_CallBack_Button__GetMoreStars (float float_Param_1 = 0, float float_Param_2 = 0, float float_Param_3 = 0) {

		GUI_Shop_Open (recommendGUI_Switch_Back_Event, recommendGUI_Switch_Back_Event_Param_Float_1, true);

		return false;
	}


	/// <summary>
	/// Matches panelName against the names of the four recommendation panels in a fixed order
	/// (rate, flame, jetpack, skip-level), and the first match wins. An unknown name returns null,
	/// and it is logged unless noError_If_NotFound is true.
	/// </summary>
	public GameObject GUI_Recommendation_Get (string panelName, bool noError_If_NotFound = false) {
		if (panelName == recommendation_Rate_Panel_Obj.name) {
			return recommendation_Rate_Panel_Obj;
		}
		if (panelName == recommendation_Flame_Panel_Obj.name) {
			return recommendation_Flame_Panel_Obj;
		}
		if (panelName == recommendation_Jetpack_Panel_Obj.name) {
			return recommendation_Jetpack_Panel_Obj;
		}
		if (panelName == recommendation_SkipLevel_Panel_Obj.name) {
			return recommendation_SkipLevel_Panel_Obj;
		}

		if (!noError_If_NotFound) {
			Debug.LogError ("GUI_Recommendation_Get. Unknown panelName = " + panelName);
		}

		return null;
	}

	
	/// <summary>
	/// Switches off, without animation, each recommendation panel that is active in the hierarchy
	/// and leaves inactive ones alone. The stored recommendGUI_ fields are not cleared, so a later
	/// close still reads the last opened recommendation.
	/// </summary>
	public void GUI_Recommendation_Off_EventQueue_All () {
		
		if (gp.recommendation_Rate_Panel_Obj.activeInHierarchy) {
			gp.GUI_Panel_Off_DoNow (gp.recommendation_Rate_Panel_Obj, false, 0, 0);
		}

		if (gp.recommendation_Flame_Panel_Obj.activeInHierarchy) {
			gp.GUI_Panel_Off_DoNow (gp.recommendation_Flame_Panel_Obj, false, 0, 0);
		}

		if (gp.recommendation_Jetpack_Panel_Obj.activeInHierarchy) {
			gp.GUI_Panel_Off_DoNow (gp.recommendation_Jetpack_Panel_Obj, false, 0, 0);
		}
		
		if (gp.recommendation_SkipLevel_Panel_Obj.activeInHierarchy) {
			gp.GUI_Panel_Off_DoNow (gp.recommendation_SkipLevel_Panel_Obj, false, 0, 0);
		}
	}	
	
	
	/// <summary>
	/// Refreshes the shop items without the full init. In Classic mode it also hides the ad
	/// banners, and in the editor it logs a reminder that they are hidden here.
	/// </summary>
	void GUI_Recommendation_On_Panel_On (GameObject panelObj) {
		ShopItems_Init_RealTime (false);

		if (gameIs == GameIs.Classic) {
			LeaderBoardsEtc.Ads_Banners_Hide ();
			
			if (App.Editor_Now ()) {
				Debug.Log("!!!!!!!!");
				Debug.Log("!!!!!!!!   Ads_Banner - WILL BE HIDDEN HERE. To show 'Dont again'");
				Debug.Log("!!!!!!!!");
			}
		}
	}
	
	
	/// <summary>
	/// Records the recommendation, the switch-back event and its parameter before checking the
	/// panel. A recommendation without a panelObj therefore still overwrites the stored state but
	/// shows nothing. The last three parameters are not read here.
	/// </summary>
	void GUI_Recommendation_Open (RecommendationCondition recommendation, EventWhat switch_Back_Event, float switch_Back_Param_Float_1 = 0, bool switch_Back_Shop_Event_Use = false, EventWhat switch_Back_Shop_Event = EventWhat.None, float switch_Back_Shop_Param_Float_1 = 0) {

		recommendGUI_Recommendation = recommendation;

		recommendGUI_Switch_Back_Event = switch_Back_Event;
		recommendGUI_Switch_Back_Event_Param_Float_1 = switch_Back_Param_Float_1;
		
		// Remembered so that GUI_Recommendation_Close can fade back to the panel that was showing
		// when the recommendation opened.
		recommendGUI_Previous_GUIPanel = gui_Current_Panel;

		if (!recommendation.panelObj) {
			Debug.LogError ("GUI_Recommendation_Open. No recommendation.panelObj. recommendation = " + recommendation.name + ". " + Lg.Get_In_Brackets (GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name));
			return;
		}
		
		// Only recommendations tied to a shop item need current shop data, for example for showing
		// a price or owned state.
		if (recommendation.shopItem) {
			ShopItems_Init_RealTime (false);
		}

		if (gameIs == GameIs.Levels) {
			ScreenForGame.Borders_Do_GamePlay_On();
		}

		GUI_Panel_On (recommendation.panelObj, GUI_Anim.RecommendationAlpha);
	}
	
	
	/// <summary>
	/// With no switch-back event, it fades the recommendation out toward the remembered previous
	/// panel, or toward null if none was remembered. Otherwise it switches to the stored event,
	/// passing its float parameter, with the colour-panel-change animation.
	/// </summary>
	void GUI_Recommendation_Close () {
		if (recommendGUI_Switch_Back_Event == EventWhat.None) {
			if (recommendGUI_Previous_GUIPanel != null) {
				GUI_Panel_Off (recommendGUI_Recommendation.panelObj, GUI_Anim.Alpha, recommendGUI_Previous_GUIPanel);
			} else {
				GUI_Panel_Off (recommendGUI_Recommendation.panelObj, GUI_Anim.Alpha, null);
			}
		} else {
			GUI_Something_Switch (recommendGUI_Switch_Back_Event, guiAnim_ColorPanelChange, recommendGUI_Switch_Back_Event_Param_Float_1);
		}
	}
	
	
	/// <summary>
	/// Saves the recommendation's not-again flag first, then closes through the normal path so the
	/// switch-back rules still apply.
	/// </summary>
	void GUI_Recommendation_Close_And_NeverAgain () {
		
		recommendGUI_Recommendation.NotAgain_Do_Save ();
		
		GUI_Recommendation_Close();
	}
	
	
	/// <summary>
	/// Handles a Yes press on one of the four panels. Rate opens the store link and then suppresses
	/// the popup for good. Jetpack and flame fade the panel out with no return panel and open a
	/// shop message box that keeps the stored switch-back event, using the standard-item callbacks.
	/// Skip-level does the same but passes EventWhat.None and 0, with its own skip-level callbacks.
	/// </summary>
	void GUI_Recommendation_One__Yes (GameObject panelObj) {
		
		if (panelObj == recommendation_Rate_Panel_Obj) {
			
			URL_Open (Rate_URL ());
			
			GUI_Recommendation_Close_And_NeverAgain ();
			
		} else if (panelObj == recommendation_Jetpack_Panel_Obj) {
			
			GUI_Panel_Off (recommendGUI_Recommendation.panelObj, GUI_Anim.Alpha, null);
			
			// A missing shopItem is only logged. The message box is still opened with whatever
			// shopItem holds.
			if (!recommendGUI_Recommendation.shopItem) {
				Debug.LogError ("GamePlay. !recommendGUI_Recommendation.shopItem. recommendGUI_Recommendation = " + recommendGUI_Recommendation.name + ". " + Lg.Get_In_Brackets (GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name));
			}
			ShopMessageBox_Show (recommendGUI_Switch_Back_Event, recommendGUI_Switch_Back_Event_Param_Float_1, recommendGUI_Recommendation.shopItem, RecommendationGUI___StdItem___Shop_MessageBox_CallBack_Button__Yes__Buy, RecommendationGUI___StdItem___Shop_MessageBox_CallBack_Button__No, RecommendationGUI___StdItem___Shop_MessageBox_CallBack_Button__GetMoreStars);
			
		} else if (panelObj == recommendation_Flame_Panel_Obj) {
			
			GUI_Panel_Off (recommendGUI_Recommendation.panelObj, GUI_Anim.Alpha, null);
			
			if (!recommendGUI_Recommendation.shopItem) {
				Debug.LogError ("GamePlay. !recommendGUI_Recommendation.shopItem. recommendGUI_Recommendation = " + recommendGUI_Recommendation.name + ". " + Lg.Get_In_Brackets (GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name));
			}
			ShopMessageBox_Show (recommendGUI_Switch_Back_Event, recommendGUI_Switch_Back_Event_Param_Float_1, recommendGUI_Recommendation.shopItem, RecommendationGUI___StdItem___Shop_MessageBox_CallBack_Button__Yes__Buy, RecommendationGUI___StdItem___Shop_MessageBox_CallBack_Button__No, RecommendationGUI___StdItem___Shop_MessageBox_CallBack_Button__GetMoreStars);
			
		} else if (panelObj == recommendation_SkipLevel_Panel_Obj) {
			
			GUI_Panel_Off (recommendGUI_Recommendation.panelObj, GUI_Anim.Alpha, null);
			
			if (!recommendGUI_Recommendation.shopItem) {
				Debug.LogError ("GamePlay. !recommendGUI_Recommendation.shopItem. recommendGUI_Recommendation = " + recommendGUI_Recommendation.name + ". " + Lg.Get_In_Brackets (GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name));
			}
			ShopMessageBox_Show (EventWhat.None, 0, recommendGUI_Recommendation.shopItem, RecommendationGUI___SkipLevel___Shop_MessageBox_CallBack_Button__Yes__BuySkipping, RecommendationGUI___SkipLevel___Shop_MessageBox_CallBack_Button__No, RecommendationGUI___SkipLevel___Shop_MessageBox_CallBack_Button__GetMoreStars);
			
		} else {
			Debug.LogError ("GUI_Recommendation_One__Yes. Unknown panelObj = " + panelObj);
			return;
		}
	}
	
	
	/// <summary>
	/// Acts only when panelObj is the current panel. The else-if chain stops at the first hit when
	/// onlyUpdate is false. When onlyUpdate is true, each &amp;&amp; has its hit-test on the left,
	/// so all three buttons are still hit-tested and updated, but none triggers an action.
	/// </summary>
	void GUI_Update_When_GUI_Is_On__Recommendation_One (GameObject panelObj, bool onlyUpdate = false) {
		if (panelObj == gui_Current_Panel) {
			if (GUIMy.Button_HitTest_And_Update (panelObj, "Button. Yes") && !onlyUpdate) {
				GUI_Recommendation_One__Yes (panelObj);
			} else if (GUIMy.Button_HitTest_And_Update (panelObj, "Button. No") && !onlyUpdate) {
				GUI_Recommendation_Close ();
			} else if (GUIMy.Button_HitTest_And_Update (panelObj, "Button. Dont again") && !onlyUpdate) {
				GUI_Recommendation_Close_And_NeverAgain ();
			}
		}            
	}
	
	
	/// <summary>
	/// Passes all four panels, and only the one equal to gui_Current_Panel gets past the check
	/// inside.
	/// </summary>
	void GUI_Update_When_GUI_Is_On__Recommendation (bool onlyUpdate = false) {
		GUI_Update_When_GUI_Is_On__Recommendation_One (recommendation_Rate_Panel_Obj, onlyUpdate);
		GUI_Update_When_GUI_Is_On__Recommendation_One (recommendation_Flame_Panel_Obj, onlyUpdate);
		GUI_Update_When_GUI_Is_On__Recommendation_One (recommendation_Jetpack_Panel_Obj, onlyUpdate);
		GUI_Update_When_GUI_Is_On__Recommendation_One (recommendation_SkipLevel_Panel_Obj, onlyUpdate);
	}
	
	
	static void StatsCurrent_Death_Now () {
		statsCurrent_Deaths++;
	}


	static void StatsCurrent_Death_By_Monster_Now () {
		statsCurrent_Deaths_By_Monsters++;
	}


	/// <summary>
	/// Counts a fuel-over only if at least StatsCurrent_FuelOver_Last_Timer_MustBe has built up
	/// since the last counted one, then restarts the timer. Repeated fuel-overs inside that window
	/// count once. Because a reset zeroes the timer, a fuel-over right after a reset counts only if
	/// the threshold is zero or less.
	/// </summary>
	static void StatsCurrent_FuelOver_Now () {
		if (statsCurrent_FuelOver_Last_Timer >= StatsCurrent_FuelOver_Last_Timer_MustBe) {
			statsCurrent_FuelOver_Times++;
			statsCurrent_FuelOver_Last_Timer = 0;
		}
	}


	/// <summary>
	/// Adds whatever deltaTime the caller passes to the fuel-over timer, with no upper limit.
	/// </summary>
	static public void StatsCurrent_Update (float deltaTime) {
		statsCurrent_FuelOver_Last_Timer += deltaTime;
	}


	/// <summary>
	/// Clears all three counters and the fuel-over timer. The level-setting methods below call this
	/// only when the level or bonus index changes.
	/// </summary>
	static public void StatsCurrent_Reset () {
		statsCurrent_Deaths = 0;
		statsCurrent_Deaths_By_Monsters = 0;
		
		statsCurrent_FuelOver_Times = 0;
		statsCurrent_FuelOver_Last_Timer = 0;
	}


	/// <summary>
	/// Builds the five recommendation conditions for the current game mode, using debug or normal
	/// thresholds, and then overrides some fields after construction. The shop items are
	/// initialised first because several conditions take a shop item.
	/// </summary>
	bool RecommendationConditions_Init_LoadPrefs__After_Shop () {
		
		ShopItems_Init_Once ();
		
		// Upper level limit for recommendations, at 90 percent of the level count. For example, 30
		// levels give floor(27.0) = 27 and 5 levels give floor(4.5) = 4.
		int last_Level_To_Recommend = Mathf.FloorToInt (Levels.levelsAll.Length * 0.9f);
		// For any count of one or more, floor(0.9·n) is below n. Only an empty levelsAll reaches
		// this clamp: 0 becomes -1, the error below is logged, and building still continues.
		if (last_Level_To_Recommend >= Levels.levelsAll.Length) {
			last_Level_To_Recommend = Levels.levelsAll.Length - 1;
		}
		if (last_Level_To_Recommend < 0) {
			Debug.LogError ("GamePlay. RecommendationConditions_Init_LoadPrefs__After_Shop. last_Level_To_Recommend < 0 . " + Lg.Get_In_Brackets (GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name));
		}
		
		RecommendationCondition recommendation = null;

		// With DEBUG off, both flags are forced false, so only the non-debug thresholds below are
		// used.
		if (!DEBUG) {
			debugRecommendations = false;
			logRecommendations = false;
		}
		
		//
		// Rate:
		if (debugRecommendations) {
			recommend_Rate_Levels = new RecommendationCondition (
				"recommend_Rate_Levels", 0, last_Level_To_Recommend, // levelStartMin, levelStartMax,
				
				2,  // int deaths_Min = 0,
				0,  // int deaths_By_Monsters_Min = 0,
				
				-1, // int fuelOver_Min = 0,
				0  // int crystalsCollectedAll_Min = 0
				);
		}
		if (!debugRecommendations) {
			recommend_Rate_Levels = new RecommendationCondition (
				"recommend_Rate_Levels", 21, last_Level_To_Recommend, // levelStartMin, levelStartMax,
				
				5,  // int deaths_Min = 0,
				3,  // int deaths_By_Monsters_Min = 0,
				
				-1, // int fuelOver_Min = 0,
				0  // int crystalsCollectedAll_Min = 0
				);
		}
		// These assignments override the constructor. deaths_Min becomes 1 whether the constructor
		// gave 2 or 5, and deaths_Max is capped at 5. The condition is limited to iOS and Android
		// and requires an internet connection.
		recommendation = recommend_Rate_Levels;
		recommendation.panelObj = recommendation_Rate_Panel_Obj;
		recommendation.internet_MustBe = true;
		recommendation.deaths_Min = 1;
		recommendation.deaths_Max = 5;
		recommendation.Platform_MustEtc_Set (null, 
		                                     PlatformIs.iOS, 
		                                     PlatformIs.Android
		                                     );
		
		if (debugRecommendations) {
			recommend_Rate_Classic = new RecommendationCondition (
				"recommend_Rate_Classic", -1, -1, // levelStartMin, levelStartMax,
				
				-1,  // int deaths_Min = 0,
				0,  // int deaths_By_Monsters_Min = 0,
				
				1, // int fuelOver_Min = 0,
				3  // int crystalsCollectedAll_Min = 0
				);
		}
		if (!debugRecommendations) {
			recommend_Rate_Classic = new RecommendationCondition (
				"recommend_Rate_Classic", -1, -1, // levelStartMin, levelStartMax,
				
				-1,  // int deaths_Min = 0,
				0,  // int deaths_By_Monsters_Min = 0,

				10, // int fuelOver_Min = 0,
				5  // int crystalsCollectedAll_Min = 0
				);
		}
		// The Classic rate condition also uses best distance and a score minimum of 30000, lowered
		// to 500 in debug.
		recommendation = recommend_Rate_Classic;
		recommendation.panelObj = recommendation_Rate_Panel_Obj;
		recommendation.internet_MustBe = true;
		recommendation.bestDistance = true;
		recommendation.scores_Int_Min = 30000;
		if (debugRecommendations) {
			recommendation.scores_Int_Min = 500;
		}
		recommendation.Platform_MustEtc_Set (null, 
		                                     PlatformIs.iOS, 
		                                     PlatformIs.Android
		                                     );
		
		//
		// Jetpack:
		if (gameIs == GameIs.Levels) {
			if (debugRecommendations) {
				recommend_Jetpack_Levels = new RecommendationCondition (
					"recommend_Jetpack_Levels", 1, last_Level_To_Recommend, // levelStartMin, levelStartMax,
					
					1,  // int deaths_Min = 0,
					1,  // int deaths_By_Monsters_Min = 0,
					
					-1, // int fuelOver_Min = 0,
					0  // int crystalsCollectedAll_Min = 0
					);
			}
			if (!debugRecommendations) {
				recommend_Jetpack_Levels = new RecommendationCondition (
					"recommend_Jetpack_Levels", 6, last_Level_To_Recommend, // levelStartMin, levelStartMax,
					
					1,  // int deaths_Min = 0,
					1,  // int deaths_By_Monsters_Min = 0,
					
					8, // int fuelOver_Min = 0,
					6  // int crystalsCollectedAll_Min = 0
					);
			}
			// fuelOver_Min is replaced with 4 (2 in debug), overriding the constructor's 8 or -1,
			// and the condition is tied to the unlimited-jetpack shop item.
			recommendation = recommend_Jetpack_Levels;
			recommendation.panelObj = recommendation_Jetpack_Panel_Obj;
			recommendation.internet_MustBe = false;
			recommendation.shopItem = shopItem_JetpackUnlimited;
			recommendation.fuelOver_Min = 4;
			if (debugRecommendations) {
				recommendation.fuelOver_Min = 2;
			}
		}
		// Classic mode reuses the recommend_Jetpack_Levels field with level bounds of -1, and its
		// fuel-over and crystal minimums are left as constructed. Only a Levels or Classic gameIs
		// assigns this field and the flame one here, and the save and delete methods below read
		// both.
		if (gameIs == GameIs.Classic) {
			if (debugRecommendations) {
				recommend_Jetpack_Levels = new RecommendationCondition (
					"recommend_Jetpack_Levels", -1, -1, // levelStartMin, levelStartMax,
					
					-1,  // int deaths_Min = 0,
					0,  // int deaths_By_Monsters_Min = 0,
					
					1, // int fuelOver_Min = 0,
					3  // int crystalsCollectedAll_Min = 0
					);
			}
			if (!debugRecommendations) {
				recommend_Jetpack_Levels = new RecommendationCondition (
					"recommend_Jetpack_Levels", -1, -1, // levelStartMin, levelStartMax,
					
					-1,  // int deaths_Min = 0,
					0,  // int deaths_By_Monsters_Min = 0,
					
					8, // int fuelOver_Min = 0,
					8  // int crystalsCollectedAll_Min = 0
					);
			}
			recommendation = recommend_Jetpack_Levels;
			recommendation.panelObj = recommendation_Jetpack_Panel_Obj;
			recommendation.internet_MustBe = false;
			recommendation.shopItem = shopItem_JetpackUnlimited;
		}
		
		//
		// Flame:
		if (gameIs == GameIs.Levels) {
			if (debugRecommendations) {
				recommend_Flame_Levels = new RecommendationCondition (
					"recommend_Flame_Levels", 1, last_Level_To_Recommend, // levelStartMin, levelStartMax,
					
					1,  // int deaths_Min = 0,
					1,  // int deaths_By_Monsters_Min = 0,
					
					-1, // int fuelOver_Min = 0,
					0  // int crystalsCollectedAll_Min = 0
					);
			}
			if (!debugRecommendations) {
				recommend_Flame_Levels = new RecommendationCondition (
					"recommend_Flame_Levels", 6, last_Level_To_Recommend, // levelStartMin, levelStartMax,
					
					1,  // int deaths_Min = 0,
					1,  // int deaths_By_Monsters_Min = 0,
					
					8, // int fuelOver_Min = 0,
					6  // int crystalsCollectedAll_Min = 0
					);
			}
			// deaths_By_Monsters_Min is replaced with 4 (2 in debug), overriding the constructor's
			// 1.
			recommendation = recommend_Flame_Levels;
			recommendation.panelObj = recommendation_Flame_Panel_Obj;
			recommendation.internet_MustBe = false;
			recommendation.shopItem = shopItem_Flame;
			recommendation.deaths_By_Monsters_Min = 4;
			if (debugRecommendations) {
				recommendation.deaths_By_Monsters_Min = 2;
			}
		} else if (gameIs == GameIs.Classic) {
			if (debugRecommendations) {
				recommend_Flame_Levels = new RecommendationCondition (
					"recommend_Flame_Levels", -1, -1, // levelStartMin, levelStartMax,
					
					-1,  // int deaths_Min = 0,
					0,  // int deaths_By_Monsters_Min = 0,
					
					1, // int fuelOver_Min = 0,
					3  // int crystalsCollectedAll_Min = 0
					);
			}
			if (!debugRecommendations) {
				recommend_Flame_Levels = new RecommendationCondition (
					"recommend_Flame_Levels", -1, -1, // levelStartMin, levelStartMax,
					
					-1,  // int deaths_Min = 0,
					0,  // int deaths_By_Monsters_Min = 0,
					
					8, // int fuelOver_Min = 0,
					8  // int crystalsCollectedAll_Min = 0
					);
			}
			recommendation = recommend_Flame_Levels;
			recommendation.panelObj = recommendation_Flame_Panel_Obj;
			recommendation.internet_MustBe = false;
			recommendation.shopItem = shopItem_Flame;
		}	
		
		//
		// SkipLevel:
        if (debugRecommendations) {
            recommend_SkipLevel_Levels = new RecommendationCondition (
                                                                        "recommend_SkipLevel_Levels", 1, last_Level_To_Recommend, // levelStartMin, levelStartMax,
                                                                        
                                                                        1,  // int deaths_Min = 0,
                                                                        1,  // int deaths_By_Monsters_Min = 0,
                                                                        
                                                                        -1, // int fuelOver_Min = 0,
                                                                        0  // int crystalsCollectedAll_Min = 0
                                                                    );
        } else {
            recommend_SkipLevel_Levels = new RecommendationCondition (
                                                                        "recommend_SkipLevel_Levels", 6, last_Level_To_Recommend, // levelStartMin, levelStartMax,
                                                                        
                                                                        0,  // int deaths_Min = 0,
                                                                        0,  // int deaths_By_Monsters_Min = 0,
                                                                        
                                                                        10, // int fuelOver_Min = 0,
                                                                        6  // int crystalsCollectedAll_Min = 0
                                                                    );
        }
        // deaths_Min is replaced with 10 (2 in debug), overriding the constructor's 0 or 1.
        // level_Only_FirstNotPlayed limits the skip offer to the first level not yet played.
        recommendation = recommend_SkipLevel_Levels;
        recommendation.panelObj = recommendation_SkipLevel_Panel_Obj;
        recommendation.internet_MustBe = false;
        recommendation.shopItem = shopItem_SkipLevel;
        recommendation.deaths_Min = 10; // deaths_Min
        if (debugRecommendations) {
            recommendation.deaths_Min = 2;
        }
        recommendation.level_Only_FirstNotPlayed = true;
        
		// Returns true in every case, including when the level limit came out negative.
		return true;
	}
	
	
	/// <summary>
	/// Saves all five conditions. Each field must already be assigned by the init method above.
	/// </summary>
	bool RecommendationConditions_SavePrefs () {
		recommend_Rate_Levels.Prefs_Save ();
		recommend_Rate_Classic.Prefs_Save ();
		recommend_Jetpack_Levels.Prefs_Save ();
		recommend_Flame_Levels.Prefs_Save ();
		recommend_SkipLevel_Levels.Prefs_Save ();
		
		return true;
	}
	
	
	/// <summary>
	/// Deletes the stored prefs of all five conditions, under the same precondition as saving.
	/// </summary>
	bool RecommendationConditions_Prefs_DELETE_All () {
		recommend_Rate_Levels.Prefs_Delete ();
		recommend_Rate_Classic.Prefs_Delete ();
		recommend_Jetpack_Levels.Prefs_Delete ();
		recommend_Flame_Levels.Prefs_Delete ();
		recommend_SkipLevel_Levels.Prefs_Delete ();
		
		return true;
	}
	
	
	/// <summary>
	/// Puts the platformer camera back to its initial position and re-initialises the follow
	/// script. When the hero is set invisible, it deactivates the "hero Parent for anim" child that
	/// holds the visuals.
	/// </summary>
	void Replay_Platformer (World worldNew = World.Basic, bool itLoading = false, bool itNewGame = false, bool onlyAsInitialization = false) {

		platformerCameraObj.transform.position = platformerCamera_Position_Initial;
		platformerCameraFollow.Initialize_By_Scene_Loaded();
		
		if (platformer_Hero_Invisible) {
			GameObject heroInside = ProcsUnityMy.Object_Find_In_Children (hero_Obj, "hero Parent for anim", false);
			heroInside.SetActive (false);
		}
	}
	
	
	/// <summary>
	/// Sets up the platformer mode: falling out is disabled, global gravity is zeroed, the hero's
	/// out-of-screen pointer is deactivated and the jetpack is turned off.
	/// </summary>
	void InitializeAtStart_Platformer () {
		
		fallOut_Disabled = true;
		
		Physics.gravity = Vector3.zero;
		
		Behaviour_HeroOutPointer hop = Behaviour_HeroOutPointer.Get (hero_Obj, false);
		hop.activeMono = false;
		
		jetPack_Off = true;
	}

	
	/// <summary>
	/// The incoming velocity is discarded, and the result is built only from the four direction
	/// buttons. Right is checked after left and down after up, so holding both of a pair keeps the
	/// later one. For example, with platformer_Velocity_Add = 5, holding left and up gives (-5, 5,
	/// 0), whose length is about 7.07.
	/// </summary>
	public Vector3 RealTime_Input_Update__Platformer_FinalVelocity (Vector3 velocityNow) {
		
		velocityNow = Vector3.zero;
		
		if (Input.GetButton ("DirectButton_Left")) {
			velocityNow.x = - platformer_Velocity_Add;
		}
		if (Input.GetButton ("DirectButton_Right")) {
			velocityNow.x = platformer_Velocity_Add;
		}
		
		if (Input.GetButton ("DirectButton_Up")) {
			velocityNow.y = platformer_Velocity_Add;
		}
		if (Input.GetButton ("DirectButton_Down")) {
			velocityNow.y = - platformer_Velocity_Add;
		}
		
		return velocityNow;
	}
	
	
	/// <summary>
	/// A bonus index of 0 or more takes precedence and indexes bonusLevelsAll. Otherwise
	/// level_Current indexes levelsAll. An out-of-range index is logged and returns null. For
	/// example, bonus -1 and level 3 give levelsAll[3].
	/// </summary>
	public static LevelMy Level_Current_Get () {
		if (bonus_Level_Current >= 0) {
			if (bonus_Level_Current >= Levels.bonusLevelsAll.Length) {
				Debug.LogError ("Level_Current_Get. No such bonus_Level_Current in bonusLevelsAll array. Index = " + bonus_Level_Current + ". " + Lg.Get_In_Brackets (typeof (GamePlay)));
				return null;
			}
			if (bonus_Level_Current < 0) {
				Debug.LogError ("Level_Current_Get. No such bonus_Level_Current in bonusLevelsAll array. Index = " + bonus_Level_Current + ". " + Lg.Get_In_Brackets (typeof (GamePlay)));
				return null;
			}
			return Levels.bonusLevelsAll [bonus_Level_Current];
			
		} else {
			if (level_Current >= Levels.levelsAll.Length) {
				Debug.LogError ("Level_Current_Get. No such bonus_Level_Current in levelsAll array. Index = " + level_Current + ". " + Lg.Get_In_Brackets (typeof (GamePlay)));
				return null;
			}
			if (level_Current < 0) {
				Debug.LogError ("Level_Current_Get. No such bonus_Level_Current in levelsAll array. Index = " + level_Current + ". " + Lg.Get_In_Brackets (typeof (GamePlay)));
				return null;
			}
			return Levels.levelsAll [level_Current];
		}	
	}
	
	
	/// <summary>
	/// Only when a level is running does it check that the current level resolves, and then it
	/// zeroes the six camera-appear bonus timings. Outside a level (the tutorial) it does nothing.
	/// </summary>
	void World_Set_Reload (World worldNew, bool itLoading = false, bool itNewGame = false) {
		
		if (levelNow) {
			LevelMy lev = Level_Current_Get ();
			if (!lev) {
				Debug.LogError ("GamePlay. !lev. level_Current = " + level_Current + ". " + Lg.Get_In_Brackets (GetType(), "World_Set_Reload"));
				return;
			}

			cameraSpeed_Appear.BonusAppearTime_Set (0, 0, 0, 0, 0, 0, "cameraSpeed_Appear");
			
		} else {
			// Tutorial.
		}
	}
	
	
	/// <summary>
	/// Rebuilds the current level. It creates it on the scene, applies its skin, adjusts the
	/// borders, and then either hands a non-basic world to Level_Start_Reload or resets the
	/// platformer parts. It requires levelNow and a level that resolves, and it returns early,
	/// after a log, otherwise.
	/// </summary>
	void Replay_Reload (World worldNew = World.Basic, bool itLoading = false, bool itNewGame = false, bool onlyAsInitialization = false) {
		
		if (!levelNow) {
			Debug.LogError ("GamePlay. !levelNow. obj = " + DebugMy.Hier (gameObject) + ". " + Lg.Get_In_Brackets (GetType(), "Replay_Reload"));
			return;
		}
		
		LevelMy lev = Level_Current_Get ();
		if (!lev) {
			Debug.LogError ("GamePlay. !lev. level_Current = " + level_Current + ". " + Lg.Get_In_Brackets (GetType(), "Replay_Reload"));
			return;
		}
		
		lev.CreateOnScene ();
		
		Skins_Skin_Set (lev.skin, true);

		// A bonus level that is already completed has its huge crystal released and its door
		// opened as if the key were taken, so it cannot be collected again. A missing crystal is
		// logged, and the door is still opened.
		if (bonus_Level_Current >= 0 && LevelMap_BonusInfo_Completed_Is (bonus_Level_Current)) {
			if (lev.created_CrystalHuge_One) {
				lev.created_CrystalHuge_One.ot.Release_SetActiveFalse (lev.created_CrystalHuge_One);
			} else {
				Debug.LogError ("GamePlay. !lev.created_CrystalHuge_One. bonus_Level_Current = " + bonus_Level_Current + ". name = " 
				                + lev.name + ". " + Lg.Get_In_Brackets (GetType (), "Replay_Reload"));
			}
			Ball_AndTrigger_Level_OpenDoor_As_Key (true);
		}

		ScreenForGame.Borders_Do_GamePlay_On();

		if (worldNew != World.Basic) {
			if (!levelNow) {
				Debug.LogError ("Replay_Reload. Now is tutorial, but setting NOT basic world! Do Level_Start_Reload(). worldNew = " + worldNew);
			}
			
			// This early return also skips the platformer reset and the unused-asset unload below.
			Level_Start_Reload (level_Current, bonus_Level_Current);
			return;
		}
		
		if (gameSubIs == GameSubIs.Platformer) {
			Replay_Platformer (worldNew, itLoading, itNewGame, onlyAsInitialization);			
		}
		
		// Runs last, after all level objects exist, so that only assets the rebuilt level no
		// longer references are freed.
		ResourcesLoadUnload.Launch_UnloadUnusedAssets ("Levels game. Replay_Reload");
	}
	
	
	void Replay_Total_Off_Reload () {
	}
	
	
	/// <summary>
	/// Loads the "level Exit" and "level Exit Closed" prefabs and instantiates a copy of each. Each
	/// copy is fitted to the screen, renamed, deactivated and added to level_Obj_Addition_All, so
	/// Level_DisableAll_In_ReplayOrSo can hide them. If fitting either copy fails, it returns at
	/// once and skips the later object and the lite and web flags.
	/// </summary>
	void InitializeAtStart_Reload_1 () {
		
		// Create level objects, that will be instantiate and added/removed to "levels. Additional objects container".
		
		level_Obj_Addition_All = new System.Collections.ArrayList ();
		
		GameObject obj;
		
		obj = (GameObject) ProcsUnityMy.Resources_Load ("level Exit");
		level_Exit_Obj = (GameObject) Instantiate (obj, obj.transform.position, Quaternion.identity);
		if (!ScreenForGame.GameObject_To_ScreenForGame (level_Exit_Obj)) {
			Debug.LogError ("Can't Renderer_To_ScreenForGame in level_Exit_Obj.");
			return;
		}
		level_Exit_Obj.name = "level exit (auto created)";
		ProcsUnityMy.ObjectAndChildren_Active (level_Exit_Obj, false);
		level_Obj_Addition_All.Add (level_Exit_Obj);
		
		obj = (GameObject) ProcsUnityMy.Resources_Load ("level Exit Closed");
		level_Exit_Closed_Obj = (GameObject) Instantiate (obj, obj.transform.position, Quaternion.identity);
		if (!ScreenForGame.GameObject_To_ScreenForGame (level_Exit_Closed_Obj)) {
			Debug.LogError ("Can't Renderer_To_ScreenForGame in level_Exit_Closed_Obj.");
			return;
		}
		level_Exit_Closed_Obj.name = "level exit closed (auto created)";
		ProcsUnityMy.ObjectAndChildren_Active (level_Exit_Closed_Obj, false);
		level_Obj_Addition_All.Add (level_Exit_Closed_Obj);
		
		// Sets the lite-version flag and sets the web flag only when the platform group from the
		// Unity define is Web.
		levelsLiteVersion_Is = GameFlags.GPA_EvenEditor_Lite_Version_Is ();
		
		levelsWeb_Is = false;
		PlatformGroupIs platFormGroup0 = PlatformGroupIs_By_UnityDEFINE (false);
		if (platFormGroup0 == PlatformGroupIs.Web) {
			levelsWeb_Is = true;
		}
	}
	
	
	/// <summary>
	/// Finds the container for additional level objects and the "water. Rise level" child, then
	/// fits the container to the screen. It returns after a log if the container is missing, and
	/// Level_DisableAll_In_ReplayOrSo depends on that container.
	/// </summary>
	void InitializeAtStart_Reload_2 () {
		
		levels_AdditionObjects_Container_Obj = ProcsUnityMy.GameObject_Find ("levels. Additional objects container", false);
		if (!levels_AdditionObjects_Container_Obj) {
			Debug.LogError ("Can't find levels_AdditionObjects_Container_Obj.");
			return;
		}
		
		levelAddObj_WaterRiseLevel_Obj = ProcsUnityMy.Object_Find_In_Children (levels_AdditionObjects_Container_Obj, "water. Rise level", false);
		
		ScreenForGame.GUIPanel_To_ScreenForGame (levels_AdditionObjects_Container_Obj, false);
	}
	
	
	/// <summary>
	/// Creates the level list before any platformer setup. Only the platformer sub-mode gets the
	/// zero-gravity, no-jetpack init.
	/// </summary>
	void InitializeAtStart_Reload_3 () {
		
		Levels.LevelsAll_Create ();

		if (gameSubIs == GameSubIs.Platformer) {
			InitializeAtStart_Platformer ();
		}
	}
	
	
	/// <summary>
	/// Hides every object that was added for levels. A non-GameObject entry becomes null and is
	/// logged along with its previous entry, but it is still passed on to be deactivated.
	/// </summary>
	public void Level_DisableAll_In_ReplayOrSo () {
		
		for (int i = 0; i < level_Obj_Addition_All.Count; i++) {
			GameObject obj = level_Obj_Addition_All [i] as GameObject;
			if (!obj) {
				Debug.LogError ("GamePlay. Level_DisableAll_In_ReplayOrSo. Some place is null inside level_Obj_Addition_All. Was added not GameObject. i = " + i + ". " + Lg.Get_In_Brackets (GetType ()));
				if (i >= 1) {
					Debug.LogError ("    Prev obj = " + level_Obj_Addition_All [i - 1]);
				}
				if (i <= 0) {
					Debug.LogError ("    Prev obj no. It is index 0.");
				}
			}
			
			ProcsUnityMy.ObjectAndChildren_Active (obj, false);
			
		}
		
		Transform parent_0 = levels_AdditionObjects_Container_Obj.transform; {
			for (int i = 0; i < parent_0.childCount; i++) {
				Transform partFrom_0 = parent_0.GetChild (i);
				GameObject go = partFrom_0.gameObject;
				// Only children that are active themselves are switched off and passed to the load
				// or unload routine, so children that are already inactive are not processed a
				// second time.
				if (go.activeSelf) {
					go.SetActive (false);
					LoadUnloadHead.LoadUnload_From_Obj_SlowIfTree (go, 0, true, false, true);
				}
			}
		}
		
		// After everything under the container is switched off, only the container itself is
		// switched back on. Its children stay off until a level activates them.
		ProcsUnityMy.ObjectAndChildren_Active (levels_AdditionObjects_Container_Obj, false);
		levels_AdditionObjects_Container_Obj.SetActive (true); // For Start().
	}

	
	/// <summary>
	/// Resets the counters only when the level or bonus index actually changes. Setting (5, -1)
	/// twice keeps them, while going from (5, -1) to (5, 0) clears them. The comparison has to come
	/// before the assignments, or it would never see a change.
	/// </summary>
	public void Level_Current_Set_Direct (int levelNumber, int bonusLevelNumber = -1) {
		
		if (level_Current != levelNumber || bonus_Level_Current != bonusLevelNumber) {
			StatsCurrent_Reset ();
		}
		
		level_Current = levelNumber;
		
		bonus_Level_Current = bonusLevelNumber;
	}
	
	
	/// <summary>
	/// Sets the level variables without rebuilding the scene. It stops the music and ball movement,
	/// then cancels and restarts the per-level star recording so a fresh record begins.
	/// </summary>
	public void Level_Start_OnlyLevelVars (int levelNumber, int bonusLevelNumber = -1) {
		
		if (level_Current != levelNumber || bonus_Level_Current != bonusLevelNumber) {
			StatsCurrent_Reset ();
		}

		levelNow = true;
		
		level_Current = levelNumber;
		
		bonus_Level_Current = bonusLevelNumber;
		
		level_Current_WasChanged_For_Menu = true;
		
		Music_Stop ();

		Ball_Movement_Off ();
		
		
		StarsRecording_CollectedOnLevel_Level_Cancel_CanBeEverywhere();
		StarsRecording_CollectedOnLevel_Level_Start();
	}
	
	
	/// <summary>
	/// Full level start. It restarts star recording, resets the counters on a level change, sets
	/// the level variables, rebuilds through Replay_NewGame, and only then marks the game as
	/// playing and re-enables ball movement.
	/// </summary>
	public void Level_Start_Reload (int levelNumber, int bonusLevelNumber = -1) {
		
		StarsRecording_CollectedOnLevel_Level_Cancel_CanBeEverywhere();
		StarsRecording_CollectedOnLevel_Level_Start();

		// Analitics, logs and stat.
		if (level_Current != levelNumber || bonus_Level_Current != bonusLevelNumber) {
			StatsCurrent_Reset ();
		}
		
		// Set some start variables.
		levelNow = true;
		level_Current = levelNumber;
		bonus_Level_Current = bonusLevelNumber;
		level_Current_WasChanged_For_Menu = true;
		
		Replay_NewGame (false, true);
		
		playingNow = true;
		
		Music_Stop ();

		// Evaluates to !boundaryPlayFiled_All_Off, so the upper boundary shows unless all
		// boundaries are turned off.
		ProcsUnityMy.ObjectAndChildren_Active (boundaryPlayFiled_Levels_Up_Obj, true && !boundaryPlayFiled_All_Off);

		gameOver_InProgress_Now = false;
		worldSwitch_InProgress_Now = false;

		Ball_Movement_On ();
		
		// A failed visibility check is only logged, because the level has already started by this
		// point.
		if (!LoadUnloadSystem.SystemCheck_Al_Visible_0x__If_Allowed__VERY_SLOW()) {
			Debug.LogError ("GamePlay. *. Now is Level_Start_Reload. levelNumber = " + levelNumber + ". bonusLevelNumber = " + bonusLevelNumber + ". " + Lg.Get_In_Brackets (GetType (), System.Reflection.MethodBase.GetCurrentMethod().Name));
		}
	}
	
	
	/// <summary>
	/// Restarts the level through Replay_NewGame without touching the level indexes. The counters
	/// are therefore kept, and deaths keep building across restarts. Star recording is restarted
	/// after the rebuild.
	/// </summary>
	public void Level_Restart_Part_Reload () {
		
		Replay_NewGame (false);
		
		StarsRecording_CollectedOnLevel_Level_Cancel_CanBeEverywhere();
		StarsRecording_CollectedOnLevel_Level_Start();
	}
	
	
	public void Level_Next_Part_Or_Stop_Reload () {
		
	}
	
	
	/// <summary>
	/// Clears levelNow first and cancels the star recording whether or not the level was won. It
	/// then hides all added level objects and the upper boundary, and ends play.
	/// </summary>
	public void Level_Stop_Reload () {
		
		levelNow = false;
		
		// Regardless whether was wins or not.
		StarsRecording_CollectedOnLevel_Level_Cancel_CanBeEverywhere();

		Level_DisableAll_In_ReplayOrSo ();
		
		ProcsUnityMy.ObjectAndChildren_Active (boundaryPlayFiled_Levels_Up_Obj, false);
		
		playingNow = false;
	}
	
}
