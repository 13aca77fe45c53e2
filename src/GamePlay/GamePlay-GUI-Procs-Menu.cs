/*
 * Builds and drives the main menu screen of the GamePlay partial class. GUI_Menu_On_Panel_On
 * prepares the menu when it is shown: music, background and tutorial objects, demo labels, promo
 * sub-panel and ad banners. After that, GUI_Update_When_GUI_Is_On__Menu hit-tests each button in a
 * fixed order, and the first hit that acts returns. In an onlyUpdate pass it only refreshes the
 * buttons. Several buttons lead into the MessageBox_Show family, which fills the shared mbStruct
 * and the switch-back fields and then turns on the message-box panel. Static flags make the
 * leaderboard sign-in warning appear at most once.
 */
using UnityEngine;

public partial class GamePlay : GamePlayMono
{
	// -----------------------------------------

	private void GUI_Menu_On_Panel_On(GameObject panelObj)
	{
		// The gameplay panel is turned off before the menu's own setup, so the two are not active
		// together.
		Panel_Off(gamePlay_Panel_Obj, false);

		Music_Play();

		// --
		GUI_Element.Sound_Click_Play__Global_Off(); // No sounds to switch back former panel
			// With onlyUpdate true, the buttons are only hit-tested to refresh their state and no
			// action runs. Click sound is switched back on right after this, so real clicks later
			// in the menu still sound.
			GUI_Update_When_GUI_Is_On__Menu(true);
		GUI_Element.Sound_Click_Play__Global_On();

		//
		if(gameIs == GameIs.Classic)
		{
			// Only Classic mode reconnects the leaderboard when the menu opens.
			LeaderBoardsEtc.LeaderBoard_ReconnectLaunch_If_Not();
		}

		// The reachability check runs only if it is enabled and the last check is older than
		// InternetReachability_Check_Each_Seconds, so reopening the menu quickly does not restart
		// it.
		if(InternetReachability_Check_On_Enter_MenuMain)
			if(InternetMy.InternetReachability_LastCheck_RealTime_More(InternetReachability_Check_Each_Seconds))
				InternetMy.InternetReachability_Start();

		//
		ProcsUnityMy.ObjectAndChildren_Active_UseTweaks(menu_Promo_SubPanel_Obj,menu_Promo_SubPanel_Visible);

		// -- Background objects
		if(menu_Background_Off) {
			// With the background switched off, the objects are hidden and their resources are
			// unloaded to free memory. The other branch reloads them when they are shown again.
			ProcsUnityMy.ObjectAndChildren_Active(menu_Background_Parent_Obj,false); // Hide ALL
			LoadUnloadHead.LoadUnload_From_Obj_SlowIfTree(menu_Background_Parent_Obj,-1,true,false,true); // Unload resources
		}
		else {
			ProcsUnityMy.ObjectAndChildren_Active(menu_Background_Parent_Obj,true); // Show ALL
			LoadUnloadHead.LoadUnload_From_Obj_SlowIfTree(menu_Background_Parent_Obj,-1,true,true,true); // ReLoad resources
			// Patch for animations speed
			menu_Background_ObjWithAnimation.GetComponent<Animation>()[menu_Background_ObjWithAnimation.GetComponent<Animation>().clip.name].speed = 1f/Time_TimeScale_At_Pause;
			// The second animated object is optional, so it is checked before use. The first one
			// is used without a check.
			if(menu_Background_ObjWithAnimation_2) {
			menu_Background_ObjWithAnimation_2.GetComponent<Animation>()[menu_Background_ObjWithAnimation_2.GetComponent<Animation>().clip.name].speed = 1f/Time_TimeScale_At_Pause;
			}

			//
			if(menu_Background_ObjWithAnimation_Off)
				ProcsUnityMy.ObjectAndChildren_Active(menu_Background_ObjWithAnimation,false); // Hide Extra 1
			// The animated objects are first shown with the whole parent and then hidden again one
			// by one when their own off flag is set.
			if(menu_Background_ObjWithAnimation_2_Off)
				ProcsUnityMy.ObjectAndChildren_Active(menu_Background_ObjWithAnimation_2,false); // Hide Extra 2
		}

		// --
		Statistics_Menu_Switch(menu_Panel_GameMode_Now);

		// --
		GameObject tutorialObj = ProcsUnityMy.Object_Find_In_Children(panelObj,"Tutorial");
		// In Classic mode, the Tutorial button is shown and its resources are loaded only after
		// the tutorial has been completed once. In every other mode it stays hidden and unloaded.
		if(gameIs == GameIs.Classic) {
			ProcsUnityMy.ObjectAndChildren_Active(
				tutorialObj,
				tutorialWasCompletedOnce
			);
			LoadUnloadHead.LoadUnload_From_Obj_SlowIfTree(
				tutorialObj,-1,true,
				tutorialWasCompletedOnce,true
			);
		}
		else {
			ProcsUnityMy.ObjectAndChildren_Active(tutorialObj,false);
			LoadUnloadHead.LoadUnload_From_Obj_SlowIfTree(tutorialObj,-1,true,false,true);
		}

		// --
		ProcsUnityMy.ObjectAndChildren_Active(
			ProcsUnityMy.Object_Find_In_Children(panelObj,"BusinessDemo text"),
			BusinessDemo_Version
		);
		// The label is found again by name and its text is rewritten on every menu entry, whether
		// or not the demo flag shows it.
		ProcsUnityMy.Object_Find_In_Children(panelObj,"BusinessDemo text").GetComponent<GUIText>().text = "DEMO VERSION";

		// All three demo objects follow the same BusinessDemo_Version flag.
		ProcsUnityMy.ObjectAndChildren_Active(
			ProcsUnityMy.Object_Find_In_Children(panelObj,"BusinessDemo text 2"),
			BusinessDemo_Version
		);

		ProcsUnityMy.ObjectAndChildren_Active(
			ProcsUnityMy.Object_Find_In_Children(panelObj,"BusinessDemo text 3 WaterMark"),
			BusinessDemo_Version
		);

		// --
		menu_ErrorOnce_Obj.SetActive(!menu_ErrorOnce_WasOnce);

		//
		Replay_Total_Off();

		//
		ProcsUnityMy.Object_Find_In_Children(panelObj,"Options_Banner").SetActive(false);
		// The banner variants of Options and Shop start hidden. GUI_Menu_Ads_Banner_If_Ready below
		// swaps them in only if a banner can be shown.
		ProcsUnityMy.Object_Find_In_Children(panelObj,"Shop_Banner").SetActive(false);
		// This object is only ever hidden here; nothing in this file turns it on.
		ProcsUnityMy.Object_Find_In_Children(panelObj,"iAd_Banner").SetActive(false);

		// If a banner finished loading earlier, the banner layout is applied at once instead of
		// waiting for the next update pass.
		GUI_Menu_Ads_Banner_If_Ready(false); // May be already loaded
	}

