/*
 * A scene component that registers itself in Awake as the static GamePlayAdditions.gpa. When
 * GamePlay.Debug_GameIs is set, it copies its inspector debug settings into static fields of
 * GamePlay, InternetMy and ScreenForGame, taking the game type first from Logo_And_Launch.script
 * when that script carries a debug game type. It sets fastLaunch_If_Possible when an autostart
 * level index or name is configured. GUI_Update_When_GUI_Is_On, active only with GamePlay.DEBUG,
 * counts down in real time and then starts that level, pauses the game and closes the current GUI
 * panel.
 */
using System;
using UnityEngine;

// On some scenes this item is attached
public class GamePlayAdditions : MonoBehaviour
{
    // for debug build only
    public bool gameIs_Demo_Business = false;
    /// <summary>
    /// Only when this is set does Initialize push the editor game type, subtype and demo flag into
    /// GamePlay.
    /// </summary>
    public bool gameIs_Only_TRY_PUSH_To_Game = false;
    /// <summary>
    /// Overwritten from Logo_And_Launch.script in debug mode when that script exists.
    /// </summary>
    public bool gameIs_Lite_Version = false;
    public bool debug_Internet_Connected = false;
    public bool debug_Ads_Banner_Ready = false;
    public bool recommendations_Debug = false;
    public bool screen_4x_Debug = false;

    // It is just reference to the gameplayadditions object at bar-scene
    public static GamePlayAdditions gpa;

    // if we starting editor level, 
    public static bool fastLaunch_If_Possible; // can be used in menu, pause or game

    // manually level load
    public int autoStart_LevelAll_Index = -1;
    /// <summary>
    /// Used only when autoStart_LevelAll_Index is negative; it is resolved through
    /// Levels.LevelsAll_GetByName.
    /// </summary>
    public string autoStart_Level_Name = string.Empty;
    /// <summary>
    /// Not serialized, so it starts at 0.2 on each run. The launch happens once the countdown drops
    /// below zero, and after that the guard on it skips the block.
    /// </summary>
    [NonSerialized]
    public float autoStart_LevelIndex_TimeCountDown = 0.2f; // -----1 offen it so greater than Menu

    /// <summary>
    /// Not serialized, so each instance starts uninitialized; it keeps Initialize from running its
    /// body twice.
    /// </summary>
    [NonSerialized]
    public bool initialized = false;


    public GameIs gameIs_ONLY_Editor = GameIs.Classic;
    public GameSubIs gameSubIs_ONLY_Editor = GameSubIs.Lunatron;

    /// <summary>
    /// None means no override is pushed; the same holds for the two platform overrides below.
    /// </summary>
    public InputIs inputIs_Debug_Override = InputIs.None;
    public PlatformIs platformIs_Debug_Override = PlatformIs.None;
    public PlatformGroupIs platformGroupIs_Debug_Override = PlatformGroupIs.None;

    public LanguageType languageIs_ONLY_Editor = LanguageType.None;


