// Part D: input hit tests, GUI buttons and panels, input platform, screen fit, language, event queue, cheat codes.
using System.Collections;
using System.Reflection;
using UnityEngine;
using Xunit;

public class PartD_InputGuiScreenLanguageEventsTests : GameTest
{
    static readonly Vector3 Center = new Vector3(512, 384, 0);   // the middle of the 1024x768 screen
    /// <summary>
    /// A point outside every test texture, used to show a miss.
    /// </summary>
    static readonly Vector3 Away = new Vector3(10, 10, 0);

    /// <summary>
    /// Resets the static input, GUI, click-sound, cheat and language switches that tests change.
    /// Each test gets a new instance, and these statics would otherwise carry over.
    /// </summary>
    public PartD_InputGuiScreenLanguageEventsTests()
    {
        InputProcs.HitInput_Reset();
        InputMy.Initialize();
        GUIMy.update_TouchPhase_EndedEtc_NotUse = false;
        GUI_Element.Sound_Click_Play__Global_On();
        CheatButtons.Log = false;
        GamePlay.cameraTr = null;
        LanguageSwitcher.Fix_Unity_Bug_InvisibleRussin_WithoutSymbols = false;
    }

    // ---- scene builders

    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent;
        // The local position is set after parenting, so x and y are relative to the parent. For
        // GUI objects they are viewport fractions.
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    // a GUITexture centred on its viewport position, size pixels wide
    static GameObject Tex(string name, Transform parent, float x, float y, float size = 100)
    {
        GameObject go = Obj(name, parent, x, y);
        // Zero scale leaves the size to the pixelInset alone, and an inset starting at minus half
        // the size centres it on the position. At (0.5,0.5) on 1024x768, a 100-pixel texture
        // covers 462..562 by 334..434.
        go.transform.localScale = Vector3.zero;
        go.AddComponent<GUITexture>().pixelInset = new Rect(-size / 2, -size / 2, size, size);
        return go;
    }

    // a button as the scenes have it: usu/act children, then its GUI_Element
    static GameObject Button(string name, Transform panel, float x = 0.5f, float y = 0.5f, bool element = true)
    {
        // usu and act sit at (0,0) under the button. With element false, the caller can add more
        // children before the GUI_Element is added.
        GameObject b = Obj(name, panel, x, y);
        Tex("usu", b.transform, 0, 0);
        Tex("act", b.transform, 0, 0);
        if (element) b.AddComponent<GUI_Element>();
        return b;
    }

    /// <summary>
    /// Uses the quiet search, so a missing child gives null without an error.
    /// </summary>
    static GameObject Child(GameObject o, string name) { return ProcsUnityMy.Object_Find_In_Children(o, name, true); }

    /// <summary>
    /// InputMy.Initialize follows the device change so that touchUse and mouseUse match the new
    /// platform.
    /// </summary>
    static void PC() { Host.Device(RuntimePlatform.WindowsPlayer, false, 1024, 768, 132f); InputMy.Initialize(); }
    static void Phone() { Host.Device(RuntimePlatform.Android, false, 1024, 768, 132f); InputMy.Initialize(); }

    // one finger; the device moves the simulated mouse with the first touch, as Unity does
    static void Finger(TouchPhase phase, Vector3 at, int id = 0)
    {
        Host.Touches(new Touch { fingerId = id, phase = phase, position = at });
        Host.Mouse(at, false);
    }

    // GamePlay with only the fields a job reads; its object stays inactive so the boot does not start
    static GamePlay Gp()
    {
        GameObject host = new GameObject("game play");
        host.SetActive(false);
        // The GamePlay is stored in the static GamePlay.gp, which the code under test reads.
        GamePlay.gp = host.AddComponent<GamePlay>();
        return GamePlay.gp;
    }

    // ---- 16. hit tests

    [Fact]
    public void Job16_A_click_hits_the_GUI_texture_it_was_pressed_and_released_on()
    {
        PC();
        GameObject play = Tex("Play", null, 0.5f, 0.5f);
        GameObject quit = Tex("Quit", null, 0.1f, 0.5f);

        Host.Mouse(Center, true);
        // Both textures are tested in the same press frame, and only play, under the mouse,
        // records the press. After a frame step, the release at the same point clicks play and not
        // quit.
        bool playDown = InputProcs.HitTest_AllInput(play, true, false, true);
        bool quitDown = InputProcs.HitTest_AllInput(quit, true, false, true);
        Host.Step();
        Host.Mouse(Center, false);

        Assert.True(playDown);
        Assert.False(quitDown);
        Assert.True(InputProcs.HitTest_AllInput(play));
        Assert.False(InputProcs.HitTest_AllInput(quit));
    }

    [Fact]
    public void HitTest_A_release_on_an_object_pressed_elsewhere_is_no_click()
    {
        PC();
        GameObject play = Tex("Play", null, 0.5f, 0.5f);
        GameObject quit = Tex("Quit", null, 0.1f, 0.5f);

        // (102,384) is inside quit, whose centre is at 0.1 × 1024 = 102.4, so the press belongs to
        // quit. The later release over play is no click on play.
        Host.Mouse(new Vector3(102, 384, 0), true);
        InputProcs.HitTest_AllInput(quit, true, false, true);
        InputProcs.HitTest_AllInput(play, true, false, true);
        Host.Step();
        Host.Mouse(Center, false);

        Assert.False(InputProcs.HitTest_AllInput(play));
    }

    [Theory]
    [InlineData(TouchPhase.Began, true, false, true)]    // down
    [InlineData(TouchPhase.Ended, true, true, false)]    // up
    [InlineData(TouchPhase.Moved, false, false, false)]  // held
    public void HitTest_A_touch_hits_in_the_phase_asked_for(TouchPhase phase, bool needButton, bool needUp, bool needDown)
    {
        Phone();
        GameObject play = Tex("Play", null, 0.5f, 0.5f);
        // For the up and held phases, a Began frame comes first so the hit test has seen the touch
        // start on the texture.
        if (phase != TouchPhase.Began)
        {
            Finger(TouchPhase.Began, Center);
            InputProcs.HitTest_AllInput(play, false);   // as a button's look is updated every frame
            Host.Step();
        }

        Finger(phase, Center);
        Assert.True(InputProcs.HitTest_AllInput(play, needButton, needUp, needDown));
        Finger(phase, Away);
        Assert.False(InputProcs.HitTest_AllInput(play, needButton, needUp, needDown));
    }