	/// <summary>
	/// When banner ads are ready, shows them and replaces the Options and Shop buttons with their
	/// _Banner variants. When they are not ready, it returns and leaves the plain buttons as they
	/// are. Outside onlyUpdate passes it runs on every menu update, so the swap happens as soon as
	/// the banners become ready.
	/// </summary>
	void GUI_Menu_Ads_Banner_If_Ready(bool itFrom_Update)
	{
		//
		GameObject panelObj = menu_Panel_Obj;
		
		// In a DEBUG run inside the editor, a debug flag can fake ready banners. The layout then
		// switches, but no real banner is requested.
		bool editorTest_Is = false;
		if(!LeaderBoardsEtc.Ads_Banners_ReadyToShow_Is()) {
			if(DEBUG) if(App.Editor_Now(true)) if(GamePlayAdditions.gpa)	{ // Editor only
				if(GamePlayAdditions.gpa.debug_Ads_Banner_Ready) {
					editorTest_Is = true;
				}
			}

			if(!editorTest_Is) {
				// Not ready and no editor override, so the current layout stays unchanged.
				return;
			}
		}

		// --
		if(!editorTest_Is) {
			// The real banner call is skipped in the editor test, because no ad service reported
			// ready.
			LeaderBoardsEtc.Ads_Banners_Show();
		}

		// --
		ProcsUnityMy.Object_Find_In_Children(panelObj,"Options").SetActive(false);
		// The plain buttons and their _Banner versions are swapped as pairs, so only one of each
		// is active. The update code accepts a hit on either one.
		ProcsUnityMy.Object_Find_In_Children(panelObj,"Shop").SetActive(false);

		ProcsUnityMy.Object_Find_In_Children(panelObj,"Options_Banner").SetActive(true);
		ProcsUnityMy.Object_Find_In_Children(panelObj,"Shop_Banner").SetActive(true);
	}
	
	// -----------------------------------------
	
