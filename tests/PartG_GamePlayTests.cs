// Part G, jobs 2 and 44-47: the frame loop and the classic game of GamePlay. No scene: the rig builds what
// InitializeAtStart (_Game/GamePlay.cs) would have found or made. GamePlay sits on "camera. Main" (its Update
// reads gameObject.transform as the camera); its Awake starts the boot, which stops at once (no GamePlayAdditions).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests of GamePlay's frame loop and classic game. Each test builds its scene by hand through
/// Classic, and Playing adds a started game on top. It then drives frames, triggers and collisions
/// through Host and reads GamePlay's private state by reflection.
/// </summary>
public class PartG_GamePlayTests : GameTest
{
    /// <summary>
    /// Covers public and private members, both instance and static, so Get, Set and Call reach
    /// GamePlay's statics as well as its private instance fields. GetValue and SetValue ignore the
    /// gp argument for a static field.
    /// </summary>
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
    /// <summary>
    /// The length of one Host step that the expected values assume: six frames make 0.2 s and five
    /// make about 0.17 s.
    /// </summary>
    const float Dt = 1f / 30f;
    /// <summary>
    /// Filled by Classic; xUnit makes a new instance of the class for each test, so these never
    /// carry over between tests.
    /// </summary>
    GamePlay gp;
    GameObject cam, ball, hero;

    /// <summary>
    /// Runs before every test, so every test starts from the same statics and the same random
    /// sequence.
    /// </summary>
    public PartG_GamePlayTests()
    {
        // Writes every captured static back from its snapshot, copying it again so the snapshot
        // itself is never changed in place by the game.
        foreach (var pair in PartG_Start.values) pair.Key.SetValue(null, PartG_Start.Copy(pair.Value));
        // A fixed seed keeps the random layout and the random choices the same on every run; the
        // belt test reseeds with 7 for its own pick.
        UnityEngine.Random.InitState(1);
    }

    /// <summary>
    /// The name must match a field exactly: GetField then returns null and the call throws a
    /// NullReferenceException, so a renamed field fails the test loudly.
    /// </summary>
    object Get(string name) { return typeof(GamePlay).GetField(name, Any).GetValue(gp); }
    T Get<T>(string name) { return (T)Get(name); }
    void Set(string name, object value) { typeof(GamePlay).GetField(name, Any).SetValue(gp, value); }
    object Call(string name, params object[] args)
    {
        // Picks the first method with this name and this number of parameters; First throws if
        // none matches, and Invoke wraps any exception of the method in a
        // TargetInvocationException.
        MethodInfo m = typeof(GamePlay).GetMethods(Any).First(x => x.Name == name && x.GetParameters().Length == args.Length);
        return m.Invoke(gp, args);
    }

