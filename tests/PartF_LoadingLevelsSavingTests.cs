// Part F: loading and unloading, tweaks, levels, saving, recommendations, moved assets, edition context, services.
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit builds a new instance for every test, so the constructor runs before each test and Dispose
/// after it. Between them they set the static edition, language, platform and start-up flags that
/// the code under test reads, so no test sees values left by another.
/// </summary>
public class PartF_LoadingLevelsSavingTests : GameTest, System.IDisposable
{
    public PartF_LoadingLevelsSavingTests()
    {
        GamePlay.BusinessDemo_Version = false;
        GamePlay.levelsLiteVersion_Is = false;
        GamePlay.levelsWeb_Is = false;
        GamePlay.Debug_GameIs = true;
        // Levels is the edition most tests assume. Job37 expects "levels only" to be shown, and
        // Job41's Levels rows depend on it unless a test sets gameIs itself.
        GamePlay.gameIs = GameIs.Levels;
        GamePlay.gameSubIs = GameSubIs.Lunatron;
        GamePlay.languageIs = LanguageType.Eng;
        GamePlay.platformIs_Debug_Override = PlatformIs.None;
        GamePlay.level_Current = 0;
        // All three steps of the load/unload start-up begin unset, so each test can run
        // Initialize_Before, then After, then Finally. Job36 shows that calling After first logs
        // "!initialized_Before".
        LoadUnloadSystem.initialized_Before = LoadUnloadSystem.initialized_After = LoadUnloadSystem.initialized_Finally = false;
        ScreenForGame.initialized = false;
        // With this prefix the full-size texture names start with "2x_", which is what the Job36
        // tests expect to see after a load.
        ScreenForGame.screenForGame_Texture_Zoom_Prefix = "2x_";
        MoveAssets.MoveAssets_Initialize_Once();
        GamePrefs.basicPrefs_Loaded = GamePrefs.erase_Encrypted_Prefs = GamePrefs.basicPrefs_Saved_Once = false;
        InternetMy.IR_Debug_Allways_Connected = false;
        // The field is private, so it is set by reflection. Starting it at -1 is why
        // InternetReachability(true) returns -1 in Job43 before any check has run, and why the
        // "never checked" recommendation row is not shown.
        Static(typeof(InternetMy), "ir_LastCheck_Result", -1);
    }

    // the edition context and the start-up flags go back to what the other tests expect
    public void Dispose()
    {
        GamePlay.gameIs = GameIs.Classic;
        GamePlay.languageIs = LanguageType.Eng;
        // This is -1 here, while the constructor sets 0, so nothing in other tests starts on a
        // current level.
        GamePlay.level_Current = -1;
        GamePlay.levelsLiteVersion_Is = false;
        GamePlay.platformIs_Debug_Override = PlatformIs.None;
        LoadUnloadSystem.initialized_Before = LoadUnloadSystem.initialized_After = LoadUnloadSystem.initialized_Finally = false;
        ScreenForGame.screenForGame_Texture_Zoom_Prefix = string.Empty;
    }

    static void Static(System.Type type, string name, object value)
    {
        // GetField returns null when no private static field has this name, and the SetValue call
        // then throws, so a renamed field makes the test fail at once.
        type.GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
    }

    // ---------------------------------------------------------------- scene parts as a scene holds them

    // a part of the GUI with its load/unload head, a tweak below it and a picture whose texture has "2x_" and "0x_" files
    static Renderer Head_With_Picture(string headName, out LoadUnloadHead head, System.Action<GameObject> before_Awake = null)
    {
        var root = new GameObject(headName);
        // The root stays inactive while its parts are added. Unity runs Awake only when the object
        // is activated, so the head and the tweak wake up with the picture and with anything
        // before_Awake adds already in place.
        root.SetActive(false);
        head = root.AddComponent<LoadUnloadHead>();
        var picture = new GameObject("picture");
        picture.transform.parent = root.transform;
        picture.AddComponent<LoadUnloadTweak>();
        Renderer renderer = picture.AddComponent<MeshRenderer>();
        // The renderer starts on the full-size "2x_" texture.
        renderer.sharedMaterial = new Material { mainTexture = Texture_Asset("2x_" + headName) };
        // The "0x_" texture is made and handed to Host but not put on the renderer. It is the name
        // that an unload swaps in, and Job36 checks for that name after an unload.
        Texture_Asset("0x_" + headName);
        // This lets a test add components such as Logo_And_Launch or a TweakMy before the head's
        // Awake sees the tree.
        before_Awake?.Invoke(root);
        root.SetActive(true);
        return renderer;
    }

    static Texture Texture_Asset(string name)
    {
        // The texture's name matches the name it is stored under. Every assertion in the tests
        // compares mainTexture.name, so that name is how a swap shows.
        var t = new Texture(4, 4) { name = name };
        Host.Asset(name, t);
        return t;
    }

    // GamePlay as the level code reaches it, without its start-up chain (its object stays inactive)
    static GamePlay GamePlay_Inactive()
    {
        var obj = new GameObject("game play");
        // The object is kept inactive, so Awake and Start of GamePlay never run. Only the fields
        // the level and saving code read are filled in by hand below.
        obj.SetActive(false);
        GamePlay gp = obj.AddComponent<GamePlay>();
        GamePlay.gp = gp;
        gp.ballTr = new GameObject("ball").transform;
        gp.hero_Transf = new GameObject("hero").transform;
        gp.audioListener_Tr = new GameObject("audio listener").transform;
        // Job38 sees this shift: the ball is at y -7.5 and the hero at -6.5, which is one unit
        // higher.
        gp.hero_Shift_Initial = new Vector3(0, 1, 0);
        // The types container exists only after this helper runs. Job36 parents a head under it to
        // get the "forbidden" error.
        GamePlay.typesContainer_Tr = new GameObject("types container").transform;
        return gp;
    }