	void GUI_Update_When_GUI_Is_On__Menu(
		bool onlyUpdate = false
	)
	{
		// Each update works on menu_Panel_Obj. It does nothing unless that panel is the current
		// GUI panel.
		GameObject panelObj = menu_Panel_Obj;

		// --
		if(DEBUG) if(menu_Panel_Debug_Items_Off) { // Abort
			// In DEBUG, this flag turns off all menu input, including the update pass made on
			// entry.
			return;
		}

		// --
		if(panelObj == gui_Current_Panel) // Menu
		{
			// Banner readiness is polled only in real update passes, not in the refresh pass made
			// on entry.
			if(!onlyUpdate) // Usual case
				GUI_Menu_Ads_Banner_If_Ready(true);

			// --
			if(LeaderBoards_Show_MessageBox_Once__GUI_Update(onlyUpdate))
				return;

			// --
			if(GUI_Update__Social_Standard_Buttons(panelObj,onlyUpdate,menu_Promo_SubPanel_Obj,true))
				return;

			// --
			if(GUIMy.Button_HitTest_And_Update(panelObj,"Play"
				,false
			)) {
				// An onlyUpdate pass never reaches this branch's actions, so showing the menu can
				// never start a game.
				if(!onlyUpdate) {
					if(gameIs == GameIs.Classic) {

						// --
						bool editorTest_Is = false;
						// Same editor-only override as in GUI_Menu_Ads_Banner_If_Ready. Here it
						// pretends an interstitial is ready.
						if(DEBUG) if(App.Editor_Now(true)) if(GamePlayAdditions.gpa)	{ // Editor only
							if(GamePlayAdditions.gpa.debug_Ads_Banner_Ready) {
								editorTest_Is = true;
							}
						}

						// --
						bool adsShow = false;

						// adsShow being true means this press skips the ad. Both counters then go
						// up and the game starts normally.
						if(ads_Classic_Skip_First_Shows_Skipped_Pref < Ads_Classic_Skip_First_Shows)
							adsShow = true;

						// Example with 2 first skips and Each_Plays = 3: presses 1 and 2 skip
						// (skipped becomes 2, without becomes 2). Press 3 shows the ad, since 2 is
						// not below 3-1, and without resets to 0. Presses 4 and 5 skip and press 6
						// shows it again. With Each_Plays at 0 or less, only the first-skips rule
						// applies, so every later press tries to show.
						if(Ads_Classic_Show_MainMenu_Each_Plays > 0)
							if(ads_Classic_Show_MainMenu_Plays_Without_Pref < Ads_Classic_Show_MainMenu_Each_Plays - 1)
								adsShow = true;

						// Both counters go up in this branch, and only in this branch.
						if(adsShow) { // Don't show now
							++ ads_Classic_Skip_First_Shows_Skipped_Pref;
							++ ads_Classic_Show_MainMenu_Plays_Without_Pref;
						}
						else
						{
							// -- Ads
							if(LeaderBoardsEtc.Log_Console)
								Debug.Log("### Ads_Interstitial. Menu show (if loaded)");
							// Only logging; whether the ad is really shown depends on the
							// readiness check below.
							if(LeaderBoardsEtc.Log_Device)
								DebugDeviceLog.Log("### Ads_Interstitial. Menu show (if loaded). Realtime: " + Time.realtimeSinceStartup);

							// The editor test passes without a real ad ready. The show call is
							// still made and the timed message box still appears.
							if(LeaderBoardsEtc.Ads_Interstitial_ReadyToShow_Is()
								|| editorTest_Is
							) {
								// -- Suggest show
									LeaderBoardsEtc.Ads_Interstitial_Show();
									// A timed message box with a back button is opened over the
									// menu. The game-mode panel is not opened here; the return
									// below skips that.
									gp.MessageBox_Show_BackButton_Timer(
										LeaderBoardsEtc.Ads_InterstitialAd__MessageBox_TimerToShow_Name
										,Menu_MessageBox_CallBack_Button__Back__Ads_Finished
										,LeaderBoardsEtc.Ads_InterstitialAd__MessageBox_TimerToShow_TimeToWait
									);

								// The play counter restarts after a shown ad, so the next interval
								// counts from this press.
								ads_Classic_Show_MainMenu_Plays_Without_Pref = 0; // Again!
								GamePrefs.Ads_Save(); // Remember in Pref
								return;// Skip any further actions
							}
							else {
								// When no ad is loaded, the counter still resets and the flow
								// falls through to the game-mode panel. An unready ad therefore
								// costs a full interval instead of being retried on the next
								// press.
								ads_Classic_Show_MainMenu_Plays_Without_Pref = 0; // Again!
							}
						}
						// The counters are saved on both the skip path and the not-ready path. The
						// shown-ad path saves before it returns.
						GamePrefs.Ads_Save();

					} // if(gameIs == GameIs.Classic)
					// This flag tells the game-mode panel that it was opened by Play rather than
					// by some other route.
					gameMode_Panel_Open_By_NewGame = true;
					GUI_Something_Switch(EventWhat.GUI_Panel_On_DoNow_GameMode,guiAnim_ColorPanelChange); 

					// Pressing Play hides the error object from then on, because
					// GUI_Menu_On_Panel_On shows it only while this flag is false.
					menu_ErrorOnce_WasOnce = true; // N-th case
					return;
				} //if(!onlyUpdate){
			} // if(GUIMy.Button_HitTest_And_Update(panelObj,"Play"

			// --
			if(!menu_Promo_SubPanel_Visible)
			if(GUIMy.Button_HitTest_And_Update(panelObj,"Highscore button Easy"
				,menu_Panel_GameMode_Now == Mode.Easy
				,menu_HighScores_SubPanel_Obj
			)) {
				// Highscore buttons only switch the statistics shown on the menu. The pressed
				// state follows menu_Panel_GameMode_Now, and they are ignored while the promo
				// sub-panel is open.
				if(!onlyUpdate) {
					Statistics_Menu_Switch(Mode.Easy);
					return;
				}
			}
			
			// --
			if(!menu_Promo_SubPanel_Visible)
			if(GUIMy.Button_HitTest_And_Update(panelObj,"Highscore button Advanced"
				,menu_Panel_GameMode_Now == Mode.Advanced
				,menu_HighScores_SubPanel_Obj
			)) {
				// Same as the Easy button, but for Advanced mode.
				if(!onlyUpdate) {
					Statistics_Menu_Switch(Mode.Advanced);
					return;
				}
			}

			// --
			if(tutorialWasCompletedOnce)
			if(!menu_Promo_SubPanel_Visible)
			if(GUIMy.Button_HitTest_And_Update(panelObj,"Tutorial")) {
				// The Tutorial button answers only after one completed tutorial, which matches
				// when GUI_Menu_On_Panel_On shows it.
				if(!onlyUpdate) {
					this.Pause_OnOff(true);
					GUI_Something_Switch(EventWhat.Classic_Tutorial_Start,guiAnim_ColorPanelChange);
					return;
				}
			}
				
			// --
			if(GUIMy.Button_HitTest_And_Update(panelObj,"Options")
			 	|| GUIMy.Button_HitTest_And_Update(panelObj,"Options_Banner")
			) {
				// Either button in the Options pair opens Options, whichever one the banner swap
				// left visible. The menu is passed in so Options can return to it.
				if(!onlyUpdate) {
					GUI_Options_Open(EventWhat.GUI_Panel_On_DoNow_Menu);
					return;
				}
			}

			// --
			if(GUIMy.Button_HitTest_And_Update(panelObj,"Shop")
				|| GUIMy.Button_HitTest_And_Update(panelObj,"Shop_Banner")
			) {
				if(!onlyUpdate) {
					// The Shop pair works the same way as the Options pair, with extra Shop
					// arguments 0f, false, false.
					GUI_Shop_Open(EventWhat.GUI_Panel_On_DoNow_Menu,0f,false,false);
					return;
				}
			}

			// --
			if(GUIMy.Button_HitTest_And_Update(panelObj,"Full Version Button")) {
				// Opens the purchase link directly, with no confirmation box.
				if(!onlyUpdate) {
					URL_Open(Buy_URL());
					return;
				}
			}
				
			// --
			if(menu_Promo_SubPanel_Visible) {
				if(GUIMy.Button_HitTest_And_Update(menu_Promo_SubPanel_Obj,"Promo Button Icon")) {
					if(!onlyUpdate) {
						// On platforms with URL-tab behaviour, the link opens only after a Yes/No
						// confirmation, whose Yes callback opens it. On other platforms it opens
						// at once.
						if(URL_Open_TabBehaviour_Is()) {
							MessageBox_Show_YesNo_URLTab(
								"Sure. Promo link"
								,MessageBox_CallBack_Button__Yes__Sure_PromoLink
								,null
							);
						}
						else {
							URL_Open(Promo_URL());
						}
						// Returns after the press in both branches, so nothing else is handled
						// this frame.
						return;
					}
				}
				
				if(GUIMy.Button_HitTest_And_Update(menu_Promo_SubPanel_Obj,"Button when open")) {
					// Closing and opening the promo sub-panel clear the hit input. This stops the
					// same touch from also pressing a button that becomes visible or hidden by the
					// toggle.
					if(!onlyUpdate) {
						menu_Promo_SubPanel_Visible = false;
						ProcsUnityMy.ObjectAndChildren_Active_UseTweaks(menu_Promo_SubPanel_Obj,menu_Promo_SubPanel_Visible);
						InputProcs.HitInput_Reset();
						return;
					}
				}
			}
			else {
				// The closed-state toggle lives on the main panel and the open-state one on the
				// sub-panel, so only one of them can be hit.
				if(GUIMy.Button_HitTest_And_Update(panelObj,"Promo. Button when closed")) {
					if(!onlyUpdate) {
						menu_Promo_SubPanel_Visible = true;
						ProcsUnityMy.ObjectAndChildren_Active_UseTweaks(menu_Promo_SubPanel_Obj,menu_Promo_SubPanel_Visible);
						InputProcs.HitInput_Reset();
						return;
					}
				}
			}
			
			// --
			if(GUI_Update__Available_Standard_Buttons(panelObj,onlyUpdate))
				return;

			// --
			if(GUIMy.Button_HitTest_And_Update(panelObj,"Levels"
			)) {
				// Chooses which level the level map opens on. If level_Current changed for the
				// menu, that level is used. Otherwise, on a first visit (last index below 0), the
				// first unplayed level is used. After that, the last viewed level is used, but
				// capped at the first unplayed one. Example: last viewed 9 and first unplayed 4
				// opens 4; last viewed 2 opens 2.
				if(!onlyUpdate) {
					int level_Open_Index = level_Current;
					int firstNotComplete = GamePrefs.LevelsComplete_Get_FirstNotPlayed_Index();

					if(!level_Current_WasChanged_For_Menu) {
						if(level_Last_InLevelMap < 0) { // First time
							level_Open_Index = firstNotComplete;
						}
						else { // People may like last overview
							level_Open_Index = level_Last_InLevelMap;

							// Anyway never allow next step
							if(level_Open_Index > firstNotComplete) {
								level_Open_Index = firstNotComplete;
							}
						}
					}

					// --
					GUI_Something_Switch(EventWhat.GUI_Panel_On_DoNow_LevelMap,guiAnim_ColorPanelChange,level_Open_Index);
					return;
				}
			}

			// --
			if(!onlyUpdate)
			if(DEBUG && gameIs == GameIs.Classic) {
				// Keyboard shortcuts for DEBUG Classic runs: Shift+Return starts the tutorial, and
				// plain Return starts a new game with the get-ready panel. Both skip the Play
				// button's ad logic.
				if(Input.GetKeyDown(KeyCode.Return)) {
				if(Input.GetKey(KeyCode.RightShift) || Input.GetKey(KeyCode.LeftShift)) {

						Tutorial_Start();
						ScreenForGame.Borders_Do_GamePlay_On();
						this.Pause_OnOff(true);
						GUI_Panel_Off(panelObj,guiAnim_4_StartGame);
				}
				else if(Input.GetKeyDown(KeyCode.Return)) {
					// Only the new-game path returns. The tutorial path falls through to the end
					// of the method.
					Game_Start_New();
						ScreenForGame.Borders_Do_GamePlay_On();
						this.Pause_OnOff(true);
						GUI_Panel_Off(panelObj,guiAnim_4_StartGame);
					GUI_Panel_On(gamePlay_GetReady_Panel_Obj, GUI_Anim.No);
						return;
					}
				}
			} // if(DEBUG)
		} // if(panelObj == gui_Current_Panel) // Menu
	}