    /// <summary>
    /// Makes a named object, hangs it under parent if one is given, and leaves it active or
    /// inactive as asked.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        // Unity's bool conversion of an Object is false for null, so a missing parent leaves the
        // object at the root.
        if (parent) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }
    /// <summary>
    /// Returns the first collider on the object, or null if it has none; Touch and the trigger
    /// tests hand these straight to Host.
    /// </summary>
    static Collider C(GameObject go) { return go.GetComponent<Collider>(); }
    /// <summary>
    /// Each renderer gets a fresh material named after its object, so no two renderers share one
    /// material.
    /// </summary>
    static Renderer Rend(GameObject go) { var r = go.AddComponent<MeshRenderer>(); r.sharedMaterial = new Material { name = go.name }; return r; }
    /// <summary>
    /// A GUIText on a new active object, used for the score, monster count and star count labels.
    /// </summary>
    static GUIText Text(string name, GameObject parent = null) { return Obj(name, parent).AddComponent<GUIText>(); }

    // a panel of the GUI, and its parts that are pictures, not buttons
    static GameObject Panel(string name)
    {
        // Panels are built inactive; callers either activate them once filled, or leave them for
        // GamePlay's panel code to switch on.
        GameObject p = Obj(name, null, false);   // woken by SetActive once its parts are in
        p.AddComponent<GUI_Element>(); p.AddComponent<GUI_Panel>(); p.AddComponent<AnimatorMy>();
        return p;
    }
    /// <summary>
    /// An active child carrying a GUITexture, standing in for a picture on a panel.
    /// </summary>
    static GameObject Icon(string name, GameObject parent) { GameObject i = Obj(name, parent); i.AddComponent<GUITexture>(); return i; }
    /// <summary>
    /// Each button gets the same usu and act children that Classic gives the pause button.
    /// </summary>
    static void Buttons(GameObject panel, params string[] names) { foreach (string n in names) { GameObject b = Obj(n, panel); Obj("usu", b); Obj("act", b); } }

    // a pool as the boot makes it: a Resources prefab with OneGameObj and a collider, cloned count times
    static ObjType Pool(string name, int count, params string[] children) { return Pool(name, count, 0, children); }
    /// <summary>
    /// The layer is set on the prefab before the pool is made, so every clone is on that layer; the
    /// monster pools pass Layer_Monster_Num.
    /// </summary>
    static ObjType Pool(string name, int count, int layer, params string[] children)
    {
        GameObject p = Host.Prefab(name);
        p.layer = layer;
        // A trigger collider, so the ball's contact with any pooled object arrives as a trigger,
        // which is what Touch sends.
        p.AddComponent<BoxCollider>().isTrigger = true;
        // A kinematic body, which the physics engine moves only when its transform is set.
        p.AddComponent<Rigidbody>().isKinematic = true;
        p.AddComponent<OneGameObj>();
        // Named children are added to the prefab, so each clone carries them too.
        foreach (string c in children) Obj(c, p);
        var ot = new ObjType(name, count);
        // Registering in typesAll is what lets Replay_Total_Off release the pool; typesAll must
        // already be the new array made in Classic, which is why Pools runs after it.
        GamePlay.typesAll.Add(ot);
        return ot;
    }

    // the classic game's scene, as InitializeAtStart leaves it: GamePlay on "camera. Main", its boot stopped
    void Classic()
    {
        // GamePlay's Update reads its own transform as the camera's, so it must sit on this camera
        // object.
        cam = Obj("camera. Main");
        cam.AddComponent<Camera>();
        cam.transform.position = new Vector3(0, 0, -15);   // the play plane is z = 0, screenInWorld_Offset.z ahead
        gp = cam.AddComponent<GamePlay>();
        // Whatever the stopped boot logged on AddComponent is dropped here, so NoErrors judges
        // only what the test itself causes.
        Host.log.Clear();
        GamePlay.gp = gp;
        gp.cameraObj = cam;
        GamePlay.cameraTr = cam.transform;
        // The new-game test expects Replay_NewGame to put the camera back at this position, (0, 0,
        // -15).
        Set("camera_Position_Init", cam.transform.position);
        gp.eq = new EventsQueue(30);
        // The fake loading panel is created inactive.
        Set("fakeLoading_Panel_Obj", Obj("gui. Fake loading panel", null, false));
        GameObject listener = Obj("audio. Listener");
        gp.audioListener_Tr = listener.transform;
        Set("musicSource", Obj("music", listener).AddComponent<AudioSource>());
        // Every pool's clones are parented under this container.
        GamePlay.typesContainer_Tr = Obj("typesContainer").transform;
        // Must come before every Pool call and before the hero type is added below.
        GamePlay.typesAll = new ObjTypesArray();

        ball = Obj("ball");
        // Replay_NewGame is expected to return the ball here, through ballPos_Initial set two
        // lines below.
        ball.transform.position = new Vector3(0.5f, 0.5f, 0);
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<SphereCollider>();
        Set("ballScript", ball.AddComponent<Ball>());
        // The ball's object, transform and body are handed to GamePlay as separate fields, and
        // they must all belong to the same ball.
        gp.ball = ball; gp.ballTr = ball.transform; gp.ballRig = ball.GetComponent<Rigidbody>();
        Set("ball_Radius", 0.5f); Set("ballPos_Initial", ball.transform.position); Set("ballScale_Initial", Vector3.one);

        // The hero prefab carries its three flames inactive and its jetpack sound active; clones
        // copy both states.
        GameObject heroPrefab = Host.Prefab("ball. Hero");
        heroPrefab.AddComponent<OneGameObj>();
        heroPrefab.AddComponent<AnimatorMy>();
        foreach (string c in new[] { "jetpack flame", "jetpack FlameMega Parent for Levels", "jetpack FlameMega Parent for Classic" }) Obj(c, heroPrefab, false);
        Obj("jetpack Work Sound", heroPrefab).AddComponent<AudioSource>();
        GamePlay.hero_Type = new ObjType("ball. Hero", 1);
        GamePlay.typesAll.Add(GamePlay.hero_Type);
        // With this flag the hero's pool is skipped when all pools are released, so the hero
        // survives Replay_Total_Off; the Job46 sum leaves it out for the same reason.
        GamePlay.hero_Type.notReleaseWith_TypesAllArray = true;
        // The pool's single clone is taken and made active, and that clone becomes the hero
        // GamePlay moves.
        ObjOne heroOne = GamePlay.hero_Type.GetFree_SetUsedSetActiveTrue();
        hero = heroOne.obj;
        Set("hero_One", heroOne); gp.hero_Obj = hero; gp.hero_Transf = hero.transform;
        Set("heroAnim", hero.GetComponent<AnimatorMy>());
        Set("heroScale_Initial", Vector3.one);
        gp.hero_Shift_Initial = new Vector3(0, -0.2f, 0);
        // The flames and sound are looked up under the live clone, not the prefab, so GamePlay
        // switches the objects that are actually on screen.
        Set("jetPack_Flame_Obj", ProcsUnityMy.Object_Find_In_Children(hero, "jetpack flame"));
        Set("jetPack_FlameMega_Levels_Obj", ProcsUnityMy.Object_Find_In_Children(hero, "jetpack FlameMega Parent for Levels"));
        Set("jetPack_FlameMega_Classic_Obj", ProcsUnityMy.Object_Find_In_Children(hero, "jetpack FlameMega Parent for Classic"));
        Set("jetPack_Work_Audio", ProcsUnityMy.Object_Find_In_Children(hero, "jetpack Work Sound").GetComponent<AudioSource>());

        // Builds both backgrounds the same way: a prefab with one child holding a renderer, pooled
        // once and taken at once.
        foreach (string n in new[] { "gameplay background", "gameplay background med" })
        {
            GameObject p = Host.Prefab(n);
            p.AddComponent<OneGameObj>();
            Rend(Obj(n == "gameplay background" ? "background" : "background_med", p));
            var ot = new ObjType(n, 1, null, true);
            // Child 0 is the renderer's object, because the only child added to the prefab is the
            // renderer's.
            GameObject b = ot.GetFree_SetUsedSetActiveTrue().obj.transform.GetChild(0).gameObject;
            // The suffix goes into field names such as background_Bac_Type; if a built name does
            // not match a field, Set throws.
            string f = n == "gameplay background" ? "Bac" : "Med";
            Set("background_" + f + "_Type", ot); Set("background_" + f + "_Obj", b); Set("background_" + f + "_Rend", b.GetComponent<Renderer>());
        }

        // Parented to the camera, so the fuel bar moves with it as it scrolls.
        GameObject fuelParent = Obj("fuel bar", cam);
        fuelParent.AddComponent<AnimatorMy>();
        GameObject fuel = Obj("fuel", fuelParent);
        // Rend gives the fuel bar its renderer and material, and returns the renderer stored in
        // fuelBar_Rend.
        Set("fuelBar_Parent_Obj", fuelParent); Set("fuelBar_Obj", fuel); Set("fuelBar_Transf", fuel.transform); Set("fuelBar_Rend", Rend(fuel));

        GameObject panel = Panel("gui. GamePlay panel");
        Set("gamePlay_Panel_Obj", panel);
        Set("gamePlay_Panel_Animator", panel.GetComponent<AnimatorMy>());
        Set("fuelBar_Parent_Animator", fuelParent.GetComponent<AnimatorMy>());
        // Job44 reads this label's text to check that the drawn score equals GamePlay.scores.
        Set("scores_GUIText", Text("Scores", panel));
        Set("monstersHit_GUIText", Text("Monsters", panel));
        Set("monstersHit_Icon_Obj", Icon("Monsters icon", panel));
        GameObject pause = Obj("Pause", panel);
        // The pause button's two states, usu and act, are children of one Pause object.
        Set("pauseButton_Usu_Obj", Obj("usu", pause)); Set("pauseButton_Act_Obj", Obj("act", pause));
        foreach (string n in new[] { "Fuel icon", "Fuel Off icon", "Jetpack Unlimited icon" }) Icon(n, panel);
        // Each icon is found by its name under the panel, so the field holds the exact child Icon
        // made.
        Set("jetPack_Fuel_Icon_Obj", ProcsUnityMy.Object_Find_In_Children(panel, "Fuel icon"));
        Set("jetPack_Fuel_Off_Icon_Obj", ProcsUnityMy.Object_Find_In_Children(panel, "Fuel Off icon"));
        Set("jetPack_Unlimited_Icon_Obj", ProcsUnityMy.Object_Find_In_Children(panel, "Jetpack Unlimited icon"));
        Icon("Levels. Star icon", panel); Icon("Levels. Star background", panel);
        Set("starsRecording_GamePlay_GUIText", Text("Levels. Star count", panel));
        // The debug container starts inactive and holds a GUIText whose text is set to hide.
        GameObject debugBox = Obj("debug Contaner", panel, false);
        debugBox.AddComponent<GUIText>().text = "hide";
        Set("gamePlay_DebugContainer_Obj", debugBox);
        // The GamePlay panel is activated only now that all of its parts are in place.
        panel.SetActive(true);
        GameObject back = Obj("gui gameplay background texture", cam);
        Set("gamePlay_Background_At_Camera_Obj", back);
        Set("gamePlay_Background_At_Camera_Animator", back.AddComponent<AnimatorMy>());

        GamePlay.skinsSwitchRendersList_Classic = new ArrayList();
        GamePlay.skinsSwitchRendersList_All = new ArrayList();
        // The teleport has no collider here; the teleport test adds one before triggering it.
        gp.worldTeleport_Obj = Obj("world teleport");
        GameObject tutBack = Obj("tutorial background", cam);
        Set("tutorial_BackGround_Obj", tutBack);
        Set("tutorial_Fuel_Hint_Animator", Obj("tutorial fuel hint", tutBack).AddComponent<AnimatorMy>());
        GameObject exit = Host.Prefab("tutorial Exit");
        exit.AddComponent<BoxCollider>().isTrigger = true;
        // A clone of the exit prefab with its trigger collider, so the exit tests can trigger the
        // ball against it.
        Set("tutorial_Exit_Obj", (GameObject)UnityEngine.Object.Instantiate(exit));
        GamePlay.level_Obj_Addition_All = new ArrayList();
        GamePlay.levels_AdditionObjects_Container_Obj = Obj("levels. Additional objects container");
        // The two tutorial containers are children of the level-additions container.
        Obj("tutorial. Tilt to move. Container", GamePlay.levels_AdditionObjects_Container_Obj);
        Obj("tutorial. Tap to fly. Container", GamePlay.levels_AdditionObjects_Container_Obj);

        // Three boundaries, each a trigger parented to the camera so it scrolls with the view.
        foreach (string n in new[] { "Left", "Right", "Levels_Up" })
        {
            GameObject b = Obj("baundary playfield. " + n + " (auto created)", cam);
            b.AddComponent<BoxCollider>().isTrigger = true;
            // A local z of 15 against the camera's z of -15 puts the boundary on the play plane z
            // = 0; Left and Right sit 6.5 to either side, and Levels_Up sits 9.5 above.
            b.transform.localPosition = new Vector3(n == "Left" ? -6.5f : n == "Right" ? 6.5f : 0, n == "Levels_Up" ? 9.5f : 0, 15);
            // The field names use boundaryPlayFiled_ exactly as GamePlay spells them.
            Set("boundaryPlayFiled_" + n + "_Obj", b);
        }
        GameObject wall = Obj("bottomWall (bonus)", cam);
        // The wall sits 11 units below the camera on the play plane, and GamePlay keeps this local
        // position as the wall's initial one.
        wall.transform.localPosition = new Vector3(0, -11, 15);
        wall.AddComponent<BoxCollider>().isTrigger = true;
        wall.AddComponent<AudioSource>();
        Set("bottomWall_TheWall_Obj", wall);
        Set("bottomWall_TheWall_Animator", wall.AddComponent<AnimatorMy>());
        GamePlay.bottomWall_localPos_Initial = wall.transform.localPosition;
        Set("bottomWall_AnimatedWater_Obj", Obj("water", wall));
        Set("bottomWall_AmbientSound_Obj", Obj("sound_ambient. Object", wall));
        Set("bottomWall_Water_Bubbles_Obj", Obj("bubbles parent", wall));
        GameObject frames = Obj("water 25 scenes parent", wall);
        // Two frame children give FramesInChildren something to cycle through.
        Obj("frame 1", frames); Obj("frame 2", frames);
        Set("bottomWall_Water_WaterFramesParent_Obj", frames);
        Set("bottomWall_Water_WaterFramesInChildren", frames.AddComponent<FramesInChildren>());
        // The wall is parked inactive; the water-wall test activates it itself.
        wall.SetActive(false);

        foreach (string n in new[] { "Parallel On", "Parallel Off", "Basic On", "Basic Off" })
        {
            // Each effect starts inactive, with a child Animation playing a 0.5 s clip once.
            GameObject fx = Obj("world switch " + n, cam, false);
            var anim = Obj("fx", fx).AddComponent<Animation>();
            anim.clip = new AnimationClip(0.5f, WrapMode.Once);
            // Replace turns "Parallel On" into the field name worldSwitchFx_Parallel_On_Obj, the
            // name Job46 reads.
            Set("worldSwitchFx_" + n.Replace(' ', '_') + "_Obj", fx);
            Set("worldSwitchFx_" + n.Replace(' ', '_') + "_Anim", anim);
        }

        // Runs after typesAll is renewed, so every pool registers in the new array.
        Pools();
        // Every AudioClip field of GamePlay gets a 0.5 s clip named after the field; the one-time
        // platform test finds hero_Step_On_Platform_Sound by that name.
        foreach (FieldInfo f in typeof(GamePlay).GetFields(Any).Where(f => f.FieldType == typeof(AudioClip)))
            f.SetValue(gp, new AudioClip(0.5f) { name = f.Name });

        // Four input panels, each with an info background, stored under field prefixes such as
        // inputSlider_Panel_Obj.
        foreach (var (field, n) in new[] { ("input", "Tilt"), ("inputSlider", "Slider"), ("inputButtonsPhones", "Buttons"), ("inputButtonsTablet", "Buttons Tablets") })
        {
            GameObject p = Panel("gui. Input panel. " + n);
            Icon("Info. Background", p);
            Set(field + "_Panel_Obj", p);
        }
        Set("inputByPanels", false);
        // The black and colour panels keep their animators in matching fields; the tutorial test
        // expects the black panel to come on at the first exit.
        foreach (string n in new[] { "black", "colorClassicCoolBean", "colorLevelsCoolBean" })
        {
            GameObject p = Panel("gui. " + n + " panel");
            Icon("colour", p);
            Set(n + "_Panel_Obj", p); Set(n + "_Panel_Animator", p.GetComponent<AnimatorMy>());
        }
        for (int part = 0; part < 2; part++)
        {
            // Both hints panels are activated with a LoadUnloadHead on them, then switched off
            // through GamePlay's own Panel_Off at the end of Classic.
            GameObject hints = Panel("gui. Tutorial. Part " + part + " hints panel");
            Icon("hint", hints);
            hints.AddComponent<LoadUnloadHead>();
            hints.SetActive(true);
            Set("tutorial_Part_" + part + "_Hints", hints);
        }
        foreach (string n in new[] { "Rate", "Flame", "Jetpack", "SkipLevel" })
            Set("recommendation_" + n + "_Panel_Obj", Obj("gui. Recommendation. " + n, null, false));
        // Reads the star label stored earlier in Classic, so this must come after that Set.
        Set("starsRecording_GUIText_List", new ArrayList { Get("starsRecording_GamePlay_GUIText") });
        GamePlay.inputType = InputType.Tilt;
        // The tilt panel field points at the same object as input_Panel_Obj, because the input
        // type is Tilt.
        Set("inputTilt_Panel_Obj", Get("input_Panel_Obj"));
        // Set before the Panel_Off calls, which therefore run on a scene marked as initialized.
        GamePlay.initialized = true;
        Call("Panel_Off", Get("tutorial_Part_0_Hints"), false);
        Call("Panel_Off", Get("tutorial_Part_1_Hints"), false);
        // Both flags are cleared last, after the panel calls above.
        GamePlay.update_GUI_GamePlay_Pause_If_Possible = false;
        gp.guiOn = false;
    }

    // the pools and the field of the endless game, as the boot's last part makes them (smaller)
    void Pools()
    {
        // The usual platform pool is the biggest, with 60 clones; the two named children are the
        // parts of each platform.
        GamePlay.platfUsualType = Pool("platform. Usual", 60, "platform_std", "platform_std_nograss");
        // Called on the usual pool once its clones exist, since they carry the two platform
        // children.
        GamePlay.platfUsualType.OneGameObj_Initialize_Specifics_Of_ObjType();
        GamePlay.platf_AsUsual_Type_List = new ArrayList();
        var grass = new ArrayList(); var under = new ArrayList();
        // Both types join the as-usual list; a name ending in Grass goes to the grass list, so
        // Flower Grass is grass and Valve is under.
        foreach (string n in new[] { "Flower Grass", "Valve" })
        {
            ObjType ot = Pool("platform. " + n, 4);
            GamePlay.platf_AsUsual_Type_List.Add(ot);
            (n.EndsWith("Grass") ? grass : under).Add(ot);
        }
        Set("platf_Classic_AsUsual_Grass_Type_List", grass); Set("platf_Classic_AsUsual_Under_Type_List", under);
        // GetField(name) without flags finds only public fields, so every name here must be a
        // public static of GamePlay; SetValue with null writes the static.
        foreach (var (field, name, count) in new[] {
            ("platfBreakingType", "platform. Breaking", 20), ("platfOneTimeType", "platform. OneTime", 20),
            ("platfOneTimeFallingType", "platform. OneTime falling", 20), ("platfNarrowType", "platform. Narrow", 30),
            ("bonusSlow_Type", "bonus. Slow", 2), ("bonusBlowAllPlatf_Type", "bonus. BlowAllPtatf", 2),
            ("bonusbottomWall_Type", "bonus. BottomWall", 1), ("bonusStar_Type", "bonus. Star", 2), ("bonusCrystal_Type", "bonus. Crystal", 2),
            ("bonusCrystalHuge_Type", "bonus. Crystal Huge", 1), ("bonusFuel_Type", "bonus. Fuel", 2), ("bonusKey_Type", "bonus. Key", 2),
            ("obstacleHoleInTheUniverse_Type", "obstacle. HoleInTheUniverse", 2), ("obstaclePinball_Type", "obstacle. Pinball", 2),
            ("obstaclePropeller_Ri_Type", "obstacle. Propeller Ri", 2), ("obstaclePropeller_Le_Type", "obstacle. Propeller Le", 2),
            ("obstaclePropeller_LevelUp_Type", "obstacle. Propeller. Level. Up", 1),
            ("obstaclePropeller_LevelDo_Type", "obstacle. Propeller. Level. Do", 1), ("obstaclePin_Type", "obstacle. Pin", 20),
            ("obstaclePin_LevelDo_Type", "obstacle. Pin. Level. Do", 1), ("obstaclePin_LevelLe_Type", "obstacle. Pin. Level. Le", 1),
            ("obstaclePin_LevelRi_Type", "obstacle. Pin. Level. Ri", 1), })
            typeof(GamePlay).GetField(field).SetValue(null, Pool(name, count));
        // The propeller array holds the right and left types in that order.
        GamePlay.obstaclePropeller_Arr2Launch = new[] { GamePlay.obstaclePropeller_Ri_Type, GamePlay.obstaclePropeller_Le_Type };
        // Three monster pools of three clones each, all on the monster layer, so flame and kill
        // tests see them as monsters.
        GamePlay.obstacleMonsters_Arr2Launch = new[] { 1, 2, 3 }.Select(i => Pool("obstacle. Monster_" + i, 3, GamePlay.Layer_Monster_Num)).ToArray();
        foreach (ObjType m in GamePlay.obstacleMonsters_Arr2Launch)
            foreach (ObjOne one in m.oneArr) one.animator = one.obj.AddComponent<AnimatorMy>();

        var size = new Vector3(GamePlay.screenInWorld_Size.x, GamePlay.screenInWorld_Size.y, 0);
        // The field starts half a screen left of and below the origin, converted to net cells; the
        // expected line in the field test is computed from this offset.
        Set("field_StartInWorld_OffsetNet", gp.Pos_2_Net(size / -2));
        Set("field_SizeX", 12);
        // Field is built with the same 12 columns that field_SizeX holds.
        Set("field", new Field(12, 12, 2));
        Set("field_OnlyVisible_Size_Net", new Vector3(12, 20, 0));
        Set("field_OnlyVisible_Start_Net", new Vector3(0, -4, 0));
    }

    /// <summary>
    /// Fails when Host counted any error, and prints the whole log as the message.
    /// </summary>
    static void NoErrors() { Assert.True(Host.Errors().Count == 0, string.Join("\n", Host.log)); }
    static void Frames(int n) { Host.Step(n); }

    [Fact]
    public void Job44_a_classic_frame_scrolls_the_camera_flies_the_hero_on_the_jetpack_and_counts_the_score()
    {
        Classic();
        GamePlay.playingNow = true;
        GamePlay.world = World.Basic;
        GamePlay.belt = Belt.Usual;
        // The assertions below take the camera to fall 1.5 units per second: after six frames, 1.5
        // × 6 / 30 = 0.3 units.
        gp.cameraSpeed_Appear.BonusAppearTime_Set(0, 0, 0, 1.5f, 0, 6, "cameraSpeed_Appear");
        // 13 units of fuel burning at 7 per second; after 0.2 s the test expects 13 − 1.4 = 11.6.
        GamePlay.jetPack_Fuel = 13f;
        Set("JetPack_Fuel_DecreaseSpeed", 7f);
        // Starts the camera's last net cell at its present cell.
        Set("cameraNet_Last", gp.Pos_2_Net(cam.transform.position));
        // Up and Right are held down through all six frames.
        Host.Button("DirectButton_Up", true);
        Host.Button("DirectButton_Right", true);
        Frames(6);
        NoErrors();
        Assert.Equal(-1.5f * 6 * Dt, cam.transform.position.y, 3);
        // A depth of 0.3 units at 50 points per unit gives a score of 15, which the label must
        // show as "15".
        Assert.Equal((15, "15"), (GamePlay.scores, Get<GUIText>("scores_GUIText").text));
        Assert.Equal(13f - 7f * 6 * Dt, GamePlay.jetPack_Fuel, 3);
        // The flame shows while thrust is on.
        Assert.True(Get<GameObject>("jetPack_Flame_Obj").activeSelf);
        Assert.True(gp.ballRig.velocity.y > 0);
        // Sideways speed is expected at 12 times min(1, 3 × elapsed time): 12 × 0.6 = 7.2 after
        // 0.2 s.
        Assert.Equal(12f * Mathf.Min(1, 3 * 6 * Dt), gp.ballRig.velocity.x, 3);
        // The hero is expected to sit on the ball plus its fixed shift, 0.2 units lower.
        Assert.Equal(gp.ballTr.position + gp.hero_Shift_Initial, gp.hero_Transf.position);
    }

    [Fact]
    public void Job46_a_new_game_resets_the_score_fuel_ball_and_camera_and_lays_out_the_first_screens()
    {
        Classic();
        // Every value here is away from its new-game value, so each assertion below shows a reset.
        GamePlay.scores = 500; GamePlay.jetPack_Fuel = 1; GamePlay.mode = Mode.Easy;
        cam.transform.position = new Vector3(0, -40, -15);
        gp.ballTr.position = new Vector3(3, -30, 0);
        Call("Replay_NewGame", false, false);
        NoErrors();
        Assert.Equal((World.Basic, Belt.Usual, 0, 13f), (GamePlay.world, GamePlay.belt, GamePlay.scores, GamePlay.jetPack_Fuel));
        Assert.Equal(new Vector3(0.5f, 0.5f, 0), gp.ballTr.position);
        Assert.False(GamePlay.ballMovement_Off);
        Assert.Equal(new Vector3(0, 0, -15), cam.transform.position);
        // 1.5 + 50 × 0.4 × 0.01724138 comes to about 1.845.
        Assert.Equal(1.5f + 50 * 0.4f * 0.01724138f, gp.cameraSpeed_Appear.maxTime_Without, 4);   // Easy speed wound on 50 s * 0.4
        // The new layout must use at least two usual platforms.
        Assert.True(GamePlay.platfUsualType.usedArr.Count(u => u) >= 2);
        Assert.True(Get<GameObject>("gamePlay_Panel_Obj").activeSelf);
        // gameNumber counts games, starting from the 0 that the constructor restores.
        Assert.Equal(1, GamePlay.gameNumber);
    }

    // a classic game under way: a new game laid out, the ball free to move
    void Playing()
    {
        Classic();
        // A new game, laid out the way the new-game test checks it.
        Call("Replay_NewGame", false, false);
        GamePlay.playingNow = true;
        // One frame runs before the test acts, and the log of that frame is cleared.
        Frames(1);
        Host.log.Clear();
    }

    [Fact]
    public void Job44_the_jetpack_burns_fuel_only_while_it_has_some_then_regenerates_to_the_maximum()
    {
        Playing();
        GamePlay.jetPack_Fuel = 0.1f;
        Host.Button("DirectButton_Up", true);
        Frames(3);
        // The fuel is under the launch minimum, so it regrows at 1.4 per second: 0.1 + 1.4 × 0.1 =
        // 0.24.
        Assert.Equal(0.1f + 1.4f * 3 * Dt, GamePlay.jetPack_Fuel, 4);   // below the launch minimum: no thrust, it regenerates
        Assert.False(Get<GameObject>("jetPack_Flame_Obj").activeSelf);
        // No thrust means the ball gains no upward speed.
        Assert.Equal(0f, gp.ballRig.velocity.y);

        GamePlay.jetPack_Fuel = 12.9f;
        // Up is released, so from here the fuel only regrows.
        Host.Button("DirectButton_Up", false);
        Frames(3);
        // 12.9 + 0.14 would be 13.04, but the fuel stops at the maximum of 13.
        Assert.Equal(13f, GamePlay.jetPack_Fuel);                // regenerated, capped at JetPack_Fuel_Maximum

        GamePlay.jetPack_Fuel = 4f;
        // With jetPack_WorldParallel_Is set, the fuel stays at 4 over three frames.
        Set("jetPack_WorldParallel_Is", true);
        Frames(3);
        Assert.Equal(4f, GamePlay.jetPack_Fuel);                 // no regeneration in the parallel world
        NoErrors();
    }

    [Theory]
    [InlineData(World.Basic, 120, "120")]
    [InlineData(World.Parallel, 120, "30")]    // the parallel world counts down from the best depth (150)
    public void Job44_the_depth_score_shows_per_world(World world, int depthScore, string shown)
    {
        Playing();
        GamePlay.world = world;
        // The parallel world counts from this best depth: 150 − 120 gives the 30 shown.
        GamePlay.scores_ThisGame_Highest = 150;
        // A depth score of 120 puts the camera at y = −120 / 50 = −2.4.
        cam.transform.position = new Vector3(0, -depthScore / 50f, -15);
        // The name is spelled Statictics as GamePlay declares it.
        Call("Statictics_CountAndDraw");
        Assert.Equal(depthScore, GamePlay.scores);
        Assert.Equal(shown, Get<GUIText>("scores_GUIText").text);
    }

    [Theory]
    [InlineData(Mode.Advanced, 2f, 24f)]
    [InlineData(Mode.Easy, 1.5f, 48f)]
    public void Job44_world_parameters_set_camera_speed_and_timers_per_mode(Mode mode, float cameraSpeed, float beltEvery)
    {
        Classic();
        GamePlay.mode = mode;
        // Called directly, so the mode set above is the only input checked.
        Call("WorldParams_Basic_Set");
        Assert.Equal(cameraSpeed, gp.cameraSpeed_Appear.maxTime_Without);
        Assert.Equal(beltEvery, Get<BonusAppearTime>("belt_Appear").maxTime_Without);
        // The belts that can be picked are expected in the order Ice, Narrow, PropellersEtc.
        Assert.Equal(new[] { Belt.Ice, Belt.Narrow, Belt.PropellersEtc }, Get<Belt[]>("beltSelect_Belt"));
        NoErrors();
    }

    [Fact]
    public void Job44_belts_switch_when_their_timers_are_due_and_go_back_to_usual()
    {
        Playing();
        // Seed 7 fixes which belt the next frame picks.
        UnityEngine.Random.InitState(7);
        var beltAppear = Get<BonusAppearTime>("belt_Appear");
        // A timer at zero is due on the next frame.
        beltAppear.timeTill_Next = 0;
        Frames(1);
        Assert.NotEqual(Belt.Usual, GamePlay.belt);
        Assert.NotEqual(Belt.PropellersEtc, GamePlay.belt);      // propellers wait for their first-appear timer
        var lasts = Get<BonusAppearTime>("belt_Lasts_Appear");
        // Assert.Same checks the identity of the timer: the running belt's own duration timer must
        // be the one in belt_Lasts_Appear.
        Assert.Same(Get<BonusAppearTime>(GamePlay.belt == Belt.Ice ? "beltIce_Lasts_Appear" : "beltNarrow_Lasts_Appear"), lasts);

        // When the duration runs out, the belt goes back to Usual and the field is set to null.
        lasts.timeTill_Next = 0;
        Frames(1);
        Assert.Equal(Belt.Usual, GamePlay.belt);
        Assert.Null(Get("belt_Lasts_Appear"));
        NoErrors();
    }

    [Fact]
    public void Job44_the_endless_field_lays_a_new_line_of_platforms_when_the_camera_crosses_a_net_row()
    {
        Playing();
        // The timers are set with fixed values, and the assertion then expects between one and
        // three new platforms.
        Get<BonusAppearTime>("platforms_In_Line_Appear").BonusAppearTime_Set(3, 3, "platforms_In_Line_Appear");
        Get<BonusAppearTime>("platforms_NInsteadOne_Appear").BonusAppearTime_Set(1, 1, "platforms_NInsteadOne_Appear");
        // The platforms already in use are kept, so only the new line is counted.
        var before = GamePlay.platfUsualType.oneArr.Where(o => o.Used_Is(true)).ToList();
        // The camera is moved down into a new net row without running a frame.
        cam.transform.position = new Vector3(0, -1.01f, -15);
        Call("Update_Field");
        var made = GamePlay.platfUsualType.oneArr.Where(o => o.Used_Is(true)).Except(before).ToList();
        // The expected y is the centre of the camera's net row shifted by the field's start offset
        // row.
        float lineY = gp.Net_2_PosCentre(0, (int)gp.Pos_2_Net(cam.transform.position).y + (int)Get<Vector3>("field_StartInWorld_OffsetNet").y).y;
        Assert.InRange(made.Count, 1, 3);
        Assert.All(made, o => Assert.Equal(lineY, o.transf.position.y));
        // After the update, the last net cell must equal the camera's present cell, so the same
        // row is not laid again.
        Assert.Equal(gp.Pos_2_Net(cam.transform.position), gp.cameraNet_Last);
        NoErrors();
    }

    [Fact]
    public void Job44_the_lite_edition_stops_the_classic_game_at_its_score_limit()
    {
        Playing();
        // The private lite flag is set.
        Set("OLDCLASSIC_Lite_Version", true);
        // 7000 / 50 = 140 units down gives a score of exactly 7000, the level the test expects to
        // stop at.
        cam.transform.position = new Vector3(0, -7000 / 50f, -15);
        // The ball moves with the camera, so it does not fall out of view.
        gp.ballTr.position = new Vector3(0.5f, -140, 0);
        Frames(1);
        Assert.False(GamePlay.playingNow);
        Assert.True(GamePlay.scores >= 7000);
        Assert.True(gp.guiSwitchingNow);                        // the "that's all" panel is on its way
        // A stored versionInternal above 0 shows that the stats were written to PlayerPrefs.
        Assert.True(PlayerPrefs.GetFloat("versionInternal", 0) > 0);   // the stats saved
        NoErrors();
    }

    [Fact]
    public void Job45_a_slow_bonus_taken_by_the_ball_slows_the_camera_and_goes_back_to_its_pool()
    {
        Playing();
        ObjOne bonus = Take(GamePlay.bonusSlow_Type, Vector3.zero);
        // The chained assignment sets the camera speed to 5 and keeps 5 for the expected value.
        float speed = gp.cameraSpeed_Appear.maxTime_Without = 5f;
        Touch(bonus);
        // Expected speed is 5 minus the slow bonus's decrease, but never below maxTime_Min.
        Assert.Equal(Mathf.Max(speed - Get<float>("BonusSlow_CameraDecreaseSpeed"), gp.cameraSpeed_Appear.maxTime_Min), gp.cameraSpeed_Appear.maxTime_Without);
        // The bonus must be free in its pool again and inactive.
        Assert.False(bonus.Used_Is(true));
        Assert.False(bonus.obj.activeSelf);
        NoErrors();
    }

    /// <summary>
    /// Takes a free clone, marks it used and active, and places it at the given point.
    /// </summary>
    ObjOne Take(ObjType ot, Vector3 at) { ObjOne one = ot.GetFree_SetUsedSetActiveTrue(); one.transf.position = at; return one; }
    /// <summary>
    /// The ball's collider always comes first, so the trigger reads as the ball meeting the object.
    /// </summary>
    void Touch(ObjOne one) { Host.Trigger(C(ball), C(one.obj)); }

    [Theory]
    [InlineData(true, 20f)]     // levels: the fuel bonus fills the tank
    [InlineData(false, 3f)]     // classic has no fuel bonus: a warning, the tank as it was
    public void Job45_a_fuel_bonus_fills_the_tank_only_in_levels_and_is_released(bool levels, float fuelAfter)
    {
        Playing();
        GamePlay.levelNow = levels;
        // A maximum of 20 lets the levels case show the tank filled to its top.
        Set("JetPack_Fuel_Maximum", 20f);
        GamePlay.jetPack_Fuel = 3f;
        ObjOne fuel = Take(GamePlay.bonusFuel_Type, Vector3.zero);
        Touch(fuel);
        Assert.Equal(fuelAfter, GamePlay.jetPack_Fuel);
        Assert.False(fuel.Used_Is(true));
        // The exact warning text is logged only in the classic case.
        Assert.Equal(!levels, Host.log.Contains("Warning: Ball_AndTrigger. bonusFuel_Type not levelNow."));
    }

    [Theory]
    [InlineData("obstaclePin_Type", 0)]
    [InlineData("obstacleHoleInTheUniverse_Type", 0)]
    [InlineData("monster", 1)]
    public void Job45_a_pin_a_hole_or_a_monster_kills_the_ball_after_its_short_fall(string obstacle, int byMonster)
    {
        Playing();
        // A monster comes from the first monster pool; the other obstacles are public statics
        // looked up by their field name.
        ObjType ot = obstacle == "monster" ? GamePlay.obstacleMonsters_Arr2Launch[0] : (ObjType)typeof(GamePlay).GetField(obstacle).GetValue(null);
        // Only the trigger counts: the obstacle's position does not have to touch the ball.
        Touch(Take(ot, new Vector3(2, 2, 0)));
        // Only a monster adds to the deaths-by-monsters count, which is raised at once, before the
        // fall.
        Assert.Equal(byMonster, GamePlay.statsCurrent_Deaths_By_Monsters);
        Frames(6);                                                // 0.15 s of shrinking, then the game over
        Assert.Equal(1, GamePlay.statsCurrent_Deaths);
        // After the six frames, a game over must be under way and the ball must no longer move.
        Assert.True(GamePlay.gameOver_InProgress_Now && GamePlay.ballMovement_Off);
        NoErrors();
    }

    [Fact]
    public void Job45_a_monster_already_burnt_down_or_a_ball_out_of_play_kills_nothing()
    {
        Playing();
        ObjOne monster = Take(GamePlay.obstacleMonsters_Arr2Launch[0], Vector3.zero);
        // The layer a burnt monster is moved to; touching it must not kill.
        ProcsUnityMy.ObjectAndChildren_ToLayer(monster.obj, GamePlay.Layer_Not_Traced_Num);
        Touch(monster);
        gp.eq.Add(5, EventWhat.Empty_Update);                     // an event waiting: the ball is not in play
        // A pin is touched while the event above is waiting, and must not kill either.
        Touch(Take(GamePlay.obstaclePin_Type, Vector3.zero));
        Frames(6);
        Assert.False(GamePlay.gameOver_InProgress_Now);
        Assert.Equal(0, GamePlay.statsCurrent_Deaths);
    }

    [Fact]
    public void Job45_the_world_teleport_ends_the_parallel_run_at_the_best_depth()
    {
        Playing();
        // The best depth that the teleport is expected to copy into the score.
        GamePlay.scores_ThisGame_Highest = 321;
        // Classic makes the teleport without a collider, so one is added here for the trigger.
        gp.worldTeleport_Obj.AddComponent<BoxCollider>().isTrigger = true;
        Host.Trigger(C(ball), C(gp.worldTeleport_Obj));
        Assert.Equal(321, GamePlay.scores);
        Assert.True(GamePlay.gameOver_WasTouchWorldTeleport);
        Assert.True(GamePlay.worldSwitch_InProgress_Now);         // a teleport always switches the world
        NoErrors();
    }

    [Theory]
    [InlineData(3f, 3f + 70f * Dt)]
    [InlineData(-3f, -3f + 140f * Dt)]
    public void Job45_the_bottom_water_wall_pushes_the_ball_up(float velocityY, float after)
    {
        Playing();
        GameObject wall = Get<GameObject>("bottomWall_TheWall_Obj");
        // The wall is inactive after Classic, so it is switched on before the trigger.
        wall.SetActive(true);
        gp.ballRig.velocity = new Vector3(0, velocityY, 0);
        Host.Trigger(C(ball), C(wall), true);
        Assert.Equal(after, gp.ballRig.velocity.y, 3);
        NoErrors();
    }

    [Fact]
    public void Job45_a_trigger_of_no_game_object_is_reported()
    {
        Playing();
        // A stray collider with no OneGameObj must produce a warning that names it.
        Host.Trigger(C(ball), Obj("stray").AddComponent<BoxCollider>());
        Assert.Contains(Host.log, l => l.StartsWith("Warning: Ball_AndTrigger. Trigger is not OneGameObj.") && l.Contains("stray"));
    }

    [Fact]
    public void Job45_landing_hard_on_a_one_time_platform_makes_it_fall_with_the_ball_and_plays_the_step()
    {
        Playing();
        // The platform is placed where the falling one is expected to appear.
        ObjOne ice = Take(GamePlay.platfOneTimeType, new Vector3(2.5f, -1.5f, 0));
        gp.ballRig.velocity = new Vector3(0, -11, 0);
        // A relative speed of 11 is the landing speed the volume assertion uses.
        Host.Collide(ball, ice.obj, new Vector3(0, 11, 0), new Vector3(0.2f, 0.1f, 0));
        // Exactly one falling platform must be in use after the landing.
        ObjOne falling = GamePlay.platfOneTimeFallingType.oneArr.Single(o => o.Used_Is(true));
        Assert.Equal(new Vector3(2.5f, -1.5f, 0), falling.transf.position);
        // The falling platform takes the ball's downward speed of −11.
        Assert.Equal(new Vector3(0, -11, 0), falling.obj.GetComponent<Rigidbody>().velocity);
        Assert.False(ice.Used_Is(true));
        // The step sound is found by the clip name given to it in Classic.
        var sounds = UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)).Cast<AudioSource>();
        // The volume rises linearly with landing speed between 2 and 20: (11 − 2) / (20 − 2) =
        // 0.5.
        Assert.Equal((11f - 2f) / (20f - 2f), sounds.Single(a => a.clip && a.clip.name == "hero_Step_On_Platform_Sound").volume, 4);
        NoErrors();
    }

    [Theory]
    [InlineData(250f, 1, 1f)]        // the flame burns the monster down: a hit, a star where it was
    [InlineData(15f, 0, 0.995f)]     // not yet: it shrinks with its health
    public void Job45_the_jet_flame_burns_monsters(float damage, int hits, float scale)
    {
        Playing();
        // Damage per flame hit; with 250 the monster dies at once, with 15 it only shrinks.
        GamePlay.JetFlame_Damage = damage;
        ObjOne monster = Take(GamePlay.obstacleMonsters_Arr2Launch[1], new Vector3(3, 4, 0));
        GameObject flame = Obj("jetpack flame collider");
        // The flame's layer is what marks this collider as the jet flame.
        flame.layer = GamePlay.Layer_JetFlame_Num;
        // The monster's collider comes first here, so the monster is the one that meets the flame.
        Host.Trigger(C(monster.obj), flame.AddComponent<BoxCollider>(), true);
        Assert.Equal(hits, GamePlay.statistic_MonstersHit);
        // A killed monster moves to the not-traced layer; a live one stays on the monster layer.
        Assert.Equal(hits == 1 ? GamePlay.Layer_Not_Traced_Num : GamePlay.Layer_Monster_Num, monster.obj.layer);
        // The star bonus must appear exactly where the monster was, at (3, 4, 0).
        Assert.Equal(hits, GamePlay.bonusStar_Type.oneArr.Count(o => o.Used_Is(true) && o.transf.position == new Vector3(3, 4, 0)));
        if (hits == 0) Assert.Equal(scale, monster.transf.localScale.x, 4);
        NoErrors();
    }

    [Fact]
    public void Job46_falling_out_in_the_basic_world_switches_to_the_parallel_world_with_a_teleport_at_the_best_depth()
    {
        Playing();
        // The parallel-world info flag is set before the fall.
        GamePlay.worldParallelInfo_DontShowAgain = true;
        // One frame at y = −2 records a best depth for this game, which is read just after.
        cam.transform.position = new Vector3(0, -2, -15);
        Frames(1);
        int best = GamePlay.scores_ThisGame_Highest;
        // The ball is put 30 units down, well below the view, so the next frame treats it as
        // fallen out.
        gp.ballTr.position = new Vector3(0.5f, -30, 0);
        Frames(1);
        Assert.True(GamePlay.gameOver_InProgress_Now && GamePlay.worldSwitch_InProgress_Now);
        Assert.True(Get<GameObject>("worldSwitchFx_Parallel_On_Obj").activeSelf);

        // Forty frames, about 1.33 s, are enough for the switch to finish and play to resume.
        Frames(40);
        NoErrors();
        Assert.Equal(World.Parallel, GamePlay.world);
        Assert.False(GamePlay.gameOver_InProgress_Now || GamePlay.worldSwitch_InProgress_Now || GamePlay.ballMovement_Off);
        Assert.True(GamePlay.playingNow && gp.worldTeleport_Obj.activeSelf);
        // The teleport's depth uses the score scale of 50 points per unit, so a best of 100 would
        // put it at y = −2.
        Assert.Equal(-best / 50f, gp.worldTeleport_Obj.transform.position.y, 3);
        Assert.False(Get<GameObject>("worldSwitchFx_Parallel_Off_Obj").activeSelf);
    }

    [Theory]
    [InlineData(World.Basic, false, true)]
    [InlineData(World.Parallel, true, true)]
    [InlineData(World.Parallel, false, false)]   // falling in the parallel world ends the game
    public void Job46_a_game_over_switches_the_world_unless_the_parallel_run_fails(World world, bool teleport, bool switches)
    {
        Classic();
        GamePlay.world = world;
        GamePlay.gameOver_WasTouchWorldTeleport = teleport;
        // The returned bool tells whether the game over only switches the world.
        Assert.Equal(switches, (bool)Call("Ball_GameOver_OnlySwitchWorld"));
    }

    [Theory]
    [InlineData(Mode.Easy, 800, 2, true)]
    [InlineData(Mode.Advanced, 200, 0, false)]
    public void Job46_the_game_over_keeps_the_best_scores_per_mode_and_saves_them(Mode mode, int scores, int hits, bool newBest)
    {
        Classic();
        GamePlay.mode = mode;
        // Both best scores start at 500, so 800 sets a new best and 200 does not.
        GamePlay.scores_Highest_Easy = GamePlay.scores_Highest_Adva = 500;
        GamePlay.scores = scores; GamePlay.scores_ThisGame_Highest = scores; GamePlay.statistic_MonstersHit = hits;
        Call("Statistic_Count_OnGameOver_And_Save");
        int best = Math.Max(500, scores);
        Assert.Equal(best, mode == Mode.Easy ? GamePlay.scores_Highest_Easy : GamePlay.scores_Highest_Adva);
        Assert.Equal(newBest, Get<bool>("statistic_Count__WasNewHighest_Local_Scores"));
        // Each monster hit counts 1000 toward the overall figure: 800 + 2 × 1000 = 2800, and 200 +
        // 0 = 200.
        Assert.Equal(scores + hits * 1000, Get<int>("statistic_Count__Statistic_Overall"));

        // The bests are cleared and reloaded from PlayerPrefs; getting them back shows they were
        // saved.
        GamePlay.scores_Highest_Easy = GamePlay.scores_Highest_Adva = 0;
        GamePrefs.Initialize();
        GamePrefs.OptionsAndStats_Load();
        Assert.Equal(best, mode == Mode.Easy ? GamePlay.scores_Highest_Easy : GamePlay.scores_Highest_Adva);
        NoErrors();
    }

    [Fact]
    public void Job46_the_app_paused_during_play_opens_the_pause_panel_on_the_next_frame()
    {
        Playing();
        GameObject pause = Panel("gui. Pause panel");
        // The five buttons each get the usu and act children.
        Buttons(pause, "Back", "Menu", "Options", "Controls", "Shop");
        gp.pause_Panel_Obj = pause;
        // The pause is reported while playing; the pause panel is expected on the next frame.
        Host.ApplicationPause(true);
        Frames(1);
        NoErrors();
        Assert.Same(pause, gp.gui_Current_Panel);
        // While paused, the panel is on and the ball is hidden.
        Assert.True(pause.activeSelf && !ball.activeSelf);
        Assert.Equal(GamePlay.Time_TimeScale_At_Pause, Time.timeScale);
    }

    [Theory]
    [InlineData(false, true)]
    [InlineData(true, false)]    // still starting up: the quit is not handled
    public void Job46_quitting_the_app_stops_the_sound_and_saves_the_stats(bool initializing, bool handled)
    {
        Playing();
        // When initializeAtStart_Now is true the quit is not handled, so the sound keeps playing
        // and nothing is saved.
        gp.initializeAtStart_Now = initializing;
        AudioSource work = Get<AudioSource>("jetPack_Work_Audio");
        work.Play();
        Host.ApplicationQuit();
        // Handling the quit is expected to pause the audio listener and stop the jetpack sound.
        Assert.Equal(handled, AudioListener.pause);
        Assert.Equal(!handled, work.isPlaying);
        Assert.Equal(handled, PlayerPrefs.GetFloat("versionInternal", 0) > 0);
    }

    [Fact]
    public void Job46_replay_total_off_clears_the_field_and_hides_the_game()
    {
        Playing();
        // The tutorial flag is set as well, so the test also checks that it is cleared.
        GamePlay.tutorialNow = true;
        gp.Replay_Total_Off();
        NoErrors();
        Assert.False(GamePlay.playingNow || GamePlay.tutorialNow);
        Assert.False(ball.activeSelf || hero.activeSelf || Get<GameObject>("gamePlay_Panel_Obj").activeSelf);
        // Adds up the used clones of every pool without the keep flag; all of them must be
        // released, while the hero's pool is not counted.
        Assert.Equal(0, GamePlay.typesAll.typesArr.Cast<ObjType>().Where(t => !t.notReleaseWith_TypesAllArray).Sum(t => t.usedArr.Count(u => u)));
    }

    [Fact]
    public void Job46_stopping_a_game_that_is_not_playing_is_an_error()
    {
        // Classic alone does not start a game, so playingNow is false.
        Classic();
        gp.Game_Stop_Playing();
        Assert.Contains("Error: Game_Stop_Playing. But not playing now.", Host.log);
        // The failed stop must leave gameNumber at 0.
        Assert.Equal(0, GamePlay.gameNumber);
    }

    [Fact]
    public void Job02_each_frame_runs_the_event_queue_on_real_time_and_plays_only_when_no_GUI_is_switching()
    {
        Playing();
        // While the GUI is switching, the queue still runs but no play happens.
        gp.guiSwitchingNow = true;
        GameObject panel = Panel("gui. Some panel");
        // Restarts the queue's clock, so the 0.2 s delay counts from here.
        gp.eq.Reinit_Time();
        gp.eq.Add(0.2f, EventWhat.GUI_Panel_Current_Set, panel, GUI_Anim.No);
        Vector3 camAt = cam.transform.position;
        Frames(5);                                                  // 0.17 s: not yet
        Assert.Equal(1, gp.eq.eventsInQueue);
        Assert.Null(gp.gui_Current_Panel);
        // Seven frames make about 0.23 s, past the 0.2 s delay, so the event has run.
        Frames(2);
        Assert.Equal((0, panel, true), (gp.eq.eventsInQueue, gp.gui_Current_Panel, gp.guiOn));
        // Setting the panel pauses game time.
        Assert.Equal(GamePlay.Time_TimeScale_At_Pause, Time.timeScale);
        Assert.Equal(camAt, cam.transform.position);               // the GUI was switching: no play
        // The queue runs on real time: deltaTime_Real must match Host's frame time even while game
        // time is paused.
        Assert.Equal(Host.frameTime, InputMy.deltaTime_Real, 4);
        NoErrors();
    }

    [Fact]
    public void Job02_while_unused_assets_unload_the_frame_waits_then_goes_on()
    {
        Playing();
        // An event due at once shows whether the queue runs during the unload.
        gp.eq.Add(0, EventWhat.Empty_Update);
        ResourcesLoadUnload.Request_UnloadUnusedAssets();
        ResourcesLoadUnload.Launch_UnloadUnusedAssets("test");
        // The private AsyncOperation of the unload is reached through reflection.
        var unload = (AsyncOperation)typeof(ResourcesLoadUnload).GetField("asynchOperation", Any).GetValue(null);
        typeof(AsyncOperation).GetField("doneAtFrame", Any).SetValue(unload, Time.frameCount + 4);   // Unity's unload takes frames
        Vector3 camAt = cam.transform.position;
        // For three frames the unload is still running: the event waits and the camera stays put.
        Frames(3);
        Assert.True(ResourcesLoadUnload.Launching_Is());
        Assert.Equal((1, camAt), (gp.eq.eventsInQueue, cam.transform.position));
        // On the fourth frame the unload is done: the queue empties and the camera scrolls down
        // again.
        Frames(1);
        Assert.Equal((false, 0), (ResourcesLoadUnload.Launching_Is(), gp.eq.eventsInQueue));
        Assert.True(cam.transform.position.y < camAt.y);
    }

    [Theory]
    [InlineData("initializeAtStart_Now")]
    [InlineData("gameOver_InProgress_Now")]
    [InlineData("worldSwitch_InProgress_Now")]
    public void Job02_no_play_happens_while_starting_up_ending_a_game_or_switching_worlds(string state)
    {
        Playing();
        // One of three flags that each stop play; the private ones are set through reflection.
        Set(state, true);
        gp.eq.Add(0, EventWhat.Empty_Update);
        // The chained assignment sets the fuel to 5 and keeps 5, to show that no thrust burns it.
        float fuel = GamePlay.jetPack_Fuel = 5;
        Vector3 camAt = cam.transform.position;
        // Up is held down, so any play would burn fuel and move the camera.
        Host.Button("DirectButton_Up", true);
        Frames(3);
        Assert.Equal((camAt, fuel), (cam.transform.position, GamePlay.jetPack_Fuel));
        Assert.Equal(state == "initializeAtStart_Now" ? 1 : 0, gp.eq.eventsInQueue);   // the boot runs no queue
        NoErrors();
    }

    /// <summary>
    /// The usual platforms currently in use, in pool order.
    /// </summary>
    ObjOne[] UsedPlatforms() { return GamePlay.platfUsualType.oneArr.Where(o => o.Used_Is(true)).ToArray(); }

    [Fact]
    public void Job47_the_tutorial_starts_on_the_field_of_its_first_part()
    {
        Classic();
        gp.Tutorial_Start();
        NoErrors();
        Assert.True(GamePlay.tutorialNow && GamePlay.playingNow);
        ObjOne[] floor = UsedPlatforms();                          // Tutorial.Part_0: the bottom row is floor
        // Twelve platforms at x = −5.5 through 5.5 on y = −8.5, sorted by x before they are
        // compared.
        Assert.Equal(Enumerable.Range(0, 12).Select(x => new Vector3(x - 5.5f, -8.5f, 0)), floor.Select(o => o.transf.position).OrderBy(p => p.x));
        Assert.Equal(new Vector3(-4.5f, -7.5f, 0), gp.ballTr.position);   // the 9 cell, row 18 column 1
        GameObject exit = Get<GameObject>("tutorial_Exit_Obj");
        Assert.Equal(new Vector2(4.5f, -7f), (Vector2)exit.transform.position);   // the 8 cell: bottom + its height
        Assert.True(exit.activeSelf && Get<GameObject>("tutorial_Part_0_Hints").activeSelf && Get<GameObject>("tutorial_BackGround_Obj").activeSelf);
        // The tutorial's camera does not scroll: speed 0.
        Assert.Equal(0f, gp.cameraSpeed_Appear.maxTime_Without);
    }

    [Theory]
    [InlineData(0, false, EventWhat.Tutorial_Next_Part)]
    [InlineData(1, false, EventWhat.Game_Start_New)]           // the last part, first time: the real game starts
    [InlineData(1, true, EventWhat.GUI_Panel_On_DoNow_Menu)]
    public void Job47_the_tutorial_exit_leads_to_the_next_part_the_game_or_the_menu(int part, bool completedBefore, EventWhat next)
    {
        Classic();
        gp.Tutorial_Start();
        // The part is set after Tutorial_Start, so the part just laid out is not rebuilt.
        Set("tutorial_Part_Current", part);
        GamePlay.tutorialWasCompletedOnce = completedBefore;
        Host.Trigger(C(ball), C(Get<GameObject>("tutorial_Exit_Obj")));
        // Events before eventCurrent have already run and the rest still wait, so this range
        // covers both run and waiting events.
        Assert.Contains(gp.eq.eventsArr.Take(gp.eq.eventCurrent + gp.eq.eventsInQueue), e => e.what == next);
        Assert.Equal(part == 1 || completedBefore, GamePlay.tutorialWasCompletedOnce);
        Assert.True(GamePlay.ballMovement_Off);
        // The PlayerPrefs flag is written only when the last part is finished for the first time.
        Assert.Equal(part == 1 && !completedBefore ? 1 : 0, PlayerPrefs.GetInt("tutorialWasCompletedOnce", 0));
    }

    [Fact]
    public void Job47_after_the_first_exit_the_second_part_is_built_behind_the_black_panel()
    {
        Classic();
        gp.Tutorial_Start();
        // Leaving the first part turns the black panel on at once.
        Host.Trigger(C(ball), C(Get<GameObject>("tutorial_Exit_Obj")));
        Assert.True(Get<GameObject>("black_Panel_Obj").activeSelf);
        // Eight frames, about 0.27 s, let the second part be built and the black panel go off.
        Frames(8);
        NoErrors();
        Assert.Equal(1, Get<int>("tutorial_Part_Current"));
        Assert.True(Get<GameObject>("tutorial_Part_1_Hints").activeSelf && !Get<GameObject>("tutorial_Part_0_Hints").activeSelf);
        // The second part starts the ball in the same cell as the first.
        Assert.Equal(new Vector3(-4.5f, -7.5f, 0), gp.ballTr.position);
        Assert.False(GamePlay.ballMovement_Off || gp.guiSwitchingNow || Get<GameObject>("black_Panel_Obj").activeSelf);
    }

    [Fact]
    public void Job47_a_monster_in_the_tutorial_restarts_the_part_instead_of_ending_the_game()
    {
        Classic();
        gp.Tutorial_Start();
        Frames(1);
        // The ball is moved onto the monster before the touch.
        gp.ballTr.position = new Vector3(2, 2, 0);
        Touch(Take(GamePlay.obstacleMonsters_Arr2Launch[2], new Vector3(2, 2, 0)));
        Assert.Equal(1, GamePlay.statsCurrent_Deaths_By_Monsters);
        // After eight frames the part must be laid out again, with the tutorial still on.
        Frames(8);
        NoErrors();
        Assert.True(GamePlay.tutorialNow && !GamePlay.gameOver_InProgress_Now);
        Assert.Equal(new Vector3(-4.5f, -7.5f, 0), gp.ballTr.position);   // the part laid out again
    }

    [Fact]
    public void Job47_tutorial_cells_make_platforms_monsters_and_bonuses_and_an_unknown_cell_or_part_is_reported()
    {
        Classic();
        // Tutorial.Part_0 is cloned, so the stored array is not edited; the constructor restores
        // the field for the next test.
        int[] grid = (int[])Tutorial.Part_0.Clone();
        grid[0] = 2; grid[1] = 4; grid[2] = 5; grid[3] = 6; grid[4] = 3;   // row 0: no-grass platform, two monsters, slow bonus, nonsense
        Tutorial.Part_0 = grid;
        // Part 7 is not valid, so it is expected to fall back to part 0 and log an error.
        Set("tutorial_Part_Current", 7);
        GamePlay.tutorialNow = true;
        Call("Replay_NewGame", false, false);
        Assert.Contains("Error: Tutorial_Create_Field. Invalide tutorial_Part_Current = 7. Set to 0.", Host.log);
        // Cell value 3 at column 4 of row 0 must be reported with its coordinates.
        Assert.Contains("Error: Tutorial_Create_Field_From_TutorialPart. Invalide partCell = 3. ax=4. ay=0", Host.log);
        // Row 0, column 0 lies at (−5.5, 10.5): x is the column minus 5.5 and y is 10.5 minus the
        // row, so row 18 gives −7.5.
        ObjOne top = UsedPlatforms().Single(o => o.transf.position == new Vector3(-5.5f, 10.5f, 0));
        // A cell of 2 makes a platform with its std part switched off.
        Assert.False(top.oneGame.platform_Std_Obj.activeSelf);
        ObjOne[] monsters = GamePlay.obstacleMonsters_Arr2Launch[2].oneArr.Where(o => o.Used_Is(true)).OrderBy(o => o.transf.position.x).ToArray();
        // The monster cells in columns 1 and 2 lie at x = −4.5 and −3.5.
        Assert.Equal(new[] { -4.5f, -3.5f }, monsters.Select(o => o.transf.position.x));
        Assert.True(monsters.All(o => o.animator.localPositionAnim.pingPong));
        // The slow bonus in column 3 lies at x = −2.5 in the top row.
        Assert.Equal(new Vector3(-2.5f, 10.5f, 0), GamePlay.bonusSlow_Type.oneArr.Single(o => o.Used_Is(true)).transf.position);
    }

    [Theory]
    [InlineData(false, "gui. GamePlay get ready. After tutorial panel")]   // the first game ever
    [InlineData(true, "gui. GamePlay get ready panel")]
    public void Job46_a_new_game_from_the_GUI_stops_the_tutorial_and_waits_on_the_get_ready_panel(bool readyShownBefore, string panelName)
    {
        Classic();
        GamePlay.tutorialNow = true;
        // Chooses which get-ready panel is expected: the after-tutorial one is shown only if this
        // flag is false.
        GamePlay.tutorialWasCompletedOnce_FinalReady_Was = readyShownBefore;
        foreach (string n in new[] { "gui. GamePlay get ready panel", "gui. GamePlay get ready. After tutorial panel" })
        {
            GameObject p = Panel(n);
            Buttons(p, "Play");
            // Each panel is stored by whether its name contains After.
            Set(n.Contains("After") ? "gamePlay_GetReadyTutorial_Panel_Obj" : "gamePlay_GetReady_Panel_Obj", p);
        }
        gp.Game_Start_New();
        NoErrors();
        Assert.False(GamePlay.tutorialNow || GamePlay.levelNow);
        Assert.True(GamePlay.playingNow && GamePlay.tutorialWasCompletedOnce_FinalReady_Was);
        // The game waits paused on the chosen panel with a score of 0.
        Assert.Equal((panelName, GamePlay.Time_TimeScale_At_Pause, 0), (gp.gui_Current_Panel.name, Time.timeScale, GamePlay.scores));
    }

    [Theory]
    [InlineData("Left", 30f, 1f)]
    [InlineData("Right", 30f, -1f)]
    [InlineData("Left", -1f, 0f)]    // -1: the push is off, yet the boundary is a trigger
    public void Job45_the_playfield_boundaries_push_the_ball_back_in(string side, float acceleration, float sign)
    {
        Playing();
        // A negative acceleration turns the push off, but the boundary is still a trigger and an
        // error is logged.
        Set("boundaryPlayFiled_Acceleration_X", acceleration);
        Host.Trigger(C(ball), C(Get<GameObject>("boundaryPlayFiled_" + side + "_Obj")), true);
        // The left wall pushes right at 30 per second, so one frame adds 1; the right wall pushes
        // left and adds −1; with the push off the speed stays 0.
        Assert.Equal(sign * 30f * Dt, gp.ballRig.velocity.x, 4);
        Assert.Equal(sign == 0, Host.log.Contains("Error: boundaries playfield acceleration tirnd off. But still they are triggers."));
    }
}

