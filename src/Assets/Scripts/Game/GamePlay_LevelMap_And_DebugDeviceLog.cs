/*
 * Level-finished, pause, complete-game, level-map and debug-log panels of GamePlay: each
 * GUI_Update_When_GUI_Is_On__* handler runs only while its panel is gui_Current_Panel (or is
 * forced), hit-tests named buttons and hands the chosen action to GUI_Something_Switch, the shop
 * or Level_Start_OnlyLevelVars. The level map is one GUI_WorldContainer per world, built once from
 * a template by LevelMap_Init_Once and switched by LevelMap_WorldContainer_Activate, which also
 * refreshes the three-state bonus button. Per-world bonus state lives as bit flags in
 * levelsStatistic_BonusLevels_Info, and a world's bonus opens once every level in it has all its
 * crystals. The static debug log buffers messages until its GUIText lines are found, then shows
 * them in a scrolling block of lines.
 */
using UnityEngine;
using System .Reflection;
using System.Collections; // For ArrayList
using System;


public partial class GamePlay : GamePlayMono {

	/// <summary>
	/// A positive parameter hides only the two animated background objects and the active crystal
	/// display; zero or less hides the whole background parent instead.
	/// </summary>
	void GUI_LevelFinished_On_PanelOff(float param_Float_1)
	{
		if(param_Float_1 > 0)
		{
			if(levelFinished_Background_ObjWithAnimation)
				ProcsUnityMy.ObjectAndChildren_Active(levelFinished_Background_ObjWithAnimation, false);
			if(levelFinished_Background_ObjWithAnimation_2)
				ProcsUnityMy.ObjectAndChildren_Active(levelFinished_Background_ObjWithAnimation_2, false);
			if(levelFinished_Background_Crystals_ActiveNow_One)
				levelFinished_Background_Crystals_ActiveNow_One. gameObject. SetActive(false);
		} else
			ProcsUnityMy.ObjectAndChildren_Active(levelFinished_Background_Parent_Obj, false);
	}

	/// <summary>
	/// A positive parameter only re-enables the animated backgrounds; otherwise the whole
	/// background is shown and the crystal picture and bonus offer are chosen afresh.
	/// </summary>
	void GUI_LevelFinished_On_PanelOn(float param_Float_1)
	{
		if(param_Float_1 > 0)
		{
			if(levelFinished_Background_ObjWithAnimation)
				ProcsUnityMy.ObjectAndChildren_Active(levelFinished_Background_ObjWithAnimation, true);
			if(levelFinished_Background_ObjWithAnimation_2)
				ProcsUnityMy.ObjectAndChildren_Active(levelFinished_Background_ObjWithAnimation_2, true);
		} else {
			ProcsUnityMy.ObjectAndChildren_Active(levelFinished_Background_Parent_Obj, true);

			foreach(OneGameObj one in levelFinished_Background_Crystals_ArrayList_OneGame)
				one. gameObject. SetActive(false);
			// Bonus levels show the huge crystal, tutorial levels their own picture; otherwise the
			// collected count picks the list entry, clamped to 3, so 5 collected still shows entry
			// 3 and the list needs at least four entries.
			if(bonus_Level_Current >= 0)
				levelFinished_Background_Crystals_ActiveNow_One = levelFinished_Background_Crystals_Huge_One;
			else if(Level_Current_Get(). tutorialLevel)
				levelFinished_Background_Crystals_ActiveNow_One = levelFinished_Background_Crystals_Tutorial_One;
			else
				levelFinished_Background_Crystals_ActiveNow_One = (OneGameObj)levelFinished_Background_Crystals_ArrayList_OneGame[Math.Min(crystalsRecording_CollectedOnLevel_Last_Level_Complete, 3)];

			// The bonus button is offered only after a normal level, when every level of its world
			// has all crystals and that world's bonus is not yet completed; -1 means no offer.
			levelFinished_WorldIndex = -1;
			// Integer division gives the world, e.g. with 20 levels per world, level 47 is world
			// 2.
			int worldIndex = Mathf.FloorToInt(level_Current / LevelMap_WorldOne_LevelsCount);
			if((bonus_Level_Current < 0) && LevelMap_Bonus_World_AllCrystals_Collected_Is(worldIndex) && (!LevelMap_BonusInfo_Completed_Is(worldIndex)))
				levelFinished_WorldIndex = worldIndex;
		}
		// Runs in both branches, so with a positive parameter the button follows the
		// levelFinished_WorldIndex left by the last full call.
		ProcsUnityMy.ObjectAndChildren_Active(ProcsUnityMy.Object_Find_In_Children(levelFinished_Panel_Obj, "Bonus button Open"), levelFinished_WorldIndex >= 0);

		if(levelFinished_Background_Crystals_ActiveNow_One)
			levelFinished_Background_Crystals_ActiveNow_One. gameObject. SetActive(true);

		// 1/X_t
		if(levelFinished_Background_ObjWithAnimation)
			levelFinished_Background_ObjWithAnimation. GetComponent<Animation>()[levelFinished_Background_ObjWithAnimation. GetComponent<Animation>(). clip. name]. speed = 1f / Time_TimeScale_At_Pause;
		if(levelFinished_Background_ObjWithAnimation_2)
			levelFinished_Background_ObjWithAnimation_2. GetComponent<Animation>()[levelFinished_Background_ObjWithAnimation_2. GetComponent<Animation>(). clip. name]. speed = 1f / Time_TimeScale_At_Pause;
	}