	// --

	public bool MessageBox_CallBack_Button__Yes__Sure_AppStore(
		float float_Param_1 = 0,float float_Param_2 = 0,float float_Param_3 = 0)
	{
		// Yes callbacks for the store confirmation boxes. Each one opens the link the box asked
		// about.
		URL_Open(Available_Appstore_URL());
		return true; // Switch back off
	}
	
	public bool MessageBox_CallBack_Button__Yes__Sure_GooglePlay(
		float float_Param_1 = 0,float float_Param_2 = 0,float float_Param_3 = 0)
	{
		URL_Open(Available_GooglePlay_URL());
		return true; // Switch back off
	}
	
	public bool MessageBox_CallBack_Button__Yes__Sure_WP(
		float float_Param_1 = 0,float float_Param_2 = 0,float float_Param_3 = 0)
	{
		URL_Open(Available_WP_URL());
		return true; // Switch back off
	}	

	// --
	bool GUI_Update__Available_Standard_Buttons(GameObject panelObj,bool onlyUpdate)
	{
		// The platform group is read once. The store-link buttons are handled only on PC and Web
		// builds, and only while the promo sub-panel is closed.
		PlatformGroupIs pgi = PlatformGroupIs_By_UnityDEFINE(false);
		if(pgi == PlatformGroupIs.PC || pgi == PlatformGroupIs.Web)
		if(!menu_Promo_SubPanel_Visible)
		if(GUIMy.Button_HitTest_And_Update(panelObj,"Available AppStore")) {
			if(!onlyUpdate) {
				// With URL-tab behaviour the store link needs a Yes/No confirmation. Otherwise it
				// opens at once, as with the promo link.
				if(URL_Open_TabBehaviour_Is()) {
					MessageBox_Show_YesNo_URLTab(
						"Sure. AppStore"
						,MessageBox_CallBack_Button__Yes__Sure_AppStore
						,null
					);
				}
				else {
					URL_Open(Available_Appstore_URL());
				}
				// Returning true tells the menu update that the press was used, so it stops
				// checking other buttons.
				return true;
			}
		}

		// -- 
		if(pgi == PlatformGroupIs.PC || pgi == PlatformGroupIs.Web)
		if(!menu_Promo_SubPanel_Visible)
		if(GUIMy.Button_HitTest_And_Update(panelObj,"Available Google Play")) {
			// Same flow as the App Store button, with the Google Play link and its callback.
			if(!onlyUpdate) {
				if(URL_Open_TabBehaviour_Is()) {
					MessageBox_Show_YesNo_URLTab(
						"Sure. GooglePlay"
						,MessageBox_CallBack_Button__Yes__Sure_GooglePlay
						,null
					);
				}
				else {
					URL_Open(Available_GooglePlay_URL());
				}
				return true;
			}
		}

		// --
		if(pgi == PlatformGroupIs.PC || pgi == PlatformGroupIs.Web)
		if(!menu_Promo_SubPanel_Visible)
		if(GUIMy.Button_HitTest_And_Update(panelObj,"Available WP")) {
			// Same flow again, for the Windows Phone store link.
			if(!onlyUpdate) {
				if(URL_Open_TabBehaviour_Is()) {
					MessageBox_Show_YesNo_URLTab(
						"Sure. WindowsPhone"
						,MessageBox_CallBack_Button__Yes__Sure_WP
						,null
					);
				}
				else {
					URL_Open(Available_WP_URL());
				}
				return true;
			}
		}

		// False means no store button acted this frame, and the caller goes on to its later
		// buttons.
		return false;
	}

