// Part G, jobs 48-53: the one game controller GamePlay with the few GUI panels, buttons and objects each job looks up,
// built as the scene would have them. GamePlay's own boot stops at once (no camera yet), then its Update runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Base rig for the GamePlay tests. The constructor puts GamePlay's static state and that of its
/// helpers back to fixed values, because statics outlive a test. NewGame creates an inactive
/// GamePlay with ball, audio and border objects and makes it GamePlay.gp. The builder methods then
/// create GUI hierarchies and store them in GamePlay's fields through reflection. Play fills any
/// still-empty panel fields, activates GamePlay and clears the log. Tests then advance frames with
/// Host.Step or Click, and read back the event queue with Queued, Switches and QueuedEvent. The
/// builders use Set or Call, so they must run after NewGame and before Play.
/// </summary>
public abstract class PartG2Test : GameTest
{
    /// <summary>
    /// Covers private and static members alike, so Field, Call and the LeaderBoardsEtc and
    /// InternetMy lookups reach any field or method by name.
    /// </summary>
    const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
    protected GamePlay gp;
    /// <summary>
    /// Counts the buttons this test instance has made; Button turns it into a cell of a 10 by 10
    /// grid so that buttons do not overlap when clicked.
    /// </summary>
    int slot;

    /// <summary>
    /// xUnit creates a new instance for each test, so this reset runs before every test.
    /// </summary>
    protected PartG2Test()
    {
        GamePlay.gameIs = GameIs.Levels; GamePlay.gameSubIs = GameSubIs.Lunatron; GamePlay.mode = Mode.Advanced;
        GamePlay.level_Current = GamePlay.bonus_Level_Current = GamePlay.level_Last_InLevelMap = -1;
        GamePlay.ballMovement_Off = false;
        // Reached through reflection; it is static, so the target object is null.
        Field("jetPack_Off").SetValue(null, false);
        GamePlay.levelNow = GamePlay.tutorialNow = GamePlay.playingNow = GamePlay.gameOver_InProgress_Now = false;
        GamePlay.level_Current_WasChanged_For_Menu = GamePlay.tutorialWasCompletedOnce = GamePlay.DEBUG = false;
        GamePlay.levelsStatistic_Stars = GamePlay.levelsStatistic_Jetpack_BigFlame_Bought_Int = GamePlay.levelsStatistic_Jetpack_BigFlame_On_Int = 0;
        GamePlay.levelsStatistic_Jetpack_Unlimited_Bought_Int = GamePlay.levelsStatistic_Jetpack_Unlimited_On_Int = 0;
        GamePlay.levelsStatistic_BonusLevels_Info = new int[10]; GamePlay.LevelMap_Worlds_Count = 5;
        GamePlay.statsCurrent_Deaths = GamePlay.statsCurrent_Deaths_By_Monsters = GamePlay.statsCurrent_FuelOver_Times = 0;
        GamePlay.ads_Classic_Skip_First_Shows_Skipped_Pref = GamePlay.ads_Classic_Show_MainMenu_Plays_Without_Pref = 0;
        GamePlay.platformIs_Debug_Override = PlatformIs.None; GamePlay.platformGroupIs_Debug_Override = PlatformGroupIs.None;
        GamePlay.soundOn = true; GamePlay.url_OpenInTab_Pref = true; GamePlay.leaderBoardsEtc_On = true; GamePlay.languageIs = LanguageType.Eng; GamePlay.language_Was_SelectedOnce = false;
        Field("leaderBoards_Show_MessageBox_Once_Is").SetValue(null, false); Field("leaderBoards_Show_MessageBox_Once_Was").SetValue(null, false);
        // These leaderboard flags are reset so each leaderboard test starts from an uninitialized,
        // never-reconnected state.
        foreach (string f in new[] { "initialized", "leaderBoard_Reconnect_Now", "leaderBoard_Reconnect_Failed_Once" })
            typeof(LeaderBoardsEtc).GetField(f, All).SetValue(null, false);
        InputProcs.HitInput_Reset(); GUI_Element.Sound_Click_Play__Global_On();
        // Static references to level-map objects would otherwise still point at the objects from
        // an earlier test's scene.
        foreach (string f in new[] { "levelMap_Active_WorldCont", "levelMap_WorldContObj_Standard", "levelMap_BonusButton_Closed", "levelMap_BonusButton_Open",
            "levelMap_BonusButton_Open_Icon", "levelMap_BonusButton_OpenCompleted", "levelMap_BonusButton_OpenCompleted_Icon" }) Field(f).SetValue(null, null);
        GamePlayAdditions.gpa = null;
        InternetMy.IR_Debug_Allways_Connected = false;
        typeof(InternetMy).GetField("ir_LastCheck_Result", All).SetValue(null, -1);
        AudioListener.volume = 1; Physics.gravity = new Vector3(0, -9.81f, 0);
        // Makes 40 normal levels and 5 bonus levels, named by index; the level tests complete and
        // start levels by these indexes, for example 0 to 24 and then 25.
        Levels.levelsAll = Enumerable.Range(0, 40).Select(i => new LevelMy { name = "level " + i }).ToArray();
        Levels.bonusLevelsAll = Enumerable.Range(0, 5).Select(i => new LevelMy { name = "bonus " + i, bonusLevel = true }).ToArray();
        // Clears completion records, so levels completed by Complete in one test do not carry into
        // the next.
        GamePrefs.LevelsComplete_ResetCompleteInfo();
    }

