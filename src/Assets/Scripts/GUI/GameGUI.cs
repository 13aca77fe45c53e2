/*
 * Runs the per-frame button handling for the game mode, game-over and small get-ready panels, and
 * finds and hides every panel at start. Each handler acts only while its panel is
 * gui_Current_Panel. It hit-tests named child buttons through GUIMy.Button_HitTest_And_Update, and
 * with onlyUpdate true it refreshes button state without acting. Opening the game-over panel fills
 * its score texts, and later frames swap its buttons for banner variants once banners are ready.
 * Pressing Again decides from counters kept in prefs whether an interstitial plays before the
 * replay. InitializeAtStart_GUI has to fill the panel fields before any handler or GUI_Animate_*
 * method reads them, and those methods map a GUI_Anim to a duration and start fades.
 */
using UnityEngine;

public partial class GamePlay : GamePlayMono
{
        /// <summary>
        /// Handles the mode panel: the promo button, the Easy and Advanced buttons, and the Menu
        /// button back. Choosing a mode leads either straight to a new game with the get-ready
        /// panel or into the tutorial, optionally followed by input selection.
        /// </summary>
        private void GUI_Update_When_GUI_Is_On__GameMode(bool onlyUpdate = false)
        {
            GameObject panelObj = null;
            panelObj = gameMode_Panel_Obj;

            if (panelObj == gui_Current_Panel)
            {
                // The hit-test is the left operand of &&, so the button's state is refreshed even
                // when onlyUpdate suppresses the action. Swapping the operands would stop button
                // updates during onlyUpdate calls. The early return keeps the mode buttons from
                // also acting in the same frame.
                if (GUIMy.Button_HitTest_And_Update(panelObj, "PromoGAME. Big Button", false) && !onlyUpdate)
                { // "Big Button"
                    // In URL-tab mode a yes/no box asks first, and its Yes callback deals with the
                    // link. Otherwise the promo URL opens at once.
                    if (URL_Open_TabBehaviour_Is())
                    {
                        MessageBox_Show_YesNo_URLTab("Sure. Promo link", MessageBox_CallBack_Button__Yes__Sure_PromoLink, null);
                    }
                    else
                    {
                        URL_Open(Promo_URL());
                    }
                    return;
                }

                // Mode.none means no mode button was pressed. If both buttons report a hit in one
                // frame, Advanced wins because it is tested second.
                Mode modeActed = Mode.none;
                if (GUIMy.Button_HitTest_And_Update(panelObj, "Easy", false) && !onlyUpdate)
                {
                    modeActed = Mode.Easy;
                }
                if (GUIMy.Button_HitTest_And_Update(panelObj, "Advanced", false) && !onlyUpdate)
                {
                    modeActed = Mode.Advanced;
                }

                if (modeActed != Mode.none)
                {
                    // The chosen mode is written to both the play mode and the menu's remembered
                    // mode, so the two stay equal after a selection.
                    mode = modeActed;
                    menu_Panel_GameMode_Now = modeActed;

                    bool mode_Select_Continue = false;
                    // Example: opened by New Game with the tutorial already done, a new game
                    // starts and the get-ready panel follows. Opened by New Game without the
                    // tutorial, or opened from anywhere else, mode_Select_Continue becomes true
                    // and the tutorial path below runs instead.
                    if (gameMode_Panel_Open_By_NewGame)
                    {
                        if (tutorialWasCompletedOnce)
                        {
                            Game_Start_New();
                        }
                        else
                        {
                            mode_Select_Continue = true;
                        }

                        // This is reached only after Game_Start_New ran. The game is paused before
                        // the mode panel fades out with the start-game animation, and the
                        // get-ready panel appears with no animation.
                        if (!mode_Select_Continue)
                        {
                            Pause_OnOff(true);
                            GUI_Panel_Off(panelObj, guiAnim_4_StartGame);
                            if (tutorialWasCompletedOnce)
                            {
                                GUI_Panel_On(gamePlay_GetReady_Panel_Obj, GUI_Anim.No);
                            }
                        }

                    }
                    else
                    {
                        mode_Select_Continue = true;
                    }


                    // Tutorial path: the tutorial starts paused. The input-selection offer is tied
                    // to inputSelectionWasOnce_Pref, which is set and saved immediately, so it is
                    // offered at most once across launches. When it is offered,
                    // GUI_OptionsInputSelection_Open is called and the mode panel is not turned
                    // off here; otherwise the mode panel fades out.
                    if (mode_Select_Continue)
                    {
                        Tutorial_Start();
                        Pause_OnOff(true);

                        if (!inputSelectionWasOnce_Pref)
                        {
                            inputSelectionWasOnce_Pref = true;
                            GamePrefs.OptionsAndStats_Save();

                            if (optionsInputSelection_On_FirstLaunch)
                            {
                                GUI_OptionsInputSelection_Open(EventWhat.None, 0);
                            }
                            else
                            {
                                GUI_Panel_Off(panelObj, guiAnim_4_StartGame);
                            }
                        }
                        else
                        {
                            GUI_Panel_Off(panelObj, guiAnim_4_StartGame);
                        }
                    }
                }
                else if (GUIMy.Button_HitTest_And_Update(panelObj, "Menu", false) && !onlyUpdate)
                { // "Back"
                    GUI_Something_Switch(EventWhat.GUI_Panel_On_DoNow_Menu, guiAnim_ColorPanelChange);
                }
            }
        }