	/// <summary>
	/// Queues one leaderboard message box by object name. It is shown by
	/// LeaderBoards_Show_MessageBox_Once__GUI_Update on the next real menu update. Once a box has
	/// been shown, later requests are ignored for as long as the static flags last.
	/// </summary>
	public static void LeaderBoards_Show_MessageBox_Once__Request(string messageBox_Name)
	{
		if(leaderBoards_Show_MessageBox_Once_Is) {
			// A second request while one is pending only logs a warning. If nothing was shown yet,
			// the new name replaces the pending one.
			Debug.LogWarning("LeaderBoards_Show_MessageBox_Once__Request. Make new. But was allready requested: "
			 + leaderBoards_Show_MessageBox_Name);
			DebugDeviceLog.Log("LeaderBoards_Show_MessageBox_Once__Request. Make new. But was allready requested: "
			 + leaderBoards_Show_MessageBox_Name);
		}
		if(leaderBoards_Show_MessageBox_Once_Was)
			return;
		leaderBoards_Show_MessageBox_Once_Is = true;
		leaderBoards_Show_MessageBox_Name = messageBox_Name;
	}

	public static void LeaderBoards_Show_MessageBox_Once__Request__GameCenter_Not_Login()
	{
		// Wrappers that queue the sign-in warning box for Game Center or Google Play.
		LeaderBoards_Show_MessageBox_Once__Request("Stopper. GameCenter. Not auth");
	}
	public static void LeaderBoards_Show_MessageBox_Once__Request__GooglePlay_Not_Login()
	{
		LeaderBoards_Show_MessageBox_Once__Request("Stopper. GooglePlay. Not auth");
	}

	public static bool LeaderBoards_Show_MessageBox_Once__GUI_Update(bool onlyUpdate)
	{
		// The onlyUpdate pass on menu entry never uses up the pending box, so the box waits for a
		// real update frame.
		if(onlyUpdate) // Current Usage - only current panel/menu update, i.e. show GooglePlay message box if wasn't logined
			return false;

		if(!leaderBoards_Show_MessageBox_Once_Is)
			return false;

		// The box has no switch-back event, so MessageBox_Show records the current panel as the
		// one to return to.
		gp.MessageBox_Show_BackButton(leaderBoards_Show_MessageBox_Name,null);

		leaderBoards_Show_MessageBox_Once_Is = false;
		// Setting Was stops any later request, so each run shows this box at most once.
		leaderBoards_Show_MessageBox_Once_Was = true;
		// True makes the menu update return at once, so no button is processed under the new box.
		return true;
	}