    [Fact]
    public void HitTest_A_second_finger_that_begins_on_a_button_presses_it()
    {
        Phone();
        GameObject jump = Tex("Jump", null, 0.5f, 0.5f);
        // Finger 0 rests away from the button while finger 1 begins on it, so the hit test must
        // look past the first touch.
        Host.Touches(new Touch { fingerId = 0, phase = TouchPhase.Stationary, position = Away }, new Touch { fingerId = 1, phase = TouchPhase.Began, position = Center });
        Host.Mouse(Away, false);   // the simulated mouse stays with the first finger

        Assert.True(InputProcs.HitTest_AllInput(jump, true, false, true));
    }

    [Fact]
    public void HitTest_An_object_without_GUIText_or_GUITexture_is_an_error()
    {
        GameObject empty = Obj("Empty", Obj("Panel").transform);

        // The hit test needs a GUIText or GUITexture, and the error names the object and its
        // parent.
        Assert.False(InputProcs.HitTest_Coord(empty, Center));
        Assert.Contains("Error: HitTest_Coord. No GUIXxx in 'Empty. Parent=Panel", Host.log);
        Assert.False(InputProcs.HitTest_AllInput_In_Child(empty, "Nothing"));
        Assert.Contains("Error: HitTest_In_Child. Not found 'Nothing' in: Empty", Host.log);
    }

    [Theory]
    [InlineData(false, true)]
    [InlineData(true, false)]
    public void HitTest_Legacy_A_touch_that_began_on_another_panel_does_not_click(bool panelChanged, bool click)
    {
        GamePlay gp = Gp();
        gp.gui_Current_Panel = Obj("gui. Menu");
        GameObject play = Tex("Play", null, 0.5f, 0.5f);
        // The touch begins while "gui. Menu" is current. Its release on the same texture clicks
        // only if the current panel has not changed since.
        Finger(TouchPhase.Began, Center);
        ProcsUnityMy.LEGACY_HitTest_AllInput(play, true, false, true);
        Host.Step();

        if (panelChanged) gp.gui_Current_Panel = Obj("gui. Options");
        Finger(TouchPhase.Ended, Center);

        Assert.Equal(click, ProcsUnityMy.LEGACY_HitTest_AllInput(play));
    }

    [Theory]
    [InlineData(TouchPhase.Moved, true)]
    [InlineData(TouchPhase.Stationary, true)]
    [InlineData(TouchPhase.Ended, false)]
    public void HitTest_Slider_follows_only_its_finger_and_skips_the_other(TouchPhase phase, bool held)
    {
        Gp();
        GameObject slider = Tex("Slider", null, 0.5f, 0.5f, 200);
        var other = new Touch { fingerId = 0, phase = TouchPhase.Moved, position = Center };
        var mine = new Touch { fingerId = 1, phase = phase, position = new Vector3(900, 700, 0) };   // off the slider
        Host.Touches(other, mine);

        // following finger 1: any continuing phase holds the slider, wherever the finger is
        Assert.Equal(held, Input_AdvancedLegacy.ADVANCED_LEGACY_HitTest_AllInput(slider, false, new Touch(), true, mine, true, true, false));
        if (held) Assert.Equal(1, Input_AdvancedLegacy.advancedLegacy_HitTest_AllInput__Last_TouchUnity.fingerId);
        // skipping finger 0, which alone is on the slider: no hit
        Assert.False(Input_AdvancedLegacy.ADVANCED_LEGACY_HitTest_AllInput(slider, true, other, false, new Touch(), false, true, false));
        // not skipping it: hit by finger 0
        Assert.True(Input_AdvancedLegacy.ADVANCED_LEGACY_HitTest_AllInput(slider, false, new Touch(), false, new Touch(), false, true, false));
    }

    // ---- 17. buttons and panels

    // a GamePlay that can play the click sound
    static AudioClip ClickSound()
    {
        // The click needs a listener transform and the common click clip. The returned clip lets
        // Playing find the source that plays it.
        GamePlay gp = Gp();
        gp.audioListener_Tr = Obj("audio. Listener").transform;
        return gp.gui_Sound_ClickCommon = new AudioClip(0.2f);
    }

    static AudioSource Playing(AudioClip clip)
    {
        // Returns any AudioSource in the scene that is playing the clip. Null means the click was
        // not played.
        foreach (AudioSource a in Object.FindObjectsOfType(typeof(AudioSource))) if (a.clip == clip && a.isPlaying) return a;
        return null;
    }

    static GameObject OptionsPanel(out GameObject sound)
    {
        GameObject panel = Obj("gui. Options");
        // The button is built without its GUI_Element, so the @hint child exists before the
        // element is added and initialised.
        sound = Button("Sound", panel.transform, 0.5f, 0.5f, false);
        GameObject hint = Obj("@hint", sound.transform);
        hint.AddComponent<GUIText>();
        sound.AddComponent<GUI_Element>();
        // "[invisible]" and "@sale note" are children the panel must hide when it is switched on.
        Tex("[invisible]", panel.transform, 0.5f, 0.5f);
        Obj("@sale note", panel.transform).AddComponent<GUIText>();
        // The panel's GUI_Element is added last, after all its children exist.
        panel.AddComponent<GUI_Element>();
        return panel;
    }

