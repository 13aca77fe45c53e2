// Part G, job 48: Levels mode (pickups, exit, complete, level-finished panel, bonus levels).
using System.Collections;
using System.Linq;
using UnityEngine;
using Xunit;

public class PartG2_LevelsTests : PartG2Test
{
    void LevelScene() { NewGame(); LevelObjects(); }

    [Fact]
    public void Job48_Level_exit_saves_the_level_its_crystals_and_stars_then_switches_to_the_level_finished_panel()
    {
        // Each test starts from NewGame, and every check below reads state that these calls set
        // up.
        NewGame();
        GUIText starsText = LevelObjects();
        Play();
        Call("RecommendationConditions_Init_LoadPrefs__After_Shop");
        // Levels 0 to 2 are marked complete, so level 3 is the first one not played and can be
        // started next.
        Complete(0, 1, 2);
        // The star total starts at 100 so the assertions can check that the pickups add to it. The
        // two stars and one crystal below must bring it to 132.
        GamePlay.levelsStatistic_Stars = 100;
        // Starts level 3 as a normal level, since -1 is the bonus argument used for non-bonus play
        // throughout these tests.
        gp.Level_Start_OnlyLevelVars(3, -1);

        gp.Ball_AndTrigger_Level_Star();
        gp.Ball_AndTrigger_Level_Star();
        gp.Ball_AndTrigger_Level_Crystal();
        // The stars text shows the running total during play, before the exit saves anything.
        Assert.Equal("132", starsText.text);
        // The exit handler is a coroutine, so it runs over several frames. It needs a GameObject
        // for the exit it was triggered by.
        gp.StartCoroutine(gp.Ball_AndTrigger_Level_Exit_Reload(new GameObject("level exit")));
        // The asserts wait until the coroutine has queued its next event. Reading earlier would
        // catch the exit half done, with the hero still active and nothing saved.
        StepUntil(() => gp.eq.eventsInQueue > 0);

        Assert.Equal(132, GamePlay.levelsStatistic_Stars);
        Assert.False(gp.hero_Obj.activeSelf);
        // A fresh exit queues the level-finished event with float_1 set to 0. The shop test below
        // expects 1 when the panel is reopened after a return from the shop.
        Assert.Equal(0, QueuedEvent(EventWhat.GUI_Panel_On_DoNow_LevelFinished).float_1);
        Assert.Equal(1, gp.crystalsRecording_CollectedOnLevel_Last_Level_Complete);
        // Marks the basic prefs as loaded and reloads the completion records. The asserts then
        // read level 3 back through the same load path the game uses.
        GamePrefs.basicPrefs_Loaded = true;
        GamePrefs.LevelsComplete_Load_Init();
        LevelCompleteInfo saved = GamePrefs.LevelCompleteInfo_Get(3);
        Assert.True(saved.Completed());
        Assert.Equal(1, saved.crystals_Int);
        // Levels 0 to 3 are now complete, so the first level not played moves on to 4.
        Assert.Equal(4, GamePrefs.LevelsComplete_Get_FirstNotPlayed_Index());
        Assert.Empty(Host.Errors());
    }

    [Fact]
    public void Job48_a_worlds_bonus_level_stays_closed_until_its_levels_are_complete_with_all_their_crystals()
    {
        NewGame();
        // Real level data is needed here, because the bonus rule compares each level's stored
        // crystals with LevelMy.Crystal_Count_Default.
        Levels.LevelsAll_Create();   // the game's own levels, each with LevelMy's crystals
        GamePrefs.LevelsComplete_ResetCompleteInfo();
        GameObject map = LevelMap();
        Play();
        Show(map);
        Call("LevelMap_Bonus_Init_OnOpen_FirstOfAll", map);
        Complete(Enumerable.Range(0, 20).ToArray());   // world 0 complete, no crystal picked up
        // Levels 0 to 18 get the full default crystal count and level 19 is left without any. The
        // world is therefore complete, but its crystals are not all in.
        for (int l = 0; l < 19; l++) GamePrefs.LevelsComplete_ChangeOne_Recaculate_Save(l, true, false, LevelMy.Crystal_Count_Default, 0);

        // The map is rebuilt for world 0 before each check, because the bonus buttons are set when
        // the panel is built.
        Call("LevelMap_Builder_Init_OnPanelOn", 0);
        Assert.True(Find(map, "Bonus button Closed").activeSelf);

        // Giving level 19 its crystals completes the world's crystal count, so the rebuilt map
        // must swap the closed bonus button for the open one.
        GamePrefs.LevelsComplete_ChangeOne_Recaculate_Save(19, true, false, LevelMy.Crystal_Count_Default, 0);
        Call("LevelMap_Builder_Init_OnPanelOn", 0);
        Assert.False(Find(map, "Bonus button Closed").activeSelf);
        Assert.True(Find(map, "Bonus button Open").activeSelf);
        Assert.Empty(Host.Errors());
    }