    /// <summary>
    /// Throws with the field name when nothing matches, so a misspelt name fails at the lookup
    /// rather than as a null reference later.
    /// </summary>
    protected static FieldInfo Field(string name) { return typeof(GamePlay).GetField(name, All) ?? throw new ArgumentException(name); }
    /// <summary>
    /// Get and Set act on GamePlay.gp, so they need NewGame to have run; for static fields the
    /// instance is ignored.
    /// </summary>
    protected static T Get<T>(string name) { return (T)Field(name).GetValue(GamePlay.gp); }
    protected static void Set(string name, object value) { Field(name).SetValue(GamePlay.gp, value); }
    protected static object Call(string name, params object[] args)
    {
        // Takes the first method of that name that can accept the given arguments, with every
        // extra parameter having a default. GetMethods gives no fixed order, so with several
        // matching overloads the choice is not defined. First throws when nothing matches.
        MethodInfo m = typeof(GamePlay).GetMethods(All).First(x => x.Name == name && x.GetParameters().Length >= args.Length
            && x.GetParameters().Skip(args.Length).All(p => p.HasDefaultValue));
        // The missing trailing arguments are filled with their declared defaults, because
        // reflection does not apply them itself.
        object[] full = args.Concat(m.GetParameters().Skip(args.Length).Select(p => p.DefaultValue)).ToArray();
        // Static methods are invoked with no target. When the invoked method throws, its own
        // exception is rethrown with its original stack trace, so the test reports the game's
        // error rather than TargetInvocationException.
        try { return m.Invoke(m.IsStatic ? null : GamePlay.gp, full); }
        catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
    }

    /// <summary>
    /// Creates a child at the parent's origin with unit scale. It carries a GUIText when text is
    /// set, otherwise a GUITexture.
    /// </summary>
    protected static GameObject Child(GameObject parent, string name, bool text = false)
    {
        var c = new GameObject(name);
        c.transform.parent = parent.transform;
        c.transform.localPosition = Vector3.zero; c.transform.localScale = Vector3.one;
        if (text) c.AddComponent<GUIText>(); else c.AddComponent<GUITexture>();
        return c;
    }
    // a button: usu (the hit-tested GUITexture) and act, on its own place of the screen
    protected GameObject Button(GameObject parent, string name)
    {
        var b = new GameObject(name);
        b.transform.parent = parent.transform;
        // Slot 0 goes to (0.05, 0.05) and slot 13 to (0.35, 0.15), with an 0.08 scale inside each
        // 0.1 cell. After 100 buttons the positions repeat.
        b.transform.localPosition = new Vector3(0.05f + 0.1f * (slot % 10), 0.05f + 0.1f * (slot / 10 % 10), 0);
        b.transform.localScale = new Vector3(0.08f, 0.08f, 1);
        slot++;
        Child(b, "usu"); Child(b, "act");
        return b;
    }
    /// <summary>
    /// Looks the name up among the descendants of root.
    /// </summary>
    protected static GameObject Find(GameObject root, string name) { return ProcsUnityMy.Object_Find_In_Children(root, name, true); }