    [Fact]
    public void Job17_A_button_shows_act_while_pressed_and_clicks_with_its_sound_on_release()
    {
        PC();
        AudioClip click = ClickSound();
        GameObject panel = OptionsPanel(out GameObject sound);

        // Switching the panel on hides "[invisible]" and the '@' children, and the button starts
        // with act off.
        GUIMy.Panel_On(panel);
        Assert.False(Child(panel, "[invisible]").activeSelf);
        Assert.False(Child(panel, "@sale note").activeSelf);   // '@' children stay hidden: not switched on again after the panel's own pass
        Assert.False(Child(sound, "act").activeSelf);
        // Nothing is pressed, so there is no click. The update keeps the usual look and hides the
        // hint.
        Assert.False(GUIMy.Button_HitTest_And_Update(panel, "Sound"));   // the GUI update of the same frame
        Assert.True(Child(sound, "usu").activeSelf);
        Assert.False(Child(sound, "act").activeSelf);
        Assert.False(Child(sound, "@hint").activeSelf);

        // While the mouse is held over the button, act shows and usu hides, but there is no click
        // and no sound yet.
        Host.Mouse(Center, true);
        Assert.False(GUIMy.Button_HitTest_And_Update(panel, "Sound"));
        Assert.True(Child(sound, "act").activeSelf);
        Assert.False(Child(sound, "usu").activeSelf);
        Assert.Null(Playing(click));

        Host.Step();
        Host.Mouse(Center, false);
        // After a frame step, the release over the same button clicks. The click clip then plays
        // from a source under the audio listener.
        Assert.True(GUIMy.Button_HitTest_And_Update(panel, "Sound"));
        Assert.NotNull(Playing(click));
        Assert.Equal("audio. Listener", Playing(click).transform.parent.name);
    }

    [Theory]
    [InlineData(false, false, true)]
    [InlineData(true, false, false)]   // all click sounds off
    [InlineData(false, true, false)]   // this element's sound off
    public void Button_The_click_sound_obeys_the_global_and_the_element_switch(bool globalOff, bool elementOff, bool plays)
    {
        AudioClip click = ClickSound();
        GUI_Element element = Button("Sound", null).GetComponent<GUI_Element>();
        element.sound_Click_Off = elementOff;
        if (globalOff) GUI_Element.Sound_Click_Play__Global_Off();

        // The rows: with both switches on it plays; the global switch off stops the click; the
        // element's own flag off stops its click.
        element.Sound_Click_Play();

        Assert.Equal(plays, Playing(click) != null);
    }

    [Fact]
    public void Button_Forced_to_its_usual_look_for_a_moment_while_GUIMy_runs()
    {
        PC();
        new GameObject("gui. My").AddComponent<GUIMy>();
        GameObject play = Button("Play", null);
        Host.Mouse(Center, true);

        // The usual look is forced while the mouse is still down. After 0.3 s the force has ended
        // and act shows again for the held press.
        GUIMy.update_Force_ResetToUsual_On();
        GUIMy.Button_HitTest_And_Update(play);
        Assert.True(Child(play, "usu").activeSelf);

        Host.Step(9);   // 0.3 s
        GUIMy.Button_HitTest_And_Update(play);
        Assert.True(Child(play, "act").activeSelf);
    }

    [Fact]
    public void Button_A_touch_that_ends_is_not_a_press_when_the_GUI_update_asks_so()
    {
        Phone();
        GameObject play = Button("Play", null);
        Finger(TouchPhase.Began, Center);
        GUIMy.Button_HitTest_And_Update(play);
        Host.Step();

        Finger(TouchPhase.Ended, Center);
        // With this flag on, a touch in the Ended phase does not count as held, so Button_Update
        // shows usu.
        GUIMy.update_TouchPhase_EndedEtc_NotUse = true;
        GUIMy.Button_Update(Child(play, "usu"), Child(play, "act"));

        Assert.True(Child(play, "usu").activeSelf);
        Assert.False(Child(play, "act").activeSelf);
    }

    [Fact]
    public void Button_Without_usu_or_a_name_not_in_the_panel_is_an_error()
    {
        GameObject panel = Obj("gui. Pause");
        GameObject broken = Obj("Broken", panel.transform);
        Tex("act", broken.transform, 0, 0);

        // A button with only an act child is reported as having no usu. The next two calls use a
        // name not in the panel and a plain texture that is not a button.
        Assert.False(GUIMy.Button_HitTest_And_Update(broken));
        Assert.Contains("Error: Button_HitTest_And_Update. Button without usu = Broken. Panel=gui. Pause", Host.log);
        Assert.False(GUIMy.Button_HitTest_And_Update(panel, "Resume"));
        Assert.Contains(Host.log, l => l.StartsWith("Error: Button_HitTest_And_Update. Not found 'Resume' in panel_Obj"));
        Assert.False(GUIMy.Button_HitTest_And_Update(Tex("Label", panel.transform, 0, 0)));
        Assert.Contains("Error: GUIMy. Button_HitTest_And_Update. Not a button = Label parent = gui. Pause", Host.log);
    }

    [Theory]
    [InlineData("GUI_Base")]
    [InlineData("GUI_Element")]
    [InlineData("GUI_Panel")]
    [InlineData("LanguageSwitcher")]
    public void Get_A_missing_component_is_logged_unless_asked_not_to(string type)
    {
        GameObject bare = Obj("bare");
        // Picks one of the four Get methods by the theory's type name. The quiet flag decides
        // whether a missing component is logged.
        System.Func<bool, Object> get = quiet =>
            type == "GUI_Base" ? GUI_Base.Get(bare, quiet) :
            type == "GUI_Element" ? GUI_Element.Get(bare, quiet) :
            type == "GUI_Panel" ? (Object)GUI_Panel.Get(bare, quiet) : LanguageSwitcher.Get(bare, quiet);

        // The quiet call comes first with no errors, then the loud call with exactly one error
        // naming the type.
        Assert.Null(get(true));
        Assert.Empty(Host.Errors());
        Assert.Null(get(false));
        Assert.StartsWith("Error: " + type + ". No component in obj = ", Assert.Single(Host.Errors()));
    }