    /// <summary>
    /// Builds the level-finished panel with its buttons and a background of six crystal parents.
    /// Their order is counts 0 to 3, then "huge" and "tutorial". Entries 4 and 5 are also set as
    /// the huge and tutorial fields.
    /// </summary>
    GameObject LevelFinished()
    {
        GameObject panel = Panel("levelFinished_Panel_Obj", "gui. Level Finished panel",
            new[] { "Menu", "Level map", "Level map as Menu", "Shop", "Bonus button Open", "Replay", "Next", "Next with Bonus" });
        var background = new GameObject("gui. Level Finished background");
        var crystals = new ArrayList();
        foreach (string c in new[] { "0", "1", "2", "3", "huge", "tutorial" })
        {
            var one = new GameObject("cristals " + c + " parent");
            one.transform.parent = background.transform;
            crystals.Add(one.AddComponent<OneGameObj>());
        }
        Set("levelFinished_Background_Parent_Obj", background);
        Set("levelFinished_Background_Crystals_ArrayList_OneGame", crystals);
        Set("levelFinished_Background_Crystals_Huge_One", crystals[4]);
        Set("levelFinished_Background_Crystals_Tutorial_One", crystals[5]);
        // The background starts hidden, so the test can see the panel itself switch it on.
        background.SetActive(false);
        return panel;
    }