    // a panel as the scene has it: GUI_Panel, GUI_Element (that knows its direct children at Awake), AnimatorMy
    protected GameObject Panel(string field, string name, string[] buttons, params string[] parts)
    {
        // The children are created before the components are added. The object is still active at
        // that point, so GUI_Element wakes at once and must already see them. The panel is hidden
        // only afterwards.
        var p = new GameObject(name);
        Child(p, "background");
        foreach (string b in buttons) Button(p, b);
        foreach (string c in parts) Child(p, c, true);
        p.AddComponent<GUI_Panel>(); p.AddComponent<GUI_Element>(); p.AddComponent<AnimatorMy>();
        p.SetActive(false);
        if (field != null) Set(field, p);
        return p;
    }

    // the message box: its messages in "Messages Container", the tabs, the buttons
    protected GameObject MessageBox(params string[] messages)
    {
        // Each message gets a child of its own name with a Line_3 text. The init call comes after
        // all containers exist, so it can find them.
        GameObject box = Panel("messageBox_Panel_Obj", "gui. Menu. MessageBox panel", new[] { "Button. Yes", "Button. No", "Button. Back", "Button. More" });
        GameObject container = Child(box, "Messages Container");
        foreach (string m in messages) Child(Child(container, m), "Line_3", true);
        Child(box, "WebTab Container");
        Child(Child(box, "TimerTab Container"), "Time", true);
        Call("MessageBox_Init_OnceInGame");
        return box;
    }

    protected GameObject Options()
    {
        GameObject panel = Panel("options_Panel_Obj", "gui. Options panel", new[] { "Show hints", "Show hints. Button", "Sound", "Reset highScores",
            "Reset Game", "Reset Game Hard", "Restore purchases", "Controls", "Language", "Credits", "Back", "Options debug", "Options debug levels",
            "Cheat Button. LeUp", "Cheat Button. RiUp", "Cheat Button. LeDo", "Cheat Button. RiDo" });
        // CheatButtons is built from the finished options panel, after its four cheat buttons
        // exist.
        Set("options_CheatButtons", new CheatButtons(panel));
        return panel;
    }

    // the main menu with its buttons (the promo sub panel closed); its own opening (music, background, field) is not built
    protected GameObject MainMenu(params string[] more)
    {
        GameObject menu = Panel("menu_Panel_Obj", "gui. Menu panel", new[] { "ZenbeVio", "Facebook", "Twitter", "Play", "Options", "Options_Banner",
            "Shop", "Shop_Banner", "Full Version Button", "Promo. Button when closed", "Highscore button Easy", "Highscore button Advanced", "Levels" }.Concat(more).ToArray());
        // Leaves the promo sub panel marked closed. The menu then has a highscore sub panel for
        // the GUI code to find.
        Set("menu_Promo_SubPanel_Visible", false);
        Set("menu_HighScores_SubPanel_Obj", Child(menu, "Highscores. Sub panel"));
        return menu;
    }
    /// <summary>
    /// Turns the panel on and marks it current directly, without queued switching events, so a test
    /// can start with a panel already shown.
    /// </summary>
    protected void Show(GameObject panel) { GUIMy.Panel_On(panel); gp.gui_Current_Panel = panel; }

