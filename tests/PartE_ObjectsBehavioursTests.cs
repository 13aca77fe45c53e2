// Part E, jobs 23-29: object pools, the per-object hub and its behaviours, hero pointer, progress bar, hero animation.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class PartE_ObjectsBehavioursTests : GameTest
{
    public PartE_ObjectsBehavioursTests()
    {
        // Every pool test starts with a new list of types, a new container and default settings,
        // since these statics would otherwise carry over from other tests.
        GamePlay.typesAll = new ObjTypesArray();
        GamePlay.typesContainer_Tr = new GameObject("types container").transform;
        GamePlay.gameIs = GameIs.Classic;
        GamePlay.platfUsualType = null;
        GamePlay.cameraTr = null;
        GamePlay.camera_Beh_CameraMain = null;
        GamePlay.audioDeviceIsSlow = false;
        ScreenForGame.screenForGame_Texture_Zoom_Prefix = string.Empty;
        Logo_And_Launch.progressBar_Behaviour = null;
        Logo_And_Launch.loading_Obj = null;
        Logo_And_Launch.script = null;
        // A fixed seed, so the random phases and speeds and the time before the idle animation are
        // the same on each run.
        UnityEngine.Random.InitState(7);
    }

    // GamePlay without its Awake (there is no scene to boot): pools read it for collider sizes, the hero for the ball
    static GamePlay Game()
    {
        var go = new GameObject("game play");
        go.SetActive(false);
        // The object is off, so the GamePlay component is made without its Awake running.
        GamePlay.gp = go.AddComponent<GamePlay>();
        return GamePlay.gp;
    }

    static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    // a prefab in Resources with the per-object hub, as every pooled prefab has
    static GameObject Prefab(string name)
    {
        // A prefab without OneGameObj makes the pool log an error, so every pooled prefab here
        // gets one.
        GameObject p = Host.Prefab(name);
        p.AddComponent<OneGameObj>();
        return p;
    }

    static ObjType Pool(string name, int count)
    {
        // Making the ObjType already loads the prefab and makes count clones; adding it to
        // typesAll only makes it findable and reachable for the calls on all types.
        var ot = new ObjType(name, count);
        GamePlay.typesAll.Add(ot);
        return ot;
    }

    // a scene object whose hub wakes and initializes the behaviours that build() put on it
    static GameObject Hub(string name, Action<GameObject> build)
    {
        // The object is off while build adds the behaviours and OneGameObj comes last, so the hub
        // wakes when everything is in place and finds them all.
        var go = new GameObject(name);
        go.SetActive(false);
        build(go);
        go.AddComponent<OneGameObj>();
        go.SetActive(true);
        return go;
    }

    /// <summary>
    /// Looks for a line that starts with the level, such as "Error", and contains the given text
    /// anywhere.
    /// </summary>
    static bool Logged(string prefix, string part) { return Host.log.Any(l => l.StartsWith(prefix) && l.Contains(part)); }

    static void Near(Vector3 expected, Vector3 actual)
    {
        // Checks with Vector3 equality, and the message prints every coordinate on its own, since
        // the default text of a vector shows rounded values.
        Assert.True(expected == actual, "expected " + expected + ", got (" + actual.x + ", " + actual.y + ", " + actual.z + ")");
    }

    // ---- 23. Pools

    [Fact]
    public void Job23_pool_hands_out_free_clones_and_takes_them_back()
    {
        Prefab("bonus. Crystal");
        ObjType ot = Pool("bonus. Crystal", 2);

        ObjOne a = ot.GetFree_SetUsedSetActiveTrue();
        ObjOne b = ot.GetFree_SetUsedSetActiveTrue();

        // The pool of two is exhausted; true means asking with none free is not an error, so null
        // comes back without a log.
        Assert.Null(ot.GetFree_SetUsedSetActiveTrue(true));
        Assert.True(a.obj.activeSelf && b.obj.activeSelf);
        // Each pool keeps its clones under a "<name> - container" object, which itself hangs under
        // typesContainer_Tr.
        Assert.Equal("bonus. Crystal - container", a.transf.parent.name);
        Assert.Same(GamePlay.typesContainer_Tr, a.transf.parent.parent);

        b.Release_SetActiveFalse();
        Assert.False(b.obj.activeSelf);
        Assert.False(b.Used_Is(true));
        // The released object is the only free one, so the next request hands back that same
        // object.
        Assert.Same(b, ot.GetFree_SetUsedSetActiveTrue());
        Assert.Same(ot, GamePlay.typesAll.FindObjType("bonus. Crystal"));
        Assert.Empty(Host.Errors());
    }

    [Theory]
    [InlineData(GameIs.Classic, true)]
    [InlineData(GameIs.Levels, false)]
    public void Parallel_world_swaps_the_shared_skin_texture_in_the_classic_game_only(GameIs game, bool swaps)
    {
        GamePlay.gameIs = game;
        // The parallel texture is the usual name with "_x" added; both must be in Resources for
        // the swap.
        var usual = new Texture { name = "coolskin_std" };
        var parallel = new Texture { name = "coolskin_std_x" };
        Host.Asset("coolskin_std", usual);
        Host.Asset("coolskin_std_x", parallel);
        GameObject p = Prefab("obstacle. Monster_1");
        Child(p, "skin").AddComponent<MeshRenderer>().sharedMaterial = new Material { name = "coolskin_std", mainTexture = usual };
        ObjType ot = Pool("obstacle. Monster_1", 1);
        // Only a type marked as present in the parallel world takes part in World_Go_All.
        ot.Parallel_Present();
        Renderer skin = ot.GetFree_SetUsedSetActiveTrue().transf.GetChild(0).GetComponent<Renderer>();

        GamePlay.typesAll.World_Go_All(World.Parallel);
        // In the levels game the texture stays the usual one even in the parallel world.
        Assert.Same(swaps ? parallel : usual, skin.sharedMaterial.mainTexture);

        // Going back to the basic world restores the usual texture in both games.
        GamePlay.typesAll.World_Go_All(World.Basic);
        Assert.Same(usual, skin.sharedMaterial.mainTexture);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void Pool_swaps_child_textures_for_the_screen_size_ones(bool present)
    {
        MoveAssets.MoveAssets_Initialize_Once();
        // With this prefix the pool looks for "2x_" plus the name of each texture.
        ScreenForGame.screenForGame_Texture_Zoom_Prefix = "2x_";
        var big = new Texture { name = "2x_wall" };
        if (present) Host.Asset("2x_wall", big);
        GameObject p = Prefab("wall");
        Renderer r = Child(p, "brick").AddComponent<MeshRenderer>();
        r.sharedMaterial = new Material { mainTexture = new Texture { name = "wall" } };

        ObjType ot = Pool("wall", 1);

        Assert.Equal(present ? "2x_wall" : "wall", r.sharedMaterial.mainTexture.name);
        // If the bigger texture is missing, an error is logged and no clone is made.
        Assert.Equal(present ? 1 : 0, ot.count);
        Assert.Equal(!present, Logged("Error", "Can't load texture = 2x_wall"));
    }

    [Theory]
    [InlineData(false, "Can't Resources_Load")]
    [InlineData(true, "No 'OneGameObj' component in prefab: lamp")]
    public void Pool_of_a_missing_prefab_or_one_without_its_hub_logs_it(bool prefabExists, string error)
    {
        if (prefabExists) Host.Prefab("lamp");
        // A prefab that is missing from Resources and one without OneGameObj each produce their
        // own error as soon as the type is made.
        new ObjType("lamp", 1);
        Assert.True(Logged("Error", error));
    }

    [Theory]
    [InlineData(false, true)]
    [InlineData(true, false)]
    public void Empty_pool_answers_null_and_logs_it_unless_told_not_to(bool noFreeIsNotAnError, bool logged)
    {
        Prefab("bonus. Star");
        ObjType ot = Pool("bonus. Star", 1);
        // The single object is taken, so the next request finds none free.
        ot.GetFree_SetUsedSetActiveTrue();

        Assert.Null(ot.GetFree_SetUsedSetActiveTrue(noFreeIsNotAnError));
        Assert.Equal(logged, Logged("Error", "No free objects of type = bonus. Star"));
    }

    [Fact]
    public void Pool_refuses_to_release_an_object_it_does_not_own_and_finds_no_unknown_type()
    {
        Prefab("bonus. Star");
        ObjType ot = Pool("bonus. Star", 1);

        // An object the pool never made is refused with an error.
        ot.Release_SetActiveFalse(new GameObject("stranger"));

        Assert.True(Logged("Error", "obj is not from this ObjType. obj = 'stranger'"));
        Assert.Null(GamePlay.typesAll.FindObjType("bonus. Moon"));
        // An unknown name gives null and an error.
        Assert.True(Logged("Error", "Not found type named = bonus. Moon"));
    }

    [Fact]
    public void Objects_that_fell_out_of_view_below_the_camera_are_released()
    {
        GamePlay.cameraTr = new GameObject("camera. Main").transform;
        // The camera looks from z -15; the object 5 below it is kept and the one 20 below it is
        // released.
        GamePlay.cameraTr.position = new Vector3(0, 0, -15);
        Prefab("platform. Usual");
        ObjType ot = Pool("platform. Usual", 2);
        ObjOne near = ot.GetFree_SetUsedSetActiveTrue();
        ObjOne far = ot.GetFree_SetUsedSetActiveTrue();
        near.transf.position = new Vector3(0, -5, 0);
        far.transf.position = new Vector3(0, -20, 0);

        GamePlay.typesAll.GamePlay_Release();

        Assert.True(near.Used_Is(true));
        Assert.False(far.Used_Is(true));
    }

    [Fact]
    public void Release_all_frees_the_pools_but_only_resets_the_ones_kept_in_play()
    {
        Prefab("bonus. Crystal");
        GameObject kept = Prefab("background");
        Child(kept, "balloon");
        kept.AddComponent<Behaviour_WatchAndDo_LocalScale>().watch_Child_Named = "balloon";
        ObjOne crystal = Pool("bonus. Crystal", 1).GetFree_SetUsedSetActiveTrue();
        ObjType keptType = Pool("background", 1);
        // A type marked this way stays in use through Release_All, but it is reset: the done flag
        // of its watch goes back to false.
        keptType.notReleaseWith_TypesAllArray = true;
        ObjOne back = keptType.GetFree_SetUsedSetActiveTrue();
        var watch = back.obj.GetComponent<Behaviour_WatchAndDo_LocalScale>();
        watch.done = true;

        GamePlay.typesAll.Release_All();

        Assert.False(crystal.Used_Is(true));
        Assert.True(back.Used_Is(true));
        Assert.False(watch.done);
    }

    [Fact]
    public void Pause_silences_the_used_objects_and_resumes_only_looped_sounds()
    {
        GameObject p = Prefab("obstacle. Propeller");
        // A looped AudioSource on the prefab is the sound of each clone.
        p.AddComponent<AudioSource>().loop = true;
        ObjType ot = Pool("obstacle. Propeller", 1);
        ObjOne one = ot.GetFree_SetUsedSetActiveTrue();

        GamePlay.typesAll.Pause_OnOff_All(true);
        Assert.False(one.audio.isPlaying);
        GamePlay.typesAll.Pause_OnOff_All(false);
        Assert.True(one.audio.isPlaying);

        // With loop off, the sound stopped by pause is not started again when the pause ends.
        one.audio.loop = false;
        GamePlay.typesAll.Pause_OnOff_All(true);
        GamePlay.typesAll.Pause_OnOff_All(false);
        Assert.False(one.audio.isPlaying);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void Usual_platform_comes_out_with_its_grass_on(bool bareChildExists)
    {
        GameObject p = Prefab("platform. Usual");
        Child(p, "platform_std");
        if (bareChildExists) Child(p, "platform_std_nograss");
        GamePlay.platfUsualType = Pool("platform. Usual", 1);
        // Sets up the specifics of the usual platform; this has to run before the object is taken
        // so the grass and no-grass children are handled.
        GamePlay.platfUsualType.OneGameObj_Initialize_Specifics_Of_ObjType();

        ObjOne one = GamePlay.platfUsualType.GetFree_SetUsedSetActiveTrue();

        Assert.True(one.transf.GetChild(0).gameObject.activeSelf);
        // If the no-grass child exists it is switched off, while the grass child stays on.
        Assert.Equal(bareChildExists, one.transf.childCount == 2 && !one.transf.GetChild(1).gameObject.activeSelf);
        Assert.Equal(!bareChildExists, Logged("Error", "No platform_Std_NoGrass_Obj in platfUsualType"));
    }

    // ---- 24. The per-object hub

    [Fact]
    public void Job24_hub_drives_its_behaviours_and_obeys_commands()
    {
        GameObject p = Prefab("obstacle. Balloon");
        Child(p, "balloon");
        p.AddComponent<Behaviour_WatchAndDo_LocalScale>().watch_Child_Named = "balloon";
        ObjType ot = Pool("obstacle. Balloon", 1);
        ObjOne one = ot.GetFree_SetUsedSetActiveTrue();
        // The hub collected exactly one behaviour and tied it to itself.
        var watch = (Behaviour_WatchAndDo_LocalScale)one.oneGame.behArr.Single();
        Assert.Same(one.oneGame, watch.oneGameObj);
        // The watch found the child named in watch_Child_Named.
        Assert.Equal("balloon", watch.watchTr.name);

        // Scaling the watched child is what the watch reacts to on the next step.
        watch.watchTr.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        Host.Step();
        Assert.True(watch.done);

        one.oneGame.Command_Do(OneGameObj_Command.Disappear_By_Scale);
        // After three steps the scale is 0.6, which is 0.4 lost in 0.1 s; at that rate it reaches
        // zero within the following five steps, and the object is released and switched off.
        Host.Step(3);
        Assert.Equal(0.6f, one.transf.localScale.x, 3);
        Host.Step(5);
        Assert.False(one.Used_Is(true));
        Assert.False(one.obj.activeSelf);

        // Taking the object again resets the watch to watching, not yet done.
        Assert.Same(one, ot.GetFree_SetUsedSetActiveTrue());
        Assert.True(watch.watch && !watch.done);
        Host.Step();
        // One step after reuse the scale is back to 1.
        Assert.Equal(1f, one.transf.localScale.x);
    }

    [Theory]
    [InlineData(OneGameObj_Command.Release_SetActiveFalse, false, 0, false)]
    [InlineData(OneGameObj_Command.Disappear_By_Scale_NotTrace, true, 10, false)]
    [InlineData(OneGameObj_Command.None, true, 0, true)]
    public void Hub_commands_release_hide_from_tracing_or_are_refused(OneGameObj_Command command, bool used, int layer, bool error)
    {
        Prefab("monster");
        ObjOne one = Pool("monster", 1).GetFree_SetUsedSetActiveTrue();

        one.oneGame.Command_Do(command);

        Assert.Equal(used, one.Used_Is(true));
        Assert.Equal(layer, one.obj.layer);
        // None is not a valid command and is logged with the object unchanged: still used and on
        // layer 0.
        Assert.Equal(error, Logged("Error", "Invelide command = None"));
    }

    [Fact]
    public void Hub_restarts_a_looped_sound_where_it_stopped_but_not_during_pause()
    {
        GameObject p = Prefab("obstacle. Propeller");
        p.AddComponent<AudioSource>().loop = true;
        ObjOne one = Pool("obstacle. Propeller", 1).GetFree_SetUsedSetActiveTrue();
        // The position in the sound that a restart must return to.
        one.audio.time = 1.5f;
        Host.Step();

        // Stopped from outside, a looped sound is started again by the hub on the next step, at
        // the same time of 1.5.
        one.audio.Stop();
        Host.Step();
        Assert.True(one.audio.isPlaying);
        Assert.Equal(1.5f, one.audio.time);

        // At the pause time scale the hub leaves the stopped sound off.
        Time.timeScale = GamePlay.Time_TimeScale_At_Pause;
        one.audio.Stop();
        Host.Step();
        Assert.False(one.audio.isPlaying);
    }

    // ---- 25. Child animations

    static Animation Anim(GameObject go, string clip, float length, WrapMode mode)
    {
        // Reuses the Animation if there is one, so several clips can share one object.
        Animation a = go.GetComponent<Animation>() ?? go.AddComponent<Animation>();
        a.AddClip(new AnimationClip(length, mode) { name = clip }, clip);
        return a;
    }

    static GameObject GiftPrefab(int layers, bool burstInside, WrapMode burstMode)
    {
        GameObject p = Prefab("bonus. Gift");
        // The burst is either a child of the prefab or a separate object, which is one of the
        // errors checked later.
        GameObject burst = burstInside ? Child(p, "burst") : new GameObject("burst");
        Anim(burst, "pop", 0.5f, burstMode);
        GameObject gift = Child(p, "gift");
        var beh = p.AddComponent<Behaviour_OneAnimation_And_Release>();
        beh.activateOn_Hero_Enter = true;
        // A layer mask; exactly one bit must be set, and its position is the layer the object goes
        // to.
        beh.startDo_Layer_Set = layers;
        beh.action_Child_OneAnimation = burst;
        // The gift is switched back on at every reset.
        beh.childrenArr_To_Activate_OnReset = new[] { gift };
        return p;
    }

    [Fact]
    public void Job25_touched_object_plays_its_one_shot_and_returns_to_the_pool()
    {
        GiftPrefab(1 << 9, true, WrapMode.Once);
        ObjOne one = Pool("bonus. Gift", 1).GetFree_SetUsedSetActiveTrue();
        GameObject burst = one.transf.GetChild(0).gameObject, gift = one.transf.GetChild(1).gameObject;
        // After reset the burst waits hidden and the gift is shown.
        Assert.False(burst.activeSelf);
        Assert.True(gift.activeSelf);

        // With the second argument false the touch does not count, so nothing plays.
        one.oneGame.Other_And_OurTrigger_Do(null, false, true);
        Assert.False(burst.activeSelf);

        one.oneGame.Other_And_OurTrigger_Do(null, true, true);
        // Mask 1 << 9 puts the object on layer 9.
        Assert.Equal(9, one.obj.layer);
        Assert.True(burst.activeSelf && burst.GetComponent<Animation>().IsPlaying("pop"));
        Assert.False(gift.activeSelf);

        // Ten steps are 0.33 s of the 0.5 s clip, so the object is still in use; ten more make
        // 0.67 s and it has been returned to the pool.
        Host.Step(10);
        Assert.True(one.Used_Is(true));
        Host.Step(10);
        Assert.False(one.Used_Is(true));
        Assert.False(one.obj.activeSelf);
        Assert.Empty(Host.Errors());
    }

    [Theory]
    [InlineData((1 << 9) | (1 << 10), true, WrapMode.Once, "is not a sigle layer")]
    [InlineData(1 << 9, false, WrapMode.Once, "Not child action_Child_One_Animation")]
    [InlineData(1 << 9, true, WrapMode.Loop, "Clip is NOT 'ONCE'")]
    public void One_shot_checks_its_layer_child_and_clip_on_reset(int layers, bool burstInside, WrapMode mode, string error)
    {
        GiftPrefab(layers, burstInside, mode);
        Pool("bonus. Gift", 1);
        // The checks run when the pool's reset makes its clone, with no object taken.
        Assert.True(Logged("Error", error));
    }

    [Fact]
    public void Animations_wind_to_the_end_and_start_at_a_random_phase_with_a_random_speed()
    {
        GameObject go = Hub("seaweed", g =>
        {
            // Only the first leaf is playing; the second has the clip but is not started.
            Anim(Child(g, "leaf 1"), "sway", 2f, WrapMode.Loop).Play();
            Anim(Child(g, "leaf 2"), "sway", 2f, WrapMode.Loop);
            g.AddComponent<Behaviour_AnimationsAsynch>();
            var speed = g.AddComponent<Behaviour_AnimationsSpeedRandomize>();
            speed.speedScale_Min = 2f;
            speed.speedScale_Max = 3f;
        });
        go.GetComponent<OneGameObj>().Reset_Do();
        AnimationState playing = go.transform.GetChild(0).GetComponent<Animation>()["sway"];
        AnimationState idle = go.transform.GetChild(1).GetComponent<Animation>()["sway"];

        // Only the playing animation gets a random time inside the clip, not 0, and a speed
        // between the given minimum and maximum.
        Assert.InRange(playing.time, 0.0001f, 2f);
        Assert.InRange(playing.speed, 2f, 3f);
        Assert.Equal(0f, idle.time);
        Assert.Equal(1f, idle.speed);

        // Winding to the end puts every clip at its length of 2, the idle one too.
        go.GetComponent<Behaviour_AnimationsAsynch>().Behaviour_Animations__Wind_To_End();
        Assert.Equal(2f, playing.time);
        Assert.Equal(2f, idle.time);
    }

    [Theory]
    [InlineData(0.5f, 1f, false)]
    [InlineData(2.9f, 1.2f, false)]
    [InlineData(2.9f, 1.2f, true)]   // the body that moves is a child
    public void Animation_speed_follows_the_velocity(float velocity, float speed, bool bodyOnChild)
    {
        GameObject go = Hub("fish", g =>
        {
            GameObject body = g;
            // The Rigidbody can be on a child; the behaviour still finds it.
            if (bodyOnChild) { body = new GameObject("body"); body.transform.parent = g.transform; }
            body.AddComponent<Rigidbody>().velocity = new Vector3(0, velocity, 0);
            Anim(g, "swim", 1f, WrapMode.Loop).Play();
            g.AddComponent<Behaviour_AnimationsSpeedToVelocity>();
        });

        Host.Step();

        Assert.Equal(speed, go.GetComponent<Animation>()["swim"].speed, 4);
    }

    // ---- 26. Colliders, camera box, hero pointer

    // the camera's box of the screen in the world (10 x 8 around the origin), the hero, and the pointer pool
    static (ObjOne hero, ObjOne pointer) PointerScene()
    {
        Game();
        GameObject cam = new GameObject("camera. Manual OneGameObj");
        // The box of the screen in the world, 10 by 8, so the edges are at x ±5 and y ±4.
        cam.AddComponent<BoxCollider>().size = new Vector3(10, 8, 1);
        cam.AddComponent<Behaviour_CameraMain>().boxStrict_ScreenWorld = cam.AddComponent<Behaviour_Colliders_BoxOneStrict>();
        OneGameObj camHub = cam.AddComponent<OneGameObj>();
        // The camera is not pooled, so its hub is initialized and reset by hand, and the camera
        // behaviour is then looked up from it.
        camHub.Initialize_Do();
        camHub.Reset_Do();
        GamePlay.camera_Beh_CameraMain = Behaviour_CameraMain.Get(cam);

        GameObject pp = Prefab("hero pointer");
        pp.AddComponent<BoxCollider>();
        pp.AddComponent<Behaviour_Colliders_BoxOneStrict>();
        var state = pp.AddComponent<Behaviour_ObjectState_HeroOutPointer>();
        state.obj_StateOf = Child(pp, "arrow");
        // The pointer's arrow returns to its starting transform at each reset.
        state.transform_Std_Must = state.trasform_Return_Initials = true;
        ObjType pointers = Pool("hero pointer", 1);

        GameObject hp = Prefab("hero");
        hp.AddComponent<BoxCollider>();
        var heroBox = hp.AddComponent<Behaviour_Colliders_BoxOneStrict>();
        var ptr = hp.AddComponent<Behaviour_HeroOutPointer>();
        // The pointer pool is found through this prefab.
        ptr.pointer_Prefab_ForObjType = pp;
        ptr.boxStrict_CheckOut = heroBox;
        ptr.scaleEfx_Coeff_To_Distance = 0.25f;
        // Returns the hero taken from its pool and the only pointer in the pointer pool, which is
        // not taken.
        return (Pool("hero", 1).GetFree_SetUsedSetActiveTrue(), pointers.oneArr[0]);
    }

    [Fact]
    public void Job26_pointer_shows_at_the_screen_edge_toward_the_off_screen_hero()
    {
        (ObjOne hero, ObjOne pointer) = PointerScene();
        Transform arrow = pointer.transf.GetChild(0);

        hero.transf.position = new Vector3(-8, 0, 0);
        Host.Step();

        Assert.True(pointer.obj.activeSelf);
        // The hero at x=-8 is left of the screen, so the pointer sits 0.5 inside the left edge at
        // x=-5, at -4.5 on the hero's line.
        Near(new Vector3(-4.5f, 0, 0), pointer.transf.position);
        // Pointing left, the arrow is turned 270 degrees about z.
        Near(new Vector3(0, 0, 270), arrow.localEulerAngles);
        Assert.Equal(0.75f, arrow.localScale.x, 4);

        hero.transf.position = new Vector3(0, 6, 0);
        Host.Step();
        // Above the top edge at y=4 the pointer is again 0.5 inside, at 3.5, and the arrow is
        // turned 180 degrees.
        Near(new Vector3(0, 3.5f, 0), pointer.transf.position);
        Near(new Vector3(0, 0, 180), arrow.localEulerAngles);

        hero.transf.position = Vector3.zero;
        Host.Step();
        // With the hero back on the screen, the pointer is released and hidden.
        Assert.False(pointer.obj.activeSelf);
        Assert.Empty(Host.Errors());
    }

    [Fact]
    public void Slip_pointer_keeps_its_depth_frame_after_frame()
    {
        (ObjOne hero, ObjOne pointer) = PointerScene();
        pointer.transf.position = new Vector3(0, 0, -2);
        hero.transf.position = new Vector3(8, 0, 0);

        Host.Step(3);

        // The pointer moves in x and y to the edge but keeps the depth z = -2 given to it.
        Near(new Vector3(4.5f, 0, -2), pointer.transf.position);
    }

    [Fact]
    public void Slip_collider_set_gives_the_centre_of_its_first_collider()
    {
        GameObject go = Hub("bumper", g =>
        {
            g.transform.position = new Vector3(5, 0, 0);
            g.transform.localScale = new Vector3(2, 2, 2);
            g.AddComponent<SphereCollider>().center = new Vector3(0, 1, 0);
            g.AddComponent<Behaviour_Colliders_SpheresOnly>();
        });

        Assert.True(Behaviour_Colliders.Get(go).Center_World_Get(out Vector3 centre));

        // The centre (0,1,0) is scaled by 2 and moved by the position (5,0,0), so (5,2,0).
        Near(new Vector3(5, 2, 0), centre);
    }

    [Fact]
    public void Collider_layers_come_back_when_the_object_is_used_again()
    {
        GameObject p = Prefab("platform. Breaking");
        GameObject edge = Child(p, "edge");
        edge.layer = 8;
        edge.AddComponent<BoxCollider>();
        edge.AddComponent<Behaviour_Colliders>();
        ObjType ot = Pool("platform. Breaking", 1);
        ObjOne one = ot.GetFree_SetUsedSetActiveTrue();

        // The disappear without tracing puts the colliders on layer 10, including that of the
        // child.
        one.oneGame.Command_Do(OneGameObj_Command.Disappear_By_Scale_NotTrace);
        Assert.Equal(10, one.transf.GetChild(0).gameObject.layer);
        one.Release_SetActiveFalse();
        ot.GetFree_SetUsedSetActiveTrue();

        // Reused, the object gets its layers back: 0 for the root and 8 for the child.
        Assert.Equal(0, one.obj.layer);
        Assert.Equal(8, one.transf.GetChild(0).gameObject.layer);

        Prefab("decor").AddComponent<Behaviour_Colliders>();   // no colliders at all
        // A collider behaviour without any collider does not stop pooling.
        Assert.NotNull(Pool("decor", 1).GetFree_SetUsedSetActiveTrue());
    }

    [Theory]
    [InlineData(typeof(Behaviour_Colliders_BoxesOnly), typeof(SphereCollider), 1, "collider is not Box")]
    [InlineData(typeof(Behaviour_Colliders_SpheresOnly), typeof(BoxCollider), 1, "collider is not Sphere")]
    [InlineData(typeof(Behaviour_Colliders_SpheresBoxes), typeof(CapsuleCollider), 1, "collider is not Sphere or Box")]
    [InlineData(typeof(Behaviour_Colliders_BoxOneStrict), typeof(BoxCollider), 2, "Not only one box collider")]
    public void Collider_sets_refuse_colliders_of_other_kinds_or_counts(Type set, Type collider, int count, string error)
    {
        Hub("zone", g =>
        {
            // The count of colliders is needed for the one-box case, which refuses two.
            for (int i = 0; i < count; i++) g.AddComponent(collider);
            g.AddComponent(set);
        });
        Assert.True(Logged("Error", error));
    }

    [Theory]
    [InlineData(typeof(Behaviour_CameraMain), "Behaviour_CameraMain. !boxStrict_ScreenWorld")]
    [InlineData(typeof(Behaviour_HeroOutPointer), "Behaviour_HeroOutPointer. !pointer_Prefab_ForObjType")]
    [InlineData(typeof(Behaviour_ObjectState), "Behaviour_ObjectState. !obj_StateOf")]
    [InlineData(typeof(Behaviour_MainAnimation), "Character_Animation. !obj_With_Animation")]
    [InlineData(typeof(Behaviour_WatchAndDo), "Behaviour_WatchAndDo. !watchObj")]
    [InlineData(typeof(Behaviour_ProgressBarAsAnimation), "Behaviour_ProgressBarAsAnimation. !obj_With_Animation")]
    public void Behaviour_with_an_empty_field_logs_it_on_initialize(Type behaviour, string error)
    {
        // Each behaviour is added with its fields empty; the hub's initialize logs the missing
        // one.
        Hub("thing", g => g.AddComponent(behaviour));
        Assert.True(Logged("Error", error));
    }

    [Fact]
    public void Pointer_of_an_unknown_type_or_watch_of_an_unknown_child_logs_it()
    {
        Hub("thing", g =>
        {
            // An object that is not a pooled prefab has no pool, so the pointer cannot find its
            // type.
            g.AddComponent<Behaviour_HeroOutPointer>().pointer_Prefab_ForObjType = new GameObject("no such pointer");
            g.AddComponent<Behaviour_WatchAndDo>().watch_Child_Named = "no such child";
        });
        Assert.True(Logged("Error", "!pointer_ObjType. pointer_Prefab_ForObjType = 'no such pointer'"));
        Assert.True(Logged("Error", "Cant find watch_Child_Named in watch_Child_Named_InsideObj. watch_Child_Named = no such child"));
    }

    // ---- 27. Reset state, children on/off, watch-and-do

    [Fact]
    public void Job27_reused_object_gets_its_initial_state_back_and_its_children_switched_off()
    {
        GameObject p = Prefab("level. Exit");
        GameObject door = Child(p, "door");
        door.transform.localPosition = new Vector3(0, 1, 0);
        GameObject lights = Child(p, "lights");
        var state = p.AddComponent<Behaviour_ObjectState>();
        state.obj_StateOf = door;
        // The door's position and scale are noted at the start and restored at each reset.
        state.trasform_Return_Initials = true;
        var act = p.AddComponent<Behaviour_Children_ActDeact_Slow>();
        act.childrenArr_To_Handle = new[] { lights };
        // The lights are switched off at each reset, including the first.
        act.deactivate_On_Reset = true;
        ObjType ot = Pool("level. Exit", 1);
        ObjOne one = ot.GetFree_SetUsedSetActiveTrue();
        Transform doorNow = one.transf.GetChild(0), lightsNow = one.transf.GetChild(1);
        Assert.False(lightsNow.gameObject.activeSelf);

        doorNow.localPosition = new Vector3(3, 3, 0);
        doorNow.localScale = new Vector3(2, 2, 2);
        lightsNow.gameObject.SetActive(true);
        // Release and taking it again is what runs the reset.
        one.Release_SetActiveFalse();
        ot.GetFree_SetUsedSetActiveTrue();

        Assert.Equal(new Vector3(0, 1, 0), doorNow.localPosition);
        Assert.Equal(Vector3.one, doorNow.localScale);
        Assert.False(lightsNow.gameObject.activeSelf);
    }

    [Fact]
    public void Children_switch_refuses_an_object_that_is_not_its_child()
    {
        var stranger = new GameObject("stranger");
        GameObject go = Hub("exit", g =>
        {
            var act = g.AddComponent<Behaviour_Children_ActDeact_Slow>();
            // The object is not a child of the hub, so the switch refuses it.
            act.childrenArr_To_Handle = new[] { stranger };
            act.deactivate_On_Reset = true;
        });

        go.GetComponent<OneGameObj>().Reset_Do();

        // The stranger is left on, and an error is logged.
        Assert.True(stranger.activeSelf);
        Assert.True(Logged("Error", "Behaviour_DisablerSlow. Not child. child = "));
    }

    [Fact]
    public void Watch_that_was_stopped_does_not_fire()
    {
        GameObject go = Hub("balloon holder", g =>
        {
            Child(g, "balloon");
            g.AddComponent<Behaviour_WatchAndDo_LocalScale>().watch_Child_Named = "balloon";
        });
        go.GetComponent<OneGameObj>().Reset_Do();
        var watch = go.GetComponent<Behaviour_WatchAndDo_LocalScale>();

        // Once stopped, the watch ignores a change of scale.
        watch.Behaviour_WatchAndDo__Stop_Watching_Manually_Do();
        watch.watchTr.localScale = new Vector3(2, 2, 2);
        Host.Step();

        Assert.False(watch.done);
    }

    // ---- 28. Progress bars and weighted loading parts

    [Fact]
    public void Job28_loading_parts_move_the_bar_by_their_weights()
    {
        GamePlay gp = Game();
        GameObject loading = new GameObject("loading graphics");
        loading.SetActive(false);
        GameObject bar = Child(loading, "bar");
        // A two-second clip, so clip time is 2 times the bar's position in the clip.
        Animation anim = Anim(bar, "fill", 2f, WrapMode.Once);
        var pb = bar.AddComponent<Behaviour_ProgressBarAsAnimation>();
        pb.obj_With_Animation = bar;
        // The bar uses the clip from 10% to 90% of its length, so at zero progress the time is 2 *
        // 0.1 = 0.2.
        pb.animStart_Percent = 0.1f;
        pb.animEnd_Percent = 0.9f;
        loading.AddComponent<OneGameObj>();
        loading.AddComponent<Logo_And_Launch>();
        loading.SetActive(true);
        Assert.Equal(0.2f, anim["fill"].time, 4);
        // LoadingProgress_Set is private, so it is called by reflection; each call marks a loading
        // part as done.
        Action<string> set = part => typeof(GamePlay).GetMethod("LoadingProgress_Set", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(gp, new object[] { part, 1f, false });
        typeof(GamePlay).GetMethod("LoadingProgress_Init", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(gp, null);

        set("ScreenForGame. Initialize");
        float first = pb.progress_01;
        set("camera with ScreenForGame");

        // Progress grows with the weights of the parts done; after two parts it is the sum of both
        // weights divided by the first, relative to the value after the first part.
        Assert.Equal((0.1422093f + 0.365525f) / 0.1422093f, pb.progress_01 / first, 3);
        // Clip time follows the progress inside the 10% to 90% range: 2 * (0.1 + 0.8 * progress).
        Assert.Equal(2f * (0.1f + 0.8f * pb.progress_01), anim["fill"].time, 4);
        set("UnloadUnusedAssets");
        Assert.Equal(1f, pb.progress_01, 4);
        // The last part brings the progress to 1 and the clip time to 2 * 0.9 = 1.8.
        Assert.Equal(1.8f, anim["fill"].time, 4);
        Assert.Empty(Host.Errors());
    }

    [Theory]
    [InlineData(-0.1f, 0.5f, "Error: ")]
    [InlineData(1.5f, 0.5f, "Error: ")]
    [InlineData(0.2f, 0.2f, "Warning: ")]
    public void Progress_out_of_range_is_refused_and_going_back_is_warned(float value, float expected, string logged)
    {
        GameObject go = Hub("bar", g => g.AddComponent<Behaviour_ProgressBar>());
        var pb = Behaviour_ProgressBar.Get(go);
        pb.Behaviour_ProgressBar__Progress_Set(0.5f);

        pb.Behaviour_ProgressBar__Progress_Set(value);

        Assert.Equal(expected, pb.progress_01);
        Assert.True(Logged(logged, "set_Percent01 = " + value));
    }

    [Fact]
    public void Loading_part_lookup_reports_unknown_and_duplicated_names()
    {
        var parts = new System.Collections.ArrayList
        {
            new LoadingProgress_Part("a", 1f), new LoadingProgress_Part("b", 2f, 4), new LoadingProgress_Part("b", 3f)
        };

        // The first "b" is found, at index 1, and the duplicate name is logged.
        Assert.Equal(1, LoadingProgress_Part.IndexOf(parts, "b"));
        Assert.True(Logged("Error", "Diblicated name: b"));
        // The total is the sum of the weights 1 + 2 + 3; the extra 4 of the second part is not
        // added.
        Assert.Equal(6f, LoadingProgress_Part.WeightTotal(parts));
        Assert.Null(LoadingProgress_Part.Get(parts, "c"));
        Assert.True(Logged("Error", "null at name = c"));
    }

    // ---- 29. Hero animation and idle sounds

    static (Rigidbody ball, Animation anim, GameObject sounds) HeroScene(bool withSounds)
    {
        GamePlay gp = Game();
        gp.ball = new GameObject("ball");
        Rigidbody ball = gp.ball.AddComponent<Rigidbody>();
        GameObject hero = new GameObject("hero");
        hero.SetActive(false);
        GameObject body = Child(hero, "body");
        Animation anim = null;
        // All the clips go onto the one Animation on the body, so anim is that same component.
        foreach (string c in new[] { "breath", "fly_straight", "fly_left", "fly_right" }) anim = Anim(body, c, 1f, WrapMode.Loop);
        foreach (string c in new[] { "stat_booka", "stat_headrot", "stat_whistle" }) Anim(body, c, 1f, WrapMode.Once);
        GameObject sounds = Child(hero, "sounds");
        // Each sound child has the name of an idle clip without "stat_", which is how the test
        // finds the sound that goes with an idle.
        foreach (string s in new[] { "booka", "headrot", "whistle" }) Child(sounds, s).AddComponent<AudioSource>().clip = new AudioClip(1f);
        var character = hero.AddComponent<Character_Hero>();
        character.obj_With_Animation = body;
        if (withSounds) character.sounds_StandOnce_ContainerObj = sounds;
        OneGameObj hub = hero.AddComponent<OneGameObj>();
        hero.SetActive(true);
        // Reset starts the breathing animation.
        hub.Reset_Do();
        return (ball, anim, sounds);
    }

    static string Idle(Animation anim)
    {
        // Returns the name of the idle animation playing, or null when none is.
        return new[] { "stat_booka", "stat_headrot", "stat_whistle" }.FirstOrDefault(anim.IsPlaying);
    }

    [Fact]
    public void Job29_hero_flies_by_the_ball_velocity_and_idles_with_a_sound()
    {
        (Rigidbody ball, Animation anim, GameObject sounds) = HeroScene(true);
        Assert.True(anim.IsPlaying("breath"));

        // Moving right plays fly_right; straight down plays fly_straight; standing still plays
        // breath again.
        ball.velocity = new Vector3(3, 0, 0);
        Host.Step();
        Assert.True(anim.IsPlaying("fly_right"));
        ball.velocity = new Vector3(0, -2, 0);
        Host.Step();
        Assert.True(anim.IsPlaying("fly_straight"));
        ball.velocity = Vector3.zero;
        Host.Step();
        Assert.True(anim.IsPlaying("breath"));

        // Up to 150 steps, that is 5 s, to wait for an idle animation.
        for (int i = 0; i < 150 && Idle(anim) == null; i++) Host.Step();
        string idle = Idle(anim);
        Assert.NotNull(idle);
        // The sound whose name with "stat_" added is the idle playing must be playing too.
        AudioSource sound = sounds.transform.Cast<Transform>().Single(t => "stat_" + t.name == idle).GetComponent<AudioSource>();
        Assert.True(sound.isPlaying);

        // Two seconds later the one-second idle is over: the hero breathes again and the sound has
        // stopped.
        Host.Step(60);
        Assert.True(anim.IsPlaying("breath"));
        Assert.False(sound.isPlaying);
        Assert.Empty(Host.Errors());
    }

    [Fact]
    public void Slip_hero_without_idle_sounds_still_idles()
    {
        (Rigidbody ball, Animation anim, GameObject sounds) = HeroScene(false);

        // Without sound objects the idle still starts; the extra step checks it runs on without
        // errors.
        for (int i = 0; i < 150 && Idle(anim) == null; i++) Host.Step();
        Host.Step();

        Assert.NotNull(Idle(anim));
        Assert.Empty(Host.Errors());
    }
}
