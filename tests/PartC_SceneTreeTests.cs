// Part C, jobs 9-15: scene-tree helpers (ProcsUnityMy, FindFast, DebugMy, small components).
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;
using Xunit;

public class PartC_SceneTreeTests : GameTest, IDisposable
{
    static readonly BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Static;

    public PartC_SceneTreeTests()
    {
        ScreenForGame.screenForGame_Texture_Zoom_Prefix = string.Empty;
        ScreenForGame.screenForGame_Texture_Zoom_Prefix_Secondary = string.Empty;
        GamePlay.bypass_TopTransformsList = null;
        typeof(GamePlay).GetField("debugDeviceLog_Initialized", Private).SetValue(null, false);
        typeof(GamePlay).GetField("debugDeviceLog_Strings_Before_Init", Private).SetValue(null, null);
    }

    public void Dispose()
    {
        ScreenForGame.screenForGame_Texture_Zoom_Prefix = string.Empty;
        ScreenForGame.screenForGame_Texture_Zoom_Prefix_Secondary = string.Empty;
        typeof(GamePlay).GetField("debugDeviceLog_Initialized", Private).SetValue(null, false);
        typeof(GamePlay).GetField("debugDeviceLog_Strings_Before_Init", Private).SetValue(null, null);
    }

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

    static T Material<T>(GameObject go) where T : Component
    {
        T c = go.AddComponent<T>();
        if (c is Renderer r) r.material = new Material();
        if (c is GUIText t) t.material = new Material();
        return c;
    }

    static bool Logged(string part) { return Host.log.Exists(l => l.Contains(part)); }

    // ---- Job 9: trees on/off with tweaks, layers, renderers, alpha, rigidbodies

    [Fact]
    public void Job09_tree_switches_with_tweaks_takes_a_layer_hides_renderers_fades_and_stops()
    {
        GameObject panel = Go("panel");
        GameObject row = Go("row", panel);
        GameObject icon = Go("icon", row);
        MeshRenderer iconRenderer = Material<MeshRenderer>(icon);
        GUITexture rowTexture = row.AddComponent<GUITexture>();
        GameObject english = Go("english only", panel);
        english.AddComponent<TweakMy>().languageIs_Only_For = LanguageType.Eng;
        Rigidbody body = Go("body").AddComponent<Rigidbody>();
        body.velocity = new Vector3(1, 2, 3);

        ProcsUnityMy.ObjectAndChildren_Active(panel, false);
        Assert.False(panel.activeSelf || row.activeSelf || icon.activeSelf || english.activeSelf);

        ProcsUnityMy.ObjectAndChildren_Active_UseTweaks(panel, true, true, GameIs.None, LanguageType.Rus);
        Assert.True(panel.activeSelf && row.activeSelf && icon.activeSelf);
        Assert.False(english.activeSelf);

        ProcsUnityMy.ObjectAndChildren_ToLayer(panel, 9);
        Assert.Equal(9, icon.layer);

        ProcsUnityMy.ObjectAndChildren_Show_Hide_via_Renderer(panel, false);
        Assert.False(iconRenderer.enabled);

        ProcsUnityMy.Alpha_Set_AllChildren_Slow(panel, 0.4f);
        Assert.Equal(0.4f, iconRenderer.material.color.a, 4);
        Assert.Equal(0.2f, rowTexture.color.a, 4);
        Assert.Equal(0.4f, ProcsUnityMy.Alpha_Get(row), 4);

        ProcsUnityMy.Object_Stop(body.gameObject);
        Assert.Equal(Vector3.zero, body.velocity);
    }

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
        Component[] trs = ProcsUnityMy.Transforms_As_ComponentArr_GetQuicken(root);

        ProcsUnityMy.Alpha_Set_AllChildren(root, trs, 0.5f, false, new[] { 1f, 0.5f });

        Assert.Equal(1f, rootRenderer.material.color.a);
        Assert.Equal(0.25f, childRenderer.material.color.a, 4);
    }

    [Fact]
    public void Switching_off_with_animationsStop_stops_the_animations_of_the_tree()
    {
        GameObject root = Go("root");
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

        ProcsUnityMy.Object_Stop(body.gameObject);
        Assert.Equal(new Vector3(0, 1, 0), body.velocity);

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
        Camera cam = level.AddComponent<Camera>();
        BoxCollider rowBox = row.AddComponent<BoxCollider>();
        cell.AddComponent<BoxCollider>();
        GameObject other = Go("other");

        Assert.Same(level, ProcsUnityMy.GameObject_Find("level"));
        Assert.Same(cell, ProcsUnityMy.Object_Find_In_Children(level, "cell"));
        Assert.Same(other, ProcsUnityMy.ArrayOfGameObject_Get_ByName(new[] { level, other }, "other"));
        Assert.Same(row, ProcsUnityMy.ArrayListOfGameObject_Get_ByName(new ArrayList { level, row }, "row"));
        Assert.Equal(new[] { level, other }, ProcsUnityMy.TopVisibleAll_GameObjects_GameObjectsAs());

        Assert.Equal("level/row/cell", ProcsUnityMy.GameObjectPath_Full(cell));
        Assert.Same(cell, ProcsUnityMy.GameObjectPath_Obj_Get("level/row/cell", ProcsUnityMy.TopVisibleAll_GameObjects_ArrayListOfTrasformAs()));

        Assert.Same(cam, ProcsUnityMy.Component_Get_InParents_CBR(cell, typeof(Camera), false));
        Assert.Same(rowBox, ProcsUnityMy.Component_Get_AlsoChildren(true, level, typeof(BoxCollider)));
        Assert.Single(ProcsUnityMy.GetComponentsInChildren_Dividers(level, typeof(BoxCollider), true, true, false, 1));
        Assert.Equal(2, ProcsUnityMy.Component_Get_Arr_Simple_Slower(level, typeof(Component), 2, 2).Length);
        Assert.Empty(Host.Errors());
    }

    [Theory]
    [InlineData(false, 1)]
    [InlineData(true, 0)]
    public void GameObject_Find_of_an_unknown_or_inactive_name_gives_null(bool noError, int errors)
    {
        Go("hidden").SetActive(false);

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

        Assert.Null(ProcsUnityMy.GameObjectPath_Obj_Get(path, new ArrayList { level.transform }));
        Assert.True(Logged(error));
    }

    [Fact]
    public void GameObjectPath_AutoTop_outside_the_editor_takes_GamePlays_top_list()
    {
        GameObject level = Go("level");
        GameObject cell = Go("cell", level);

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
        if (allowed != null || !ok) go.AddComponent<BoxCollider>();
        if (withChild) Go("child", go);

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
        GameObject child = Go("child", Go(badName));

        Assert.Equal("obj = ''", DebugMy.Hier(child));
        Assert.True(Logged(error));
        Assert.True(Logged("StrMy. *. Invalide char in some parent of obj = child"));
    }

    [Fact]
    public void Path_name_check_of_an_empty_name_is_silent_when_asked()
    {
        Assert.False(ProcsUnityMy.GameObjectPath_NameOfThis_CorrectIs(new GameObject(""), true));
        Assert.Empty(Host.Errors());
    }
}