    static GameObject Exit_Obj(string name, out GameObject door)
    {
        var exit = new GameObject(name);
        exit.AddComponent<OneGameObj>();
        // The collider is 0.5 high. In Job38 the exit ends at y -7.75, which is 0.25, half that
        // height, above -8.0. That value is the edge between the floor row at -8.5 and the start
        // row at -7.5.
        exit.AddComponent<BoxCollider>().size = new Vector3(1, 0.5f, 1);
        door = new GameObject("door");
        door.transform.parent = exit.transform;
        // The door is the one child this behaviour handles. Job38 reads door.activeSelf to see
        // whether the exit was shown or kept closed.
        exit.AddComponent<Behaviour_Children_ActDeact_Slow>().childrenArr_To_Handle = new[] { door };
        return exit;
    }

    static void Level_Types(out GameObject door, out GameObject closedDoor)
    {
        // This is the platform prefab with the two children, grass and no grass. Job38 checks that
        // platform_Std_Obj, the grass one, is active for a floorGrass row.
        GameObject prefab = Host.Prefab("platform. Usual");
        prefab.AddComponent<OneGameObj>();
        prefab.AddComponent<BoxCollider>();
        new GameObject("platform_std").transform.parent = prefab.transform;
        new GameObject("platform_std_nograss").transform.parent = prefab.transform;
        // This pool holds 12 platforms, the width of BLOX's floor. Job38 asserts that all 12 are
        // used, at x from -5.5 to 5.5.
        GamePlay.platfUsualType = new ObjType("platform. Usual", 12);
        GamePlay.platfUsualType.OneGameObj_Initialize_Specifics_Of_ObjType();
        GameObject crystal = Host.Prefab("bonus. Crystal");
        crystal.AddComponent<OneGameObj>();
        crystal.AddComponent<BoxCollider>();
        // This pool holds 3 crystals, matching the 3 that Job38 finds on BLOX's start row.
        GamePlay.bonusCrystal_Type = new ObjType("bonus. Crystal", 3);
        GamePlay.level_Exit_Obj = Exit_Obj("level exit", out door);
        // There are two separate exit objects, each with its own door, so a test can see the open
        // exit and the closed exit independently.
        GamePlay.level_Exit_Closed_Obj = Exit_Obj("level exit closed", out closedDoor);
    }

    static TweakMy Tweak(GameObject parent, string name, System.Action<TweakMy> set)
    {
        var obj = new GameObject(name);
        obj.transform.parent = parent.transform;
        // The tweak is added to an active parent unless the caller made the parent inactive first.
        // Job37's variant test does that, so both variants exist before either wakes.
        TweakMy t = obj.AddComponent<TweakMy>();
        set(t);
        return t;
    }

    static GamePlayAdditions Camera_With_Additions(System.Action<GamePlayAdditions> set = null)
    {
        var cam = new GameObject("camera. Main");
        // The camera stays inactive while set runs, so overrides such as platformIs_Debug_Override
        // or gameIs_Only_TRY_PUSH_To_Game are in place before GamePlayAdditions wakes.
        cam.SetActive(false);
        GamePlayAdditions gpa = cam.AddComponent<GamePlayAdditions>();
        set?.Invoke(gpa);
        cam.SetActive(true);
        return gpa;
    }

    // ---------------------------------------------------------------- 36. load / unload

    [Fact]
    public void Job36_heads_unload_to_0x_after_the_screen_is_set_reload_on_demand_and_one_unused_asset_unload_runs()
    {
        Renderer menu = Head_With_Picture("menu", out LoadUnloadHead menuHead);

        // The two start-up steps run in order. After the second one every head outside the
        // launcher is unloaded, so the menu shows its 0x_ texture.
        LoadUnloadSystem.Initialize_Before_ScreenForGame();
        LoadUnloadSystem.Initialize_After_ScreenForGame();
        Assert.Equal("0x_menu", menu.sharedMaterial.mainTexture.name);

        LoadUnloadHead.LoadUnload_From_Obj_SlowIfTree(menuHead.gameObject, -1, true, true, true);    // the menu opens
        Assert.Equal("2x_menu", menu.sharedMaterial.mainTexture.name);
        LoadUnloadHead.LoadUnload_From_Obj_SlowIfTree(menuHead.gameObject, 0, true, false, true);    // and closes
        Assert.Equal("0x_menu", menu.sharedMaterial.mainTexture.name);

        // The launch starts at once because the unload just before it left a request. Compare the
        // unrequested launch in the "one at a time" test, which does nothing.
        ResourcesLoadUnload.Launch_UnloadUnusedAssets("menu closed");
        Assert.True(ResourcesLoadUnload.Launching_Is());
        // One host step followed by an update is enough for the launched unload to finish and
        // clear Launching_Is.
        Host.Step();
        ResourcesLoadUnload.Launching_Update();
        Assert.False(ResourcesLoadUnload.Launching_Is());
        Assert.Empty(Host.Errors());
    }