    [Fact]
    public void Element_Needs_direct_children_and_its_state_children_at_zero()
    {
        // A GUI_Element needs direct children, so adding one to an object without any logs an
        // error at once.
        Obj("alone").AddComponent<GUI_Element>();
        Assert.Contains("Error: GUI_Element. Init. No _direct_ children found in: alone", Host.log);

        GameObject b = Obj("Shifted");
        // usu at x 0.1 still counts as a standard child, but its non-zero position is an error.
        Tex("usu", b.transform, 0.1f, 0);
        GUI_Element e = b.AddComponent<GUI_Element>();
        Assert.True(e.has_Standard_Children);
        Assert.Contains(Host.log, l => l.StartsWith("Error: GUI_Element. x,y must be 0 in usu/act/etc."));
        // An unknown child name gives null and an error naming the element.
        Assert.Null(e.Obj_GetByName_Fast("Other"));
        Assert.Contains("Error: GUI_Element. Obj_GetByName_Fast. Not found = Other. In Shifted", Host.log);
    }

    // ---- 18. input platform and real-time delta

    [Theory]
    [InlineData(RuntimePlatform.Android, true)]
    [InlineData(RuntimePlatform.IPhonePlayer, true)]
    [InlineData(RuntimePlatform.WP8Player, true)]
    [InlineData(RuntimePlatform.WindowsPlayer, false)]
    [InlineData(RuntimePlatform.OSXEditor, false)]
    public void Input_Touch_or_mouse_by_platform(RuntimePlatform platform, bool touch)
    {
        Host.Device(platform, false, 1024, 768, 132f);
        Assert.True(InputMy.Initialize());
        // Touch is used for the three mobile platforms and the mouse otherwise, the editor
        // included.
        Assert.Equal(touch, InputMy.touchUse);
        Assert.Equal(!touch, InputMy.mouseUse);
    }

    [Fact]
    public void Job18_The_real_time_delta_and_the_drag_go_on_while_the_game_is_paused()
    {
        PC();
        GameObject slider = Tex("Slider", null, 0.5f, 0.5f, 200);
        // Update_Do and Update_Do_AtEnd bracket the press, as the start and end of a game frame
        // would.
        InputMy.Update_Do();
        Host.Mouse(Center, true);
        InputProcs.HitTest_AllInput(slider, false);
        InputMy.Update_Do_AtEnd();

        // With time stopped, Time.deltaTime is 0, but the real delta covers the three steps. The
        // drag delta and its time are still measured.
        Time.timeScale = 0;
        Host.Step(3);
        InputMy.Update_Do();
        // The mouse moves 30 pixels right while held on the slider, giving a delta position of
        // (30,0).
        Host.Mouse(Center + new Vector3(30, 0, 0), true);
        InputProcs.HitTest_AllInput(slider, false);

        Assert.Equal(0f, Time.deltaTime);
        Assert.Equal(3 * Host.frameTime, InputMy.deltaTime_Real, 4);
        Assert.Equal(new Vector2(30, 0), InputProcs.hitTest_WasKeyDown_Obj_DeltaPosition);
        Assert.Equal(InputMy.deltaTime_Real, InputProcs.hitTest_WasKeyDown_Obj_DeltaTime);
    }

    // ---- 22. cheat codes

    static readonly Vector2[] Corners = { new Vector2(51, 729), new Vector2(972, 729), new Vector2(51, 38), new Vector2(972, 38) };

    static CheatButtons OptionsWithCheats()
    {
        GameObject options = Obj("gui. Options");
        Button("Cheat Button. LeUp", options.transform, 0.05f, 0.95f);
        Button("Cheat Button. RiUp", options.transform, 0.95f, 0.95f);
        Button("Cheat Button. LeDo", options.transform, 0.05f, 0.05f);
        Button("Cheat Button. RiDo", options.transform, 0.95f, 0.05f);
        var cheats = new CheatButtons(options);
        // Switching the panel on hides the corner buttons, yet they still take clicks.
        cheats.GUI_On_Panel_On();
        return cheats;
    }

    // clicks the corners named by the code, as the options panel's GUI update sees them
    static void Tap(CheatButtons cheats, string code)
    {
        foreach (char c in code)
        {
            // Each code letter picks its corner. A tap is a press frame and then a release frame,
            // and GUI_Update must report the release as handled.
            Vector3 at = Corners["LRlr".IndexOf(c)];
            Host.Mouse(at, true);
            cheats.GUI_Update(false);
            Host.Step();
            Host.Mouse(at, false);
            Assert.True(cheats.GUI_Update(false));
            Host.Step();
        }
    }

    [Fact]
    public void Job22_The_code_typed_on_the_hidden_corner_buttons_is_recognised()
    {
        PC();
        ClickSound();
        CheatButtons cheats = OptionsWithCheats();
        Assert.False(Child(cheats.panelObj, "Cheat Button. LeUp").activeSelf);

        // Nine taps whose last eight are "LRLRlrlr", so the leading r does not spoil the code. The
        // 12-letter code does not match.
        Tap(cheats, "rLRLRlrlr");

        Assert.True(cheats.Code_Check("LRLRlrlr"));
        Assert.False(cheats.Code_Check("LRrllrRLLRLR"));
        // Code_Reset clears the taps, so the same code no longer matches.
        cheats.Code_Reset();
        Assert.False(cheats.Code_Check("LRLRlrlr"));
    }

    [Theory]
    [InlineData("LRLRlrlr", "LRLRlrlr", true)]
    [InlineData("LRLRlrl", "LRLRlrlr", false)]
    [InlineData("LRLRlrlrL", "LRLRlrlr", false)]
    [InlineData("rrLRrllrRLLRLR", "LRrllrRLLRLR", true)]   // the longest code, after other taps
    public void Cheat_Only_the_last_taps_make_the_code(string taps, string code, bool found)
    {
        var cheats = new CheatButtons(Obj("gui. Options"));
        // Code_Check compares the code with the latest taps. One tap short fails, one extra tap at
        // the end fails, and the 12-letter code matches at the end of 14 taps.
        foreach (char c in taps) cheats.Code_Add(c.ToString());
        Assert.Equal(found, cheats.Code_Check(code));
    }