// the game's statics as the program starts, taken before any test runs; each test of part G starts from them
static class PartG_Start
{
    /// <summary>
    /// Holds the starting value of each writable static of the listed types, keyed by its field.
    /// </summary>
    internal static readonly Dictionary<FieldInfo, object> values = new Dictionary<FieldInfo, object>();

    /// <summary>
    /// The runtime calls this once, when the module loads, before any test runs, so the snapshot
    /// shows the statics as the program starts.
    /// </summary>
    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void Take()
    {
        // Covers the game's classes whose statics the tests change.
        foreach (Type t in new[] { typeof(GamePlay), typeof(ResourcesLoadUnload), typeof(InputProcs), typeof(InputMy), typeof(BonusAppearTime), typeof(BonusTime), typeof(GamePlayAdditions), typeof(GamePrefs), typeof(Tutorial) })
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) values[f] = Copy(f.GetValue(null));
    }

    // timers, arrays and lists are changed in place by the game: each test gets its own copy
    internal static object Copy(object v)
    {
        // A shallow copy: the elements are shared, but the array is not.
        if (v is Array a) return a.Clone();
        // Also shallow: each test gets a new list holding the same elements.
        if (v is ArrayList l) return l.Clone();
        // MemberwiseClone is protected, so it is called by reflection; the copy's fields are
        // shallow copies of the timer's.
        if (v is BonusAppearTime) return typeof(object).GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(v, null);
        // Any other value is returned as it is; a reference type other than these three is shared,
        // not copied.
        return v;
    }
}