    [Fact]
    public void Job36_a_head_inside_the_launcher_keeps_its_textures_when_all_heads_unload()
    {
        // Logo_And_Launch is added before Awake, so the logo's head is inside the launcher when
        // the start-up runs. Only the menu drops to 0x_.
        Renderer logo = Head_With_Picture("logo", out _, root => root.AddComponent<Logo_And_Launch>());
        Renderer menu = Head_With_Picture("menu", out _);

        LoadUnloadSystem.Initialize_Before_ScreenForGame();
        LoadUnloadSystem.Initialize_After_ScreenForGame();

        Assert.Equal("2x_logo", logo.sharedMaterial.mainTexture.name);
        Assert.Equal("0x_menu", menu.sharedMaterial.mainTexture.name);
    }

    // a head that is one of several variants loads only while its TweakMy shows it, and unloads only while it hides it
    [Theory]
    [InlineData(GameIs.Levels, true, "2x_ship")]     // shown: the load goes through
    [InlineData(GameIs.Levels, false, "2x_ship")]    // shown: the unload is dropped
    [InlineData(GameIs.Classic, true, "0x_ship")]    // hidden: the load is dropped
    [InlineData(GameIs.Classic, false, "0x_ship")]   // hidden: the unload goes through
    public void Job36_onlyUnload_If_DisabledBy_TweakMy_gates_load_and_unload(GameIs variantFor, bool load, string expected)
    {
        // The TweakMy decisions in Job36 and Job37 are made with this camera present in the scene.
        Camera_With_Additions();
        Renderer ship = Head_With_Picture("ship", out LoadUnloadHead head, root =>
        {
            // A variant set to Levels is shown under the constructor's Levels edition. A variant
            // set to Classic is hidden.
            root.AddComponent<TweakMy>().game_Only_For = variantFor;
            root.GetComponent<LoadUnloadHead>().onlyUnload_If_DisabledBy_TweakMy = true;
        });
        // The starting texture is the opposite of the requested direction: 0x_ for a load and 2x_
        // for an unload. The assertion then shows whether the swap happened. For example, a
        // Classic variant with load true stays on 0x_ because the load is dropped.
        ship.sharedMaterial.mainTexture = Texture_Asset(load ? "0x_ship" : "2x_ship");

        head.LoadUnload(load, false);

        Assert.Equal(expected, ship.sharedMaterial.mainTexture.name);
    }

    [Fact]
    public void Job36_a_missing_0x_file_is_an_error_and_the_texture_stays()
    {
        Renderer menu = Head_With_Picture("menu", out LoadUnloadHead head);
        // Handing Host null under the 0x_ name replaces the texture the helper made. The unload
        // then logs "Can't load texture" and keeps 2x_.
        Host.Asset("0x_menu", null);

        head.LoadUnload(false, false);

        Assert.Equal("2x_menu", menu.sharedMaterial.mainTexture.name);
        Assert.Contains(Host.Errors(), l => l.Contains("Can't load texture = 0x_menu"));
    }

    [Fact]
    public void Job36_a_part_without_a_head_system_steps_out_of_order_or_a_head_among_the_pool_types_are_errors()
    {
        // A bare GameObject has no LoadUnloadHead, so the call logs an error instead of loading.
        LoadUnloadHead.LoadUnload_From_Obj_SlowIfTree(new GameObject("panel"), 0, false, true, true);
        Assert.Contains(Host.Errors(), l => l.Contains("LoadUnloadHead. No component in obj = obj = 'panel'"));
        LoadUnloadSystem.Initialize_After_ScreenForGame();
        Assert.Contains(Host.Errors(), l => l.Contains("!initialized_Before"));

        // This is needed so that typesContainer_Tr exists before the head is moved into it.
        GamePlay_Inactive();
        Head_With_Picture("pooled", out LoadUnloadHead head);
        head.transform.parent = GamePlay.typesContainer_Tr;
        LoadUnloadSystem.Initialize_Before_ScreenForGame();
        LoadUnloadSystem.Initialize_After_ScreenForGame();
        // Finally refuses to complete while a head sits among the pool types. initialized_Finally
        // stays false even though Before and After ran in order.
        LoadUnloadSystem.Initialize_Finally();

        Assert.False(LoadUnloadSystem.initialized_Finally);
        Assert.Contains(Host.Errors(), l => l.Contains("LoadUnloadHead in typesContainer_Tr but forbidden"));
    }

    [Fact]
    public void Job36_unused_assets_unload_runs_only_on_request_and_one_at_a_time()
    {
        // Without a prior Request_UnloadUnusedAssets the launch is ignored.
        ResourcesLoadUnload.Launch_UnloadUnusedAssets("nothing asked");
        Assert.False(ResourcesLoadUnload.Launching_Is());

        ResourcesLoadUnload.Request_UnloadUnusedAssets();
        ResourcesLoadUnload.Launch_UnloadUnusedAssets("first");
        ResourcesLoadUnload.Request_UnloadUnusedAssets();
        // A second launch while the first is still running is only logged as wanted. Its request
        // is kept: the launch at "second again" starts with no fresh request.
        ResourcesLoadUnload.Launch_UnloadUnusedAssets("second");
        Assert.Contains(Host.log, l => l.Contains("Wanted (but not launched: 'second'"));

        Host.Step();
        ResourcesLoadUnload.Launching_Update();
        ResourcesLoadUnload.Launch_UnloadUnusedAssets("second again");
        Assert.True(ResourcesLoadUnload.Launching_Is());
    }