	// --
	public bool MessageBox_CallBack_Button__Yes__SureZenbeVioWeb(
	 float float_Param_1 = 0,float float_Param_2 = 0,float float_Param_3 = 0)
	{
		// Yes callbacks for the company web, Facebook and Twitter confirmations. Each one opens
		// its fixed URL.
		URL_Open(Company_Web_URL);
		return true; // Switch back off
	}
	
	public bool MessageBox_CallBack_Button__Yes__SureZenbeVio_Facebook(
		float float_Param_1 = 0,float float_Param_2 = 0,float float_Param_3 = 0)
	{
		URL_Open(Company_FaceBook_URL);
		return true; // Switch back off
	}
	
	public bool MessageBox_CallBack_Button__Yes__SureZenbeVio_Twitter(
		float float_Param_1 = 0,float float_Param_2 = 0,float float_Param_3 = 0)
	{
		URL_Open(Company_Twitter_URL);
		return true; // Switch back off
	}

	/// <summary>
	/// Handles the company web, Facebook and Twitter buttons, plus Game Center on iOS or Google
	/// Play on Android. It returns true when one of them acts. canBeAlso_PanelObj is passed to
	/// every hit test. With canBeAlsoPanel_GameCenter_OutOf, the leaderboard button works only
	/// while that panel is inactive.
	/// </summary>
	bool GUI_Update__Social_Standard_Buttons(GameObject panelObj
		,bool onlyUpdate = false
		,GameObject canBeAlso_PanelObj = null
		,bool canBeAlsoPanel_GameCenter_OutOf = false
		,bool confirmations_Off = false
	)
	{
		// Skipping confirmation is refused where URL-tab behaviour applies, so those platforms
		// always ask first. The menu passes the default false, so it always confirms.
		if(confirmations_Off) // To avoid URL confirmations
			if(URL_Open_TabBehaviour_Is())
				confirmations_Off = false;


		// Each social button either opens a Yes/No box whose Yes callback opens the link, or opens
		// the link directly when confirmations are off.
		if(GUIMy.Button_HitTest_And_Update(panelObj,"ZenbeVio",false,canBeAlso_PanelObj)) {
			if(!onlyUpdate) {
				if(!confirmations_Off) {
					MessageBox_Show_YesNo_URLTab(
						"Sure. Company web"
						,MessageBox_CallBack_Button__Yes__SureZenbeVioWeb
						,null
					);
				}
				else {
					URL_Open(Company_Web_URL);
				}
				return true;
			}
		}
		 
		if(GUIMy.Button_HitTest_And_Update(panelObj,"Facebook",false,canBeAlso_PanelObj)) {
			if(!onlyUpdate) {
				if(!confirmations_Off) {
					MessageBox_Show_YesNo_URLTab(
						"Sure. Company FaceBook"
						,MessageBox_CallBack_Button__Yes__SureZenbeVio_Facebook
						,null
					);
				}
				else {
					URL_Open(Company_FaceBook_URL);
				}
				return true;
			}
		}
		if(GUIMy.Button_HitTest_And_Update(panelObj,"Twitter",false,canBeAlso_PanelObj)) {
			if(!onlyUpdate) {
				if(!confirmations_Off) {
					MessageBox_Show_YesNo_URLTab(
						"Sure. Company Twitter"
						,MessageBox_CallBack_Button__Yes__SureZenbeVio_Twitter
						,null
					);
				}
				else {
					URL_Open(Company_Twitter_URL);
				}
				return true;
			}
		}
		// The leaderboard button is open by default. The flag limits it only when an extra panel
		// is given. The menu passes the promo sub-panel here, so Game Center or Google Play can be
		// pressed only while promo is closed.
		bool panelOffLikeGameCenter = true; // By default
		if(canBeAlso_PanelObj && canBeAlsoPanel_GameCenter_OutOf) { // But may be active on OutOf Panel
			// if canBeAlso_PanelObj and was on Out of then have off state
			panelOffLikeGameCenter = (!canBeAlso_PanelObj.activeSelf);
		}

		// Game Center is offered only on iOS builds and Google Play only on Android builds. At
		// most one of these two blocks can run.
		if(PlatformIs_By_UnityDEFINE(false) == PlatformIs.iOS) // Tip Never launch LeaderBoards from not appstore. canBeAlsoPanel_GameCenter_OutOf is Special tweak (flag)
			if(panelOffLikeGameCenter)
				if(GUIMy.Button_HitTest_And_Update(panelObj,"Gamecenter",false,canBeAlso_PanelObj)) {
					if(!onlyUpdate) {
						if(!leaderBoardsEtc_On) {
							// If leaderboards are switched off, a message box is shown instead of
							// any leaderboard call.
							this.MessageBox_Show_BackButton("Stopper. LeaderBoards off. And why here",null);
						}
						else
						if(LeaderBoardsEtc.LeaderBoard_Is_Initialized_And_Ready()
						) {
							// --
							if(!LeaderBoardsEtc.LeaderBoard_Open(GameIs_Var((string)null,(string)null)))
							{
								DebugDeviceLog.Log("!LeaderBoard_Open . " + LeaderBoardsEtc.LeaderBoard_Open__Error_Message);
								// If opening fails, the error is logged and a message box is
								// shown. The press still counts as handled.
								this.MessageBox_Show_BackButton("Stopper. GameCenter. Cant open board",null);
							}
							else {
								// On success, a timed back-button box appears while the
								// leaderboard UI opens.
								this.MessageBox_Show_BackButton_Timer(LeaderBoardsEtc.LeaderBoard__MessageBox_TimerToShow_Name,null
									,LeaderBoardsEtc.LeaderBoard__MessageBox_TimerToShow_TimeToWait);
							}
						} // if(LeaderBoardsEtc.LeaderBoard_Is_Initialized_And_Ready()
						else {
							this.MessageBox_Show_BackButton("Stopper. GameCenter. Not auth",null);
							DebugDeviceLog.Log("!LeaderBoard_Open. !LeaderBoardsEtc.Is_Initialized at all.");
						}
						return true; // Something was pressed
					} //if(!onlyUpdate){
				}

		// Same flow as the iOS block. On Android, a failed open or a not-ready state also launches
		// a reconnect, so a later press may succeed.
		if(PlatformIs_By_UnityDEFINE(false) == PlatformIs.Android) // Tip Never launch LeaderBoards from not GooglePlay store. canBeAlsoPanel_GameCenter_OutOf is Special tweak (flag)
			if(panelOffLikeGameCenter)
				if(GUIMy.Button_HitTest_And_Update(panelObj,"GooglePlay",false,canBeAlso_PanelObj)) {
					if(!onlyUpdate) {
						// Will be reauth if not
						if(!leaderBoardsEtc_On) {
							this.MessageBox_Show_BackButton("Stopper. LeaderBoards off. And why here",null);
						}
						else
						if(LeaderBoardsEtc.LeaderBoard_Is_Initialized_And_Ready()
						) {
							// --
							if(!LeaderBoardsEtc.LeaderBoard_Open(GameIs_Var((string)null,(string)null)))
							{
								DebugDeviceLog.Log("!LeaderBoard_Open . " + LeaderBoardsEtc.LeaderBoard_Open__Error_Message);
								this.MessageBox_Show_BackButton("Stopper. GooglePlay. Cant open board",null);
								LeaderBoardsEtc.LeaderBoard_ReconnectLaunch_If_Not(); // Recheck
							}
							else {
								this.MessageBox_Show_BackButton_Timer(LeaderBoardsEtc.LeaderBoard__MessageBox_TimerToShow_Name,null
									,LeaderBoardsEtc.LeaderBoard__MessageBox_TimerToShow_TimeToWait);
							}
						} // if(LeaderBoardsEtc.LeaderBoard_Is_Initialized_And_Ready()
						else {
							this.MessageBox_Show_BackButton("Stopper. GooglePlay. Not auth",null);
							DebugDeviceLog.Log("!LeaderBoard_Open. !LeaderBoardsEtc.Is_Initialized at all.");
							LeaderBoardsEtc.LeaderBoard_ReconnectLaunch_If_Not();
						}
						return true; // Something was pressed
					} //if(!onlyUpdate){
				}
		// No social or leaderboard button acted.
		return false;
	}
	