        /// <summary>
        /// Runs when the game-over panel is turned off, in Classic only. Banners are hidden unless
        /// the player left through Menu, since that button sets gameOver_LastPressed_To_Menu.
        /// Interstitial and banner loading is then restarted in the background for the next game
        /// over.
        /// </summary>
        private void GUI_GameOverEndless_On__PanelOff(GameObject panelObj)
        {
            if (gameIs == GameIs.Classic)
            {
                if (!gameOver_LastPressed_To_Menu)
                {
                    LeaderBoardsEtc.Ads_Banners_Hide();
                }
                LeaderBoardsEtc.Ads_Interstitial_StartLoad_Background(true);
                LeaderBoardsEtc.Ads_Banners_StartLoad_Background(true);
            }
        }

        /// <summary>
        /// Prepares the game-over panel as it turns on. In Classic it starts ad loading and
        /// reconnects the leaderboard, resets the per-visit flags, and fills every current and best
        /// text from the statistics of the game just ended.
        /// </summary>
        private void GUI_GameOverEndless_On__PanelOn()
        {
            GameObject panelObj = gameOver_Panel_Obj;

            if (gameIs == GameIs.Classic)
            {
                LeaderBoardsEtc.Ads_Interstitial_StartLoad_Background(true);
                LeaderBoardsEtc.Ads_Banners_StartLoad_Background(true);
            }

            if (gameIs == GameIs.Classic)
            {
                LeaderBoardsEtc.LeaderBoard_ReconnectLaunch_If_Not();
            }


            // gameOver_It_First_Update makes the first acting update of this visit call
            // Replay_Total_Off exactly once. Clearing gameOver_LastPressed_To_Menu makes the next
            // panel-off hide banners unless Menu is pressed again.
            gameOver_It_First_Update = true;
            gameOver_LastPressed_To_Menu = false;

            BottomWall_Reset(false);

            // Only the label for the current mode stays active. If mode is none, both labels are
            // hidden.
            ProcsUnityMy.ObjectAndChildren_Active(ProcsUnityMy.Object_Find_In_Children(panelObj, "Mode Easy"), mode == Mode.Easy);
            ProcsUnityMy.ObjectAndChildren_Active(ProcsUnityMy.Object_Find_In_Children(panelObj, "Mode Advanced"), mode == Mode.Advanced);

            // The score is also kept in gameOverPanel_Scores_LastGame, because the Again handler
            // compares it with Ads_Classic_Show_GameOver_If_LastPlay_Distance_More.
            ProcsUnityMy.Object_Find_In_Children(gameOver_Panel_Obj, "Score current number").GetComponent<GUIText>().text = "" + scores;
            gameOverPanel_Scores_LastGame = scores;
            // The best value and the "best is now" marker are mutually exclusive. On a new record
            // only the marker shows; otherwise only the stored best number shows.
            ProcsUnityMy.Object_Find_In_Children(gameOver_Panel_Obj, "Score best number").GetComponent<GUIText>().text = "" + statistic_Count__WasNewHighest_Local_Scores_Highest;
            ProcsUnityMy.Object_Find_In_Children(gameOver_Panel_Obj, "Score best number").SetActive(!statistic_Count__WasNewHighest_Local_Scores);
            ProcsUnityMy.Object_Find_In_Children(gameOver_Panel_Obj, "Score best is now").SetActive(statistic_Count__WasNewHighest_Local_Scores);

            // Shows hits, per-monster score and their product. For example, 7 hits at 50 each
            // gives "7 x 50 = 350".
            ProcsUnityMy.Object_Find_In_Children(gameOver_Panel_Obj, "Monsters current number").GetComponent<GUIText>().text = "" + statistic_MonstersHit + " x " + Overall_Scores_For_One_Monster + " = " + (statistic_MonstersHit * Overall_Scores_For_One_Monster);
            ProcsUnityMy.Object_Find_In_Children(gameOver_Panel_Obj, "Monsters best number").GetComponent<GUIText>().text = "" + statistic_Count__WasNewHighest_Local_MonsterHit_Highest;
            ProcsUnityMy.Object_Find_In_Children(gameOver_Panel_Obj, "Monsters best number").SetActive(!statistic_Count__WasNewHighest_Local_MonsterHit);
            ProcsUnityMy.Object_Find_In_Children(gameOver_Panel_Obj, "Monsters best is now").SetActive(statistic_Count__WasNewHighest_Local_MonsterHit);

            ProcsUnityMy.Object_Find_In_Children(gameOver_Panel_Obj, "Overall current number").GetComponent<GUIText>().text = "" + statistic_Count__Statistic_Overall;
            ProcsUnityMy.Object_Find_In_Children(gameOver_Panel_Obj, "Overall best number").GetComponent<GUIText>().text = "" + statistic_Count__WasNewHighest_Local_Overall_Highest;
            ProcsUnityMy.Object_Find_In_Children(gameOver_Panel_Obj, "Overall best number").SetActive(!statistic_Count__WasNewHighest_Local_Overall);
            ProcsUnityMy.Object_Find_In_Children(gameOver_Panel_Obj, "Overall best is now").SetActive(statistic_Count__WasNewHighest_Local_Overall);


            // All banner variants start hidden. The call below turns them on only if banners are
            // ready now, and the update handler retries on every later frame.
            ProcsUnityMy.Object_Find_In_Children(panelObj, "Again_Banner").SetActive(false);
            ProcsUnityMy.Object_Find_In_Children(panelObj, "Menu_Banner").SetActive(false);
            ProcsUnityMy.Object_Find_In_Children(panelObj, "Shop_Banner").SetActive(false);
            ProcsUnityMy.Object_Find_In_Children(panelObj, "iAd_Banner").SetActive(false);
            GUI_GameOverEndless_Ads_Banner_If_Ready(false);
        }