    // the level map: its world page (title, arrows, the five skins of a level button, the icons), the bonus buttons
    protected GameObject LevelMap()
    {
        // The two icon names are passed as text parts, not buttons, so they get a GUIText under
        // the map panel.
        GameObject map = Panel("levelMap_Panel_Obj", "gui. Level Map panel", new[] { "Menu", "Stars Button and Background", "Bonus button Closed",
            "Bonus button Open", "Bonus button Open Complete", "Web over. Button" }, "Bonus button Open. Icon", "Bonus button Open Complete. Icon");
        GameObject world = Child(map, "World Container");
        // Local positions inside the world container are offsets from the screen centre. The
        // arrows set to plus or minus 0.45 land at (0.05, 0.95) and (0.95, 0.95).
        world.transform.localPosition = new Vector3(0.5f, 0.5f, 0);
        Child(world, "Title World", true);
        Button(world, "World previous").transform.localPosition = new Vector3(-0.45f, 0.45f, 0);
        Button(world, "World next").transform.localPosition = new Vector3(0.45f, 0.45f, 0);
        foreach (string skin in new[] { "Open Complete", "Skipped", "Open Last", "Closed First Can Skip", "Closed At All" })
        {
            GameObject b = Button(world, "Level button " + skin);
            // Each state child of the skin button gets a text first, and only then is GUI_Element
            // added, so it sees them when it wakes.
            foreach (Transform state in b.transform) Child(state.gameObject, "text", true);
            b.AddComponent<GUI_Element>();
        }
        foreach (string icon in new[] { "Tutorial", "Crystal Yes", "Crystal No" }) Child(world, "Level. Icon. " + icon);
        Call("LevelMap_Init_Once");
        return map;
    }

    // what a level in play writes to: the stars count on the HUD, the pickup sounds
    protected GUIText LevelObjects()
    {
        // The GamePlay panel is a bare root object, only so that the star count text sits under
        // its scene name.
        GUIText stars = Child(new GameObject("gui. GamePlay panel"), "Levels. Star count", true).GetComponent<GUIText>();
        Set("starsRecording_GamePlay_GUIText", stars);
        Set("bonusCrystal_AllCollected_On_Sound", new AudioClip(1f));
        Set("worldTeleport_Sound", new AudioClip(1f));
        return stars;
    }
    /// <summary>
    /// Marks each given index complete and saves after each one.
    /// </summary>
    protected static void Complete(params int[] levels) { foreach (int l in levels) GamePrefs.LevelsComplete_ChangeOne_Recaculate_Save(l, true, false, 0, 0); }

    /// <summary>
    /// Names of the GamePlay fields holding the seven shop items; they are read only after
    /// ShopItems_Init_Once has filled them.
    /// </summary>
    protected static readonly string[] ShopItems = { "shopItem_JetpackUnlimited", "shopItem_Flame", "shopItem_StarsSmall", "shopItem_StarsBig",
        "shopItem_StarsForFacebook", "shopItem_StarsForTwitter", "shopItem_SkipLevel" };
    /// <summary>
    /// Builds the icons and texts the shop code switches for one item: the owned and price icons
    /// and the price and name texts.
    /// </summary>
    static void ItemContent(GameObject parent, string name)
    {
        GameObject c = Child(parent, name);
        foreach (string part in new[] { "allready Have Icon", "allready Have. Not active. Icon", "price Icon", "icon_price_pod" }) Child(c, part);
        Child(c, "price Number", true);
        Child(c, "name. Line 1", true);
    }