    [Fact]
    public void Cheat_Wrong_symbols_and_codes_are_errors()
    {
        var cheats = new CheatButtons(Obj("gui. Options"));
        // This panel has no corner buttons, so the constructor logs a not-found error for the
        // first of them.
        Assert.Contains(Host.log, l => l.StartsWith("Error: Object_Find_In_Children. Not found:Cheat Button. LeUp"));
        // This is the first of three CheatButtons errors: a two-letter symbol here, then an empty
        // code and a 13-letter code.
        cheats.Code_Add("LR");
        Assert.False(cheats.Code_Check(""));
        Assert.False(cheats.Code_Check("LRLRLRLRLRLRL"));
        Assert.Equal(3, Host.Errors().FindAll(l => l.StartsWith("Error: CheatButtons.")).Count);
    }

    // ---- 20. language

    static LanguageSwitcher Text(string name, Transform parent, string eng, string rus, string ger, int engSize = 20)
    {
        GameObject o = Obj(name, parent);
        o.AddComponent<GUIText>().text = eng;
        LanguageSwitcher ls = o.AddComponent<LanguageSwitcher>();
        // Slots 0, 1 and 2 are English, Russian and German, and only English gets a size.
        ls.infoArr[0].textSwitch = eng;
        ls.infoArr[0].textSize = engSize;
        ls.infoArr[1].textSwitch = rus;
        ls.infoArr[2].textSwitch = ger;
        return ls;
    }

    [Fact]
    public void Job20_The_scene_switches_language_and_the_saved_list_switches_it_back()
    {
        GameObject menu = Obj("gui. Menu");
        LanguageSwitcher play = Text("Play", menu.transform, "Play", "Играть", "Spielen");
        GamePlay.typesContainer_Obj = Obj("types container");
        LanguageSwitcher type = Text("type", GamePlay.typesContainer_Obj.transform, "Ball", "Мяч", "Ball");
        // The types container's text stays in English below although it is one of the listed
        // roots.
        GamePlay.bypass_TopTransformsList = new ArrayList { menu.transform, GamePlay.typesContainer_Obj.transform };

        LanguageSwitcher.LanguageUpdate_Scene_All_EvenEditor(LanguageType.Rus);
        GUIText text = play.GetComponent<GUIText>();
        Assert.Equal("Играть", text.text);
        Assert.Equal(20, text.fontSize);   // the size of English, as Russian has none
        Assert.Equal(LanguageType.Rus, play.languageNow);
        Assert.Equal("Ball", type.GetComponent<GUIText>().text);   // the types container is not switched

        // The fast pass works from the list kept by the full pass and switches play to German.
        LanguageSwitcher.LanguageUpdate_Scene_All__Fast_By_Last_Slow(LanguageType.Ger, false);
        Assert.Equal("Spielen", text.text);
        Assert.Empty(Host.Errors());
    }

    [Fact]
    public void Language_A_size_in_another_language_needs_one_in_English()
    {
        // An English size of 0 with a Russian size of 30 is rejected, because a size in another
        // language needs one in English. German has no size, so its switch succeeds.
        LanguageSwitcher ls = Text("Play", null, "Play", "Играть", "Spielen", engSize: 0);
        ls.infoArr[1].textSize = 30;

        Assert.False(ls.LanguageUpdate(LanguageType.Rus));
        Assert.Contains(Host.log, l => l.StartsWith("Error: LanguageSwitcher. textSize is used in language: Rus. But in ENG it not set."));
        Assert.True(ls.LanguageUpdate(LanguageType.Ger));
        Assert.Equal("Spielen", ls.GetComponent<GUIText>().text);
    }

    [Fact]
    public void Language_Unknown_missing_or_excluded_languages()
    {
        LanguageSwitcher ls = Text("Play", null, "Play", "Играть", "Spielen");
        // 4 is not one of the known languages.
        Assert.False(ls.LanguageUpdate((LanguageType)4));
        Assert.Contains("Error: LanguageSwitcher LanguageTypeInfo_Get. Not found Info for: lang = 4. [LanguageSwitcher. ]", Host.log);

        // Without its Russian slot, the object cannot switch to Russian, though German still
        // works.
        ls.infoArr = new[] { ls.infoArr[0], ls.infoArr[2] };
        Assert.False(ls.LanguageUpdate(LanguageType.Rus));
        Assert.Contains(Host.log, l => l.StartsWith("Error: LanguageSwitcher SwitchInfo_Get. No SwitchInfo in infoArr for lang = Rus."));

        // Excluded from switching, the object reports success but keeps its English text.
        ls.exclude_From_Switch = true;
        Assert.True(ls.LanguageUpdate(LanguageType.Ger));
        Assert.Equal("Play", ls.GetComponent<GUIText>().text);
    }

    [Theory]
    [InlineData(LanguageType.Eng, "menu###Rus", "menu")]
    [InlineData(LanguageType.Ger, "menu###Rus", "menu###Ger")]
    [InlineData(LanguageType.Rus, "menu", "menu###Rus")]
    public void Language_Texture_name_of_a_language(LanguageType lang, string name, string expected)
    {
        // Per row: English drops the "###" suffix, German replaces it, and Russian adds it to a
        // plain name. The short name then maps back to the same language.
        Assert.Equal(expected, LanguageSwitcher.LanguageTypeInfo_Get(lang).TextureName(name));
        Assert.Equal(lang, LanguageSwitcher.LanguageTypeInfo_Get_By_ShortName(lang.ToString()).language);
    }

    [Fact]
    public void Language_A_slot_is_added_only_right_after_the_last_one()
    {
        LanguageSwitcher ls = Text("Play", null, "Play", "", "");
        // Only the English slot is left, so the next slot allowed is Russian.
        ls.infoArr = new[] { ls.infoArr[0] };

        // German would leave a gap and English is already present, so both give null with an
        // error. Russian goes in as slot 1, and adding it again fails, for three errors in all.
        Assert.Null(ls.SwitchInfo_Add_At_PerfectPlace(LanguageType.Ger));
        Assert.Null(ls.SwitchInfo_Add_At_PerfectPlace(LanguageType.Eng));
        Assert.Equal(LanguageType.Rus, ls.SwitchInfo_Add_At_PerfectPlace(LanguageType.Rus).language);
        Assert.Equal(2, ls.infoArr.Length);
        Assert.Null(ls.SwitchInfo_Add_At_PerfectPlace(LanguageType.Rus));
        Assert.Equal(3, Host.Errors().Count);
    }

