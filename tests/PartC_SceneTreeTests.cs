// Part C, jobs 9-15: scene-tree helpers (ProcsUnityMy, FindFast, DebugMy, small components).
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;
using Xunit;

public class PartC_SceneTreeTests : GameTest, IDisposable
{
    static readonly BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Static;

    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test. It clears both
    /// texture zoom prefixes, the top-transform list and the device-log state. These are static, so
    /// without the reset a "4x_" prefix set by a Resources test would change which asset a later
    /// test loads.
    /// </summary>
    public PartC_SceneTreeTests()
    {
        ScreenForGame.screenForGame_Texture_Zoom_Prefix = string.Empty;
        ScreenForGame.screenForGame_Texture_Zoom_Prefix_Secondary = string.Empty;
        GamePlay.bypass_TopTransformsList = null;
        // Setting the flag to false and the buffered list to null puts the device log back in its
        // state before initialisation, which the device-log test starts from.
        typeof(GamePlay).GetField("debugDeviceLog_Initialized", Private).SetValue(null, false);
        typeof(GamePlay).GetField("debugDeviceLog_Strings_Before_Init", Private).SetValue(null, null);
    }

    /// <summary>
    /// Repeats the constructor's resets after each test, since xUnit calls Dispose on test classes
    /// that implement IDisposable. Statics set here therefore do not reach tests in other classes.
    /// </summary>
    public void Dispose()
    {
        ScreenForGame.screenForGame_Texture_Zoom_Prefix = string.Empty;
        ScreenForGame.screenForGame_Texture_Zoom_Prefix_Secondary = string.Empty;
        GamePlay.bypass_TopTransformsList = null;
        typeof(GamePlay).GetField("debugDeviceLog_Initialized", Private).SetValue(null, false);
        typeof(GamePlay).GetField("debugDeviceLog_Strings_Before_Init", Private).SetValue(null, null);
    }