    [Fact]
    public void Job36_a_request_left_unlaunched_for_over_20_seconds_warns_once()
    {
        GamePlay_Inactive();
        ResourcesLoadUnload.Request_UnloadUnusedAssets();
        for (int second = 0; second < 25; second++)
        {
            // The loop runs 25 steps, named as seconds, which is past the 20 in the warning.
            // Assert.Single then proves the warning is logged once and not on every later update.
            Host.Step(30);
            ResourcesLoadUnload.Launching_Update();
        }

        Assert.Single(Host.log, l => l.Contains("Has requestCount (1) for a long time (>20)"));
    }

    // ---------------------------------------------------------------- 37. TweakMy

    [Fact]
    public void Job37_objects_are_shown_only_for_their_game_edition_language_and_platform()
    {
        // The context for this test is Rus, iOS and the Levels edition, with no lite version. Each
        // tweak below is shown only where its condition matches. onlyFor_NOT inverts the game
        // check, languageIs_Only_For_Also adds Rus to a Ger tweak, and iOS counts as Mobile for
        // the group check.
        GamePlay.languageIs = LanguageType.Rus;
        Camera_With_Additions(gpa => gpa.platformIs_Debug_Override = PlatformIs.iOS);
        var panel = new GameObject("gui. Options panel");
        TweakMy classic = Tweak(panel, "classic only", t => t.game_Only_For = GameIs.Classic);
        TweakMy levels = Tweak(panel, "levels only", t => t.game_Only_For = GameIs.Levels);
        TweakMy notLevels = Tweak(panel, "not levels", t => { t.game_Only_For = GameIs.Levels; t.onlyFor_NOT = true; });
        TweakMy lite = Tweak(panel, "lite only", t => t.gameIs_Lite_Version_Only_For = true);
        TweakMy rus = Tweak(panel, "rus", t => t.languageIs_Only_For = LanguageType.Rus);
        TweakMy gerAlsoRus = Tweak(panel, "ger also rus", t => { t.languageIs_Only_For = LanguageType.Ger; t.languageIs_Only_For_Also = new[] { LanguageType.Rus }; });
        TweakMy ger = Tweak(panel, "ger", t => t.languageIs_Only_For = LanguageType.Ger);
        TweakMy ios = Tweak(panel, "ios", t => t.platformIs_Only_For = PlatformIs.iOS);
        TweakMy android = Tweak(panel, "android", t => t.platformIs_Only_For = PlatformIs.Android);
        TweakMy mobile = Tweak(panel, "mobile", t => t.platformGroupIs_Only_For = PlatformGroupIs.Mobile);

        // One call walks every child of the panel and sets each child's active state from its own
        // TweakMy.
        TweakMy.Reset_All_In_Obj(panel, true, true);

        Assert.False(classic.gameObject.activeSelf);
        Assert.True(levels.gameObject.activeSelf);
        Assert.False(notLevels.gameObject.activeSelf);
        Assert.False(lite.gameObject.activeSelf);
        Assert.True(rus.gameObject.activeSelf);
        Assert.True(gerAlsoRus.gameObject.activeSelf);
        Assert.False(ger.gameObject.activeSelf);
        Assert.True(ios.gameObject.activeSelf);
        Assert.False(android.gameObject.activeSelf);
        Assert.True(mobile.gameObject.activeSelf);
    }

    // "Logo---Classic" is the Classic variant of "Logo"; "Logo---Default" stands in for every other game
    [Theory]
    [InlineData(GameIs.Classic, "Logo", true, "Logo---Default", false)]
    [InlineData(GameIs.Levels, "Logo---Classic", false, "Logo", true)]
    public void Job37_several_games_same_name_variants_show_one_under_the_plain_name(GameIs game, string variantName, bool variantOn, string defaultName, bool defaultOn)
    {
        GamePlay.gameIs = game;
        Camera_With_Additions();
        var panel = new GameObject("gui. Menu panel");
        // The panel stays inactive until both variants exist, so the several_Games_Same handling
        // sees the full set of names.
        panel.SetActive(false);
        TweakMy variant = Tweak(panel, "Logo---Classic", t => { t.several_Games_Same = true; t.game_Only_For = GameIs.Classic; });
        TweakMy byDefault = Tweak(panel, "Logo---Default", t => { t.several_Games_Same = true; t.onlyFor_DEFAULT = true; });
        panel.SetActive(true);

        // The rows show the renaming. Under Classic, "Logo---Classic" is renamed "Logo" and shown,
        // and the default stays hidden under its own name. Under Levels, the default takes the
        // name "Logo" and is shown, and the Classic variant stays hidden.
        byDefault.SetActive_WithTweaks_True();

        Assert.Equal((variantName, variantOn), (variant.name, variant.gameObject.activeSelf));
        Assert.Equal((defaultName, defaultOn), (byDefault.name, byDefault.gameObject.activeSelf));
    }

    // ---------------------------------------------------------------- 38. levels