	/// <summary>
	/// Does nothing unless the panel is active in the hierarchy; otherwise it is turned off at
	/// once.
	/// </summary>
	public void GUI_LevelFinished_Off_When_ShopOpen() {
		GameObject panelObj = levelFinished_Panel_Obj; if(!panelObj. activeInHierarchy) return;
		GUI_Panel_Off_DoNow(gp. levelFinished_Panel_Obj, false, 1, 0);

	}

	
	/// <summary>
	/// With onlyUpdate the buttons are still hit-tested, which refreshes their look, but no action
	/// is taken; each action returns right after switching panels.
	/// </summary>
	void GUI_Update_When_GUI_Is_On__LevelFinished(bool onlyUpdate = false) {
		GameObject panelObj = null;
		panelObj = levelFinished_Panel_Obj;  if(panelObj == gui_Current_Panel) {


			if(	GUIMy.Button_HitTest_And_Update(panelObj, "Menu") && (!onlyUpdate)) {
				GUI_Something_Switch(EventWhat. GUI_Panel_On_DoNow_Menu, guiAnim_ColorPanelChange);
				return;
			}

			if(	GUIMy.Button_HitTest_And_Update(panelObj, "Level map") && (!onlyUpdate)) {
				GUI_Something_Switch(EventWhat. GUI_Panel_On_DoNow_LevelMap, guiAnim_ColorPanelChange, GamePlay. level_Current);
				return;
			}

			if(	GUIMy.Button_HitTest_And_Update(panelObj, "Level map as Menu") && (!onlyUpdate)) {
				GUI_Something_Switch(EventWhat. GUI_Panel_On_DoNow_LevelMap, guiAnim_ColorPanelChange, level_Current);
				return;
			}

			if(	GUIMy.Button_HitTest_And_Update(panelObj, "Shop") && (!onlyUpdate)) {
				GUI_Shop_Open(EventWhat. GUI_Panel_On_DoNow_LevelFinished, 1);
				return;
			}

			int int_Next_Level = -1, int_Next_Bonus = -1;
			// A press on the bonus button takes priority over Replay, Next and the keyboard.
			if((levelFinished_WorldIndex >= 0) && GUIMy.Button_HitTest_And_Update(panelObj, "Bonus button Open") && (!onlyUpdate)) {
				int_Next_Bonus = levelFinished_WorldIndex;
			} else {
				if(GUIMy.Button_HitTest_And_Update(panelObj, "Replay") && (!onlyUpdate)) {
					int_Next_Level = level_Current;
				} 

				// Next is hit-tested even in onlyUpdate mode so both Next buttons are refreshed;
				// if Replay was also pressed, Next overwrites its choice.
				if(GUIMy.Button_HitTest_And_Update(panelObj, "Next") || GUIMy.Button_HitTest_And_Update(panelObj, "Next with Bonus")) {
					if(!onlyUpdate) {
						// After a bonus level play moves on to the first level not yet played, or
						// back to the map after the last world's bonus or when none is left.
						if(bonus_Level_Current >= 0) {
							if(bonus_Level_Current == LevelMap_Worlds_Count - 1) { 
								GUI_Something_Switch(EventWhat. GUI_Panel_On_DoNow_LevelMap, guiAnim_ColorPanelChange, level_Current); return;
							}
							// If on bonus_current do skip to the next !not_played! level if such.
							LevelCompleteInfo levelComplete_CurrentInfo_Next = (LevelCompleteInfo)GamePrefs. LevelsComplete_Get_FirstNotPlayed(true);
							if(levelComplete_CurrentInfo_Next == null) { GUI_Something_Switch(EventWhat.GUI_Panel_On_DoNow_LevelMap, guiAnim_ColorPanelChange, level_Current); return; }
							int_Next_Level = levelComplete_CurrentInfo_Next. levelIndex;
							Level_Current_Set_Direct(int_Next_Level);
						} else {
							int_Next_Level = level_Current + 1;
							Level_Current_Set_Direct(int_Next_Level);
						}
					}
				}

				if(!onlyUpdate) {
					// Return and Space act as Next only after normal levels, never after a bonus
					// level.
					if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Space)) {
						if(bonus_Level_Current < 0) {
							int_Next_Level = level_Current + 1;
							Level_Current_Set_Direct(level_Current + 1);
						}
					}
				}
			} // Next or bonus