    /// <summary>
    /// The object starts active, so any component added to it gets its Awake at once.
    /// </summary>
    static GameObject Go(string name, GameObject parent = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    // an object whose components get their inspector values before Awake, as a scene loads them
    static GameObject Sleeping(string name, GameObject parent = null)
    {
        GameObject go = Go(name, parent);
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Gives a Renderer a fresh Material, so the alpha tests have a material colour to write and
    /// read back. Other component types are returned as added.
    /// </summary>
    static T Material<T>(GameObject go) where T : Component
    {
        T c = go.AddComponent<T>();
        if (c is Renderer r) r.material = new Material();
        return c;
    }

    /// <summary>
    /// Matches any captured log line that contains the fragment, so a test can check a message
    /// without its full object path.
    /// </summary>
    static bool Logged(string part) { return Host.log.Exists(l => l.Contains(part)); }

    // ---- Job 9: trees on/off with tweaks, layers, renderers, alpha, rigidbodies

    [Fact]
    public void Job09_tree_switches_with_tweaks_takes_a_layer_hides_renderers_fades_and_stops()
    {
        GameObject panel = Go("panel");
        GameObject row = Go("row", panel);
        GameObject icon = Go("icon", row);
        MeshRenderer iconRenderer = Material<MeshRenderer>(icon);
        // The GUITexture sits on the middle object, so the alpha pass must reach a component on a
        // child as well as a renderer on a grandchild.
        GUITexture rowTexture = row.AddComponent<GUITexture>();
        GameObject english = Go("english only", panel);
        // This object is marked English-only, so the tweak-aware switch must leave it off while
        // the language passed is Russian.
        english.AddComponent<TweakMy>().languageIs_Only_For = LanguageType.Eng;
        Rigidbody body = Go("body").AddComponent<Rigidbody>();
        body.velocity = new Vector3(1, 2, 3);

        ProcsUnityMy.ObjectAndChildren_Active(panel, false);
        Assert.False(panel.activeSelf || row.activeSelf || icon.activeSelf || english.activeSelf);

        // The tree is switched on with tweaks applied and Rus as the language. Everything comes on
        // except the English-only object.
        ProcsUnityMy.ObjectAndChildren_Active_UseTweaks(panel, true, true, GameIs.None, LanguageType.Rus);
        Assert.True(panel.activeSelf && row.activeSelf && icon.activeSelf);
        Assert.False(english.activeSelf);

        // The layer reaches the grandchild, so it is set at every depth of the tree.
        ProcsUnityMy.ObjectAndChildren_ToLayer(panel, 9);
        Assert.Equal(9, icon.layer);

        ProcsUnityMy.ObjectAndChildren_Show_Hide_via_Renderer(panel, false);
        Assert.False(iconRenderer.enabled);

        // The renderer keeps the 0.4 asked for, while the GUITexture stores half of it, 0.2.
        // Alpha_Get on the row still returns 0.4, so the getter reads a GUITexture's stored alpha
        // doubled.
        ProcsUnityMy.Alpha_Set_AllChildren_Slow(panel, 0.4f);
        Assert.Equal(0.4f, iconRenderer.material.color.a, 4);
        Assert.Equal(0.2f, rowTexture.color.a, 4);
        Assert.Equal(0.4f, ProcsUnityMy.Alpha_Get(row), 4);

        // The body is not kinematic, so its velocity of (1,2,3) is brought to zero.
        ProcsUnityMy.Object_Stop(body.gameObject);
        Assert.Equal(Vector3.zero, body.velocity);
    }

    /// <summary>
    /// Each row passes an alpha outside 0..1. It expects the nearest bound to be kept and an error
    /// naming the side that was crossed.
    /// </summary>
    [Theory]
    [InlineData(1.5f, 1f, "Alpha_Set. a>1")]
    [InlineData(-0.5f, 0f, "Alpha_Set. a<0")]
    public void Alpha_out_of_range_is_clamped_and_logged(float alpha, float kept, string error)
    {
        GameObject go = Go("sprite");
        MeshRenderer r = Material<MeshRenderer>(go);

        ProcsUnityMy.Alpha_Set(go, alpha);

        Assert.Equal(kept, r.material.color.a);
        Assert.True(Logged(error));
    }

    /// <summary>
    /// An object with neither a renderer nor a GUI component reads as fully opaque. The flag only
    /// decides whether this case is reported: one error without it, none with it.
    /// </summary>
    [Theory]
    [InlineData(false, 1)]
    [InlineData(true, 0)]
    public void Alpha_Get_without_renderer_or_gui_gives_one(bool noLightErrors, int errors)
    {
        Assert.Equal(1f, ProcsUnityMy.Alpha_Get(Go("empty"), noLightErrors));
        Assert.Equal(errors, Host.Errors().Count);
    }

    [Fact]
    public void Alpha_Set_AllChildren_leaves_the_parent_unless_asked_and_applies_initial_alphas()
    {
        GameObject root = Go("root");
        MeshRenderer rootRenderer = Material<MeshRenderer>(root);
        MeshRenderer childRenderer = Material<MeshRenderer>(Go("child", root));
        // The transform array and the initial alphas are read side by side, root first. So 1 pairs
        // with the root and 0.5 with the child.
        Component[] trs = ProcsUnityMy.Transforms_As_ComponentArr_GetQuicken(root);

        // With false, the root keeps its alpha of 1. Each child gets the target times its initial
        // alpha, so the child ends at 0.5 × 0.5 = 0.25.
        ProcsUnityMy.Alpha_Set_AllChildren(root, trs, 0.5f, false, new[] { 1f, 0.5f });

        Assert.Equal(1f, rootRenderer.material.color.a);
        Assert.Equal(0.25f, childRenderer.material.color.a, 4);
    }

    [Fact]
    public void Switching_off_with_animationsStop_stops_the_animations_of_the_tree()
    {
        GameObject root = Go("root");
        // The animation sits on a child, so the stop must reach below the object being switched
        // off.
        Animation anim = Go("flag", root).AddComponent<Animation>();
        anim.AddClip(new AnimationClip(2f, WrapMode.Loop), "wave");
        anim.Play("wave");

        ProcsUnityMy.ObjectAndChildren_Active(root, false, true);

        Assert.False(anim.isPlaying);
        Assert.False(anim.gameObject.activeSelf);
    }

    [Fact]
    public void Object_Stop_leaves_a_kinematic_body_and_Velocitize_sets_both_velocities()
    {
        Rigidbody body = Go("platform").AddComponent<Rigidbody>();
        body.isKinematic = true;
        body.velocity = new Vector3(0, 1, 0);

        // The body is kinematic, so Object_Stop leaves its velocity at (0,1,0).
        ProcsUnityMy.Object_Stop(body.gameObject);
        Assert.Equal(new Vector3(0, 1, 0), body.velocity);

        // The first vector goes to the linear velocity and the second to the angular velocity,
        // even on this kinematic body.
        ProcsUnityMy.Object_Velocitize(body.gameObject, new Vector3(4, 0, 0), new Vector3(0, 0, 2));
        Assert.Equal(new Vector3(4, 0, 0), body.velocity);
        Assert.Equal(new Vector3(0, 0, 2), body.angularVelocity);
    }

    // ---- Job 10: find objects and components

    [Fact]
    public void Job10_finds_objects_by_name_path_and_roots_and_components_in_parents_and_children()
    {
        GameObject level = Go("level");
        GameObject row = Go("row", level);
        GameObject cell = Go("cell", row);
        // The camera on the root is what the upward search from the grandchild finds.
        Camera cam = level.AddComponent<Camera>();
        BoxCollider rowBox = row.AddComponent<BoxCollider>();
        // There is a collider on each of the two levels below the root. The child searches show
        // that the nearer one is returned and that depth 1 leaves out the deeper one.
        cell.AddComponent<BoxCollider>();
        GameObject other = Go("other");

        Assert.Same(level, ProcsUnityMy.GameObject_Find("level"));
        Assert.Same(cell, ProcsUnityMy.Object_Find_In_Children(level, "cell"));
        Assert.Same(other, ProcsUnityMy.ArrayOfGameObject_Get_ByName(new[] { level, other }, "other"));
        Assert.Same(row, ProcsUnityMy.ArrayListOfGameObject_Get_ByName(new ArrayList { level, row }, "row"));
        // Only the two parentless objects come back, in the order they were created.
        Assert.Equal(new[] { level, other }, ProcsUnityMy.TopVisibleAll_GameObjects_GameObjectsAs());

        Assert.Equal("level/row/cell", ProcsUnityMy.GameObjectPath_Full(cell));
        Assert.Same(cell, ProcsUnityMy.GameObjectPath_Obj_Get("level/row/cell", ProcsUnityMy.TopVisibleAll_GameObjects_ArrayListOfTrasformAs()));
        GameObject rowCell = Go("cell", Go("row", row));   // a path step is a direct child, not one deeper or the step itself
        Assert.Same(rowCell, ProcsUnityMy.GameObjectPath_Obj_Get("level/row/row/cell", ProcsUnityMy.TopVisibleAll_GameObjects_ArrayListOfTrasformAs()));

        Assert.Same(cam, ProcsUnityMy.Component_Get_InParents_CBR(cell, typeof(Camera), false));
        Assert.Same(rowBox, ProcsUnityMy.Component_Get_AlsoChildren(true, level, typeof(BoxCollider)));
        // With depth 1 only the root's direct children are searched, so row's collider counts and
        // cell's does not.
        Assert.Single(ProcsUnityMy.GetComponentsInChildren_Dividers(level, typeof(BoxCollider), true, true, false, 1));
        // Min and max of 2 on type Component count the two components on the root: its Transform
        // and its Camera.
        Assert.Equal(2, ProcsUnityMy.Component_Get_Arr_Simple_Slower(level, typeof(Component), 2, 2).Length);
        // None of the lookups above may log an error.
        Assert.Empty(Host.Errors());
    }

    [Theory]
    [InlineData(false, 1)]
    [InlineData(true, 0)]
    public void GameObject_Find_of_an_unknown_or_inactive_name_gives_null(bool noError, int errors)
    {
        Go("hidden").SetActive(false);

        // An inactive object is not found by name, the same as a name that does not exist. Each
        // miss logs one error unless the flag silences it, hence 2 × errors.
        Assert.Null(ProcsUnityMy.GameObject_Find("hidden", noError));
        Assert.Null(ProcsUnityMy.GameObject_Find("nowhere", noError));
        Assert.Equal(2 * errors, Host.Errors().Count);
    }

    [Fact]
    public void Object_Find_In_Children_of_an_unknown_name_gives_null_and_logs()
    {
        GameObject root = Go("root");
        Go("a", root);

        Assert.Null(ProcsUnityMy.Object_Find_In_Children(root, "b"));
        Assert.True(Logged("Object_Find_In_Children. Not found:b in: root"));
    }

    [Fact]
    public void Component_Get_over_maxCount_returns_the_first_with_false_and_logs()
    {
        GameObject go = Go("walls");
        BoxCollider first = go.AddComponent<BoxCollider>();
        go.AddComponent<BoxCollider>();

        // The limit is 1 against two BoxColliders. The call reports failure but still hands back
        // the first collider.
        bool ok = ProcsUnityMy.Component_Get(out Component found, go, false, typeof(BoxCollider), false, 1, false, true);

        Assert.False(ok);
        Assert.Same(first, found);
        Assert.True(Logged("Component_Get. Type is more then need in obj"));
    }

    [Theory]
    [InlineData(false, true)]
    [InlineData(true, false)]
    public void Component_Get_from_parent_strict(bool withParent, bool errorLogged)
    {
        // With fromParent true, an object without a parent gives null and the "Parent is null"
        // error. An object whose parent has a camera gets that camera.
        GameObject child = Go("child", withParent ? Go("parent") : null);
        if (withParent) child.transform.parent.gameObject.AddComponent<Camera>();

        Component found = ProcsUnityMy.Component_Get(child, true, typeof(Camera));

        Assert.Equal(withParent, found != null);
        Assert.Equal(errorLogged, Logged("Parent is null but fromParent"));
    }

    [Fact]
    public void Component_Get_InParents_stops_at_a_stop_type_before_a_higher_match()
    {
        GameObject top = Go("top");
        top.AddComponent<Camera>();
        GameObject middle = Go("middle", top);
        middle.AddComponent<Rigidbody>();
        GameObject leaf = Go("leaf", middle);

        // The stop-type list ends the upward walk at the Rigidbody on middle. The Camera on top,
        // one level higher, is never reached, so the call fails with null and logs.
        bool ok = ProcsUnityMy.Component_Get_InParents(out Component found, leaf, typeof(Camera), false, true, false, new[] { typeof(Rigidbody) });

        Assert.False(ok);
        Assert.Null(found);
        Assert.True(Logged("Not found type is self or parents"));
    }

    [Fact]
    public void Component_Get_InParents_SelfYesNo_skips_the_object_itself()
    {
        GameObject top = Go("top");
        Camera topCam = top.AddComponent<Camera>();
        GameObject leaf = Go("leaf", top);
        leaf.AddComponent<Camera>();

        // The leaf's own camera is skipped, so its parent's camera comes back. Called on top,
        // which has no parent, it gives null and a log naming that object.
        Assert.Same(topCam, ProcsUnityMy.Component_Get_InParents_SelfYesNo(leaf, typeof(Camera), false, false));
        Assert.Null(ProcsUnityMy.Component_Get_InParents_SelfYesNo(top, typeof(Camera), false, false));
        Assert.True(Logged("No parent in obj = obj = 'top'"));
    }

    [Theory]
    [InlineData(2, -1, false, "is less then need")]
    [InlineData(-1, 0, false, "is more then need")]
    [InlineData(1, 1, true, null)]
    public void Component_Get_Arr_checks_the_count_limits(int min, int max, bool ok, string error)
    {
        GameObject go = Go("sound");
        AudioSource source = go.AddComponent<AudioSource>();

        // The single AudioSource is checked against the bounds: min 2 fails as too few and max 0
        // fails as too many. Bounds of 1..1 pass, with that source as the first element. In the
        // failing rows, -1 sits on the bound that is not the one reported.
        bool res = ProcsUnityMy.Component_Get_Arr_Slower(out Component[] arr, out Component zero, out int len, go, typeof(AudioSource), min, max);

        Assert.Equal(ok, res);
        Assert.Equal(error == null, Host.Errors().Count == 0);
        if (error != null) Assert.True(Logged(error));
        if (ok) Assert.Same(source, zero);
    }

    [Theory]
    [InlineData("nowhere/cell", "topName not found")]
    [InlineData("level/nothing", "curName not found in curTr")]
    [InlineData("level//cell", "Invalide name at parameter index = 1")]
    public void GameObjectPath_Obj_Get_of_a_bad_path_gives_null_and_logs(string path, string error)
    {
        GameObject level = Go("level");
        Go("cell", Go("row", level));

        // Each row breaks a different step of the path: an unknown top name, an unknown child
        // name, and an empty name between two slashes at index 1.
        Assert.Null(ProcsUnityMy.GameObjectPath_Obj_Get(path, new ArrayList { level.transform }));
        Assert.True(Logged(error));
    }

    [Fact]
    public void GameObjectPath_AutoTop_outside_the_editor_takes_GamePlays_top_list()
    {
        GameObject level = Go("level");
        GameObject cell = Go("cell", level);

        // Outside the editor, the lookup takes its roots from GamePlay.bypass_TopTransformsList.
        // While that is null, as the constructor leaves it, the call logs and returns null.
        Assert.Null(ProcsUnityMy.GameObjectPath_Obj_Get_AutoTop_VERYSLOWCAN("level/cell"));
        Assert.True(Logged("GamePlay.bypass_TopTransformsList not initialized yet"));

        GamePlay.bypass_TopTransformsList = new ArrayList { level.transform };
        Assert.Same(cell, ProcsUnityMy.GameObjectPath_Obj_Get_AutoTop_VERYSLOWCAN("level/cell"));
    }

    [Theory]
    [InlineData(false, null, true)]
    [InlineData(false, typeof(Collider), true)]
    [InlineData(false, typeof(Rigidbody), false)]
    [InlineData(true, typeof(Collider), false)]
    public void Components_StandardOnlyAndSpecial_allows_only_transform_and_the_listed_types(bool withChild, Type allowed, bool ok)
    {
        GameObject go = Go("marker");
        // A collider is added in every row except the bare one. There no type is allowed and the
        // object must pass with only its Transform.
        if (allowed != null || !ok) go.AddComponent<BoxCollider>();
        if (withChild) Go("child", go);

        // Row by row: a bare object passes, and a BoxCollider passes when Collider is listed, so a
        // derived type counts as allowed. It fails when only Rigidbody is listed. With a child
        // added it fails even though the collider is allowed. Every failure logs and every pass
        // does not.
        bool res = ProcsUnityMy.GameObject_Components_Is_StandardOnlyAndSpecial(go, true, allowed == null ? null : new[] { allowed }, false);

        Assert.Equal(ok, res);
        Assert.Equal(ok, Host.Errors().Count == 0);
    }

    // slip: a bad name on the way to the path made DebugMy.Hier call itself without end
    [Theory]
    [InlineData("", "obj name is less that 1")]
    [InlineData("a/b", "Invalide symbol in obj name [i]=/")]
    [InlineData("a\\b", "Invalide symbol in obj name [i]=\\")]
    [InlineData("a ", "Space ant the end not allowed")]
    public void Hier_of_an_object_under_a_bad_name_logs_the_name_and_gives_no_path(string badName, string error)
    {
        // The bad name is on the parent, so the child's own name is fine. The failure comes from a
        // parent while the path is built, and Hier then gives an empty path.
        GameObject child = Go("child", Go(badName));

        Assert.Equal("obj = ''", DebugMy.Hier(child));
        Assert.True(Logged(error));
        Assert.True(Logged("StrMy. *. Invalide char in some parent of obj = child"));
    }

    [Fact]
    public void Path_name_check_of_an_empty_name_is_silent_when_asked()
    {
        // The empty name is still rejected, but the second argument stops it from being logged.
        Assert.False(ProcsUnityMy.GameObjectPath_NameOfThis_CorrectIs(new GameObject(""), true));
        Assert.Empty(Host.Errors());
    }

    // ---- Job 11: cached search in a subtree

    [Fact]
    public void Job11_FindFast_caches_the_subtree_at_Awake_and_serves_ProcsUnityMy_from_it()
    {
        GameObject level = Sleeping("level");
        // FindFast is added while the object is inactive, so its Awake waits until level is
        // switched on below. By then every child exists and goes into its cache.
        FindFast fast = level.AddComponent<FindFast>();
        // With this set, ProcsUnityMy's child searches under level are answered from FindFast's
        // cached list.
        fast.procsUnityMy_Redundancy = true;
        GameObject wallLeft = Go("wall. left", level);
        GameObject wallRight = Go("wall. right", level);
        GameObject coin = Go("coin 1", wallRight);
        GameObject star = Go("bonus. star", level);
        // This object is switched off before the cache is built. FindFast_Part still finds it, so
        // inactive objects are cached too.
        star.SetActive(false);
        level.SetActive(true);

        Assert.Same(coin, fast.FindFast_Name("coin 1"));
        // Both walls start with "wall.". The left one is returned, the first in child order.
        Assert.Same(wallLeft, fast.FindFast_Prefix("wall."));
        Assert.Same(star, fast.FindFast_Part("star"));

        // This object is created after Awake, so it is missing from the cache. The quiet search
        // below returns null for it although it is a real child, so the search uses the cache and
        // not the live tree.
        Go("added later", level);
        Assert.Same(coin, ProcsUnityMy.Object_Find_In_Children(level, "coin 1"));
        Assert.Null(ProcsUnityMy.Object_Find_In_Children(level, "added later", true));

        // With false, the cached children go off while the object holding FindFast stays on.
        Assert.True(fast.SetActive_All(false, false));
        Assert.True(level.activeSelf);
        Assert.False(wallLeft.activeSelf || wallRight.activeSelf || coin.activeSelf);
        Assert.Empty(Host.Errors());
    }

    [Fact]
    public void FindFastClear_selects_by_depth_and_component_and_indexes_them()
    {
        GameObject menu = Go("menu");
        GameObject play = Go("play", menu);
        GUITexture playTex = play.AddComponent<GUITexture>();
        Go("label", menu);
        GUITexture quitTex = Go("quit", menu).AddComponent<GUITexture>();
        Go("deep", play).AddComponent<GUITexture>();

        // Inactive objects are included, depth is 1, and only objects with a GUITexture or GUIText
        // count. Play and quit match. Label has neither component, and deep is two levels down.
        var finder = new FindFastClear(menu, true, 1, false, false, new[] { typeof(GUITexture), typeof(GUIText) }, true, true);

        Assert.Equal(new[] { play, quitTex.gameObject }, finder.resultGameObjects);
        Assert.Equal(1, finder.IndexOf_component_ZeroIndex(quitTex));
        Assert.Equal(0, finder.IndexOf_GameObject(playTex.gameObject));
        // The root itself is not in the result, hence -1.
        Assert.Equal(-1, finder.IndexOf_GameObject(menu));
    }

    [Theory]
    [InlineData(2, true, "procsUnityMy_Redundancy but not full childDeep")]
    [InlineData(-1, false, "procsUnityMy_Redundancy but not includeInactive")]
    public void FindFastClear_refuses_a_partial_list_for_ProcsUnityMy(int childDeep, bool includeInactive, string error)
    {
        GameObject root = Go("root");
        Go("child", root);

        // The last flag asks for a list ProcsUnityMy can use, which needs full depth (-1) and
        // inactive objects. Depth 2, or leaving out inactive objects, keeps the list null. It logs
        // both the cause and a failed reset.
        var finder = new FindFastClear(root, includeInactive, childDeep, false, true);

        Assert.Null(finder.procsUnityMy_TransformAsCompArr_FullDeep);
        Assert.True(Logged(error));
        Assert.True(Logged("FindFastClear. !Reset. mainObj = obj = 'root'"));
    }

    [Theory]
    [InlineData("Name", "FindFastClear. Cant find: ghost")]
    [InlineData("Prefix", "FindFastClear. Cant find prefix: ghost")]
    [InlineData("Part", "FindFastClear. Cant find part: 'ghost'")]
    public void FindFast_of_an_unknown_name_gives_null_and_logs(string how, string error)
    {
        GameObject root = Go("root");
        Go("child", root);
        // The root is active, so Awake runs here and builds the cache before the lookups.
        FindFast fast = root.AddComponent<FindFast>();

        GameObject found = how == "Name" ? fast.FindFast_Name("ghost") : how == "Prefix" ? fast.FindFast_Prefix("ghost") : fast.FindFast_Part("ghost");

        Assert.Null(found);
        Assert.True(Logged(error));
    }

    [Fact]
    public void FindFast_never_woken_has_no_finder()
    {
        // The object is never activated, so Awake does not run and there is no finder. Lookups
        // return null and SetActive_All fails, with a log naming the object.
        GameObject root = Sleeping("root");
        FindFast fast = root.AddComponent<FindFast>();

        Assert.Null(fast.FindFast_Name("child"));
        Assert.False(fast.SetActive_All(true, false));
        Assert.True(Logged("FindFast. No finder. obj = obj = 'root'"));
    }

    // ---- Job 12: hierarchy text, device log, class-method tags

    [Fact]
    public void Job12_Hier_gives_the_path_and_type_and_Lg_the_class_tag()
    {
        GameObject button = Go("button", Go("gui"));
        GUITexture tex = button.AddComponent<GUITexture>();
        GameObject missing = null;

        // For a Transform, Hier gives the slash path, and for a component it adds the component's
        // type. On a null GameObject it still returns text, since an extension method can be
        // called on a null reference.
        Assert.Equal("obj = 'gui/button'", DebugMy.Hier(button.transform));
        Assert.Equal("obj = 'gui/button'; (type: UnityEngine.GUITexture)", tex.Hier());
        Assert.Equal("obj is NULL.", missing.Hier());

        DebugMy.LogWarning_WithHierarchy("No click sound", button);
        // The warning is the first log line. The "Warning: " prefix comes first, then the message,
        // a full stop and the Hier text.
        Assert.Equal("Warning: No click sound. obj = 'gui/button'", Host.log[0]);

        // These statics are changed below and restored in finally, so later tests see their
        // earlier values.
        int levelWas = GamePlay.level_Current, bonusWas = GamePlay.bonus_Level_Current;
        LevelMy[] levelsWas = Levels.levelsAll;
        try
        {
            GamePlay.bonus_Level_Current = -1;
            GamePlay.level_Current = 3;
            Levels.levelsAll = new LevelMy[2];
            // Index 3 is outside the two-slot array, so the getter returns null. Its error, tagged
            // with the class, is the second log line.
            Assert.Null(GamePlay.Level_Current_Get());
            Assert.EndsWith("Index = 3. [GamePlay. ]", Host.log[1]);
        }
        finally { GamePlay.level_Current = levelWas; GamePlay.bonus_Level_Current = bonusWas; Levels.levelsAll = levelsWas; }
    }

    [Fact]
    public void DebugDeviceLog_keeps_lines_before_the_panel_is_ready_and_scrolls_when_full()
    {
        GameObject panel = Go("gui. Debug. Device log");
        GameObject lines = Go("Lines. Container", panel);
        var texts = new GUIText[6];
        // Six GUIText lines sit under "Lines. Container", and the log fills them from the first
        // one down.
        for (int i = 0; i < texts.Length; i++) texts[i] = Go("Line_" + i, lines).AddComponent<GUIText>();

        // This line is logged before the panel is ready, so it is held until initialisation.
        DebugDeviceLog.Log("before");
        // The initialiser is private, so it is called through reflection. It writes the held line
        // into the first slot and shows "." in the next one.
        typeof(GamePlay).GetMethod("GUI_DebugDeviceLog_Initialize", Private).Invoke(null, new object[] { panel });
        Assert.Equal("before", texts[0].text);
        Assert.Equal(".", texts[1].text);

        // Six more lines make seven for six slots. The oldest line, "before", scrolls out and m1
        // to m6 fill the slots in order.
        for (int i = 1; i <= 6; i++) DebugDeviceLog.Log("m" + i);

        Assert.Equal("m1", texts[0].text);
        Assert.Equal("m6", texts[5].text);
    }

    // ---- Job 13: Resources load with fallbacks

    [Fact]
    public void Job13_Resources_Load_takes_the_asset_or_jpg_bytes_or_the_2x_variant()
    {
        var menu = new Texture(64, 64);
        // Host.Asset registers an object under a name that Resources_Load can load.
        Host.Asset("menu", menu);
        // Only a "photo_jpg" text asset exists and no "photo" asset. With jpg bytes allowed,
        // loading "photo" must build a Texture2D from those bytes.
        Host.Asset("photo_jpg", new TextAsset(new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 0, 16, 74, 70, 73, 70, 0, 1 }));
        var sky2x = new Texture(512, 256);
        Host.Asset("2x_sky", sky2x);
        // With prefix "4x_" and secondary "2x_", a missing "4x_sky" is retried as "2x_sky", which
        // exists.
        ScreenForGame.screenForGame_Texture_Zoom_Prefix = "4x_";
        ScreenForGame.screenForGame_Texture_Zoom_Prefix_Secondary = "2x_";

        Assert.Same(menu, ProcsUnityMy.Resources_Load("menu"));
        Assert.IsType<Texture2D>(ProcsUnityMy.Resources_Load("photo", true, ScreenTweak_TextureFormat.Bits_16));
        Assert.Same(sky2x, ProcsUnityMy.Resources_Load("4x_sky"));
        Assert.Empty(Host.Errors());
    }

    [Theory]
    [InlineData("ghost", false, "Unable to load resource (must be in Resource folder) ghost")]
    [InlineData("ghost", true, "Cant load text for JPG As BYTES. textJPGName = ghost_jpg")]
    [InlineData("tiny", true, "Text _BYTES_ very small for JPG As BYTES. text.bytes.Length = 5")]
    [InlineData("4x_ghost", false, "With secondary Nx try: 2x_ghost")]
    public void Resources_Load_of_a_missing_asset_gives_null_and_logs(string name, bool jpgAllowed, string error)
    {
        Host.Asset("tiny_jpg", new TextAsset(new byte[5]));
        ScreenForGame.screenForGame_Texture_Zoom_Prefix = "4x_";
        ScreenForGame.screenForGame_Texture_Zoom_Prefix_Secondary = "2x_";

        // The rows are: a plain miss, a jpg fallback whose "_jpg" text is missing, a "_jpg" text
        // of only 5 bytes that is reported as too small, and a "4x_" name whose "2x_" retry also
        // misses.
        Assert.Null(ProcsUnityMy.Resources_Load(name, jpgAllowed));
        Assert.True(Logged(error));
    }

    [Fact]
    public void Resources_Load_without_a_secondary_prefix_does_not_swap_4x_for_2x()
    {
        Host.Asset("2x_sky", new Texture(512, 256));
        ScreenForGame.screenForGame_Texture_Zoom_Prefix = "4x_";

        // With no secondary prefix, "4x_sky" is not retried, so the existing 2x asset is ignored.
        Assert.Null(ProcsUnityMy.Resources_Load("4x_sky"));
        Assert.True(Logged("Unable to load resource (must be in Resource folder) 4x_sky"));
    }

    // ---- Job 14: transform locks, info pointers, disable at start, GUIText colour, gizmo size

    [Fact]
    public void Job14_scene_components_lock_transforms_hide_colour_and_check_info_names()
    {
        GameObject std = Sleeping("std");
        // These offsets are for the standard lock to undo. It returns the position to zero and the
        // scale to one, and logs the scale fault.
        std.transform.localPosition = new Vector3(1, 2, 3);
        std.transform.localScale = new Vector3(2, 2, 2);
        std.AddComponent<TransformLockStd>();
        GameObject custom = Sleeping("custom");
        // The custom values are set while the object is inactive. On activation the lock applies
        // them as the local position and Euler angles.
        TransformLockCustom lockCustom = custom.AddComponent<TransformLockCustom>();
        lockCustom.customPosition = new Vector3(0, 5, 0);
        lockCustom.customRotation = new Vector3(0, 0, 90);
        GameObject label = Sleeping("label");
        GUIText text = label.AddComponent<GUIText>();   // a plain GUIText: its font's material is there
        // The colour is set before activation and is copied into the GUIText's material colour
        // once the object is switched on.
        label.AddComponent<GUIText_Color>().color = Color.red;
        GameObject hint = Go("hint");
        GameObject hintArrow = Go("arrow", hint);
        // The hint is active from the start and goes off, with its arrow, during the frame step
        // below.
        hint.AddComponent<Util_Disable_At_Start>();
        Go("[i] tap here").AddComponent<InfoPointer>();

        std.SetActive(true);
        custom.SetActive(true);
        label.SetActive(true);
        // One frame step lets the start-time components act before the checks.
        Host.Step();

        Assert.Equal(Vector3.zero, std.transform.localPosition);
        Assert.Equal(Vector3.one, std.transform.localScale);
        Assert.True(Logged("TransformLockStd Awake. transform.localScale != Vector3.one. obj = obj = 'std'"));
        Assert.Equal(new Vector3(0, 5, 0), custom.transform.localPosition);
        Assert.Equal(new Vector3(0, 0, 90), custom.transform.localEulerAngles);
        Assert.Equal(Color.red.r, text.material.color.r);
        Assert.Equal(Color.red.g, text.material.color.g);
        Assert.False(hint.activeSelf || hintArrow.activeSelf);
        Assert.True(InfoPointer.InfoPointer_Is(GameObject.Find("[i] tap here")));
        // Four errors are expected in all. Only the standard lock's scale message is checked by
        // name above.
        Assert.Equal(4, Host.Errors().Count);
    }

    // slip: a valid 'i - ' name logged a false "No prefix '[i]'" error
    [Theory]
    [InlineData("[i] tap here", true)]
    [InlineData("i - tap here", true)]
    [InlineData("tap here", false)]
    public void InfoPointer_name_needs_one_of_the_two_prefixes(string name, bool valid)
    {
        Go(name).AddComponent<InfoPointer>();

        // The name check happens during the frame step, so any error appears only after it.
        Host.Step();

        Assert.Equal(valid, Host.Errors().Count == 0);
        Assert.Equal(!valid, Logged("InfoPointer. Naem not started with: '[i]' or 'i - '"));
    }

    [Fact]
    public void TransformLockStd_check_alone_reports_without_logging_when_asked()
    {
        Transform tr = Go("piece").transform;
        tr.localEulerAngles = new Vector3(0, 0, 45);

        // The first call finds the 45° rotation, returns false and resets the rotation to zero.
        // The second call then finds a standard transform and returns true. Neither call logs.
        Assert.False(TransformLockStd.Transform_Std_Is_CanSet(tr, true, true));
        Assert.Equal(Vector3.zero, tr.localEulerAngles);
        Assert.True(TransformLockStd.Transform_Std_Is_CanSet(tr, true, false));
        Assert.Empty(Host.Errors());
    }

    // GizmoSize.DrawGizmos is editor-only drawing and is never called; its size job is what Eye reads
    [Theory]
    [InlineData(true, 1f, 0.5f, 0)]
    [InlineData(false, 1f, 1f, 2)]
    public void GizmoSize_gives_Eye_the_world_radius_of_eyeball_and_pupil(bool sphereOn, float eyeballR, float pupilR, int errors)
    {
        GameObject eye = Go("eye");
        GizmoSize ball = Go("eyeball", eye).AddComponent<GizmoSize>();
        ball.radius_Local = 0.5f;
        GizmoSize pupil = Go("pupil texture", Go("pupil", eye)).AddComponent<GizmoSize>();
        pupil.radius_Local = 0.25f;
        // Scale 2 on the eye doubles the local radii in world space: 0.5 becomes 1 for the
        // eyeball, and 0.25 becomes 0.5 for the pupil while the spheres are on.
        eye.transform.localScale = new Vector3(2, 2, 2);
        ball.sphere_On = pupil.sphere_On = sphereOn;

        var e = new Eye(eye, null);

        Assert.Equal(eyeballR, e.eyeball_R, 4);
        Assert.Equal(pupilR, e.pupil_R, 4);
        // Eye switches the GizmoSize components off after reading them, in both rows.
        Assert.False(ball.enabled || pupil.enabled);
        Assert.Equal(errors, Host.Errors().Count);
    }

    // ---- Job 15: bool prefs and byte-array prefs

    [Fact]
    public void Job15_bool_prefs_and_byte_array_prefs_come_back_as_saved()
    {
        var timer = new BonusAppearTime { name = "star", itIsFirstTime = true };
        // The flag is saved under the object's name followed by the field name, as an int, 1 for
        // true. Load then reads it back over the changed field.
        timer.Gameplay_Save();
        timer.itIsFirstTime = false;
        timer.Gameplay_Load();
        Assert.True(timer.itIsFirstTime);
        Assert.Equal(1, PlayerPrefs.GetInt("staritIsFirstTime", -1));

        float[] stats = { 7, 1200, 350, 4.5f };
        byte[] saved = Encription.Complex_FloatArray_Encrypt_ToByte(Encription.Complex_Type.X3_XRL_SDES_XRL, stats, "1011011001", "LunatronDropVersion", "3", "lxrxrrlrlxxr");
        // The encrypted bytes make a round trip through PlayerPrefsX and must decrypt to the same
        // floats with the same type and keys.
        PlayerPrefsX.SetByteArray("statData", saved);
        byte[] loaded = PlayerPrefsX.GetByteArray("statData");
        Assert.Equal(stats, Encription.Complex_ByteArray_Decrypt_ToFloat(Encription.Complex_Type.X3_XRL_SDES_XRL, loaded, "1011011001", "LunatronDropVersion", "3", "lxrxrrlrlxxr"));
        // A key that was never set gives an empty array, not null.
        Assert.Empty(PlayerPrefsX.GetByteArray("statData_Second"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Prefs_GetBool_of_an_unsaved_key_gives_the_default(bool def)
    {
        // Before any save, the default passed in is returned. After a save, the stored value wins
        // over the default.
        Assert.Equal(def, ProcsUnityMy.Prefs_GetBool("never saved", def));

        ProcsUnityMy.Prefs_SetBool("saved", !def);
        Assert.Equal(!def, ProcsUnityMy.Prefs_GetBool("saved", def));
    }
}