    [Fact]
    public void Language_The_Russian_fix_adds_its_mark_with_dots_for_spaces()
    {
        LanguageSwitcher.Fix_Unity_Bug_InvisibleRussin_WithoutSymbols = true;
        LanguageSwitcher ls = Text("Play", null, "Play", "Играть", "Spielen");
        // With the global switch on, the mark is appended with its space turned into a dot, so
        // "Играть" becomes "Играть.~".
        ls.fix_Unity_Bug_InvisibleRussin_AddThis_AtEnd = " ~";

        ls.LanguageUpdate(LanguageType.Rus);

        Assert.Equal("Играть.~", ls.GetComponent<GUIText>().text);
    }

    // ---- 19. screen fit

    // the scene objects ScreenForGame.Initialize looks up, then the fit to the device
    static GameObject FitScreen(int w, int h, params Transform[] top)
    {
        Host.Device(RuntimePlatform.Android, false, w, h, 132f);
        // Sets an Android device of the given size and clears these statics, so Initialize runs
        // afresh in every test.
        ScreenForGame.initialized = ScreenForGame.lowMemory_Initialized = false;
        ScreenForGame.bordersAny_Le_Need = ScreenForGame.bordersAny_Ri_Need = false;
        ScreenForGame.bordersAny_Up_Need = ScreenForGame.bordersAny_Do_Need = false;
        // Registers the border prefab that Initialize loads. Without it Initialize fails, as the
        // last screen test shows.
        Host.Prefab("gui. Border of ScreenForGame").AddComponent<GUITexture>();
        GameObject borders = Obj("screenForGame. Borders 3D");
        foreach (string side in new[] { "Le", "Ri", "Up", "Do" }) Obj("border 3D. " + side, borders.transform);
        borders.AddComponent<OneGameObj>();
        GameObject camera = Obj("camera. Main");
        camera.AddComponent<Camera>();
        // The roots given to the screen fit. In the fit test, the ship's texture under level gets
        // the Nx name.
        LoadUnloadSystem.topTransforms_List = new ArrayList(top);
        Assert.True(ScreenForGame.Initialize(camera));
        return camera;
    }

    static GameObject Textured(string name, Transform parent, string texture)
    {
        GameObject o = Obj(name, parent);
        // The screen fit prefixes this texture name to look up the Nx asset.
        o.AddComponent<MeshRenderer>().sharedMaterial = new Material { mainTexture = new Texture { name = texture } };
        return o;
    }

    static string[] Borders()
    {
        var on = new System.Collections.Generic.List<string>();
        // Lists the sides whose 3D border object is active.
        foreach (string side in new[] { "Le", "Ri", "Up", "Do" }) if (Child(GameObject.Find("screenForGame. Borders 3D"), "border 3D. " + side).activeSelf) on.Add(side);
        return on.ToArray();
    }

    [Theory]
    [InlineData(1024, 768, 1.6f, "2x_", "", 0.25f, 0f, "Le Ri", 5f)]
    [InlineData(640, 1136, 2f, "2x_", "", 0f, 0.0774648f, "Up Do", 5.9166667f)]
    [InlineData(1536, 2048, 4.2666667f, "4x_", "2x_", 0.0555556f, 0f, "Le Ri", 5f)]
    [InlineData(320, 480, 1f, "", "", 0f, 0f, "", 5f)]
    public void Job19_The_game_fits_the_screen_with_borders_and_Nx_textures(int w, int h, float zoom, string prefix, string secondary,
        float xMin, float yMin, string borders, float cameraSize)
    {
        // Only the asset for this row's prefix exists, so the ship can be reskinned only to that
        // name.
        Host.Asset(prefix + "ship", new Texture { name = prefix + "ship" });
        GameObject ship = Textured("ship", Obj("level").transform, "ship");

        GameObject camera = FitScreen(w, h, ship.transform.parent);

        // The expected numbers fit a 320x480 design scaled by min(w/320, h/480). At 1024x768 that
        // is 1.6: 512 pixels are used, leaving (1024−512)/2 = 256, so xMin is 0.25 with side
        // borders. At 640x1136 it is 2: (1136−960)/2/1136 ≈ 0.0775, with top and bottom borders
        // and a camera size of 5 × 1136/960 ≈ 5.917.
        Assert.Equal(zoom, ScreenForGame.screenForGame_Default_RealZoom, 4);
        // Zooms of 1.6 and 2 take "2x_". A zoom of 4.267 at 1536x2048 takes "4x_", with "2x_" as
        // secondary. Zoom 1 at 320x480 takes no prefix and shows no borders.
        Assert.Equal(prefix, ScreenForGame.screenForGame_Texture_Zoom_Prefix);
        Assert.Equal(secondary, ScreenForGame.screenForGame_Texture_Zoom_Prefix_Secondary);
        Assert.Equal(xMin, ScreenForGame.screenForGame_RectInReal_01.xMin, 4);
        Assert.Equal(yMin, ScreenForGame.screenForGame_RectInReal_01.yMin, 4);
        Assert.Equal(cameraSize, camera.GetComponent<Camera>().orthographicSize, 4);
        Assert.Equal(prefix + "ship", ship.GetComponent<Renderer>().sharedMaterial.mainTexture.name);
        // While loading no border shows. Gameplay shows the letterbox sides, and the menu hides
        // them again.
        Assert.Empty(Borders());   // loading: none
        ScreenForGame.Borders_Do_GamePlay_On();
        Assert.Equal(borders, string.Join(" ", Borders()));
        ScreenForGame.Borders_Do_Menu_On();
        Assert.Empty(Borders());
        Assert.Empty(Host.Errors());
    }