    // the shop, its message box and the recommendation panels, each with the content of its items; the fuel icons
    protected GameObject ShopScene()
    {
        // Runs first, because the button, content, message and recommendation names used below are
        // read from the items it creates.
        Call("ShopItems_Init_Once");
        ShopItem[] items = ShopItems.Select(Get<ShopItem>).ToArray();
        // Only items with shop_Present get a button and content in the shop panel, plus a Menu
        // button. The shop message box, by contrast, gets a message for every item.
        GameObject shop = Panel("shop_Panel_Obj", "gui. Shop panel",
            items.Where(i => i.shop_Present).Select(i => i.panel_Button_Name).Append("Menu").ToArray(), "Stars Amount Text");
        foreach (ShopItem i in items.Where(i => i.shop_Present)) ItemContent(shop, i.panel_Content_Name);
        GameObject box = Panel("shopMessageBox_Panel_Obj", "gui. Shop. MessageBox panel", new string[0], "Stars Amount Text");
        GameObject messages = Child(box, "Messages Container");
        foreach (ShopItem i in items)
        {
            GameObject m = Child(messages, i.shopMessageBox_Name);
            ItemContent(m, i.panel_Content_Name);
            Child(m, "Description line 1", true);
        }
        Child(box, "Background_Big");
        GameObject optional = Child(box, "Optional Container");
        foreach (string b in new[] { "Button. Close", "Button. Close. Allready have", "Button. Close. Allready have. OnceDoItem", "Button. Allready have. Active. Checkbox",
            "Button. Allready have. Active. Button", "Button. Allready have. Not active. Button", "Button. Buy. OnceDoItem", "Button. Buy. Money", "Button. Buy. Stars", "Button. Get more stars" })
            Button(optional, b);
        foreach (string c in new[] { "Button. Close. Allready have - icon_V", "Summary. Allredy have this", "Button. Buy. Stars - icon", "Summary. Stars enaugh", "Summary. Stars not enaugh" })
            Child(optional, c);
        Call("ShopMessageBox_Init_OnceInGame");
        foreach (string r in new[] { "Rate", "Flame", "Jetpack", "SkipLevel" })
        {
            // The skip-level panel's object name spells it "Skip level". Each item whose
            // recommendationPanel equals a panel's name gets its content inside that panel.
            GameObject panel = Panel("recommendation_" + r + "_Panel_Obj", "gui. Recommendation. " + (r == "SkipLevel" ? "Skip level" : r), new[] { "Button. Yes", "Button. No", "Button. Dont again" });
            foreach (ShopItem i in items.Where(i => i.recommendationPanel == panel.name)) ItemContent(panel, i.panel_Content_Name);
        }
        foreach (string f in new[] { "fuelBar_Parent_Obj", "jetPack_Fuel_Icon_Obj", "jetPack_Fuel_Off_Icon_Obj", "jetPack_Unlimited_Icon_Obj", "fuelBar_Obj" }) Set(f, new GameObject(f));
        // The fuel bar starts hidden; the other fuel objects stay active.
        Get<GameObject>("fuelBar_Obj").SetActive(false);
        return shop;
    }

    // mouse press and release over a button, one frame each
    protected void Click(GameObject button)
    {
        // The button's world position is read as a fraction of the screen and scaled to pixels. A
        // slot-0 button at (0.05, 0.05) on a 1000 by 1000 screen is pressed at (50, 50).
        Vector3 p = button.transform.position;
        var at = new Vector3(p.x * Screen.width, p.y * Screen.height, 0);
        Host.Mouse(at, true); Host.Step();
        Host.Mouse(at, false); Host.Step();
    }
    protected void Click(GameObject panel, string button) { Click(Find(panel, button)); }
    /// <summary>
    /// Stops after 30 frames by default without failing; the caller's asserts then catch a state
    /// that was never reached.
    /// </summary>
    protected void StepUntil(Func<bool> done, int frames = 30) { for (int i = 0; i < frames && !done(); i++) Host.Step(); }

    protected List<EventOne> Queued()
    {
        var list = new List<EventOne>();
        // Reads eventsInQueue entries from eventCurrent onward, wrapping around the array. With 30
        // slots, current 28 and 4 events, it reads indexes 28, 29, 0 and 1.
        for (int i = 0; i < gp.eq.eventsInQueue; i++) list.Add(gp.eq.eventsArr[(gp.eq.eventCurrent + i) % gp.eq.eventsArr.Length]);
        return list;
    }
    // what the queued switches do in their middle (the panel they open, the game they start)
    protected EventWhat[] Switches()
    {
        // Drops idle updates and every event whose name starts GUI_On, GUI_Off or GUI_Animate,
        // leaving the events that do the switch's work.
        return Queued().Select(e => e.what).Where(w => w != EventWhat.Empty_Update && !w.ToString().StartsWith("GUI_On") && !w.ToString().StartsWith("GUI_Off")
            && !w.ToString().StartsWith("GUI_Animate")).ToArray();
    }
    /// <summary>
    /// Single throws unless exactly one queued event has that kind.
    /// </summary>
    protected EventOne QueuedEvent(EventWhat what) { return Queued().Single(e => e.what == what); }