	// --
	private void MessageBox_Show(
		EventWhat param_Switch_Back_Event_Param,float switch_Back_Param_Float_1_Param
		,string messageObjectName_Param
		,bool buttons_YesNo_Param,bool buttons_Back_Param,bool buttons_More_Param
		,MessageBox_CallBack_Button callback_Yes_Param,MessageBox_CallBack_Button callback_No_Param
		,MessageBox_CallBack_Button callback_Back_Param,MessageBox_CallBack_Button callback_More_Param
		,string additionalText_Param = null ,string additionalText_To_GUIText_Name_Param = "Line_3"
		,bool webTab_Enabled_Param = false // Actual only for MB_Pattern_YesNo
		,bool timerTab_Enabled_Param = false
		,float timerTab_CountDown_Param = 0.0f
	)	{

		// --
		messageBox_Switch_Back_Event = param_Switch_Back_Event_Param;
		// Every message-box setting goes into the shared mbStruct, which holds one box at a time.
		// A new call overwrites the settings of any box already open.
		messageBox_Switch_Back_Param_Float_1 = switch_Back_Param_Float_1_Param;
		mbStruct.messageObjectName = messageObjectName_Param;
		mbStruct.buttons_YesNo = buttons_YesNo_Param;
		mbStruct.buttons_Back = buttons_Back_Param;
		mbStruct.buttons_More = buttons_More_Param;
		mbStruct.callback_Yes = callback_Yes_Param;
		mbStruct.callback_No = callback_No_Param;
		mbStruct.callback_Back = callback_Back_Param;
		mbStruct.callback_More = callback_More_Param;
		mbStruct.additionalText = additionalText_Param;
		mbStruct.additionalText_To_GUIText_Name = additionalText_To_GUIText_Name_Param;
		mbStruct.webTab_Enabled = webTab_Enabled_Param;
		mbStruct.timerTab_Enabled = timerTab_Enabled_Param;
		mbStruct.timerTab_CountDown = timerTab_CountDown_Param;
		// The countdown starts from real time, not game time, so it keeps running while the game
		// is paused or its time scale is changed.
		mbStruct.timerTab_Realtime_Last = Time.realtimeSinceStartup;
		mbStruct.timerTab_Finished_Is = false;
		mbStruct.emulate_ButtonBack_Press = false;

		// With no switch-back event and no current panel, the box has nothing to return to. This
		// is logged as an error, but the box is still shown.
		if(	(messageBox_Switch_Back_Event == EventWhat.None)
			&& !gui_Current_Panel
		){
			Debug.LogError("GamePlay. MessageBox_Show."
				+ " messageBox_Switch_Back_Event == EventWhat.None AND no gui_Current_Panel"
				+ " invalide for MessageBox." + " [GamePlay. ]" );
		}

		// -- Something like message box
		messageBox_Previous_GUIPanel = 	gui_Current_Panel;

		// --
		GUI_Panel_On(messageBox_Panel_Obj,GUI_Anim.Alpha);
	}