    [Theory]
    [InlineData(-1, 2, false, "cristals 2 parent", false)]
    [InlineData(-1, 3, false, "cristals 3 parent", true)]    // all crystals of world 0 are in: its bonus level is offered
    [InlineData(-1, 3, true, "cristals 3 parent", false)]    // unless that bonus level was done
    [InlineData(0, 0, false, "cristals huge parent", false)] // a bonus level itself
    public void Level_finished_panel_shows_the_crystals_of_the_play_and_offers_the_world_bonus(int bonus, int crystals, bool bonusDone, string shown, bool bonusOffered)
    {
        LevelScene();
        GameObject panel = LevelFinished();
        Play();
        // All 20 levels of world 0 are completed with 3 crystals each, except level 5. Level 5
        // gets the case's crystal count, so the world is full only when that count is 3.
        for (int l = 0; l < 20; l++) GamePrefs.LevelsComplete_ChangeOne_Recaculate_Save(l, true, false, l == 5 ? crystals : 3, 0);
        // Marks world 0's bonus level as already completed, which must stop the panel from
        // offering it again.
        if (bonusDone) gp.LevelMap_BonusInfo_Completed_SetCompleted(false, 0, true);
        // Makes level 5 current. A bonus of 0 means the play was world 0's bonus level, which
        // shows the "huge" crystal instead of a count.
        gp.Level_Current_Set_Direct(5, bonus);
        gp.crystalsRecording_CollectedOnLevel_Last_Level_Complete = crystals;

        Call("GUI_Panel_On_DoNow", panel, 0f, 0f);

        GameObject background = Get<GameObject>("levelFinished_Background_Parent_Obj");
        Assert.True(background.activeSelf);
        // Exactly one child of the background may be active, and it must be the one named by the
        // case.
        Assert.Equal(new[] { shown }, background.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name));
        Assert.Equal(bonusOffered, Find(panel, "Bonus button Open").activeSelf);
        Assert.Same(panel, gp.gui_Current_Panel);
        Assert.Empty(Host.Errors());
    }

    [Fact]
    public void Level_finished_panel_back_from_the_shop_shows_its_crystal_again_and_still_no_bonus_button()
    {
        LevelScene();
        GameObject panel = LevelFinished();
        GameObject shop = ShopScene();
        Play();
        // Only levels 0 to 5 are complete, so world 0 is not full and no bonus button may appear.
        Complete(0, 1, 2, 3, 4, 5);
        gp.Level_Current_Set_Direct(5, -1);
        gp.crystalsRecording_CollectedOnLevel_Last_Level_Complete = 1;
        GameObject crystal = Find(Get<GameObject>("levelFinished_Background_Parent_Obj"), "cristals 1 parent");
        Call("GUI_Panel_On_DoNow", panel, 0f, 0f);

        Click(panel, "Shop");
        StepUntil(() => gp.gui_Current_Panel == shop && !gp.guiSwitchingNow);
        // While the shop is open, the crystal of the play is hidden.
        Assert.False(crystal.activeSelf);
        Click(shop, "Menu");
        Assert.Equal(1, QueuedEvent(EventWhat.GUI_Panel_On_DoNow_LevelFinished).float_1);
        // what that event does once the play is off (Replay_Total_Off needs the whole field: not built here)
        Call("GUI_Panel_Off_DoNow", shop, false, 0f, 0f);
        // Reopens the panel with 1 as its first float, matching the float_1 of the event that the
        // shop's Menu button queued.
        Call("GUI_Panel_On_DoNow", panel, 1f, 0f);

        // Coming back with that flag must show the same crystal again.
        Assert.True(crystal.activeSelf);
        Assert.False(Find(panel, "Bonus button Open").activeSelf);
        Assert.Same(panel, gp.gui_Current_Panel);
    }

    [Theory]
    [InlineData(-1, "Next", 6, EventWhat.Level_Start_Current)]
    [InlineData(1, "Next", 8, EventWhat.Level_Start_Current)]            // after a bonus level: the first level not played
    [InlineData(4, "Next", 5, EventWhat.GUI_Panel_On_DoNow_LevelMap)]     // after the last world's bonus: the map
    [InlineData(-1, "Replay", 5, EventWhat.Level_Start_Current)]
    [InlineData(-1, "Level map", 5, EventWhat.GUI_Panel_On_DoNow_LevelMap)]
    public void Level_finished_buttons_choose_the_level_to_play_next(int bonus, string button, int levelAfter, EventWhat then)
    {
        LevelScene();
        GameObject panel = LevelFinished();
        Play();
        // Levels 0 to 7 are complete, so 8 is the first level not played. Level 5 is the current
        // one in every case.
        Complete(Enumerable.Range(0, 8).ToArray());
        gp.Level_Current_Set_Direct(5, bonus);
        Call("GUI_Panel_On_DoNow", panel, 0f, 0f);

        Click(panel, button);

        // Replay and Level map keep level 5. Next after the last world's bonus also keeps it and
        // opens the map instead.
        Assert.Equal(levelAfter, GamePlay.level_Current);
        Assert.Contains(then, Queued().Select(e => e.what));
        Assert.Empty(Host.Errors());
    }

    [Theory]
    [InlineData(false, 3, EventWhat.Level_Start_Current)]                      // the first level not played
    [InlineData(false, 4, EventWhat.GUI_Panel_On_DoNow_ShopMessageBox)]        // the one after it: skip the first for stars?
    [InlineData(false, 9, null)]                                               // closed
    [InlineData(true, 15, EventWhat.GUI_Panel_On_DoNow_Lite_ThatsAll)]         // past the lite edition
    public void Level_map_button_plays_its_level_or_offers_a_skip_or_ends_the_lite_edition(bool lite, int level, EventWhat? then)
    {
        NewGame();
        GameObject map = LevelMap();
        LevelObjects();
        Play();
        GamePlayAdditions.gpa.gameIs_Lite_Version = lite;
        Call("ShopItems_Init_Once");
        // The lite case completes levels 0 to 14 so that level 15 is open but lies past the lite
        // edition. The full case completes 0 to 2.
        Complete(Enumerable.Range(0, lite ? 15 : 3).ToArray());
        GUIMy.Panel_On(map);
        gp.gui_Current_Panel = map;
        Call("LevelMap_Bonus_Init_OnOpen_FirstOfAll", map);
        // Builds the map around the level under test, so its button exists for the click.
        Call("LevelMap_Builder_Init_OnPanelOn", level);

        Click(Find(map, "Level button Open Complete. " + level));

        // A closed button queues no switch at all, so the expected list is empty for level 9.
        Assert.Equal(then == null ? new EventWhat[0] : new[] { then.Value }, Switches());
        // level_Current changes only when the clicked level actually starts. Otherwise it stays at
        // -1.
        Assert.Equal(then == EventWhat.Level_Start_Current ? level : -1, GamePlay.level_Current);
        Assert.Empty(Host.Errors());
    }

    [Theory]
    [InlineData(false, 14, EventWhat.GUI_Panel_On_DoNow_LevelFinished)]
    [InlineData(true, 14, EventWhat.GUI_Panel_On_DoNow_Lite_ThatsAll)]   // the lite edition ends with its last level
    [InlineData(false, 39, EventWhat.GUI_Panel_On_DoNow_LevelCompleteGame)]
    public void Level_complete_ends_the_lite_edition_and_the_game_at_their_last_level(bool lite, int level, EventWhat then)
    {
        LevelScene();
        Play();
        GamePlayAdditions.gpa.gameIs_Lite_Version = lite;
        Call("RecommendationConditions_Init_LoadPrefs__After_Shop");
        // All levels before the one under test are complete, so it is reached in order. Level 14
        // is the last lite level and 39 the last level of the game.
        Complete(Enumerable.Range(0, level).ToArray());
        gp.Level_Start_OnlyLevelVars(level, -1);

        gp.Level_Complete_NowExit();

        // The switch after completion is the only one queued, and it depends on the edition and on
        // the level.
        Assert.Equal(new[] { then }, Switches());
        Assert.True(GamePrefs.LevelCompleteInfo_Get(level).Completed());
    }
}