    [Fact]
    public void Screen_A_GUI_panel_is_zoomed_and_placed_in_the_letterbox_or_at_the_screen_edge()
    {
        FitScreen(1024, 768);
        GameObject panel = Obj("gui. Pause");
        GameObject title = Tex("Title", panel.transform, 0.5f, 0.9f, 32);
        GameObject left = Tex("Left", panel.transform, 0.1f, 0.5f, 32);
        left.AddComponent<ScreenTweak>().screen_Align_Left = true;
        GameObject centred = Tex("Centred", panel.transform, 0.1f, 0.8f, 32);
        ScreenTweak centre = centred.AddComponent<ScreenTweak>();
        centre.screen_Align_X_Center = centre.screen_Align_Y_Center = true;
        GameObject resume = Button("Resume", panel.transform, 0.3f, 0.3f);
        GameObject caption = Obj("Caption", panel.transform, 0.5f, 0.7f);
        GUIText text = caption.AddComponent<GUIText>();
        text.font = new Font { dynamic = true };
        text.fontSize = 20;
        text.pixelOffset = new Vector2(10, 0);

        // At zoom 1.6, a 32-pixel inset becomes 51.2 and the 20-point font becomes 32 with an
        // offset of 16. Positions map into the letterbox 0.25..0.75, so the button at 0.3 lands at
        // 0.25 + 0.3 × 0.5 = 0.4 and the title at 0.5 stays put.
        panel.AddComponent<GUI_Element>().Initialize_As_Panel_Try();

        Assert.Equal(new Rect(-25.6f, -25.6f, 51.2f, 51.2f).ToString(), title.GetComponent<GUITexture>().pixelInset.ToString());
        Assert.Equal(new Vector3(0.5f, 0.9f, 0), title.transform.position);
        Assert.Equal(41.6f / 1024, left.transform.position.x, 5);   // 16 pixels from the left edge, as on 320x480
        Assert.Equal(new Vector3(384f / 1024, 528f / 768, 0), centred.transform.position);   // 128 left of, 144 above the centre
        Assert.Equal(0.4f, resume.transform.position.x, 5);
        Assert.Equal(0.4f, Child(resume, "usu").transform.position.x, 5);   // moves with its button only
        Assert.Equal(32, text.fontSize);
        Assert.Equal(new Vector2(16, 0), text.pixelOffset);
        Assert.Empty(Host.Errors());
    }

    [Fact]
    public void Screen_The_direct_children_of_a_panel_with_state_children_are_laid_out_too()
    {
        FitScreen(1024, 768);
        GameObject panel = Obj("gui. Fade");
        Tex("usu", panel.transform, 0, 0);
        Tex("act", panel.transform, 0, 0);

        panel.AddComponent<GUI_Element>().Initialize_As_Panel_Try();

        // usu at 0 maps to the left edge of the letterbox, 0.25.
        Assert.Equal(0.25f, Child(panel, "usu").transform.position.x, 5);
    }

    [Fact]
    public void Screen_A_tree_with_a_texture_missing_in_Nx_cannot_be_reskinned()
    {
        GameObject level = Obj("level");
        FitScreen(1024, 768, level.transform);
        // The rock is added after the fit, and no "2x_rock" asset exists.
        Textured("rock", level.transform, "rock");

        Assert.False(ScreenForGame.GameObject_To_ScreenForGame(level));
        Assert.Contains(Host.log, l => l.StartsWith("Error: GameObject_To_ScreenForGame. Can't load texture = 2x_rock."));
        Assert.False(ScreenForGame.Initialize_All_Renderers_To_ScreenForGame());
    }

    [Theory]
    [InlineData(false, false, "ship", "4x_ship")]
    [InlineData(false, false, "2x_ship", "4x_ship")]
    [InlineData(true, false, "ship", "ship")]                            // 2x on low memory: only the listed textures
    [InlineData(true, false, "menu_big_texture", "2x_menu_big_texture")]
    [InlineData(false, true, "ship", "2x_ship")]                          // 4x on low memory: 2x but for the listed
    [InlineData(false, true, "menu_big_texture", "4x_menu_big_texture")]
    public void Screen_Nx_name_of_a_texture_on_low_memory(bool low2x, bool low4x, string name, string expected)
    {
        // These statics are restored in finally, so other tests see both low-memory flags off.
        ScreenForGame.textures_2x_LowMemory_On = low2x;
        ScreenForGame.textures_4x_LowMemory_On = low4x;
        // With both flags off, any name becomes "4x_", even one that already starts with "2x_".
        try { Assert.Equal(expected, ScreenForGame.ResourceName_To_ScreenForGame("4x_", name)); }
        finally { ScreenForGame.textures_2x_LowMemory_On = ScreenForGame.textures_4x_LowMemory_On = false; }
    }

    [Theory]
    [InlineData("parent", "Error: GUI_Element. Initialize_As_Panel_Try. panel with parent. name=gui. Shop. Parent = holder")]
    [InlineData("shifted", "Error: GUI_Element. Initialize_As_Panel_Try. Panel (x,y) position is not zero.")]
    [InlineData("uncentred", "Error: GUI_Element. Initialize_As_Panel_Try. guiTexture is not centered by X.")]
    public void Screen_A_panel_must_be_top_at_zero_with_centred_textures(string fault, string error)
    {
        FitScreen(1024, 768);
        // Each row breaks one panel rule: the panel has a parent, it sits at x 0.5, or its icon's
        // inset starts at (0,0) instead of being centred.
        GameObject panel = Obj("gui. Shop", fault == "parent" ? Obj("holder").transform : null, fault == "shifted" ? 0.5f : 0);
        GameObject icon = Tex("icon", panel.transform, 0.5f, 0.5f);
        if (fault == "uncentred") icon.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, 32, 32);

        ScreenForGame.GUIPanel_To_ScreenForGame(panel, true);