	/// <summary>
	/// Back-button box with no switch-back event, so it returns to the recorded previous panel.
	/// </summary>
	public void MessageBox_Show_BackButton(string messageObjectName_Param
		,MessageBox_CallBack_Button callback_Back
	)
	{
		MessageBox_Show(
			EventWhat.None,0
			,messageObjectName_Param
			,false,true,false
			,null,null,callback_Back,null
		);
	}
	
	/// <summary>
	/// Same as the back-button box, plus extra text that goes into the named GUIText object (Line_3
	/// by default).
	/// </summary>
	public void MessageBox_Show_BackButton_AdditionText(string messageObjectName_Param
		,MessageBox_CallBack_Button callback_Back
		,string additionalText_Param
		,string additionalText_To_GUIText_Name_Param = "Line_3"
	)
	{
		MessageBox_Show(
			EventWhat.None,0
			,messageObjectName_Param
			,false,true,false
			,null,null,callback_Back,null
			,additionalText_Param,additionalText_To_GUIText_Name_Param
		);
	}

	/// <summary>
	/// Back-button box that carries a switch-back event and a float value, instead of relying on
	/// the previous panel alone.
	/// </summary>
	public void MessageBox_Show_BackButton(EventWhat param_Switch_Back_Event,float switch_Back_Param_Float_1
		,string messageObjectName
		,MessageBox_CallBack_Button callback_Back
	)
	{
		MessageBox_Show(
			param_Switch_Back_Event,switch_Back_Param_Float_1
			,messageObjectName
			,false,true,false
			,null,null,callback_Back,null
		);
	}
	
	/// <summary>
	/// Yes/No box with no switch-back event; the callbacks decide what happens on each answer.
	/// </summary>
	public void MessageBox_Show_YesNo(string messageObjectName
		,MessageBox_CallBack_Button callback_Yes,MessageBox_CallBack_Button callback_No
	)
	{
		MessageBox_Show(
			EventWhat.None,0
			,messageObjectName
			,true,false,false
			,callback_Yes,callback_No,null,null
		);
	}

	/// <summary>
	/// Yes/No box with the web tab enabled. The URL confirmations above use it. It passes an empty
	/// GUIText name because it has no extra text.
	/// </summary>
	public void MessageBox_Show_YesNo_URLTab(string messageObjectName
		,MessageBox_CallBack_Button callback_Yes,MessageBox_CallBack_Button callback_No
	)
	{
		MessageBox_Show(
			EventWhat.None,0
			,messageObjectName
			,true,false,false
			,callback_Yes,callback_No,null,null
			,null,string.Empty
			,true
		);
	}

	/// <summary>
	/// Yes/No box that carries a switch-back event and a float value.
	/// </summary>
	public void MessageBox_Show_YesNo(EventWhat param_Switch_Back_Event,float switch_Back_Param_Float_1
		,string messageObjectName
		,MessageBox_CallBack_Button callback_Yes,MessageBox_CallBack_Button callback_No
	)
	{
		MessageBox_Show(
			param_Switch_Back_Event,switch_Back_Param_Float_1
			,messageObjectName
			,true,false,false
			,callback_Yes,callback_No,null,null
		);
	}

	/// <summary>
	/// Back-button box with the timer tab enabled. timeCountDown is the countdown length measured
	/// from the realtime stamp set in MessageBox_Show.
	/// </summary>
	public void MessageBox_Show_BackButton_Timer(string messageObjectName_Param
		,MessageBox_CallBack_Button callback_Back
		,float timeCountDown // May be auto return back to main menu
	)
	{
		MessageBox_Show(
			EventWhat.None,0
			,messageObjectName_Param
			,false,true,false
			,null,null,callback_Back,null
			,null,string.Empty
			,false,true
			,timeCountDown
		);
	}

	/// <summary>
	/// Timed back-button box that also carries a switch-back event and a float value.
	/// </summary>
	public void MessageBox_Show_BackButton_Timer(EventWhat param_Switch_Back_Event,float switch_Back_Param_Float_1
		,string messageObjectName
		,MessageBox_CallBack_Button callback_Back
		,float timeCountDown // May be auto return back to main menu
	)
	{
		MessageBox_Show(
			param_Switch_Back_Event,switch_Back_Param_Float_1
			,messageObjectName
			,false,true,false
			,null,null,callback_Back,null
			,null,string.Empty
			,false,true
			,timeCountDown
		);
	}

	/// <summary>
	/// Shows or hides the box's buttons from the flags stored in mbStruct. Yes and No always share
	/// one flag. The wrappers in this file each set either Yes/No or Back, and none of them sets
	/// More.
	/// </summary>
	public void MessageBox_Init_Buttons()
	{
		ProcsUnityMy.ObjectAndChildren_Active(mbStruct.button_Yes_Obj,mbStruct.buttons_YesNo);
		ProcsUnityMy.ObjectAndChildren_Active(mbStruct.button_No_Obj,mbStruct.buttons_YesNo);

		ProcsUnityMy.ObjectAndChildren_Active(mbStruct.button_Back_Obj,mbStruct.buttons_Back);

		ProcsUnityMy.ObjectAndChildren_Active(mbStruct.button_More_Obj,mbStruct.buttons_More);
	}
}
