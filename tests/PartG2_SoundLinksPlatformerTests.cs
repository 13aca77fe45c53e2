// Part G, jobs 52 and 53: sound and music; URLs, social, leaderboard and ad buttons; the platformer sub-game.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Covers sound, music, links, leaderboards, ads and the platformer sub-game. Each test builds the
/// scene with NewGame, the builders it needs and Play, then drives it with direct calls, clicks or
/// Host.Step. Results are checked on audio sources, PlayerPrefs, the links opened, the active
/// messages of the message box and the queued events. The URL test makes no scene at all and calls
/// URL_Open directly.
/// </summary>
public class PartG2_SoundLinksPlatformerTests : PartG2Test
{
    [Fact]
    public void Job52_One_shot_sound_plays_at_the_listener_and_its_object_goes_after_the_clip_even_in_pause()
    {
        NewGame();
        Play();
        // The pause time scale is set so the test shows that the one-shot object is removed by
        // frames even while the game is paused.
        Time.timeScale = GamePlay.Time_TimeScale_At_Pause;

        AudioSource source = GamePlay.Audio_PlayOneShot_No3D(new AudioClip(0.5f), 0.7f);

        Assert.True(source.isPlaying);
        Assert.Equal(0.7f, source.volume);
        Assert.Same(gp.audioListener_Tr, source.transform.parent);
        Assert.Equal(10000f, source.minDistance);
        Host.Step(10);
        // Unity's bool conversion of the source is false once its object has been destroyed.
        Assert.True(source);
        Host.Step(10);
        Assert.False(source);
    }

    [Fact]
    public void Music_stopped_by_others_goes_on_where_it_was_until_the_game_stops_it()
    {
        NewGame();
        Play();
        AudioSource music = Get<AudioSource>("musicSource");
        gp.Music_Play();
        music.time = 12;
        Host.Step();

        // Stopping all audio leaves the music running at the same time position; only Music_Stop
        // stops it.
        gp.Audio_StopAll();
        Host.Step();
        Assert.True(music.isPlaying);
        Assert.Equal(12, music.time);

        gp.Music_Stop();
        Host.Step();
        Assert.False(music.isPlaying);
    }

    [Fact]
    public void Options_Sound_switches_the_sound_off_and_on_and_saves_it()
    {
        NewGame();
        GameObject options = Options();
        Play();
        // Shows the options panel directly, so the clicks reach its buttons.
        Call("GUI_Panel_On_DoNow", options, 0f, 0f);

        Click(options, "Sound");
        // The first click mutes and saves 0. The second restores 0.8 and saves 1; the 0.8 differs
        // from the 1 the constructor set, so it comes from the game.
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal(0, PlayerPrefs.GetInt("soundOn", 1));
        Click(options, "Sound");
        Assert.Equal(0.8f, AudioListener.volume);
        Assert.Equal(1, PlayerPrefs.GetInt("soundOn", 0));
    }

    [Theory]
    [InlineData("Button. Yes", true)]
    [InlineData("Button. No", false)]
    public void Menu_Facebook_asks_first_then_opens_the_company_page(string answer, bool opened)
    {
        NewGame();
        GameObject menu = MainMenu();
        // The confirmation message must exist in the message box, since the menu button only asks
        // first.
        GameObject box = MessageBox("Sure. Company FaceBook");
        Play();
        Show(menu);

        Click(menu, "Facebook");
        Host.Step(5);
        Assert.True(Find(box, "Sure. Company FaceBook").activeSelf);
        Assert.Empty(Host.opened);
        Click(box, answer);
        Host.Step(5);

        // Either answer returns to the menu; only Yes opens the page.
        Assert.Equal(opened ? new[] { "https://www.facebook.com/examplestudio" } : new string[0], Host.opened);
        Assert.Same(menu, gp.gui_Current_Panel);
    }