			if((int_Next_Level >= 0) || (int_Next_Bonus >= 0)) {
				if(int_Next_Bonus >= 0) {
					// A bonus start uses the middle level of its world as the level index, e.g. 20
					// per world and world 2 give 40 + 10 = 50.
					int_Next_Level = levelFinished_WorldIndex * LevelMap_WorldOne_LevelsCount + Mathf. FloorToInt(LevelMap_WorldOne_LevelsCount / 2);
					Level_Start_OnlyLevelVars(int_Next_Level, int_Next_Bonus);
				}


				// An index past the last level logs a warning and stays on this panel instead of
				// starting a level.
				if(int_Next_Level >= Levels. levelsAll. Length) {
					Debug.LogWarning("Game complete - why here?");
					return;
				}
				GUI_Something_Switch(EventWhat.Level_Start_Current, guiAnim_ColorPanelChange);
				return;
			}
		}
	}


	/// <summary>
	/// The complete-game panel reacts to its Menu button alone.
	/// </summary>
	void GUI_Update_When_GUI_Is_On__LevelCompleteGame(bool onlyUpdate = false) {
		GameObject panelObj = null;
		panelObj = levelCompleteGame_Panel_Obj;  if(panelObj == gui_Current_Panel) {

			if(	GUIMy.Button_HitTest_And_Update(panelObj, "Menu") && (!onlyUpdate)) {
				GUI_Something_Switch(EventWhat. GUI_Panel_On_DoNow_Menu, guiAnim_ColorPanelChange);
				return;
			}
		}
	}


	void GUI_Pause_On_PanelOn() {
		StarsRecording_Update_Texts();
	}


	/// <summary>
	/// Back closes the pause panel with an alpha fade; the other buttons switch to menu, options,
	/// controls or shop.
	/// </summary>
	void GUI_Update_When_GUI_Is_On__Pause(bool onlyUpdate = false) {
		GameObject panelObj = null;
		panelObj = pause_Panel_Obj;  if(panelObj == gui_Current_Panel) {

			if(	GUIMy.Button_HitTest_And_Update(panelObj, "Back") && (!onlyUpdate)) {
				GUI_Panel_Off(panelObj, GUI_Anim.Alpha);
				return;
			}

			if(	GUIMy.Button_HitTest_And_Update(panelObj, "Menu") && (!onlyUpdate)) {
				GUI_Something_Switch(EventWhat. GUI_Panel_On_DoNow_Menu, guiAnim_ColorPanelChange);
				return;
			}

			if(	GUIMy.Button_HitTest_And_Update(panelObj, "Options") && (!onlyUpdate)) {
				GUI_Options_Open(EventWhat. GUI_Panel_On_DoNow_Pause);
				return;
			}

			if(	GUIMy.Button_HitTest_And_Update(panelObj, "Controls") && (!onlyUpdate)) {
				// The flag decides whether Controls shows the keyboard info panel or the input
				// selection panel.
				if(optionsInputKeyboardInfo_InsteadOf_Selection) GUI_OptionsInputKeyboardInfo_Open(true);
				else GUI_OptionsInputSelection_Open(EventWhat. GUI_Panel_On_DoNow_Pause, 0);
				return;
			}

			if(	GUIMy.Button_HitTest_And_Update(panelObj, "Shop") && (!onlyUpdate)) {
				GUI_Shop_Open(EventWhat. GUI_Panel_On_DoNow_Pause, 0);
				return;
			}
		}
	}



	/// <summary>
	/// Message-box callback for confirming a level skip: it saves the skip using the stored index
	/// minus one, then recalculates and reskins the map buttons.
	/// </summary>
	public bool LevelMap_Shop_MessageBox_CallBack_Button__Yes__BuySkipping(float float_Param_1 = 0, float float_Param_2 = 0, float float_Param_3 = 0) {
		int level = levelMap_Shop_MessageBox_CallBack_Button__Skip__LevelIndex;
		ShopItem_ProcessFinally_SkipLevel_Save(level - 1);
		GUI_Update_LevelMap_Buttons();
		return true;
	} // LevelMap_Shop_BuySkipping_YES

	/// <summary>
	/// Opens the shop from the map with the stored skip index and returns false, unlike the Yes
	/// callback.
	/// </summary>
	public bool LevelMap_Shop_MessageBox_CallBack_Button__GetMoreStars(float float_Param_1 = 0, float float_Param_2 = 0, float float_Param_3 = 0) {
		GUI_Shop_Open(EventWhat.GUI_Panel_On_DoNow_LevelMap, levelMap_Shop_MessageBox_CallBack_Button__Skip__LevelIndex);
		return false;
	}

	/// <summary>
	/// Saves a skip of the level just played, then returns to the level map at that level.
	/// </summary>
	void Shop_MessageBox_CallBack_BuySkipping_Common() {
		ShopItem_ProcessFinally_SkipLevel_Save(level_Current);
		GUI_Something_Switch(EventWhat.GUI_Panel_On_DoNow_LevelMap, guiAnim_ColorPanelChange, level_Current);
	}


	/// <summary>
	/// Order matters: the bonus buttons must be looked up before the builder runs, since activating
	/// a world updates them.
	/// </summary>
	void LevelMap_Init_OnPanelOn(int forLevelIndex = -1) {
		GameObject panelObj = levelMap_Panel_Obj;
		Panel_Off(gamePlay_Panel_Obj); Replay_Total_Off();
		LevelMap_Bonus_Init_OnOpen_FirstOfAll(panelObj);
		LevelMap_Builder_Init_OnPanelOn(forLevelIndex);
		Music_Play();
	} // LevelMap_Init_OnPanelOn


	/// <summary>
	/// Recalculates all completion info first, then forces an update-only pass so every level
	/// button is reskinned from fresh data.
	/// </summary>
	void GUI_Update_LevelMap_Buttons() {
		GamePrefs.LevelsComplete_RecalculateAll();
		GUI_Update_When_GUI_Is_On__LevelMap(true, true);
	}


	/// <summary>
	/// forcedUpdate runs the body even when the map is not the current panel; onlyUpdate reskins
	/// buttons and blocks all actions.
	/// </summary>
	void GUI_Update_When_GUI_Is_On__LevelMap(bool onlyUpdate = false, bool forcedUpdate = false) {
		GameObject panelObj = null;
		panelObj = levelMap_Panel_Obj;  if((panelObj == gui_Current_Panel) || forcedUpdate) {
			int levelToLoad_Index = -1, bonus_Start_Level_Index = -1;
			// With no active world container the map cannot be handled, so nothing happens.
			GUI_WorldContainer worldCont = levelMap_Active_WorldCont; if(!worldCont) return;
		

			if(	GUIMy.Button_HitTest_And_Update(panelObj, "Menu") && (!onlyUpdate)) {
				GUI_Something_Switch(EventWhat.GUI_Panel_On_DoNow_Menu, guiAnim_ColorPanelChange);
				return;
			}

			if(	GUIMy.Button_HitTest_And_Update(panelObj, "Stars Button and Background") && (!onlyUpdate)) {
				// The shop is opened with the index one past the first level of the shown world,
				// e.g. world 1 with 20 per world gives 21.
				int index = levelMap_Active_WorldCont_Index * LevelMap_WorldOne_LevelsCount + 1;
				GUI_Shop_Open(EventWhat.GUI_Panel_On_DoNow_LevelMap, index);
				return;
			}

			if(	levelsWeb_Is && GUIMy.Button_HitTest_And_Update(panelObj, "Web over. Button") && (!onlyUpdate)) {
				int index = levelMap_Active_WorldCont_Index * LevelMap_WorldOne_LevelsCount + 1;
				GUI_Lite_ThatsAll_Open(EventWhat.GUI_Panel_On_DoNow_LevelMap, index);
				return;
			}

			// The closed bonus button only shows an info message box.
			if(GUIMy.Button_HitTest_And_Update(levelMap_BonusButton_Closed, false) && (!onlyUpdate)) {
				MessageBox_Show_BackButton("Level Map. Bonus Level info", null);
				return;
			}

			// Either open bonus button starts the bonus of the world now shown.
			if(GUIMy.Button_HitTest_And_Update(levelMap_BonusButton_Open, false) && (!onlyUpdate)) {
				bonus_Start_Level_Index = levelMap_Active_WorldCont_Index;
			} else if(GUIMy.Button_HitTest_And_Update(levelMap_BonusButton_OpenCompleted, false) && (!onlyUpdate)) {
				bonus_Start_Level_Index = levelMap_Active_WorldCont_Index;
			} else {

				// Switching worlds activates the neighbour, reskins its buttons and tells the
				// input system the panel changed; the prev/next objects may be absent at either
				// end.
				if(worldCont. prevWorldButtonObj && GUIMy.Button_HitTest_And_Update(worldCont. prevWorldButtonObj, false) && (!onlyUpdate)) {
					LevelMap_WorldContainer_Activate(levelMap_Active_WorldCont_Index - 1);
					GUI_Update_When_GUI_Is_On__LevelMap(true, true);
					InputProcs.On_Panel_On(panelObj);
					return;
				}

				if(worldCont. nextWorldButtonObj && GUIMy.Button_HitTest_And_Update(worldCont. nextWorldButtonObj, false) && (!onlyUpdate)) {
					LevelMap_WorldContainer_Activate(levelMap_Active_WorldCont_Index + 1);
					GUI_Update_When_GUI_Is_On__LevelMap(true, true);
					InputProcs.On_Panel_On(panelObj);
					return;
				}


				
				// Walks the shown world's levels, stopping at the end of all levels so a short
				// last world is handled.
				for(int loopL = 0; loopL < LevelMap_WorldOne_LevelsCount; loopL++) { int index = levelMap_Active_WorldCont_Index * LevelMap_WorldOne_LevelsCount + loopL;
					if(index >= Levels. levelsAll. Length) break;
					// Button lists are indexed relative to the container's first level.
					GameObject levelButtonObj = worldCont. buttons_GameObject_List[index - worldCont. first_LevelIndex] as GameObject;
					GameObject levelContainerObj = worldCont. addContainers_GameObject_List[index - worldCont. first_LevelIndex] as GameObject;
					LevelCompleteInfo levelCompleteInfo = (LevelCompleteInfo) GamePrefs. LevelCompleteInfo_Get(index);
					if(onlyUpdate) worldCont. Button_Reskin(levelButtonObj, levelContainerObj, levelCompleteInfo);

					// A playable level is picked on press; a level that can only be skipped opens
					// the shop box instead.
					if(GUIMy.Button_HitTest_And_Update(levelButtonObj, false) && (!onlyUpdate) && levelCompleteInfo. canPlay) {
						levelToLoad_Index = index; break;
					}

					if(levelCompleteInfo. canSkipByButton && GUIMy.Button_HitTest_And_Update(levelButtonObj, false) && (!onlyUpdate)) {
						// As it is now UNREACHABLE first level button is UNSKIPPABLE. Because of that inequality is +1/-1 here.
						levelMap_Shop_MessageBox_CallBack_Button__Skip__LevelIndex = index;
						ShopMessageBox_Show(EventWhat.GUI_Panel_On_DoNow_LevelMap, index, shopItem_SkipLevel, LevelMap_Shop_MessageBox_CallBack_Button__Yes__BuySkipping,
						null,
						LevelMap_Shop_MessageBox_CallBack_Button__GetMoreStars);
						return;
					}
				} // for index, "Level Button"
			} // worldButtons

			if((levelToLoad_Index >= 0) || (bonus_Start_Level_Index >= 0)) {
				if(bonus_Start_Level_Index >= 0) {
					// A bonus start loads the middle level of the shown world, after checking that
					// a bonus level exists for that world.
					levelToLoad_Index = worldCont. first_LevelIndex + Mathf.FloorToInt(LevelMap_WorldOne_LevelsCount / 2);
					if(bonus_Start_Level_Index >= Levels. bonusLevelsAll. Length) { Debug.LogError("GamePlay GUI_Update_When_GUI_Is_On__LevelMap. No such bonusStartLevel in bonusLevelsAll array. Index = " + bonus_Start_Level_Index + ". " + "[GamePlay. ]"); return;}
				}
				if(levelToLoad_Index >= Levels.levelsAll.Length) { Debug.LogError("GamePlay GUI_Update_When_GUI_Is_On__LevelMap. No such level in levelsAll array. Index = " + levelToLoad_Index + ". " + "[GamePlay. ]"); return;}

				// Lite and web builds send levels beyond their allowed count to the "that's all"
				// panel instead of starting them.
				if(GameFlags.GPA_EvenEditor_Lite_Version_Is() && (levelToLoad_Index >= GamePlay.LevelsLiteVersion_LevelsCount)) {
					GUI_Lite_ThatsAll_Open(EventWhat.GUI_Panel_On_DoNow_LevelMap, levelToLoad_Index); return;
				}

				if(GamePlay.levelsWeb_Is && (levelToLoad_Index >= GamePlay.WebVersion_Levels_Count)) {
					GUI_Lite_ThatsAll_Open(EventWhat.GUI_Panel_On_DoNow_LevelMap, levelToLoad_Index); return;
				}

				Level_Start_OnlyLevelVars(levelToLoad_Index, bonus_Start_Level_Index);
				// Level vars are set and the game paused before the panel switch starts the level.
				Pause_OnOff(true);

				// On the very first start of level 0 the flag is saved at once, and the input
				// selection panel may be shown before play begins.
				if(levelToLoad_Index == 0 && (!GamePlay.inputSelectionWasOnce_Pref)) {
					GamePlay.inputSelectionWasOnce_Pref = true; GamePrefs. OptionsAndStats_Save();
					if(GamePlay.optionsInputSelection_On_FirstLaunch) { GUI_OptionsInputSelection_Open(EventWhat.Level_Start_Current, 0); return; }
					// But if Input selection options are not shown at getting started start playing right away
				}
				GUI_Something_Switch(EventWhat.Level_Start_Current, guiAnim_ColorPanelChange);
				return;
			} // ToLoad
		} // Panel
	} // GUI_Update_When_GUI_Is_On__LevelMap








	/// <summary>
	/// A non-negative level index overrides worldIndex; the result is true when the completed bit
	/// is set in that world's stored info.
	/// </summary>
	bool LevelMap_BonusInfo_Completed_Is(int worldIndex, int world_From_LevelIndex = -1) {
		if(world_From_LevelIndex >= 0) worldIndex = Mathf.FloorToInt(world_From_LevelIndex / LevelMap_WorldOne_LevelsCount);
		if(worldIndex < 0 || worldIndex >= LevelMap_Worlds_Count) 
			{ Debug.LogError("GamePlay. worldIndex >= LevelMap_Worlds_Count. worldIndex = " + worldIndex + ". " + "[GamePlay. " + MethodBase.GetCurrentMethod().Name + "]"); }
		if(worldIndex < 0 || worldIndex >= levelsStatistic_BonusLevels_Info.Length) 
		{ Debug.LogError("GamePlay. worldIndex >= levelsStatistic_BonusLevels_Info.Length. " + "levelsStatistic_BonusLevels_Info.Length = " + levelsStatistic_BonusLevels_Info.Length + ". worldIndex = " + worldIndex + ". " + "[GamePlay. " + MethodBase.GetCurrentMethod().Name + "]"); }

		int int_BonusInfoForWorld = levelsStatistic_BonusLevels_Info[worldIndex];
		if((int_BonusInfoForWorld & LevelsStatistic_BonusLeves_Info_Completed_Flag) != 0) return true;
		return false;
	}

	public void LevelMap_BonusInfo_Completed_SetCompleted(bool save_If_Need, int worldIndex, bool setTo, int world_From_LevelIndex = -1) {
		// Returns early if the flag already has the wanted value, so nothing is written or saved.
		if(setTo == LevelMap_BonusInfo_Completed_Is(worldIndex, world_From_LevelIndex)) return;

		if(world_From_LevelIndex >= 0) worldIndex = Mathf.FloorToInt(world_From_LevelIndex / LevelMap_WorldOne_LevelsCount);
		if(worldIndex < 0 || worldIndex >= LevelMap_Worlds_Count) 
		{ Debug.LogError("GamePlay. worldIndex >= LevelMap_Worlds_Count. worldIndex = " + worldIndex + ". " + "[GamePlay. " + MethodBase.GetCurrentMethod().Name + "]"); }

		// Sets or clears only the completed bit, keeping any other bits of the world's info.
		if(setTo) levelsStatistic_BonusLevels_Info[worldIndex] |= LevelsStatistic_BonusLeves_Info_Completed_Flag;
		else levelsStatistic_BonusLevels_Info[worldIndex] = (int)FlagsUint. Clear((uint)levelsStatistic_BonusLevels_Info[worldIndex], (uint)LevelsStatistic_BonusLeves_Info_Completed_Flag);

		if(save_If_Need) GamePrefs. OptionsAndStats_Save();
	}

	/// <summary>
	/// Zeroes every world's bonus info without saving.
	/// </summary>
	public  void LevelMap_BonusInfo_Reset() {
		for(int loopInt = 0; loopInt < levelsStatistic_BonusLevels_Info.Length; loopInt ++)
			levelsStatistic_BonusLevels_Info[loopInt] = 0;
	}

	void LevelMap_BonusInfo_CloseAllMap_Save() {
		LevelMap_BonusInfo_Reset(); GamePrefs. OptionsAndStats_Save();
	}
	/// <summary>
	/// Marks every world completed without saving each one, then saves once.
	/// </summary>
	void LevelMap_BonusInfo_OpenAllMap_Save() {
		for(int loopInt = 0; loopInt < levelsStatistic_BonusLevels_Info.Length; loopInt ++)
			LevelMap_BonusInfo_Completed_SetCompleted(false, loopInt, true);

		GamePrefs. OptionsAndStats_Save();
	}


	/// <summary>
	/// True only when every level of the world has at least as many crystals recorded as the level
	/// holds.
	/// </summary>
	bool LevelMap_Bonus_World_AllCrystals_Collected_Is(int worldIndex, int world_From_LevelIndex = -1) {
		if(world_From_LevelIndex >= 0) worldIndex = Mathf.FloorToInt(world_From_LevelIndex / LevelMap_WorldOne_LevelsCount);
		if(worldIndex < 0 || worldIndex >= LevelMap_Worlds_Count) 
		{ Debug.LogError("GamePlay. worldIndex >= LevelMap_Worlds_Count. worldIndex = " + worldIndex + ". " + "[GamePlay. " + MethodBase.GetCurrentMethod().Name + "]"); }

		for(int level_Index = worldIndex * LevelMap_WorldOne_LevelsCount, last_Level_Index = (worldIndex + 1) * LevelMap_WorldOne_LevelsCount; level_Index < last_Level_Index; level_Index++) {
			// A world that runs past the last level returns false, so a partial last world never
			// opens its bonus.
			if(level_Index >= Levels.levelsAll.Length) {
				return false;
			}
			LevelCompleteInfo levelCompleteInfo = (LevelCompleteInfo)GamePrefs. LevelCompleteInfo_Get(level_Index);
			LevelMy level = Levels. levelsAll[levelCompleteInfo. levelIndex];
			if(level. crystal_Count > levelCompleteInfo. crystals_Int) return false;
		}
		return true;
	}

	
	/// <summary>
	/// Must run before any world is activated, since the bonus buttons found here are toggled by
	/// LevelMap_Bonus_Update_Buttons.
	/// </summary>
	void LevelMap_Bonus_Init_OnOpen_FirstOfAll(GameObject panelObj){ 
		levelMap_BonusButton_Closed = ProcsUnityMy.Object_Find_In_Children(panelObj, "Bonus button Closed", false);
		levelMap_BonusButton_Open = ProcsUnityMy.Object_Find_In_Children(panelObj, "Bonus button Open", false);
		levelMap_BonusButton_Open_Icon = ProcsUnityMy.Object_Find_In_Children(panelObj, "Bonus button Open. Icon", false);
		levelMap_BonusButton_OpenCompleted = ProcsUnityMy.Object_Find_In_Children(panelObj, "Bonus button Open Complete", false);
		levelMap_BonusButton_OpenCompleted_Icon = ProcsUnityMy.Object_Find_In_Children(panelObj, "Bonus button Open Complete. Icon", false);
	}

	/// <summary>
	/// Shows exactly one state: closed when crystals are missing, open when collected but not
	/// completed, open-completed when both hold; each open state has a matching icon.
	/// </summary>
	void LevelMap_Bonus_Update_Buttons() {
		int worldIndex = levelMap_Active_WorldCont_Index;
		if(worldIndex < 0 || worldIndex >= LevelMap_Worlds_Count) 
		{ Debug.LogError("GamePlay. worldIndex >= LevelMap_Worlds_Count. worldIndex = " + worldIndex + ". " + "[GamePlay. " + MethodBase.GetCurrentMethod().Name + "]"); }
		bool b1 = LevelMap_Bonus_World_AllCrystals_Collected_Is(worldIndex), b2 = LevelMap_BonusInfo_Completed_Is(worldIndex);
		ProcsUnityMy.ObjectAndChildren_Active(levelMap_BonusButton_Closed, (!b1));
		ProcsUnityMy.ObjectAndChildren_Active(levelMap_BonusButton_Open, b1 && (!b2));
		ProcsUnityMy.ObjectAndChildren_Active(levelMap_BonusButton_Open_Icon, b1 && (!b2));
		ProcsUnityMy.ObjectAndChildren_Active(levelMap_BonusButton_OpenCompleted, b1 && b2);
		ProcsUnityMy.ObjectAndChildren_Active(levelMap_BonusButton_OpenCompleted_Icon, b1 && b2);
	} // LevelMap_Bonus_Update_Buttons




	/// <summary>
	/// A non-negative forLevelIndex picks the world holding that level; invalid indexes log and
	/// leave the current world shown.
	/// </summary>
	void LevelMap_WorldContainer_Activate(int indexToActivate, int forLevelIndex = -1) {
		if(forLevelIndex >= 0) indexToActivate = Mathf.FloorToInt(forLevelIndex / LevelMap_WorldOne_LevelsCount);
		if(indexToActivate < 0) { Debug.LogError("GamePlay LevelMap_WorldContainer_Activate. indexToActivate < 0. forLevelIndex = " + forLevelIndex + ". " + "[GamePlay. ]"); return; }
		if(indexToActivate >= LevelMap_Worlds_Count) { Debug.LogError("GamePlay LevelMap_WorldContainer_Activate. indexToActivate >= LevelMap_Worlds_Count. forLevelIndex = " + forLevelIndex + ". " + "[GamePlay. ]"); return; }


		// The previous world's container is hidden before the new one is shown, so only one is
		// active.
		if(levelMap_Active_WorldCont)  ProcsUnityMy.ObjectAndChildren_Active(levelMap_Active_WorldCont. worldCont, false);
		levelMap_Active_WorldCont = worldContainersObjList[indexToActivate] as GUI_WorldContainer;
		GUIMy.Panel_On(levelMap_Active_WorldCont. worldCont);



		levelMap_Active_WorldCont_Index = indexToActivate;
		level_Current_WasChanged_For_Menu = false;
		// Records the first level of the shown world, e.g. world 3 with 20 per world gives 60.
		level_Last_InLevelMap = indexToActivate * LevelMap_WorldOne_LevelsCount;
		LevelMap_Bonus_Update_Buttons();


		// The web-over button is hidden by default and shown only in the web build, on the world
		// holding the last web level, once that level is completed or skipped.
		levelMap_WebOver_Button = ProcsUnityMy.Object_Find_In_Children(levelMap_Panel_Obj, "Web over. Button", false);
		if(levelMap_WebOver_Button) { 
			levelMap_WebOver_Button. SetActive(false);
			if(levelsWeb_Is) {
				int lastLevelIndex = WebVersion_Levels_Count - 1;
				int webOver_WorldIndex = Mathf.FloorToInt(lastLevelIndex / LevelMap_WorldOne_LevelsCount);
				if(webOver_WorldIndex == indexToActivate) {
					LevelCompleteInfo levelCompleteInfo = (LevelCompleteInfo)GamePrefs. LevelCompleteInfo_Get(lastLevelIndex);
					if(levelCompleteInfo. Completed_Or_Skipped()) 
						ProcsUnityMy.ObjectAndChildren_Active(levelMap_WebOver_Button, true);
				}
			}
		}
	} // LevelMap_WorldContainer_Activate



	/// <summary>
	/// Hides the template and every world container, then activates world 0 or the world of
	/// forLevelIndex and reskins its buttons.
	/// </summary>
	void LevelMap_Builder_Init_OnPanelOn(int forLevelIndex = -1) {
		ProcsUnityMy.ObjectAndChildren_Active(levelMap_WorldContObj_Standard, false);
		foreach(GUI_WorldContainer other_WorldContainer in worldContainersObjList)
			ProcsUnityMy.ObjectAndChildren_Active(other_WorldContainer. worldCont, false);

		LevelMap_WorldContainer_Activate(0, forLevelIndex); GUI_Update_When_GUI_Is_On__LevelMap(true, true);
	} // LevelMap_Builder_Init_OnPanelOn


	/// <summary>
	/// Must run once before the map opens; it fixes the world count and builds one container per
	/// world from the template.
	/// </summary>
	void LevelMap_Init_Once() {
		GameObject panelObj = levelMap_Panel_Obj;
		levelMap_WorldContObj_Standard = ProcsUnityMy.Object_Find_In_Children(panelObj, "World Container", false);


		int ll_Length = Levels.levelsAll.Length;
		// Rounds up, e.g. 50 levels at 20 per world give 2 plus 1 for the remainder, so 3 worlds.
		LevelMap_Worlds_Count = Mathf. FloorToInt(ll_Length / LevelMap_WorldOne_LevelsCount);
		if(ll_Length % LevelMap_WorldOne_LevelsCount != 0) LevelMap_Worlds_Count ++;
		GUI_WorldContainer worldCont;

		worldContainersObjList = new ArrayList();
		for(int loopWorld = 0; loopWorld < LevelMap_Worlds_Count; loopWorld ++) {
			worldCont = new GUI_WorldContainer(levelMap_WorldContObj_Standard, loopWorld);
			worldContainersObjList. Add(worldCont);
		}
	} // LevelMap_Init_Once







	/// <summary>
	/// Null messages are rejected; before initialization messages are only queued and replayed
	/// later by GUI_DebugDeviceLog_Initialize.
	/// </summary>
	public static void DebugDeviceLog_Log(string message) {
		if(message == null) { Debug.LogError("GamePlay. message is null. . [GamePlay. " + MethodBase.GetCurrentMethod().Name + "]"); return; }

		if(!debugDeviceLog_Initialized) { 
			if (debugDeviceLog_Strings_Before_Init == null) { debugDeviceLog_Strings_Before_Init = new ArrayList(); };
			debugDeviceLog_Strings_Before_Init. Add(message); return; 
		}
		if(debugDeviceLog_Current_Count == debugDeviceLog_GUIText_List. Count) { // Shift prev. ones
			for(int loopShift = 1; loopShift < debugDeviceLog_Current_Count; loopShift ++) {
				(debugDeviceLog_GUIText_List[loopShift - 1] as GUIText).text = (debugDeviceLog_GUIText_List[loopShift] as GUIText).text;
			}
			debugDeviceLog_Current_Count --;
		}

		GUIText guiText = debugDeviceLog_GUIText_List[debugDeviceLog_Current_Count] as GUIText;
		guiText. text = message; debugDeviceLog_Current_Count ++;
	}

	
	/// <summary>
	/// Fills every line with a dot, resets the write position and moves the scrolled container back
	/// to where it started.
	/// </summary>
	public static void DebugDeviceLog_Clear() {
			foreach(GUIText guiText in debugDeviceLog_GUIText_List) {
				guiText. text = ".";
			}
		debugDeviceLog_Current_Count = 0; debugDeviceLog_LinesContainer_Tr. position = debugDeviceLog_LinesContainer_InitialPos;
	} // DebugDeviceLog_Clear


	/// <summary>
	/// Collects GUIText lines named Line_0, Line_1 and so on until one is missing; a missing
	/// GUIText or five or fewer lines stops here, leaving the log uninitialized.
	/// </summary>
	static void GUI_DebugDeviceLog_Initialize(GameObject panelObj) {
		debugDeviceLog_Current_Count = 0;
		debugDeviceLog_GUIText_List = new ArrayList();		
		GameObject lineObj = null;

		while((lineObj = ProcsUnityMy.Object_Find_In_Children(panelObj, "Line_" + debugDeviceLog_GUIText_List.Count, true)) != null) {
			if(lineObj. GetComponent<GUIText>() == null) { Debug.LogError("GamePlay. No guiText in lineObj. obj = " + DebugMy.Hier(lineObj) + ". [GamePlay. " + MethodBase.GetCurrentMethod().Name + "]"); return; }
			debugDeviceLog_GUIText_List. Add(lineObj. GetComponent<GUIText>());
		}

		if(debugDeviceLog_GUIText_List. Count <= 5) { Debug.LogError("GamePlay. Very little lines in debugDeviceLog_GUIText_List. . [GamePlay. " + MethodBase.GetCurrentMethod().Name + "]"); return; }


		debugDeviceLog_LinesContainer_Obj = ProcsUnityMy.Object_Find_In_Children(panelObj, "Lines. Container", false);
		debugDeviceLog_LinesContainer_Tr = debugDeviceLog_LinesContainer_Obj. transform;
		debugDeviceLog_LinesContainer_InitialPos = debugDeviceLog_LinesContainer_Tr. position;
		DebugDeviceLog_Clear();

		// The flag is set before replaying so the queued messages go to the lines and are not
		// queued again.
		debugDeviceLog_Initialized = true;
		if(debugDeviceLog_Strings_Before_Init != null)
		foreach(string strng in debugDeviceLog_Strings_Before_Init) {
			DebugDeviceLog_Log(strng);
		}
	}  // End of DebugDeviceLog_Initialize


	/// <summary>
	/// Shows texture zoom, low-memory flags, and real and emulated DPI on the panel's info text.
	/// </summary>
	void GUI_DebugDeviceLog_On_Panel_On(GameObject panelObj) {
		GameObject infoObj = ProcsUnityMy.Object_Find_In_Children(panelObj, "Screen Info Text", false);
		infoObj. GetComponent<GUIText>(). text 
			= "Nx: '" + ScreenForGame.screenForGame_Texture_Zoom_Prefix + "'" + (ScreenForGame. textures_2x_LowMemory_On ? "(l2)" : string.Empty) 
				+ (ScreenForGame.textures_4x_LowMemory_On ? "(l4)" : string.Empty) + ". " 
					+ "DPI: '" + Screen.dpi + "' (emu=" + ScreenForGame.ScreenForGame_EMULATE_DPI + ") (dpiZoom = " + ScreenForGame.screenForGame_DPI_RealZoom + ").";
	} // GUI_DebugDeviceLog_On_Panel_On



	/// <summary>
	/// The current panel is remembered so closing returns to it.
	/// </summary>
	void GUI_DebugDeviceLog_Open() {
		debugDeviceLog_Previous_Panel = gui_Current_Panel;
		GUI_Panel_Switch(debugDeviceLog_Panel_Obj, GUI_Anim.MenuAlpha);
	}

	void GUI_DebugDeviceLog_Close() {
		GUI_Panel_Switch(debugDeviceLog_Previous_Panel, GUI_Anim.MenuAlpha);
	}

	/// <summary>
	/// Clear empties the log; the four shift buttons move the line container by
	/// debugDeviceLog_LinesContainer_Shift, with Shift_Up subtracting from Y and Shift_Ri
	/// subtracting from X.
	/// </summary>
	void GUI_Update_When_GUI_Is_On__DebugDeviceLog(bool onlyUpdate = false) {
		GameObject panelObj = null;
		panelObj = debugDeviceLog_Panel_Obj;  if(panelObj == gui_Current_Panel) {


			if(	GUIMy.Button_HitTest_And_Update(panelObj, "Menu") && (!onlyUpdate)) {			
				GUI_DebugDeviceLog_Close();
				return;
			}

			if(	GUIMy.Button_HitTest_And_Update(panelObj, "Clear") && (!onlyUpdate)) {			
				DebugDeviceLog_Clear();
				return;
			}

			if(	GUIMy.Button_HitTest_And_Update(panelObj, "Shift_Up") && (!onlyUpdate)) {			
				MathUnityMy. Pos_Y_Add(debugDeviceLog_LinesContainer_Tr, -debugDeviceLog_LinesContainer_Shift);
				return;
			}

			if(	GUIMy.Button_HitTest_And_Update(panelObj, "Shift_Do") && (!onlyUpdate)) {			
				MathUnityMy. Pos_Y_Add(debugDeviceLog_LinesContainer_Tr, debugDeviceLog_LinesContainer_Shift);
				return;
			}

			if(	GUIMy.Button_HitTest_And_Update(panelObj, "Shift_Le") && (!onlyUpdate)) {			
				MathUnityMy. Pos_X_Add(debugDeviceLog_LinesContainer_Tr, debugDeviceLog_LinesContainer_Shift);
				return;
			}

			if(	GUIMy.Button_HitTest_And_Update(panelObj, "Shift_Ri") && (!onlyUpdate)) {			
				MathUnityMy. Pos_X_Add(debugDeviceLog_LinesContainer_Tr, -debugDeviceLog_LinesContainer_Shift);
				return;
			}
		}
	} // GUI_Update_When_GUI_Is_On__DebugDeviceLog





	/// <summary>
	/// Empty: nothing is prepared when this panel opens.
	/// </summary>
	void GUI_DebugOptionsLevels_On_Panel_On(GameObject panelObj) {
	} // GUI_DebugOptionsLevels_On_Panel_On

} // GamePlay
