// Part G, job 49: menus (main, options, language, pause) and the message box.
using System.Linq;
using UnityEngine;
using Xunit;

public class PartG2_MenusTests : PartG2Test
{
    [Fact]
    public void Job49_Pause_panel_shows_the_stars_and_Back_resumes_the_game()
    {
        NewGame();
        GameObject pause = Panel("pause_Panel_Obj", "gui. Pause panel", new[] { "Back", "Menu", "Options", "Controls", "Shop" }, "Star count");
        // The pause's star text is added to the list of star texts, so that showing the panel
        // writes the current total (42) into it.
        Get<System.Collections.ArrayList>("starsRecording_GUIText_List").Add(Find(pause, "Star count").GetComponent<GUIText>());
        GamePlay.levelsStatistic_Stars = 42;
        Play();
        // guiOn is cleared so that the panel opens from play rather than from another panel.
        gp.guiOn = false;

        Call("GUI_Panel_On", pause, GUI_Anim.Alpha);
        Host.Step(5);
        Assert.Same(pause, gp.gui_Current_Panel);
        // While paused, the time scale is the pause value and the ball is hidden.
        Assert.Equal(GamePlay.Time_TimeScale_At_Pause, Time.timeScale);
        Assert.False(gp.ball.activeSelf);
        Assert.Equal("42", Find(pause, "Star count").GetComponent<GUIText>().text);

        GamePlay.gameOver_InProgress_Now = true;   // the play itself (job 44) is not built here: kept still after the pause
        Click(pause, "Back");
        // Back closes the panel over several frames, so the test steps until the GUI reports it is
        // off.
        StepUntil(() => !gp.guiOn);

        Assert.Null(gp.gui_Current_Panel);
        Assert.False(pause.activeSelf);
        // Resuming restores normal time and shows the ball again.
        Assert.Equal(1f, Time.timeScale);
        Assert.True(gp.ball.activeSelf);
        Assert.Empty(Host.Errors());
    }

    [Theory]
    [InlineData("pause_Panel_Obj")]
    [InlineData("levelCompleteGame_Panel_Obj")]
    public void Pause_and_game_complete_panels_go_to_the_main_menu(string field)
    {
        NewGame();
        GameObject panel = Panel(field, "gui. " + field, new[] { "Back", "Menu", "Options", "Controls", "Shop" });
        Play();
        // Show puts the panel on screen, so its Menu button reacts to the click.
        Show(panel);

        Click(panel, "Menu");

        Assert.Equal(new[] { EventWhat.GUI_Panel_On_DoNow_Menu }, Switches());
    }

    [Theory]
    [InlineData("Button. Yes", 0)]
    [InlineData("Button. No", 1)]
    public void Options_reset_asks_in_the_message_box_and_only_Yes_closes_the_levels(string answer, int levelsCompleteAfter)
    {
        NewGame();
        GameObject options = Options();
        GameObject box = MessageBox("Options. Sure to reset scores", "Options. Sure to reset Levels");
        Play();
        // Level 0 is marked complete so that the reset has something to clear.
        GamePrefs.LevelsComplete_ChangeOne_Recaculate_Save(0, true, false, 0, 0);
        Call("GUI_Panel_On_DoNow", options, 0f, 0f);

        Click(options, "Reset Game");
        Host.Step(5);
        Assert.Same(box, gp.gui_Current_Panel);
        // Reset Game asks the levels question with Yes and No, and does not offer Back.
        Assert.True(Find(box, "Options. Sure to reset Levels").activeSelf);
        Assert.False(Find(box, "Options. Sure to reset scores").activeSelf);
        Assert.True(Find(box, "Button. No").activeSelf);
        Assert.False(Find(box, "Button. Back").activeSelf);

        Click(box, answer);
        Host.Step(5);
        Assert.Same(options, gp.gui_Current_Panel);
        Assert.False(box.activeSelf);
        // Yes clears level 0's completed_Int to 0, and No leaves it at 1. Either answer returns to
        // the options panel.
        Assert.Equal(levelsCompleteAfter, GamePrefs.LevelCompleteInfo_Get(0).completed_Int);
        Assert.Empty(Host.Errors());
    }