    /// <summary>
    /// Static, so all instances share it; -1 means no frame has been timed yet.
    /// </summary>
    public static float timeReal_Last = -1F;
    public void GUI_Update_When_GUI_Is_On(bool onlyUpdate = false)
    {
        if (!GamePlay.DEBUG)
        {
            return;
        }


        // Needs a registered instance, so Initialize must have run first.
        if (!gpa)
        {
            Debug.LogError("GamePlayAdditions. GUI_Update_When_GUI_Is_On. !gpa. . [GamePlayAdditions. ]"); return;
        }

        float deltaTimeReal = 0;
        // The first call yields a zero delta because timeReal_Last is still -1.
        if (timeReal_Last > 0F)
        {
            deltaTimeReal = Time.realtimeSinceStartup - timeReal_Last;
        }
        timeReal_Last = Time.realtimeSinceStartup;

        if (autoStart_LevelAll_Index >= 0 || !string.IsNullOrEmpty(autoStart_Level_Name))
        {
            if (autoStart_LevelIndex_TimeCountDown > 0F) // not always
            {
                autoStart_LevelIndex_TimeCountDown -= deltaTimeReal;
                // Example: starting at 0.2 with steps of 0.15, the countdown is 0.05 after the
                // first call and -0.1 after the second, which launches the level.
                if (autoStart_LevelIndex_TimeCountDown < 0F)
                {
                    int level_LevelsAll_Index_Get = -1;
                    if (autoStart_LevelAll_Index >= 0)
                    {
                        level_LevelsAll_Index_Get = autoStart_LevelAll_Index;
                        Debug.Log("Auto launch level by index: " + level_LevelsAll_Index_Get);
                    }
                    // An index takes precedence; the name is used only when no index is set.
                    if (level_LevelsAll_Index_Get < 0 && !string.IsNullOrEmpty(autoStart_Level_Name))
                    {
                        level_LevelsAll_Index_Get = Levels.LevelsAll_GetByName(autoStart_Level_Name);
                        Debug.Log("Auto launch level by name: '" + autoStart_Level_Name + "' (index is " + level_LevelsAll_Index_Get + ")");
                    }
                    // The order of these calls is set borders, start or reload the level, pause,
                    // then close the current panel.
                    ScreenForGame.Borders_Do_GamePlay_On();
                    GamePlay.gp.Level_Start_Reload(level_LevelsAll_Index_Get, -1);
                    GamePlay.gp.Pause_OnOff(true);
                    GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.gui_Current_Panel, false, 0F, 0F);
                }
            }
        }
    }

    // get needed edits in gpa to GamePlay!!!!
    public void Initialize()
    {
        // Once initialized, further calls do nothing.
        if (initialized)
        {
            return;
        }

        // A second instance logs and returns without setting initialized, which leaves the first
        // one registered as gpa.
        if (gpa)
        {
            Debug.LogError("GamePlayAdditions Awake. Allready gpa. obj = " + DebugMy.Hier(this.gameObject) + ". [GamePlayAdditions. ]"); return;
        }
        gpa = this;

        if (GamePlay.Debug_GameIs)
        {
            if (Logo_And_Launch.script)
            {
                gpa.gameIs_Lite_Version = Logo_And_Launch.script.debug_GameIs_Lite_Version;
            }

            if (gameIs_Only_TRY_PUSH_To_Game)
            {
                // Windows/android debug from StartScene.
                // Have no sens, if united on one scene for iphone
                if (Logo_And_Launch.script && GamePlay.Debug_GameIs && Logo_And_Launch.script.debug_GameIs_For_Bar != GameIs.None)
                {
                    // A debug game type on the bar overrides the inspector values for both type
                    // and subtype.
                    gameIs_ONLY_Editor = Logo_And_Launch.script.debug_GameIs_For_Bar;
                    Debug.Log("GamePlayAdditions. gameIs is got from LOGO_AND_LAUNCH.");

                    gameSubIs_ONLY_Editor = Logo_And_Launch.script.debug_GameSubIs_For_Bar;
                    Debug.Log("GamePlayAdditions. gameSubIs is got from LOGO_AND_LAUNCH.");
                }

                // GamePlay is written and the push logged only when the value differs.
                if (gameIs_ONLY_Editor != GamePlay.gameIs)
                {
                    GamePlay.gameIs = gameIs_ONLY_Editor;
                    Debug.Log("GamePlayAdditions. gameIs is pushed to GamePlay (and it different).");
                }
                if (gameSubIs_ONLY_Editor != GamePlay.gameSubIs)
                {
                    GamePlay.gameSubIs = gameSubIs_ONLY_Editor;
                    Debug.Log("GamePlayAdditions. gameSubIs is pushed to GamePlay (and it different).");
                }

                // Only a true value is pushed; false leaves GamePlay.BusinessDemo_Version as it
                // was.
                if (gameIs_Demo_Business)
                {
                    GamePlay.BusinessDemo_Version = gameIs_Demo_Business;
                }
            }


            // input can be bonly debug

            if (inputIs_Debug_Override != InputIs.None)
            {
                Debug.Log("GamePlayAdditions. inputIs_Debug_Override is pushed to GamePlay: " + inputIs_Debug_Override);
                GamePlay.inputIs_Debug_Override = inputIs_Debug_Override;
            }


            if (platformIs_Debug_Override != PlatformIs.None)
            {
                Debug.Log("GamePlayAdditions. platformIs_Debug_Override is pushed to GamePlay: " + platformIs_Debug_Override);
                GamePlay.platformIs_Debug_Override = platformIs_Debug_Override;
            }

            if (platformGroupIs_Debug_Override != PlatformGroupIs.None)
            {
                Debug.Log("GamePlayAdditions. platformGroupIs_Debug_Override is pushed to GamePlay: " + platformGroupIs_Debug_Override);
                GamePlay.platformGroupIs_Debug_Override = platformGroupIs_Debug_Override;
            }


            if (debug_Internet_Connected)
            {
                InternetMy.IR_Debug_Allways_Connected = debug_Internet_Connected;
            }

            // Recommendations and 4x textures are skipped for a business demo, which may have been
            // switched on just above.
            if (!GamePlay.BusinessDemo_Version && recommendations_Debug)
            {
                GamePlay.debugRecommendations = recommendations_Debug;
            }

            if (!GamePlay.BusinessDemo_Version && screen_4x_Debug)
            {
                ScreenForGame.Textures_4x_Debug = screen_4x_Debug;
            }
        }


        // Reset on every full Initialize, then raised if either an index or a name is configured.
        fastLaunch_If_Possible = false;

        if (autoStart_LevelAll_Index >= 0)
        {
            fastLaunch_If_Possible = true;
        }

        if (!string.IsNullOrEmpty(autoStart_Level_Name))
        {
            fastLaunch_If_Possible = true;
        }

        initialized = true;
    }


    private void Awake()
    {
        Initialize();
    }
}