    [Fact]
    public void Job38_a_level_found_by_name_goes_on_screen_with_start_exit_and_floor()
    {
        GamePlay gp = GamePlay_Inactive();
        Level_Types(out GameObject door, out _);

        Levels.LevelsAll_Create();
        // The lookup is asked for "BLOX" and returns the level named "blox".
        int index = Levels.LevelsAll_GetByName("BLOX");
        LevelMy level = Levels.levelsAll[index];
        level.CreateOnScene();

        Assert.Empty(Host.Errors());
        // Every slot of the level list must be filled after creation.
        Assert.DoesNotContain(null, Levels.levelsAll);
        Assert.Equal("blox", level.name);
        Assert.Equal(LevelSkin.SkinType.Usual, level.skin);
        Assert.Equal(new Vector3(-4.5f, -7.5f, 0), gp.ballTr.position);
        Assert.Equal(new Vector3(-4.5f, -6.5f, 0), gp.hero_Transf.position);
        // The exit is x cell 10 of the 12-wide field: 10 - 5.5 = 4.5. Its y is -7.75, resting on
        // the floor rather than centred at -7.5 like the ball.
        Assert.Equal(new Vector3(4.5f, -7.75f, 0), GamePlay.level_Exit_Obj.transform.position);   // on the floor of its cell
        Assert.True(door.activeSelf);
        Assert.All(GamePlay.platfUsualType.usedArr, Assert.True);
        Assert.Equal(Enumerable.Range(0, 12).Select(x => new Vector3(x - 5.5f, -8.5f, 0)),
                     GamePlay.platfUsualType.oneArr.Select(one => one.transf.position));
        Assert.True(GamePlay.platfUsualType.oneArr[0].oneGame.platform_Std_Obj.activeSelf);    // floorGrass: grass on
        Assert.Equal(new[] { -2.5f, -0.5f, 1.5f }, GamePlay.bonusCrystal_Type.oneArr.Select(one => one.transf.position.x));   // LevelMy's 3 crystals on the start row
    }

    [Fact]
    public void Job38_a_cell_object_shifts_its_exit_a_hidden_closed_exit_keeps_its_door_off_and_unknown_names_are_errors()
    {
        GamePlay_Inactive();
        Level_Types(out _, out GameObject closedDoor);
        // A blank field is built with an exit-closed marker at cell (10, 16) and an unknown "lava"
        // name at (3, 16). Each cell index is x + y * Field_dX.
        string[] cells = Enumerable.Repeat(Levels.__, LevelMy.Field_Array_Size).ToArray();
        cells[10 + 16 * LevelMy.Field_dX] = Levels.EC;
        cells[3 + 16 * LevelMy.Field_dX] = "lava";
        var level = new LevelMy
        {
            name = "custom", crystal_Count = 1, exitClosed_Invisible_But_Tracing = true,
            field_Basic = new LevelMy.Field
            {
                field = cells,
                fieldObjArr = new[] { new LevelFieldObject(null, 10, 16, LevelMy.AlignObj.Obj_Center__To__Cell_Center, 0.25f, 0f) }
            }
        };

        level.CreateOnScene();

        Assert.Equal(new Vector3(4.75f, -7.5f, 0), GamePlay.level_Exit_Closed_Obj.transform.position);
        Assert.False(closedDoor.activeSelf);
        Assert.Contains(Host.Errors(), l => l.Contains("Invalide createThis = lava. In array: ax=3. ay=16"));
        // The level asks for one crystal, but the field has no crystal cell, so the count check
        // logs 1 required against 0 created.
        Assert.Contains(Host.Errors(), l => l.Contains("Required = 1. created_Crystals = 0"));
        Levels.LevelsAll_Create();
        Assert.Equal(-1, Levels.LevelsAll_GetByName("no such level"));
        Assert.Contains(Host.Errors(), l => l.Contains("nameToGet not found = 'no such level'"));
    }

    [Fact]
    public void Job38_the_level_list_filled_part_by_part_for_the_loading_bar_equals_the_whole()
    {
        var whole = new System.Collections.ArrayList();
        Levels.LevelsAll_FillArrayList(whole);
        var parts = new System.Collections.ArrayList();
        // Each call appends one part to the same list. Assert.Equal compares in order, so the
        // parts must add the levels in the same order as the single whole call.
        for (int part = 0; part < Levels.LevelsAll_FillArrayList__TotalParts; part++)
            Levels.LevelsAll_FillArrayList(parts, part);

        Assert.Equal(whole.Cast<LevelMy>(), parts.Cast<LevelMy>());
        Assert.Empty(Host.Errors());
    }

    // a moving cell object starts on the side it leaves from and ends on the side it arrives at
    [Theory]
    [InlineData(2, 0, LevelMy.AlignObj.Obj_Le__To__Cell_LeInside, LevelMy.AlignObj.Obj_Ri__To__Cell_RiInside)]
    [InlineData(0, -3, LevelMy.AlignObj.Obj_Do__To__Cell_DoInside, LevelMy.AlignObj.Obj_Up__To__Cell_UpInside)]
    [InlineData(-1, 1, LevelMy.AlignObj.Obj_RiUp__To__Cell_RiUpInside, LevelMy.AlignObj.Obj_LeDo__To__Cell_LeDoInside)]
    public void Job38_a_moving_cell_object_aligns_itself_from_its_movement(int dx, int dy, LevelMy.AlignObj start, LevelMy.AlignObj end)
    {
        // The "@@@" prefix marks the name as a level addition object and is removed from
        // createThis_Name.
        var moving = new LevelFieldObject("@@@button", dx, dy, 2f);

        Assert.Equal((start, end), (moving.alignInitial, moving.moving_Align));
        Assert.True(moving.createThis_Name_Is_LevelAdditionObject);
        Assert.Equal("button", moving.createThis_Name);
    }

    [Fact]
    public void Job38_the_endless_field_rotates_its_lines_and_a_missing_skin_falls_back_to_the_first()
    {
        var field = new Field(3, 4, 2);
        // The object is made without running any constructor. It only has to be a distinct
        // reference that Assert.Same can follow.
        var one = (ObjOne)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(ObjOne));
        field.f[1].l[0] = one;