    [Fact]
    public void Message_box_with_a_timer_counts_down_and_presses_Back_by_itself()
    {
        NewGame();
        GameObject box = MessageBox("Wait. LeaderBoard. Open");
        Play();
        GameObject credits = Get<GameObject>("credits_Panel_Obj");
        // The credits panel is opened first, so the test can check that the box returns to it when
        // it closes itself.
        Call("GUI_Panel_On_DoNow", credits, 0f, 0f);
        int backs = 0;
        // The callback counts how often the Back action fires and returns true. The timer runs for
        // 1 second.
        gp.MessageBox_Show_BackButton_Timer(EventWhat.None, 0, "Wait. LeaderBoard. Open", (a, b, c) => { backs++; return true; }, 1f);
        Host.Step(5);
        Assert.True(Find(box, "TimerTab Container").activeSelf);
        // Right after opening, the countdown shows the whole second still left.
        Assert.Equal("1", Find(box, "Time").GetComponent<GUIText>().text);

        // Thirty more steps let the second run out. Back must then fire exactly once and the box
        // must give way to the credits panel.
        Host.Step(30);
        Assert.Equal(1, backs);
        Assert.Same(credits, gp.gui_Current_Panel);
        Assert.False(box.activeSelf);
    }

    [Fact]
    public void Language_chosen_on_first_launch_is_saved_and_the_panel_goes_on_to_the_menu()
    {
        NewGame();
        GameObject panel = Panel("language_Panel_Obj", "gui. Language panel", new[] { "Back", "Language Eng", "Language Rus", "Language Ger" }, "Language current. Language");
        Play();
        // Opens the panel as on a first launch, with Back hidden and the main menu as the event to
        // follow.
        Call("GUI_Language_Open", true, true, EventWhat.GUI_Panel_On_DoNow_Menu, 0f);
        Assert.Same(panel, gp.gui_Current_Panel);
        Assert.False(Find(panel, "Back").activeSelf);

        Click(panel, "Language Rus");
        Host.Step();

        Assert.Equal(LanguageType.Rus, GamePlay.languageIs);
        Assert.Equal(LanguageSwitcher.LanguageTypeInfo_Get(LanguageType.Rus).guiName, Find(panel, "Language current. Language").GetComponent<GUIText>().text);
        Assert.True(GamePlay.language_Was_SelectedOnce);
        // The choice is saved under the "languageIs" key as the enum's int value.
        Assert.Equal((int)LanguageType.Rus, PlayerPrefs.GetInt("languageIs", 0));
        Assert.Contains(EventWhat.GUI_Panel_On_DoNow_Menu, Queued().Select(e => e.what));
        Assert.Empty(Host.Errors());
    }

    [Theory]
    [InlineData(-1, 2)]     // first time: the first level not played
    [InlineData(1, 1)]      // the last one looked at
    [InlineData(7, 2)]      // but never past the first not played
    public void Main_menu_Levels_opens_the_level_map_at_the_level_to_play(int lastInLevelMap, int opensAt)
    {
        NewGame();
        GameObject menu = MainMenu();
        Play();
        // Levels 0 and 1 are complete, so the first level not played is 2.
        GamePrefs.LevelsComplete_ChangeOne_Recaculate_Save(0, true, false, 0, 0);
        GamePrefs.LevelsComplete_ChangeOne_Recaculate_Save(1, true, false, 0, 0);
        GamePlay.level_Last_InLevelMap = lastInLevelMap;
        Show(menu);

        Click(menu, "Levels");

        // The level map event carries the level to open at in float_1. This is the last level
        // looked at, capped at the first level not played.
        Assert.Equal(opensAt, QueuedEvent(EventWhat.GUI_Panel_On_DoNow_LevelMap).float_1);
        Assert.Empty(Host.Errors());
    }
}