        /// <summary>
        /// Once banners can be shown, it shows them and replaces the Again, Menu and Shop buttons
        /// with their _Banner variants. Otherwise it returns without touching the layout. It is
        /// called on panel open and on each acting update frame, so the swap happens as soon as
        /// loading finishes.
        /// </summary>
        private void GUI_GameOverEndless_Ads_Banner_If_Ready(bool itFrom_Update)
        {
            GameObject panelObj = gameOver_Panel_Obj;

            bool debug_Show_Banners_Without_Ready = false;
            if (!LeaderBoardsEtc.Ads_Banners_ReadyToShow_Is())
            {
                // The debug override needs DEBUG, the editor, and an existing
                // GamePlayAdditions.gpa whose debug_Ads_Banner_Ready is set. Without all four, an
                // unready banner ends the method here.
                if (DEBUG && App.Editor_Now(true) && GamePlayAdditions.gpa)
                {
                    if (GamePlayAdditions.gpa.debug_Ads_Banner_Ready)
                    {
                        debug_Show_Banners_Without_Ready = true;
                    }
                }

                if (!debug_Show_Banners_Without_Ready)
                {
                    return;
                }
            }

            // Under the debug override no real banner is requested. Only the button layout is
            // swapped, so the banner layout can be seen without a loaded banner.
            if (!debug_Show_Banners_Without_Ready)
            {
                LeaderBoardsEtc.Ads_Banners_Show();
            }


            ProcsUnityMy.Object_Find_In_Children(panelObj, "Again").SetActive(false);
            ProcsUnityMy.Object_Find_In_Children(panelObj, "Menu").SetActive(false);
            ProcsUnityMy.Object_Find_In_Children(panelObj, "Shop").SetActive(false);
            ProcsUnityMy.Object_Find_In_Children(panelObj, "Again_Banner").SetActive(true);
            ProcsUnityMy.Object_Find_In_Children(panelObj, "Menu_Banner").SetActive(true);
            ProcsUnityMy.Object_Find_In_Children(panelObj, "Shop_Banner").SetActive(true);
        }

        /// <summary>
        /// Callback of the back-button timer box shown with an interstitial; it performs the
        /// deferred replay. Both close-directly flags are set so the message box closes without a
        /// panel switch of its own, because the replay has already set the panels.
        /// </summary>
        public bool GameOver_MessageBox_CallBack_Button__Back__Ads_Finished(float float_Param_1 = 0, float float_Param_2 = 0, float float_Param_3 = 0)
        {
            GUI_Update_When_GUI_Is_On__GameOverEndless__Replay_Pressed();
            messageBox_Button_Pressed__CloseDirectly_No_Switch = true;
            messageBox_Button_Pressed__CloseDirectly_No_Switch__Immediate = true;
            return true;
        }

        /// <summary>
        /// Shared replay sequence: it starts a new game, sets gameplay borders, pauses, fades out
        /// the game-over panel with the start-game animation and shows the get-ready panel at once.
        /// The Again button and the ad callback both use it.
        /// </summary>
        private void GUI_Update_When_GUI_Is_On__GameOverEndless__Replay_Pressed()
        {
            Game_Start_New();
            ScreenForGame.Borders_Do_GamePlay_On();
            Pause_OnOff(true);
            GUI_Panel_Off(gameOver_Panel_Obj, guiAnim_4_StartGame);
            GUI_Panel_On(gamePlay_GetReady_Panel_Obj, GUI_Anim.No);
        }