    [Theory]
    [InlineData(PlatformIs.Android, "GooglePlay", true, "Stopper. GooglePlay. Not auth")]
    [InlineData(PlatformIs.iOS, "Gamecenter", true, "Stopper. GameCenter. Not auth")]
    [InlineData(PlatformIs.Android, "GooglePlay", false, "Stopper. LeaderBoards off. And why here")]
    public void Leaderboard_button_says_in_the_message_box_that_the_player_is_not_signed_in(PlatformIs platform, string button, bool boardsOn, string message)
    {
        GamePlay.gameIs = GameIs.Classic;
        GamePlay.platformIs_Debug_Override = platform;
        GamePlay.leaderBoardsEtc_On = boardsOn;
        NewGame();
        GameObject menu = MainMenu(button);
        // All three messages are built, so the test can check that only the one matching the
        // platform and the leaderboard setting is shown.
        GameObject box = MessageBox("Stopper. GooglePlay. Not auth", "Stopper. GameCenter. Not auth", "Stopper. LeaderBoards off. And why here");
        Play();
        Show(menu);

        Click(menu, button);
        Host.Step(5);

        Assert.Same(box, gp.gui_Current_Panel);
        // Lists the direct children of the message container that are active.
        Assert.Equal(new[] { message }, Find(box, "Messages Container").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name));
        Assert.False(LeaderBoardsEtc.LeaderBoard_Is_Initialized_And_Ready());
    }

    [Fact]
    public void Leaderboard_sign_in_failure_is_told_once_in_the_menu()
    {
        GamePlay.gameIs = GameIs.Classic;
        GamePlay.platformIs_Debug_Override = PlatformIs.Android;
        NewGame();
        GameObject menu = MainMenu("GooglePlay");
        GameObject box = MessageBox("Stopper. GooglePlay. Not auth");
        Play();
        Show(menu);

        // The sign-in attempt reports its failure in the message box. A later reconnect attempt
        // leaves the menu current, so the failure is told once.
        LeaderBoardsEtc.Initialize_Once();
        Host.Step(5);
        Assert.Same(box, gp.gui_Current_Panel);
        Click(box, "Button. Back");
        Host.Step(5);
        Assert.Same(menu, gp.gui_Current_Panel);

        LeaderBoardsEtc.LeaderBoard_ReconnectLaunch_If_Not();
        Host.Step(5);
        Assert.Same(menu, gp.gui_Current_Panel);
    }

    [Theory]
    [InlineData(2, 3, 1)]   // the first plays are without ads
    [InlineData(4, 4, 0)]   // an ad is due, but none is ready: the count starts again, the game goes on
    public void Menu_Play_in_Classic_counts_the_plays_for_ads_and_goes_on_when_no_ad_is_ready(int skipped, int skippedAfter, int playsAfter)
    {
        GamePlay.gameIs = GameIs.Classic;
        NewGame();
        GameObject menu = MainMenu();
        Play();
        Show(menu);
        // Set after the menu is shown and before Play is clicked.
        GamePlay.ads_Classic_Skip_First_Shows_Skipped_Pref = skipped;

        Click(menu, "Play");

        // With 2 skipped, the count goes to 3 and the plays count is saved as 1. With 4 skipped,
        // the count stays 4 and the plays restart at 0. No message box is shown in either case.
        Assert.Equal(skippedAfter, PlayerPrefs.GetInt("ads_Classic_Skip_First_Shows_Skipped_Pref", -1));
        Assert.Equal(playsAfter, PlayerPrefs.GetInt("ads_Classic_Show_MainMenu_Plays_Without_Pref", -1));
        Assert.Contains(EventWhat.GUI_Panel_On_DoNow_GameMode, Queued().Select(e => e.what));
        Assert.DoesNotContain(EventWhat.ShowMessageBox, Queued().Select(e => e.what));
        Assert.False(Get<GameObject>("messageBox_Panel_Obj").activeSelf);
    }

    [Theory]
    [InlineData(PlatformGroupIs.Web, true, "window.open('http://a.example/x?q=\\'1\\'','_blank')")]
    [InlineData(PlatformGroupIs.Web, false, "http://a.example/x?q='1'")]
    [InlineData(PlatformGroupIs.Mobile, true, "http://a.example/x?q='1'")]
    public void URL_opens_in_a_new_tab_only_on_the_web_and_if_the_player_wants_it(PlatformGroupIs group, bool inTab, string opened)
    {
        GamePlay.platformGroupIs_Debug_Override = group;
        GamePlay.url_OpenInTab_Pref = inTab;

        // On the web with the tab preference, the address is wrapped in a window.open call and its
        // single quotes are escaped with a backslash. In every other case it is opened as given.
        GamePlay.URL_Open("http://a.example/x?q='1'");

        Assert.Equal(new[] { opened }, Host.opened);
    }

    // --- job 53: platformer ---

    GameObject PlatformerScene()
    {
        NewGame();
        GameObject camera = new GameObject("_Platformer. Camera");
        camera.transform.position = new Vector3(0, 2, -10);
        // The camera's start position is recorded as the platformer's initial camera position.
        GamePlay.platformerCamera_Position_Initial = camera.transform.position;
        Set("platformerCameraObj", camera);
        Set("platformerCameraFollow", camera.AddComponent<Camera_Follow>());
        Child(gp.hero_Obj, "hero Parent for anim");
        gp.hero_Obj.AddComponent<Behaviour_HeroOutPointer>();
        // Makes the platformer replay hide the hero's animation child.
        gp.platformer_Hero_Invisible = true;
        Play();
        return camera;
    }

    [Fact]
    public void Job53_Platformer_camera_follows_the_ball_and_arrows_set_its_velocity()
    {
        GameObject camera = PlatformerScene();
        // The buttons are held before the sub-game switch, so the first check shows the velocity
        // passing through unchanged outside the platformer.
        Host.Button("DirectButton_Left", true);
        Host.Button("DirectButton_Up", true);
        Assert.Equal(new Vector3(1, -5, 0), gp.RealTime_Input_Update__Reload_FinalVelocity(new Vector3(1, -5, 0)));   // not in the other games
        GamePlay.gameSubIs = GameSubIs.Platformer;
        gp.ballTr.position = new Vector3(1, 1, 0);
        camera.transform.position = new Vector3(5, 5, 5);

        Call("InitializeAtStart_Platformer");
        Call("Replay_Platformer", World.Basic, false, false, false);
        // The replay puts the camera back at its initial position.
        Assert.Equal(new Vector3(0, 2, -10), camera.transform.position);
        gp.ballTr.position = new Vector3(4, -3, 0);
        Host.Step();
        // (3, -2, -10) is the initial (0, 2, -10) moved by (3, -4), the ball's move from (1, 1) to
        // (4, -3).
        Assert.Equal(new Vector3(3, -2, -10), camera.transform.position);

        // In the platformer the held Left and Up replace the passed (1, -5, 0) with (-8, 8, 0).
        Assert.Equal(new Vector3(-8, 8, 0), gp.RealTime_Input_Update__Reload_FinalVelocity(new Vector3(1, -5, 0)));
        // The platformer also zeroes gravity, turns the jetpack off, stops the hero pointer and
        // hides the hero's animation child.
        Assert.Equal(Vector3.zero, Physics.gravity);
        Assert.True((bool)Field("jetPack_Off").GetValue(null));
        Assert.False(Behaviour_HeroOutPointer.Get(gp.hero_Obj).activeMono);
        Assert.False(Find(gp.hero_Obj, "hero Parent for anim").activeSelf);
    }
}