    protected void NewGame()
    {
        Host.Device(RuntimePlatform.WindowsPlayer, false, 1000, 1000, 96f);
        InputMy.Initialize();
        var go = new GameObject("ball. GamePlay");
        go.SetActive(false);
        // The object is inactive when GamePlay is added, so GamePlay does not wake until Play
        // activates it, after the scene has been built.
        gp = go.AddComponent<GamePlay>();
        // Get, Set and Call target GamePlay.gp, so it must point at this instance before any
        // builder runs.
        GamePlay.gp = gp;
        gp.eq = new EventsQueue(30);
        gp.ball = new GameObject("ball");
        gp.ballTr = gp.ball.transform;
        gp.ballRig = gp.ball.AddComponent<Rigidbody>();
        foreach (string f in new[] { "jetPack_Flame_Obj", "jetPack_FlameMega_Levels_Obj", "jetPack_FlameMega_Classic_Obj" }) Set(f, new GameObject(f));
        gp.hero_Obj = new GameObject("ball. Hero");
        Set("heroAnim", gp.hero_Obj.AddComponent<AnimatorMy>());
        Set("jetPack_Work_Audio", new GameObject("jetpack Work Sound").AddComponent<AudioSource>());
        GamePlay.typesAll = new ObjTypesArray();
        Set("musicSource", new GameObject("music").AddComponent<AudioSource>());
        gp.audioListener_Tr = new GameObject("audio. Listener").transform;
        Set("starsRecording_GUIText_List", new ArrayList());
        var borders = new GameObject("borders 3d");
        typeof(ScreenForGame).GetField("borders3d_Container_OneGameObj", All).SetValue(null, borders.AddComponent<OneGameObj>());
        // All four borders share one child object.
        ScreenForGame.borders3d_Le_Obj = ScreenForGame.borders3d_Ri_Obj = ScreenForGame.borders3d_Up_Obj = ScreenForGame.borders3d_Do_Obj = Child(borders, "border");
    }

    // the scene is built: the panels the GUI code compares or closes are added, GamePlay wakes and runs its frames
    protected void Play()
    {
        // Any GameObject panel field still unset, or whose object was destroyed, gets an empty
        // hidden panel named after the field. GUI code that compares or closes panels then finds
        // no null.
        foreach (FieldInfo f in typeof(GamePlay).GetFields(All).Where(f => f.Name.EndsWith("_Panel_Obj") && f.FieldType == typeof(GameObject)))
            if (!(f.GetValue(gp) as GameObject)) Panel(f.Name, "gui. " + f.Name, new string[0]);
        // Relies on the loop above: the black and colour panels exist by now even when no test
        // built them.
        foreach (string f in new[] { "black", "colorClassicCoolBean", "colorLevelsCoolBean" })
            Set(f + "_Panel_Animator", Get<GameObject>(f + "_Panel_Obj").GetComponent<AnimatorMy>());
        GamePlay.typesContainer_Obj = new GameObject("typesContainer");
        // Cleared so BypassAll_Initialize collects the top objects of this scene, not of a
        // previous test.
        GamePlay.bypass_TopTransformsList = null;
        Call("BypassAll_Initialize", false);   // the scene's top objects, that the language switch goes through
        Set("guiAnim_ColorPanelChange", GamePlay.gameIs == GameIs.Levels ? GUI_Anim.Color_Levels_CoolBean : GUI_Anim.Color_Classic_CoolBean);
        // Activating the object runs GamePlay's own wake-up at this point.
        gp.gameObject.SetActive(true);
        new GameObject("camera. Main").AddComponent<GamePlayAdditions>();   // the edition (full here) is asked of it
        // Cleared so later checks of the log see only what the test's own steps produce.
        Host.log.Clear();
    }
}