        field.Rotate();

        Assert.Same(one, field.f[0].l[0]);
        Assert.Same(field.f[2].l, field.lineNew_L);
        Assert.All(field.f[3].l, Assert.Null);

        LevelSkin[] skins = { new LevelSkin(LevelSkin.SkinType.Doodle, "_doodle"), new LevelSkin(LevelSkin.SkinType.Ice, "_ice") };
        Assert.Equal("_ice", LevelSkin.Get(skins, LevelSkin.SkinType.Ice).postfixWithUnderline);
        // Lava is not in the list, so Get logs an error and falls back to the first skin, doodle.
        Assert.Equal("_doodle", LevelSkin.Get(skins, LevelSkin.SkinType.Lava).postfixWithUnderline);
        Assert.Contains(Host.Errors(), l => l.Contains("Not found skinGet = Lava"));
    }

    // ---------------------------------------------------------------- 39. saving

    [Fact]
    public void Job39_options_encrypted_stats_and_level_progress_come_back_after_save_and_load()
    {
        GamePlay_Inactive();
        GamePrefs.Initialize();
        GamePrefs.OptionsAndStats_Load();
        Levels.LevelsAll_Create();
        GamePrefs.LevelsComplete_Load_Init();
        GamePlay.scores_Highest_Adva = 1234;
        GamePlay.levelsStatistic_Stars = 77;
        GamePlay.levelsStatistic_BonusLevels_Info[2] = 1;
        GamePlay.soundOn = false;
        GamePlay.languageIs = LanguageType.Rus;
        GamePrefs.OptionsAndStats_Save();
        // This marks level 0 as completed with 2 crystals and saves. It unlocks level 1 as the
        // first one not played, while level 2 stays locked but can be skipped by its button.
        GamePrefs.LevelsComplete_ChangeOne_Recaculate_Save(0, true, false, 2, 0);

        // Every saved value is changed before loading, so the assertions can only pass if the load
        // restores them.
        GamePlay.scores_Highest_Adva = 0;
        GamePlay.levelsStatistic_Stars = 0;
        GamePlay.levelsStatistic_BonusLevels_Info[2] = 0;
        GamePlay.soundOn = true;
        GamePlay.languageIs = LanguageType.Eng;
        GamePrefs.OptionsAndStats_Load();
        GamePrefs.LevelsComplete_Load_Init();

        Assert.Equal((1234, 77, 1, false, LanguageType.Rus),
            (GamePlay.scores_Highest_Adva, GamePlay.levelsStatistic_Stars, GamePlay.levelsStatistic_BonusLevels_Info[2], GamePlay.soundOn, GamePlay.languageIs));
        LevelCompleteInfo first = GamePrefs.LevelCompleteInfo_Get(0), second = GamePrefs.LevelCompleteInfo_Get(1);
        Assert.True(first.Completed() && first.canPlay && !first.firstNotPlayed);
        Assert.Equal(2, first.crystals_Int);
        Assert.True(second.firstNotPlayed && second.canPlay && !second.Completed_Or_Skipped());
        Assert.False(GamePrefs.LevelCompleteInfo_Get(2).canPlay);
        Assert.True(GamePrefs.LevelCompleteInfo_Get(2).canSkipByButton);
        Assert.Equal(1, GamePrefs.LevelsComplete_Get_FirstNotPlayed_Index());
        Assert.Empty(Host.Errors());
    }

    [Fact]
    public void Job39_stars_that_disagree_with_their_second_copy_are_reset_to_zero()
    {
        GamePlay_Inactive();
        GamePrefs.Initialize();
        GamePlay.levelsStatistic_Stars = 5;
        GamePrefs.OptionsAndStats_Save();
        // The second copy of the stats and its int pref are read after the save with 5 stars. They
        // are written back over the copy made by the save with 500 stars, so the two copies
        // disagree and the load resets the stars to 0.
        string secondCopy = PlayerPrefs.GetString("statData_Second", "");
        int secondKey = PlayerPrefs.GetInt("statInpTimeSec3", 0);
        GamePlay.levelsStatistic_Stars = 500;
        GamePrefs.OptionsAndStats_Save();
        PlayerPrefs.SetString("statData_Second", secondCopy);
        PlayerPrefs.SetInt("statInpTimeSec3", secondKey);

        GamePrefs.OptionsAndStats_Load();

        Assert.Equal(0, GamePlay.levelsStatistic_Stars);
    }

    [Fact]
    public void Job39_stats_of_an_old_version_are_erased_and_a_level_table_of_another_size_is_refused()
    {
        GamePlay_Inactive();
        GamePrefs.Initialize();
        Levels.LevelsAll_Create();
        // Level progress cannot load before the basic prefs. It returns false and logs
        // "!basicPrefs_Loaded".
        Assert.False(GamePrefs.LevelsComplete_Load_Init());                      // before the basic prefs
        Assert.Contains(Host.Errors(), l => l.Contains("!basicPrefs_Loaded"));

        GamePlay.scores_Highest_Adva = 1234;
        GamePrefs.OptionsAndStats_Save();
        GamePrefs.LevelsComplete_Save();
        // Changing only the stored level count makes the stored array length disagree with
        // cells-per-level times count, so the load is refused.
        PlayerPrefs.SetInt("levelsComplete_Level_Count", 50);
        GamePrefs.OptionsAndStats_Load();
        Assert.False(GamePrefs.LevelsComplete_Load_Init());
        Assert.Contains(Host.Errors(), l => l.Contains("levComp_FloatArr.Length != loaded_LevelsComplete_CellsPer_Level * loaded_LevelsComplete_Level_Count"));

        // The test writes a versionInternal value that the load treats as old. Loading then sets
        // erase_Encrypted_Prefs and drops the saved high score back to 0.
        PlayerPrefs.SetFloat("versionInternal", 1.2f);
        GamePrefs.OptionsAndStats_Load();
        Assert.True(GamePrefs.erase_Encrypted_Prefs);
        Assert.Equal(0, GamePlay.scores_Highest_Adva);
    }

    // ---------------------------------------------------------------- 40. recommendations

    [Fact]
    public void Job40_a_recommendation_shows_after_its_count_of_levels_and_its_state_is_saved()
    {
        // Level 3 is the level recorded as the last recommendation. The reloaded condition reads
        // it back as prefs_LastRecommend_OnLevel.
        GamePlay.level_Current = 3;
        var rate = new RecommendationCondition("recommend_Rate_Levels", 2, -1, 2, 1, 0, 1);
        // The first completed level does not show the recommendation. The second one does.
        rate.UpdateStep_Save_On_LevelComplete();
        Assert.False(rate.ShowNowIs_Save());
        rate.UpdateStep_Save_On_LevelComplete();
        Assert.True(rate.ShowNowIs_Save());

        // A new condition with the same pref name reads back what the first one saved: a countdown
        // of 2 and level 3.
        var reloaded = new RecommendationCondition("recommend_Rate_Levels", 2, -1, 2, 1, 0, 1);
        Assert.Equal((2, 3), (reloaded.prefs_NextRecommend_After_LevelsComplete_CountDown, reloaded.prefs_LastRecommend_OnLevel));
        reloaded.NotAgain_Do_Save();
        // This one is built with a different argument, yet prefs_NotAgain is read from the saved
        // prefs, so ShowNowIs_Save stays false.
        var never = new RecommendationCondition("recommend_Rate_Levels", 2, -1, 0, 1, 0, 1);
        Assert.True(never.prefs_NotAgain);
        Assert.False(never.ShowNowIs_Save());
    }

    [Fact]
    public void Job40_no_recommendation_before_its_first_level_or_on_another_platform()
    {
        GamePlay.level_Current = 1;
        var early = new RecommendationCondition("recommend_Jetpack_Levels", 2, -1, 1, 1, 0, 1);
        // On level 1 a completed level leaves the countdown at 1, so nothing counts down before
        // the recommendation's first level.
        early.UpdateStep_Save_On_LevelComplete();
        Assert.Equal(1, early.prefs_NextRecommend_After_LevelsComplete_CountDown);

        GamePlay.level_Current = 5;
        Camera_With_Additions(gpa => gpa.platformIs_Debug_Override = PlatformIs.Android);
        var rate = new RecommendationCondition("recommend_Rate_Classic", 0, -1, 0, 1, 0, 1);
        // The condition wants iOS while the camera overrides the platform to Android, so it is
        // disabled and logs why.
        rate.Platform_MustEtc_Set(null, PlatformIs.iOS);
        Assert.True(rate.disabled_By_Platform);
        Assert.False(rate.ShowNowIs_Save());
        Assert.Contains("Log: ** Recommendation off by platform: recommend_Rate_Classic", Host.log);
    }

    // ---------------------------------------------------------------- 41. moved assets

    [Theory]
    [InlineData(GameIs.Classic, "2x_cloud_ice", true)]
    [InlineData(GameIs.Classic, "2X_CLOUD_STD", false)]
    [InlineData(GameIs.Levels, "2x_cloud_std", true)]
    [InlineData(GameIs.Levels, "2x_cloud_ice", false)]
    [InlineData(GameIs.Levels, "4x_cloud_std", false)]
    public void Job41_the_other_editions_2x_assets_count_as_removed(GameIs edition, string resource, bool removed)
    {
        // Only "2x_" names of the other edition count as removed. Under Levels "2x_cloud_std" is
        // removed, "2x_cloud_ice" is not, and "4x_cloud_std" is not either.
        GamePlay.gameIs = edition;

        Assert.Equal(removed, MoveAssets.Name_Is_Removed(resource));
    }

    [Fact]
    public void Job41_a_texture_moved_out_for_this_edition_is_not_loaded()
    {
        GamePlay.gameIs = GameIs.Classic;
        Renderer border = Head_With_Picture("border_x", out _);
        // No "2x_border_ice" asset was ever handed to Host. The empty error list shows the move to
        // the 2x_ screen left the texture on 0x_ without trying to load it.
        border.sharedMaterial.mainTexture = Texture_Asset("0x_border_ice");

        ScreenForGame.GameObject_To_ScreenForGame(border.gameObject, "2x_", true, true);

        Assert.Equal("0x_border_ice", border.sharedMaterial.mainTexture.name);
        Assert.Empty(Host.Errors());
    }

    // ---------------------------------------------------------------- 42. edition context

    [Fact]
    public void Job42_the_launcher_makes_the_edition_lite_and_the_lite_level_list_ends_after_its_levels()
    {
        // The launcher is created with its default settings. Once the camera wakes, it finds the
        // launcher, makes the edition Levels and turns the lite version on.
        Logo_And_Launch launcher = new GameObject("loading graphics").AddComponent<Logo_And_Launch>();
        GamePlayAdditions gpa = Camera_With_Additions();
        var premium = new ShopItem("Stars_80", 80, 0.99f, "Content_Premium");

        Assert.Same(launcher, Logo_And_Launch.script);
        Assert.Same(gpa, App.GPA_Get_EvenEditor());
        Assert.True(gpa.gameIs_Lite_Version);
        Assert.True(GameFlags.GPA_EvenEditor_Lite_Version_Is());
        Assert.Equal(GameIs.Levels, App.GPA_GameIs_EvenEditor());
        // The button panel name is taken from the content panel name, with "Content" replaced by
        // "Button".
        Assert.Equal(("Content_Premium", "Button_Premium"), (premium.panel_Content_Name, premium.panel_Button_Name));
        Assert.False(premium.allreadyHave);

        GamePlay.levelsLiteVersion_Is = GameFlags.GPA_EvenEditor_Lite_Version_Is();
        Levels.LevelsAll_Create();
        try
        {
            // In the lite list, 15 different levels come first. Every slot after
            // LevelsLiteVersion_LevelsCount holds level_equinox, and every level uses the Doodle
            // skin.
            Assert.Equal(15, Levels.levelsAll.Distinct().Count(l => l != Levels.level_equinox));
            Assert.All(Levels.levelsAll.Skip(GamePlay.LevelsLiteVersion_LevelsCount), l => Assert.Same(Levels.level_equinox, l));
            Assert.All(Levels.levelsAll, l => Assert.Equal(LevelSkin.SkinType.Doodle, l.skin));
        }
        finally
        {
            // Every level is put back to the Usual skin, which Job38 asserts for blox.
            foreach (LevelMy l in Levels.levelsAll) l.skin = LevelSkin.SkinType.Usual;
        }
    }

    [Fact]
    public void Job42_a_debug_launch_from_the_bar_pushes_its_game_and_full_edition_in_the_editor()
    {
        Host.Device(RuntimePlatform.WindowsEditor, true, 1024, 768, 96f);
        Logo_And_Launch launcher = new GameObject("loading graphics").AddComponent<Logo_And_Launch>();
        // The debug fields are set before the camera exists, so the camera's Awake reads them and
        // pushes Classic and the full edition, overriding the constructor's Levels.
        launcher.debug_GameIs_For_Bar = GameIs.Classic;
        launcher.debug_GameIs_Lite_Version = false;
        GamePlayAdditions gpa = Camera_With_Additions(g => g.gameIs_Only_TRY_PUSH_To_Game = true);

        Assert.True(App.Editor_Now(true));
        Assert.Same(gpa, App.GPA_Get_EvenEditor());
        Assert.Equal(GameIs.Classic, GamePlay.gameIs);
        Assert.Equal(GameIs.Classic, App.GPA_GameIs_EvenEditor());
        Assert.False(GameFlags.GPA_EvenEditor_Lite_Version_Is());
    }

    // ---------------------------------------------------------------- 43. internet and services

    [Fact]
    public void Job43_reachability_is_taken_on_the_update_after_a_start_and_the_services_answer_not_signed_in()
    {
        Host.Internet(NetworkReachability.ReachableViaLocalAreaNetwork);
        // -1 comes from the constructor's reset: no check has run yet.
        Assert.Equal(-1, InternetMy.InternetReachability(true));
        InternetMy.InternetReachability_Start();
        InternetMy.InternetReachability_Update_Do();
        // The network is switched off after the update. The true call still gives 1, the value
        // taken while the network was reachable, while the false call gives 0.
        Host.Internet(NetworkReachability.NotReachable);

        Assert.Equal(1, InternetMy.InternetReachability(true));
        Assert.Equal(0, InternetMy.InternetReachability(false));

        LeaderBoardsEtc.Initialize_Once();
        Assert.False(LeaderBoardsEtc.LeaderBoard_Is_Initialized_And_Ready());
        // No sign-in ever happens here. Opening a leaderboard fails with "Not signed in", and no
        // ads report ready.
        Assert.False(LeaderBoardsEtc.LeaderBoard_Open(null));
        Assert.Equal("Not signed in", LeaderBoardsEtc.LeaderBoard_Open__Error_Message);
        Assert.False(LeaderBoardsEtc.Ads_Banners_ReadyToShow_Is());
        Assert.False(LeaderBoardsEtc.Ads_Interstitial_ReadyToShow_Is());
    }

    // a recommendation that needs the internet takes the last reachability check
    [Theory]
    [InlineData(false, NetworkReachability.ReachableViaCarrierDataNetwork, false)]   // never checked
    [InlineData(true, NetworkReachability.NotReachable, false)]
    [InlineData(true, NetworkReachability.ReachableViaCarrierDataNetwork, true)]
    public void Job43_a_recommendation_needing_the_internet_follows_the_last_check(bool checkedOnce, NetworkReachability net, bool shown)
    {
        Host.Internet(net);
        // Only the rows that run Start and one update have a check result. Without them the result
        // stays at the constructor's -1, and the recommendation is not shown even with a carrier
        // network.
        if (checkedOnce) { InternetMy.InternetReachability_Start(); InternetMy.InternetReachability_Update_Do(); }
        var rate = new RecommendationCondition("recommend_Rate_Levels", 0, -1, 0, 1, 0, 1) { internet_MustBe = true };

        Assert.Equal(shown, rate.ShowNowIs_Save());
    }
}