        /// <summary>
        /// Per-frame handler of the game-over panel. Leaderboard and social buttons are checked
        /// before Again, Menu and Shop, and each of them ends the frame when it acts.
        /// </summary>
        private void GUI_Update_When_GUI_Is_On__GameOverEndless(bool onlyUpdate = false)
        {
            GameObject panelObj = null;
            panelObj = gameOver_Panel_Obj;

            if (panelObj == gui_Current_Panel)
            {

                // Checking every frame lets buttons switch to their banner variants while the
                // panel is already showing.
                if (!onlyUpdate)
                {
                    GUI_GameOverEndless_Ads_Banner_If_Ready(true);
                }

                if ((!onlyUpdate) && gameOver_It_First_Update)
                {
                    gameOver_It_First_Update = false;
                    Replay_Total_Off();
                }

                // If the leaderboard message box or the standard social buttons handle this frame,
                // the game-over buttons are not tested at all.
                if (LeaderBoards_Show_MessageBox_Once__GUI_Update(onlyUpdate))
                {
                    return;
                }
                if (GUI_Update__Social_Standard_Buttons(panelObj, onlyUpdate, null, false))
                {
                    return;
                }
                // Here onlyUpdate is checked inside the branch, so hit-tests still refresh.
                // Because || short-circuits, Again_Banner is not updated in a frame where Again
                // reports a hit.
                if (GUIMy.Button_HitTest_And_Update(panelObj, "Again") || GUIMy.Button_HitTest_And_Update(panelObj, "Again_Banner"))
                { // "Again"
                    if (!onlyUpdate)
                    {
                        // Interstitial decision for Classic; other modes go straight to the replay
                        // below.
                        if (gameIs == GameIs.Classic)
                        {
                            bool debug_Show_Banners_Without_Ready = false;
                            if (DEBUG && App.Editor_Now(true) && GamePlayAdditions.gpa)
                            {
                                if (GamePlayAdditions.gpa.debug_Ads_Banner_Ready)
                                {
                                    debug_Show_Banners_Without_Ready = true;
                                }
                            }

                            // Any one of three rules suppresses the ad. It is suppressed while
                            // fewer than Ads_Classic_Skip_First_Shows presses have been skipped,
                            // or when Each_Plays is positive and the counter is below Each_Plays
                            // minus 1. It is also suppressed when the distance limit is positive
                            // and the last score is under it. Example with Each_Plays 3: counter 0
                            // skips to 1, 1 skips to 2, and 2 passes, so an ad is offered every
                            // third press.
                            bool dontShow = false;
                            if (ads_Classic_Skip_First_Shows_Skipped_Pref < Ads_Classic_Skip_First_Shows)
                            {
                                dontShow = true;
                            }
                            if (Ads_Classic_Show_GameOver_Each_Plays > 0 && (ads_Classic_Show_GameOver_Plays_Without_Pref < (Ads_Classic_Show_GameOver_Each_Plays - 1)))
                            {
                                dontShow = true;
                            }
                            if (Ads_Classic_Show_GameOver_If_LastPlay_Distance_More > 0 && gameOverPanel_Scores_LastGame < Ads_Classic_Show_GameOver_If_LastPlay_Distance_More)
                            {
                                dontShow = true;
                            }

                            // Both counters rise on each suppressed press, whichever rule caused
                            // it. The skip-first counter is never reset here, so once it reaches
                            // the limit that rule stops applying.
                            if (dontShow)
                            {
                                ads_Classic_Skip_First_Shows_Skipped_Pref++;
                                ads_Classic_Show_GameOver_Plays_Without_Pref++;
                            }
                            else
                            {
                                if (LeaderBoardsEtc.Log_Console) { Debug.Log("### Ads_Interstitial. GameOver show (if loaded)"); }
                                if (LeaderBoardsEtc.Log_Device) { DebugDeviceLog.Log("### Ads_Interstitial. GameOver show (if loaded). Realtime: " + Time.realtimeSinceStartup); }
                                // When an ad shows, the replay is deferred to the timer box
                                // callback, which is why this branch returns before the replay
                                // call. The counter reset is saved first because this branch skips
                                // the save below.
                                if (LeaderBoardsEtc.Ads_Interstitial_ReadyToShow_Is() || debug_Show_Banners_Without_Ready)
                                {
                                    LeaderBoardsEtc.Ads_Interstitial_Show();
                                    gp.MessageBox_Show_BackButton_Timer(LeaderBoardsEtc.Ads_InterstitialAd__MessageBox_TimerToShow_Name, GameOver_MessageBox_CallBack_Button__Back__Ads_Finished, LeaderBoardsEtc.Ads_InterstitialAd__MessageBox_TimerToShow_TimeToWait);
                                    ads_Classic_Show_GameOver_Plays_Without_Pref = 0;
                                    GamePrefs.Ads_Save();
                                    return;
                                }
                                else
                                {
                                    // An ad that was due but not loaded still resets the counter.
                                    // The next ad then waits another full Each_Plays cycle, and
                                    // the replay happens immediately.
                                    ads_Classic_Show_GameOver_Plays_Without_Pref = 0;
                                }
                            }

                            GamePrefs.Ads_Save();
                        }

                        // Reached in non-Classic modes, when the ad was suppressed, or when it was
                        // not loaded.
                        GUI_Update_When_GUI_Is_On__GameOverEndless__Replay_Pressed();
                        return;
                    }
                }
                // Marks the exit as Menu so the panel-off handler leaves banners visible, then
                // switches to the menu with menu borders and the end-game animation.
                if (GUIMy.Button_HitTest_And_Update(panelObj, "Menu") || GUIMy.Button_HitTest_And_Update(panelObj, "Menu_Banner"))
                { // "Menu"
                    if (!onlyUpdate)
                    {
                        gameOver_LastPressed_To_Menu = true;

                        ScreenForGame.Borders_Do_Menu_On();
                        GUI_Panel_Switch(menu_Panel_Obj, guiAnim_4_EndGame);
                        return;
                    }
                }
                // Opens the shop with menu borders, passing the Classic game-over event to
                // GUI_Shop_Open.
                if (GUIMy.Button_HitTest_And_Update(panelObj, "Shop") || GUIMy.Button_HitTest_And_Update(panelObj, "Shop_Banner"))
                { // "Shop"
                    if (!onlyUpdate)
                    {
                        ScreenForGame.Borders_Do_Menu_On();
                        GUI_Shop_Open(EventWhat.GUI_Panel_On_DoNow_GameOverClassic, 0);
                        return;
                    }
                }

                // Return or Space repeats the replay sequence directly. This bypasses the
                // interstitial rules, and neither counter changes.
                if (!onlyUpdate)
                {
                    if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Space))
                    {
                        Game_Start_New();
                        ScreenForGame.Borders_Do_GamePlay_On();
                        Pause_OnOff(true);
                        GUI_Panel_Off(panelObj, guiAnim_4_StartGame);
                        GUI_Panel_On(gamePlay_GetReady_Panel_Obj, GUI_Anim.No);
                    }
                }
            }
        }

        /// <summary>
        /// Handles panels with a single button. Both get-ready panels share the Play handling,
        /// which only fades the panel out with the start-game animation. The world info panel
        /// closes on Back with an alpha fade. Only the current panel acts, and an action returns at
        /// once.
        /// </summary>
        private void GUI_Update__SEVERAL__Small_Panels(bool onlyUpdate = false)
        {
            GameObject panelObj = null;

            foreach (GameObject getReady_Panel_Obj in new GameObject[] { gamePlay_GetReady_Panel_Obj, gamePlay_GetReadyTutorial_Panel_Obj })
            {
                panelObj = getReady_Panel_Obj;
                if (panelObj == gui_Current_Panel)
                {
                    if (GUIMy.Button_HitTest_And_Update(panelObj, "Play") && !onlyUpdate)
                    {
                        GUI_Panel_Off(panelObj, guiAnim_4_StartGame);
                        return;
                    }
                }
            }

            panelObj = worldParallelInfo_Panel_Obj;
            if (panelObj == gui_Current_Panel)
            {
                if (GUIMy.Button_HitTest_And_Update(panelObj, "Back") && !onlyUpdate)
                {
                    GUI_Panel_Off(panelObj, GUI_Anim.Alpha);
                    return;
                }
            }
        }

        /// <summary>
        /// One-time static setup of platform-dependent input options, guarded by a static flag so
        /// repeated scene initialisation does not redo it. Example: on Web with
        /// OptionsInputSelection_On_FirstLaunch_Also_In_Web false, the first-launch input selection
        /// is switched off, and the keyboard-info flag turns on only when its per-platform constant
        /// allows it.
        /// </summary>
        private static void InitializeAtStart_GUI_Vars_FirstOfAll() {
            if (initializeAtStart_GUI_Vars_FirstOfAll_Was) {
                return;
            }

            PlatformGroupIs platformGroupIs = PlatformGroupIs_By_UnityDEFINE();
            if (optionsInputSelection_On_FirstLaunch) {
                if (platformGroupIs == PlatformGroupIs.PC              && !OptionsInputSelection_On_FirstLaunch_Also_In_StandAlone) {   optionsInputSelection_On_FirstLaunch = false;
                    }
                if (platformGroupIs == PlatformGroupIs.Web             && !OptionsInputSelection_On_FirstLaunch_Also_In_Web) {           optionsInputSelection_On_FirstLaunch = false;
                    }
            }

            if (platformGroupIs == PlatformGroupIs.PC  && OptionsInputKeyboardInfo_InsteadOf_Selection_In_StandAlone) {
                Debug.Log("* Keyboard input (OptionsInputKeyboardInfo_InsteadOf_Selection_In_StandAlone)");
                optionsInputKeyboardInfo_InsteadOf_Selection = true;
            }
            if (platformGroupIs == PlatformGroupIs.Web && OptionsInputKeyboardInfo_InsteadOf_Selection_In_Web) {
                Debug.Log("* Keyboard input (OptionsInputKeyboardInfo_InsteadOf_Selection_In_Web)");
                optionsInputKeyboardInfo_InsteadOf_Selection = true;
            }


            // The guard is set only at the end; no path returns early between the check and here.
            initializeAtStart_GUI_Vars_FirstOfAll_Was = true;
        }

        /// <summary>
        /// Finds every GUI panel by its scene name, stores it in a field and turns it off, and
        /// caches animators and sub-panels. It must run before any update handler or animation
        /// method, since those read the fields without finding them again.
        /// </summary>
        private void InitializeAtStart_GUI()
        {
            InitializeAtStart_GUI_Vars_FirstOfAll();

            // If gameIs is neither Classic nor Levels, guiAnim_ColorPanelChange keeps whatever
            // value it already had.
            if (gameIs == GameIs.Classic)
            {
                guiAnim_ColorPanelChange = GUI_Anim.Color_Classic_CoolBean;
            }
            if (gameIs == GameIs.Levels)
            {
                guiAnim_ColorPanelChange = GUI_Anim.Color_Levels_CoolBean;
            }

            gamePlay_GetReady_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. GamePlay get ready panel");
            Panel_Off(gamePlay_GetReady_Panel_Obj, false);
            gamePlay_GetReadyTutorial_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. GamePlay get ready. After tutorial panel");
            Panel_Off(gamePlay_GetReadyTutorial_Panel_Obj, false);
            menu_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Menu panel");

            // The menu error text starts empty, and its once-flag is cleared so an error can be
            // shown again.
            menu_ErrorOnce_Obj = ProcsUnityMy.Object_Find_In_Children(menu_Panel_Obj, "Error once text");
            menu_ErrorOnce_Obj.GetComponent<GUIText>().text = string.Empty;
            menu_ErrorOnce_WasOnce = false;


            menu_Promo_SubPanel_Obj = ProcsUnityMy.Object_Find_In_Children(menu_Panel_Obj, "Promo. Sub panel");
            menu_HighScores_SubPanel_Obj = ProcsUnityMy.Object_Find_In_Children(menu_Panel_Obj, "Highscores. Sub panel");


            Panel_Off(menu_Panel_Obj, false);
            fakeLoading_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Fake loading panel");
#pragma warning disable RefCounting_01
            fakeLoading_Panel_Animator = fakeLoading_Panel_Obj.GetComponent(typeof(AnimatorMy)) as AnimatorMy;
#pragma warning restore RefCounting_01
            fakeLoading_Panel_LoadUnloadHead = LoadUnloadHead.Get(fakeLoading_Panel_Obj, false);
            Panel_Off(fakeLoading_Panel_Obj, false);

            // When a launch loading object exists, the fake loading panel and its children are
            // reactivated after the Panel_Off above. The object is reparented under that panel and
            // removed from the bypass list, and the animator is set to affect children, so fading
            // the panel also fades the object.
            if (Logo_And_Launch.loading_Obj)
            {
                ProcsUnityMy.ObjectAndChildren_Active(fakeLoading_Panel_Obj, true);

                Logo_And_Launch.loading_Obj.transform.parent = fakeLoading_Panel_Obj.transform;
                BypassAll_Remove_One(Logo_And_Launch.loading_Obj.transform);
                fakeLoading_Panel_LoadUnloadHead.Reset();
                fakeLoading_Panel_Animator.AffectChildren_Set(true);
            }


            gameOver_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. GameOver panel");
            Panel_Off(gameOver_Panel_Obj, false);

            gameMode_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Game mode panel");
            Panel_Off(gameMode_Panel_Obj, false);

            pause_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Pause panel");
            Panel_Off(pause_Panel_Obj, false);

            black_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Black panel");
#pragma warning disable RefCounting_01
            black_Panel_Animator = black_Panel_Obj.GetComponent(typeof(AnimatorMy)) as AnimatorMy;
#pragma warning restore RefCounting_01
            // A missing animator is only logged. Initialisation continues, and the panel is still
            // turned off.
            if (!black_Panel_Animator)
            {
                Debug.LogError("!black_Panel_Animator");
            }
            Panel_Off(black_Panel_Obj, false);

            colorClassicCoolBean_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Color. Classic CoolBean panel");
#pragma warning disable RefCounting_01
            colorClassicCoolBean_Panel_Animator = colorClassicCoolBean_Panel_Obj.GetComponent(typeof(AnimatorMy)) as AnimatorMy;
#pragma warning restore RefCounting_01
            if (!colorClassicCoolBean_Panel_Animator)
            {
                Debug.LogError("!colorClassicCoolBean_Panel_Animator");
            }
            Panel_Off(colorClassicCoolBean_Panel_Obj, false);

            colorLevelsCoolBean_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Color. Levels CoolBean panel");
#pragma warning disable RefCounting_01
            colorLevelsCoolBean_Panel_Animator = colorLevelsCoolBean_Panel_Obj.GetComponent(typeof(AnimatorMy)) as AnimatorMy;
#pragma warning restore RefCounting_01
            if (!colorLevelsCoolBean_Panel_Animator)
            {
                Debug.LogError("!colorLevelsCoolBean_Panel_Animator");
            }
            Panel_Off(colorLevelsCoolBean_Panel_Obj, false);

            instructions_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Instructions panel");
            Panel_Off(instructions_Panel_Obj, false);

            options_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Options panel");
            options_CheatButtons = new CheatButtons(options_Panel_Obj);  // Order is Important - options_CheatButtons on Off ... And then Panel_Off for just-found obj for disable double counting in _Inactive_Real

            // The bundle version label is filled from Application.version. If it has no GUIText,
            // the method logs and returns here, so the options panel and every panel after it stay
            // unfound and the click sound stays unloaded.
            GameObject versionBundle_Obj = ProcsUnityMy.Object_Find_In_Children(options_Panel_Obj, "Version (bundle)");
            GUIText guiText = versionBundle_Obj.GetComponent<GUIText>();
            if (!guiText)
            {
                Debug.LogError("GamePlay. No GUIText in " + DebugMy.Hier(versionBundle_Obj) + ". [GamePlay. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
                return;
            }
            else
            {
                guiText.text = Application.version;
            }

            Panel_Off(options_Panel_Obj, false);

            optionsInputSelection_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Options. InputSelection panel");
            Panel_Off(optionsInputSelection_Panel_Obj, false);

            optionsInputKeyboardInfo_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Options. InputSelection. Keyboard Info panel");
            Panel_Off(optionsInputKeyboardInfo_Panel_Obj, false);

            shop_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Shop panel");
            Panel_Off(shop_Panel_Obj, false);

            lite_ThatsAllWantBuy_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Lite. That's all want buy");
            liteThatsAll_Lite_SubPanel = ProcsUnityMy.Object_Find_In_Children(lite_ThatsAllWantBuy_Panel_Obj, "Lite");
            liteThatsAll_WebOver_SubPanel = ProcsUnityMy.Object_Find_In_Children(lite_ThatsAllWantBuy_Panel_Obj, "Web over");
            Panel_Off(lite_ThatsAllWantBuy_Panel_Obj, false);

            optionsDebug_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Options debug panel");
            Panel_Off(optionsDebug_Panel_Obj, false);

            optionsDebug_Levels_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Options debug panel. Levels");
            Panel_Off(optionsDebug_Levels_Panel_Obj, false);

            worldParallelInfo_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. World parallel info panel");
            Panel_Off(worldParallelInfo_Panel_Obj, false);

            levelMap_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Level Map panel");
            // Each one-time init (level map, message box, shop message box) runs after its panel
            // is found and before that panel is turned off.
            LevelMap_Init_Once();
            Panel_Off(levelMap_Panel_Obj, false);

            levelFinished_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Level Finished panel");
            Panel_Off(levelFinished_Panel_Obj, false);

            levelCompleteGame_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Level Complete Game panel");
            Panel_Off(levelCompleteGame_Panel_Obj, false);

            messageBox_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Menu. MessageBox panel");
            MessageBox_Init_OnceInGame();
            Panel_Off(messageBox_Panel_Obj, false);

            shopMessageBox_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Shop. MessageBox panel");
            ShopMessageBox_Init_OnceInGame();
            Panel_Off(shopMessageBox_Panel_Obj, false);

            recommendation_Rate_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Recommendation. Rate");
            Panel_Off(recommendation_Rate_Panel_Obj, false);

            recommendation_Flame_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Recommendation. Flame");
            Panel_Off(recommendation_Flame_Panel_Obj, false);

            recommendation_Jetpack_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Recommendation. Jetpack");
            Panel_Off(recommendation_Jetpack_Panel_Obj, false);

            recommendation_SkipLevel_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Recommendation. Skip level");
            Panel_Off(recommendation_SkipLevel_Panel_Obj, false);

            credits_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Credits panel");
            Panel_Off(credits_Panel_Obj, false);

            language_Panel_Obj = ProcsUnityMy.GameObject_Find("gui. Language panel");
            Panel_Off(language_Panel_Obj, false);


            // The common click sound is loaded from Resources by name and cast to AudioClip.
            gui_Sound_ClickCommon = ((AudioClip)ProcsUnityMy.Resources_Load("menu_button_click", false, ScreenTweak_TextureFormat.Bits_24));
        }

        /// <summary>
        /// Returns the base duration of an animation kind. GameOverAlpha and RecommendationAlpha
        /// have their own times, No is 0, and the other listed kinds share GUI_OnOff_Time. Any
        /// unknown value logs an error and also yields 0.
        /// </summary>
        public float GUI_Animate_GetTime(GUI_Anim guiAnim)
        {
            switch (guiAnim)
            {
                case GUI_Anim.Alpha:
                    return GUI_OnOff_Time;
                case GUI_Anim.GameOverAlpha:
                    return GUI_GameOver_OnOff_Time;
                case GUI_Anim.RecommendationAlpha:
                    return GUI_Recommendation_OnOff_Time;
                case GUI_Anim.MenuAlpha:
                    return GUI_OnOff_Time;
                case GUI_Anim.Black:
                    return GUI_OnOff_Time;
                case GUI_Anim.Color_Classic_CoolBean:
                    return GUI_OnOff_Time;
                case GUI_Anim.Color_Levels_CoolBean:
                    return GUI_OnOff_Time;
                case GUI_Anim.No:
                    return 0;
                default:
                    Debug.LogError("Invalide guiAnim = " + guiAnim);
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Sets guiSwitchingNow, marking that a panel switch is in progress.
        /// </summary>
        public void GUI_Animate_Begin()
        {
            guiSwitchingNow = true;
        }

        /// <summary>
        /// Starts the opening half of a switch, with every fade time scaled by
        /// guiAnimation_Time_Outrun. Example: base 0.5 with outrun 0.8 gives a 0.4-second fade.
        /// Alpha-type kinds turn panelObj on at once and fade it from 0 to 1, and the menu also
        /// fades its background. Black and the two color kinds turn on and fade in a covering
        /// overlay instead, leaving panelObj untouched. No sets alpha straight to 1.
        /// </summary>
        public void GUI_Animate_On_Begin(GameObject panelObj, GUI_Anim guiAnim)
        {
            AnimatorMy panelObjAnimatorMy = null;
            if (panelObj)
            {
#pragma warning disable RefCounting_01
                panelObjAnimatorMy = panelObj.GetComponent(typeof(AnimatorMy)) as AnimatorMy;
#pragma warning restore RefCounting_01
            }

            float time = GUI_Animate_GetTime(guiAnim);
            switch (guiAnim)
            {
                case GUI_Anim.Alpha:
                    if (panelObj)
                    {
                        GUI_Panel_On_DoNow(panelObj);
                    }
                    if (panelObjAnimatorMy)
                    {
                        panelObjAnimatorMy.materialAlphaAnim_Lerp_On_And_Init(0, 1, time * guiAnimation_Time_Outrun);
                    }
                    if (panelObj == menu_Panel_Obj)
                    {
                        menu_Background_Parent_Animator.materialAlphaAnim_Lerp_On_And_Init(0, 1, time * guiAnimation_Time_Outrun);
                    }
                    break;
                case GUI_Anim.GameOverAlpha:
                    if (panelObj)
                    {
                        GUI_Panel_On_DoNow(panelObj);
                    }
                    if (panelObjAnimatorMy)
                    {
                        panelObjAnimatorMy.materialAlphaAnim_Lerp_On_And_Init(0, 1, time * guiAnimation_Time_Outrun);
                    }
                    break;
                case GUI_Anim.RecommendationAlpha:
                    if (panelObj)
                    {
                        GUI_Panel_On_DoNow(panelObj);
                    }
                    if (panelObjAnimatorMy)
                    {
                        panelObjAnimatorMy.materialAlphaAnim_Lerp_On_And_Init(0, 1, time * guiAnimation_Time_Outrun);
                    }
                    break;
                case GUI_Anim.MenuAlpha:
                    if (panelObj)
                    {
                        GUI_Panel_On_DoNow(panelObj);
                    }
                    panelObjAnimatorMy.materialAlphaAnim_Lerp_On_And_Init(0, 1, time * guiAnimation_Time_Outrun);
                    if (panelObj == menu_Panel_Obj)
                    {
                        menu_Background_Parent_Animator.materialAlphaAnim_Lerp_On_And_Init(0, 1, time * guiAnimation_Time_Outrun);
                    }
                    break;
                case GUI_Anim.Black:
                    Panel_On(black_Panel_Obj);
                    black_Panel_Animator.materialAlphaAnim_Lerp_On_And_Init(0, 1, time * guiAnimation_Time_Outrun);
                    break;
                case GUI_Anim.Color_Classic_CoolBean:
                    Panel_On(colorClassicCoolBean_Panel_Obj);
                    colorClassicCoolBean_Panel_Animator.materialAlphaAnim_Lerp_On_And_Init(0, 1, time * guiAnimation_Time_Outrun);
                    break;
                case GUI_Anim.Color_Levels_CoolBean:
                    Panel_On(colorLevelsCoolBean_Panel_Obj);
                    colorLevelsCoolBean_Panel_Animator.materialAlphaAnim_Lerp_On_And_Init(0, 1, time * guiAnimation_Time_Outrun);
                    break;
                case GUI_Anim.No:
                    if (panelObj)
                    {
                        GUI_Panel_On_DoNow(panelObj);
                    }
                    if (panelObjAnimatorMy)
                    {
                        panelObjAnimatorMy.materialAlphaAnim_Alpha_Set_2_Obj(1);
                    }
                    break;
                default:
                    Debug.LogError("Invalide guiAnim = " + guiAnim);
                    break;
            }
        }

        /// <summary>
        /// Closing half of a switch. Alpha-type kinds make sure panelObj is on again. Black and
        /// color kinds fade their overlay from 1 back to 0 without turning panelObj on, so a
        /// matching On_Begin must have shown that overlay. No does nothing.
        /// </summary>
        public void GUI_Animate_On_End(GameObject panelObj, GUI_Anim guiAnim)
        {
            float time = GUI_Animate_GetTime(guiAnim);
            switch (guiAnim)
            {
                case GUI_Anim.Alpha:
                    if (panelObj)
                    {
                        GUI_Panel_On_DoNow(panelObj);
                    }
                    break;
                case GUI_Anim.GameOverAlpha:
                    if (panelObj)
                    {
                        GUI_Panel_On_DoNow(panelObj);
                    }
                    break;
                case GUI_Anim.RecommendationAlpha:
                    if (panelObj)
                    {
                        GUI_Panel_On_DoNow(panelObj);
                    }
                    break;
                case GUI_Anim.MenuAlpha:
                    if (panelObj)
                    {
                        GUI_Panel_On_DoNow(panelObj);
                    }
                    break;
                case GUI_Anim.Black:
                    black_Panel_Animator.materialAlphaAnim_Lerp_On_And_Init(1, 0, time * guiAnimation_Time_Outrun);
                    break;
                case GUI_Anim.Color_Classic_CoolBean:
                    colorClassicCoolBean_Panel_Animator.materialAlphaAnim_Lerp_On_And_Init(1, 0, time * guiAnimation_Time_Outrun);
                    break;
                case GUI_Anim.Color_Levels_CoolBean:
                    colorLevelsCoolBean_Panel_Animator.materialAlphaAnim_Lerp_On_And_Init(1, 0, time * guiAnimation_Time_Outrun);
                    break;
                case GUI_Anim.No:
                    break;
                default:
                    Debug.LogError("Invalide guiAnim = " + guiAnim);
                    break;
            }
        }
}