        Assert.Contains(Host.log, l => l.StartsWith(error));
    }

    [Fact]
    public void Screen_Initialize_needs_the_border_asset_and_runs_once()
    {
        GameObject camera = FitScreen(1024, 768);
        // The fit has already run, so a second Initialize fails and logs.
        Assert.False(ScreenForGame.Initialize(camera));
        Assert.Contains(Host.log, l => l.StartsWith("Error: ScreenForGame. Second time and not itLoding.."));

        ScreenForGame.initialized = false;
        // After Host.Reset the border asset is gone, so Initialize fails to load it.
        Host.Reset();
        Assert.False(ScreenForGame.Initialize(camera));
        Assert.Contains("Error: Can't load 'gui. Border of ScreenForGame'", Host.log);
    }

    // ---- 21. event queue

    // GamePlay with its GUI panels (off, one texture each), the fields its pause reads, its queue, and the screen fitted
    static GamePlay GuiGame()
    {
        FitScreen(1024, 768);
        GamePlay gp = Gp();
        // Every GameObject field of GamePlay whose name ends in "_Panel_Obj" gets an inactive
        // panel with a centred background, a GUI_Element and a GUI_Panel. Panel switches then have
        // real objects to turn on and off.
        foreach (FieldInfo f in typeof(GamePlay).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            if (f.FieldType == typeof(GameObject) && f.Name.EndsWith("_Panel_Obj"))
            {
                GameObject panel = Obj("gui. " + f.Name);
                Tex("background", panel.transform, 0.5f, 0.5f);
                panel.AddComponent<GUI_Element>();
                panel.AddComponent<GUI_Panel>();
                panel.SetActive(false);
                f.SetValue(gp, panel);
            }
        gp.ball = Obj("ball");
        // The jet-pack audio field is private, so it is filled through reflection with a source on
        // the ball.
        typeof(GamePlay).GetField("jetPack_Work_Audio", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(gp, gp.ball.AddComponent<AudioSource>());
        GamePlay.typesAll = new ObjTypesArray();
        gp.levelFinished_Background_Parent_Obj = Obj("level finished. Background");
        // The queue holds up to 50 events.
        gp.eq = new EventsQueue(50);
        return gp;
    }

    [Fact]
    public void Job21_A_panel_switch_opens_the_game_mode_after_the_fade_and_closes_the_level_map()
    {
        GamePlay gp = GuiGame();
        gp.levelMap_Panel_Obj.SetActive(true);
        gp.gui_Current_Panel = gp.levelMap_Panel_Obj;

        // After 2 frames (about 0.067 s) the 0.1 s fade is still running and the game-mode panel
        // is off. After 4 frames it is on and the level map is off. Time is then at the pause
        // scale and the side borders show, with one event left, which runs 4 frames later.
        gp.GUI_Something_Switch(EventWhat.GUI_Panel_On_DoNow_GameMode, GUI_Anim.Alpha);   // fades 0.1 s
        Host.Step(2);
        gp.eq.Update_Do();
        Assert.True(gp.guiSwitchingNow);
        Assert.False(gp.gameMode_Panel_Obj.activeSelf);

        Host.Step(2);
        gp.eq.Update_Do();
        Assert.True(gp.gameMode_Panel_Obj.activeSelf);
        Assert.False(gp.levelMap_Panel_Obj.activeSelf);
        Assert.Same(gp.gameMode_Panel_Obj, gp.gui_Current_Panel);
        Assert.Equal(GamePlay.Time_TimeScale_At_Pause, Time.timeScale);
        Assert.Equal("Le Ri", string.Join(" ", Borders()));
        Assert.Equal(1, gp.eq.eventsInQueue);

        Host.Step(4);
        gp.eq.Update_Do();
        Assert.False(gp.guiSwitchingNow);
        Assert.Equal(0, gp.eq.eventsInQueue);
    }

    [Fact]
    public void Event_Input_selection_opens_over_the_options_and_pause_and_closes_them()
    {
        GamePlay gp = GuiGame();
        gp.options_Panel_Obj.SetActive(true);
        gp.pause_Panel_Obj.SetActive(true);

        // The event is run directly, without the queue.
        new EventOne { what = EventWhat.GUI_Panel_On_DoNow_OptionsInputSelection }.Do();

        Assert.True(gp.optionsInputSelection_Panel_Obj.activeSelf);
        Assert.Same(gp.optionsInputSelection_Panel_Obj, gp.gui_Current_Panel);
        Assert.False(gp.options_Panel_Obj.activeSelf);
        Assert.False(gp.pause_Panel_Obj.activeSelf);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void Event_A_recommendation_closes_the_game_over_or_level_finished_panel_under_it(bool gameOver)
    {
        GamePlay gp = GuiGame();
        GameObject under = gameOver ? gp.gameOver_Panel_Obj : gp.levelFinished_Panel_Obj;
        under.SetActive(true);

        // the recommendation's own set-up then fills in shop prices from shop panels not built here; it stops there
        Record.Exception(() => new EventOne { what = EventWhat.GUI_Panel_On_DoNow_Recommendation_Rate }.Do());

        Assert.False(under.activeSelf);
        Assert.Same(gp.recommendation_Rate_Panel_Obj, gp.gui_Current_Panel);
    }

    [Fact]
    public void Event_The_queue_waits_each_event_time_after_the_previous_one()
    {
        var eq = new EventsQueue(2);
        // The two slots take the first two events, and the third is refused with an error.
        eq.Add(0.2f, EventWhat.Empty_Update);
        eq.Add(0.3f, EventWhat.Empty_Update);
        eq.Add(0f, EventWhat.Empty_Update);
        Assert.Contains("Error: Eventsqueue. Add. No more events!!", Host.log);

        Host.Step(7);    // 0.23 s
        eq.Update_Do();
        Assert.Equal(1, eq.eventsInQueue);
        Host.Step(8);    // 0.5 s: 0.27 s after the first
        eq.Update_Do();
        Assert.Equal(1, eq.eventsInQueue);
        // At 17 frames, about 0.57 s and 0.33 s after the first event, the second event runs and
        // the ring index wraps back to 0.
        Host.Step(2);
        eq.Update_Do();
        Assert.Equal(0, eq.eventsInQueue);
        Assert.Equal(0, eq.eventCurrent);   // round the ring
    }

    [Fact]
    public void Event_An_event_without_a_case_is_an_error()
    {
        // None has no case in Do, so it only logs the error.
        new EventOne { what = EventWhat.None }.Do();
        Assert.Contains("Error: EventOne. Do. Invalide what=None", Host.log);
    }
}
