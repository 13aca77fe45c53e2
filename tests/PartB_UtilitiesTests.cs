// Part B: helper libraries (jobs 3-8): strings, maths, boxes and collider sizes, randoms, arrays/enums/types, save-data encryption.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public abstract class PartB_Test : GameTest
{
    protected static bool Logged(string part) { return Host.log.Exists(l => l.Contains(part)); }
    protected static bool ErrorLogged(string part) { return Host.Errors().Exists(l => l.Contains(part)); }
}

// Job 3. Strings
public class PartB_StringsTests : PartB_Test
{
    [Fact]
    public void Job03_Config_text_gives_its_name_value_entries_and_numbered_arrays()
    {
        string text = "speed = 2.5 ;; the hero's speed\n;; a comment line\n\r\nname=Luna\r\nlevel0 = a.txt\nlevel1 = b.txt\n";

        ArrayList lines = StrMy.Text_2_ArrayList(text);

        Assert.Equal(new[] { "speed = 2.5", "name=Luna", "level0 = a.txt", "level1 = b.txt" }, lines.Cast<string>());
        Assert.Equal("2.5", StrMy.ArrayList_Variable_Get(lines, "speed"));
        Assert.Equal("Luna", StrMy.ArrayList_Variable_Get(lines, "name"));
        Assert.Equal(new[] { "a.txt", "b.txt" }, StrMy.ArrayList_StringArray_Get(lines, "level").Cast<string>());
        Assert.Empty(Host.Errors());
    }

    [Fact]
    public void Config_entry_not_found_gives_the_default_or_null_with_an_error()
    {
        ArrayList lines = StrMy.Text_2_ArrayList("a = 1");

        Assert.Equal("7", StrMy.ArrayList_Variable_Get(lines, "b", "7"));
        Assert.Empty(Host.Errors());
        Assert.Null(StrMy.ArrayList_Variable_Get(lines, "b"));
        Assert.True(ErrorLogged("Not found variable = b"));
        Assert.Empty(StrMy.ArrayList_StringArray_Get(lines, "level"));
        Assert.True(ErrorLogged("Not found at all prefix = level"));
    }

    // slip: with LF line ends a blank line was taken as part of the break before it
    [Theory]
    [InlineData("a\n\nb")]
    [InlineData("a\r\n\r\nb")]
    [InlineData("a\r\rb")]
    public void Text_2_ArrayList_keeps_blank_lines_when_not_told_to_remove_them(string text)
    {
        ArrayList lines = StrMy.Text_2_ArrayList(text, false);

        Assert.Equal(new[] { "a", "", "b" }, lines.Cast<string>());
    }

    [Theory]
    [InlineData("monster 3", "monster", true, null)]
    [InlineData("bonus Star", "Star", false, "is not on zero place")]
    [InlineData("platform. Grass", "monster", false, "No prefix = 'monster'")]
    [InlineData("monster", "", false, "Prefix is empty")]
    public void Prefix_IsIn_only_at_the_start_and_says_why_not(string s, string prefix, bool expected, string error)
    {
        Assert.Equal(expected, StrMy.Prefix_IsIn(s, prefix));
        if (error == null) Assert.Empty(Host.Errors()); else Assert.True(ErrorLogged(error));

        Host.log.Clear();
        StrMy.Prefix_IsIn(s, prefix, true);
        Assert.Equal(prefix == "" ? 1 : 0, Host.Errors().Count);
    }

    [Fact]
    public void Prefix_IsIn_an_array_is_true_for_any_and_Prefix_GetParam_gives_the_rest()
    {
        Assert.True(StrMy.Prefix_IsIn("bonus Star", new[] { "monster", "bonus" }));
        Assert.False(StrMy.Prefix_IsIn("wall", new[] { "monster", "bonus" }, true));
        Assert.Equal(" Star", StrMy.Prefix_GetParam("bonus Star", "bonus"));
        Assert.Equal("", StrMy.Prefix_GetParam("Star", "bonus"));
    }

    [Theory]
    [InlineData("a.b.c", 0, "a")]
    [InlineData("a.b.c", 2, "c")]
    [InlineData("a..c", 1, "")]
    [InlineData("a.b.c", 3, null)]
    [InlineData("abc", 0, "abc")]
    public void Parameter_Get_takes_the_part_by_its_index(string s, int index, string expected)
    {
        Assert.Equal(expected, StrMy.Parameter_Get(s, ".", index));
    }

    [Fact]
    public void Parameters_are_counted_found_and_tested_as_parts()
    {
        Assert.Equal(3, StrMy.Parameter_Count("a.b c", StrMy.Part_Simple_Delimiters_Std));
        Assert.Equal(2, StrMy.Parameter_Find("camera. Main", " .", "Main"));
        Assert.Equal(-1, StrMy.Parameter_Find("camera. Main", " .", "main"));
        Assert.True(StrMy.Part_IsIn_Delimited("bonus Star big", "Star"));
        Assert.Empty(Host.Errors());
        Assert.False(StrMy.Part_IsIn_Delimited("bonus Stars", "Star"));
        Assert.True(ErrorLogged("Part not found. part = 'Star'"));
        Assert.Null(StrMy.Parameter_Get("a.b", "", 0));
        Assert.True(ErrorLogged("Ivalide delimiter"));
    }

    // slip: a string with no delimiter came back as ""
    [Theory]
    [InlineData("root", 0, 0, "root")]
    [InlineData("a.b.c", 1, 2, "b.c")]
    [InlineData("a.b.c", 0, 1, "a.b")]
    [InlineData("a.b.c", 2, 1, null)]
    [InlineData("a.b.c", 1, 3, null)]
    public void Parameter_StringPart_BetweenParams_joins_the_parts_from_to(string s, int from, int to, string expected)
    {
        Assert.Equal(expected, StrMy.Parameter_StringPart_BetweenParams(s, ".", from, to));
        Assert.Equal(expected == null, Host.Errors().Count > 0);
    }

    [Fact]
    public void Parameter_StringPart_from_start_or_to_end_of_a_string_without_delimiter_is_the_string()
    {
        Assert.Equal("root", StrMy.Parameter_StringPart_FromStartToParam("root", ".", 0));
        Assert.Equal("root", StrMy.Parameter_StringPart_FromParamToEnd("root", ".", 0));
        Assert.Equal("b.c", StrMy.Parameter_StringPart_FromParamToEnd("a.b.c", ".", 1));
    }

    [Fact]
    public void Condition_Is_applies_must_and_must_not_rules_and_logs_the_reason()
    {
        var par = new StrMy.ConditionParameters { prefixMust = "monster", delimiters = " ", part_Not = "dead", trimBefore = true };

        Assert.True(StrMy.Condition_Is("  monster 3 ", ref par));
        Assert.False(StrMy.Condition_Is("monster dead", ref par));
        Assert.Empty(Host.Errors());
        Assert.False(StrMy.Condition_Is("bonus 3", ref par, true, true));
        Assert.True(ErrorLogged("Reason: No prefix but must: monster"));

        Assert.True(StrMy.Condition_Is_Simple("bonus Star", null, new[] { "Heart", "Star" }));
        Assert.False(StrMy.Condition_Is_Simple("bonus Stars", null, new[] { "Heart", "Star" }));
        Assert.True(StrMy.Condition_Is_Simple("bonus Star", "bonus Star", null));
    }

    [Fact]
    public void Vector3_is_written_with_points_and_read_back()
    {
        var v = new Vector3(1.5f, -2.25f, 0f);

        string s = StrMy.Vector3_ToString(v);

        Assert.Equal("1.5; -2.25; 0.0", s);
        Assert.Equal(v, StrMy.Vector3_FromString(s));
        CultureInfo culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");   // a comma locale reads the points too
        try { Assert.Equal(v, StrMy.Vector3_FromString(s)); }
        finally { CultureInfo.CurrentCulture = culture; }
        Assert.Equal("3.14", StrMy.Float_ToString(3.14159f, true));
        Assert.Equal("NaN", StrMy.Float_ToString(float.NaN));
        Assert.Equal("(1.5, -2.25)", StrMy.DebugStr_V2(new Vector2(1.5f, -2.25f)));
    }

    [Theory]
    [InlineData("12", 12)]
    [InlineData(" -7 ", -7)]
    [InlineData("1x", -1)]
    [InlineData("", -1)]
    [InlineData("-", -1)]
    public void Int_FromString_Safe_gives_the_value_on_error(string s, int expected)
    {
        Assert.Equal(expected, StrMy.Int_FromString_Safe(s));
        Assert.Equal(expected == -1, Host.Errors().Count > 0);
    }

    [Theory]
    [InlineData("Assets/Res/pic.png", "Assets/Res", "pic.png", "Assets/Res/pic", "png")]
    [InlineData("pic", "", "pic", "pic", "")]
    [InlineData("dir.v2/file", "dir.v2", "file", "dir.v2/file", "")]
    public void Path_parts(string path, string dir, string file, string noExt, string ext)
    {
        Assert.Equal(dir, StrMy.Path_NoFileName(path));
        Assert.Equal(file, StrMy.FileName_FromPath(path));
        Assert.Equal(noExt, StrMy.FileName_NoExt(path));
        Assert.Equal(ext, StrMy.Ext_OfFileName(path));
    }

    [Fact]
    public void Path_SlashAdd_Ext_NoDot_and_a_file_safe_date()
    {
        Assert.Equal("Assets/", StrMy.Path_SlashAdd(" Assets "));
        Assert.Equal("Assets/", StrMy.Path_SlashAdd("Assets/"));
        Assert.Equal("png", StrMy.Ext_NoDot(".png"));
        Assert.DoesNotContain(StrMy.DateTime_Now_Get(true), c => c == '/' || c == ':');
    }

    // slip: N+1 copies
    [Fact]
    public void MultiplyPart_makes_N_copies()
    {
        Assert.Equal("ababab", StrMy.MultiplyPart("ab", 3));
        Assert.Equal("", StrMy.MultiplyPart("ab", 3, true));
        Assert.True(ErrorLogged("part.Length != 1"));
    }

    [Fact]
    public void Case_insensitive_IndexOf_and_equality()
    {
        Assert.Equal(6, StrNET.String_IndexOf_NotCaseSens("Hello World", "WORLD"));
        Assert.Equal(-1, StrNET.String_IndexOf("Hello World", "WORLD"));
        Assert.True(StrMy.Equal("Luna", "LUNA", false));
        Assert.False(StrMy.Equal("Luna", "LUNA", true));
        Assert.Equal(1, StrMy.StrArr_IndexOf(new[] { "a", "B" }, "b", false));
    }
}

// Job 4. Maths
public class PartB_MathTests : PartB_Test
{
    [Fact]
    public void Job04_A_value_and_the_hero_tilt_move_toward_the_target_by_the_step_and_stop_there()
    {
        float v = 0;
        v = MathMy.MoveValueTo(v, 1f, 0.4f);
        Assert.Equal(0.4f, v);
        v = MathMy.MoveValueTo(MathMy.MoveValueTo(v, 1f, 0.4f), 1f, 0.4f);
        Assert.Equal(1f, v);
        Assert.Equal(0.5f, MathMy.MoveValueTo(1f, -1f, 0.5f));

        Assert.Equal(-5f, MathMy.Move_Angle_ValueTo(350f, 10f, 5f), 3);
        Assert.Equal(10f, MathMy.Move_Angle_ValueTo(350f, 10f, 50f), 3);
    }

    // slip: the angle went the long way across +-180
    [Theory]
    [InlineData(170f, -170f, 5f, 175f)]
    [InlineData(-170f, 170f, 5f, -175f)]
    [InlineData(175f, -175f, 20f, -175f)]
    [InlineData(10f, 30f, 5f, 15f)]
    public void Move_Angle_ValueTo_turns_the_short_way(float current, float target, float step, float expected)
    {
        Assert.Equal(expected, MathMy.Move_Angle_ValueTo(current, target, step), 3);
    }

    [Fact]
    public void MoveValueTo_with_a_negative_step_logs_and_uses_its_size()
    {
        Assert.Equal(0.5f, MathMy.MoveValueTo(0f, 1f, -0.5f));
        Assert.True(ErrorLogged("stepAbs<0"));
        Assert.Equal(0f, MathMy.F_WihtAdd_And_More0(1f, -3f));
    }

    // slip: the difference could come out negative
    [Theory]
    [InlineData(-200f, 200f, 40f)]
    [InlineData(350f, 10f, 20f)]
    [InlineData(-90f, 90f, 180f)]
    [InlineData(720f, 5f, 5f)]
    public void AnglesDifferenceAbs_is_the_short_gap(float a1, float a2, float expected)
    {
        Assert.Equal(expected, MathMy.AnglesDifferenceAbs(a1, a2), 3);
    }

    [Fact]
    public void Angles_far_apart_are_not_equal()
    {
        Assert.False(MathMy.Angle_Equ_WithMathError(-200f, 200f, 1f));
        Assert.True(MathMy.Angle_Equ_WithMathError(-200f, 160f, 0.01f));
        Assert.False(MathMy.Vector3_Angle_Equal_WithMathError(new Vector3(0, 0, -200f), new Vector3(0, 0, 200f)));
        Assert.Equal(-170f, MathMy.Angle_ToPlusMinus180(550f), 3);
    }

    [Theory]
    [InlineData(2f, -1f, 0.5f, true)]
    [InlineData(2.01f, 0f, 0f, false)]
    [InlineData(0f, 0f, -0.6f, false)]
    public void Ball_fall_out_box_has_the_point_inside_or_not(float x, float y, float z, bool inside)
    {
        Assert.Equal(inside, MathMy.Rect3DCenterSize_Point_IsIn(new Vector3(x, y, z), new Vector3(1, 0, 0), new Vector3(2, 2, 1)));
    }

    [Fact]
    public void Tolerances_zero_and_bad_floats()
    {
        Assert.True(MathMy.Equ(1f, 1.00005f, MathMy.Float_Std_Tolerance));
        Assert.False(MathMy.Equ(1f, 1.001f, MathMy.Float_Std_Tolerance));
        Assert.True(MathMy.Equ_XY(new Vector3(1, 2, 3), new Vector3(1, 2, 9)));
        Assert.False(MathMy.Equ(new Vector3(1, 2, 3), new Vector3(1, 2, 9)));
        Assert.True(MathMy.ZeroIs_StdTolerance(new Vector3(0.00001f, 0, 0)));
        Assert.True(MathMy.Float_Is_Correct(1f, false));
        Assert.False(MathMy.Vector3_Is_Correct(new Vector3(0, float.NaN, 0), false));
        Assert.True(ErrorLogged("f is Nan"));
        Assert.Equal(0.25f, MathMy.Float_Fraction(-3.25f));
    }

    [Theory]
    [InlineData(-2f, 0f, 2f, 0f, true, false, 1f, -1f)]
    [InlineData(-0.5f, 0f, 0.5f, 0f, true, true, -0.5f, 0.5f)]
    [InlineData(3f, 0f, 5f, 0f, false, false, 0f, 0f)]
    [InlineData(-2f, 2f, 2f, 2f, false, false, 0f, 0f)]
    public void Circle_and_segment_meet_where_they_cross(float x1, float y1, float x2, float y2, bool meet, bool bothInside, float p1x, float p2x)
    {
        var ret = new MathMy.CircleIntersectionReturn();

        Assert.Equal(meet, MathMy.CircleSegmentIntersection(ret, 1f, Vector2.zero, new Vector2(x1, y1), new Vector2(x2, y2)));
        if (!meet) return;
        Assert.Equal(bothInside, ret.seg_BothSidesInside);
        Assert.Equal(p1x, ret.seg_P1.x, 3);
        Assert.Equal(p2x, ret.seg_P2.x, 3);
    }

    [Fact]
    public void Plane_projection_and_normal()
    {
        Vector3 n = MathMy.Normal_From3Points(Vector3.zero, new Vector3(1, 0, 0), new Vector3(0, 1, 0));
        Assert.Equal(new Vector3(0, 0, 1), n);

        Vector4 plane = MathMy.Plane_Calculate(new Vector3(0, 0, 2), n);
        Assert.Equal(new Vector3(3, 4, 2), MathMy.Point_2_Plane_Projection(plane, new Vector3(3, 4, 7)));
        Assert.Equal(new Vector3(3, 4, 2), MathMy.Point_2_Plane_Projection(plane, new Vector3(3, 4, -7)));
        Assert.Equal(90f, MathMy.Vector3_Angle_0_180(new Vector3(1, 0, 0), new Vector3(0, 5, 0)), 3);
    }

    [Theory]
    [InlineData(1 << 9, 0, 9)]
    [InlineData(0, 7, 7)]
    [InlineData(3, 7, 0)]
    public void A_single_bit_layer_mask_gives_its_layer_index(int mask, int zeroReturns, int expected)
    {
        Assert.Equal(expected, MathMy.Bit_Single_To_Index((LayerMask)mask, zeroReturns));
        Assert.Equal(mask == 3, ErrorLogged("x is not a single bit"));
        Assert.Equal(mask != 3, MathMy.Bit_SingleOn_Is(mask, true));
    }

    [Fact]
    public void Bytes_rotate_and_xor()
    {
        Assert.Equal(0b1100_0000, MathMy.ROR_Byte(0b0000_0011, 2));
        Assert.Equal(0b0000_0011, MathMy.ROL_Byte(0b1100_0000, 2));
#pragma warning disable CS0618
        Assert.Equal(0b0110, MathMy.Xor_Byte(0b1100, 0b1010));
#pragma warning restore CS0618
    }
}

// Job 5. Boxes, spheres and collider sizes
public class PartB_BoxesTests : PartB_Test
{
    static BoxCollider BoxObj(Vector3 position, float scale, Vector3 center, Vector3 size)
    {
        var go = new GameObject("box");
        go.transform.position = position;
        go.transform.localScale = new Vector3(scale, scale, scale);
        BoxCollider c = go.AddComponent<BoxCollider>();
        c.center = center;
        c.size = size;
        return c;
    }

    [Fact]
    public void Job05_The_box_of_a_collider_in_the_world_meets_the_camera_box_or_not()
    {
        BoxCollider coll = BoxObj(new Vector3(10, 0, 0), 2f, new Vector3(0, 1, 0), new Vector3(1, 2, 1));
        var camBox = new Math_NS.Box(new Vector3(-5, -5, -5), new Vector3(5, 5, 5));

        Math_NS.Box world = new Math_NS.Box(coll).LocalToWorld_KeepSelf(coll.transform);

        Assert.Equal(new Vector3(9, 0, -1), world.min);
        Assert.Equal(new Vector3(11, 4, 1), world.max);
        Assert.Equal(new Vector3(10, 2, 0), world.Center());
        Assert.False(Math_NS.Box.BoxIntersect_UseBorders(out _, world, camBox, true, true));

        coll.transform.position = new Vector3(4, 0, 0);
        world = new Math_NS.Box(coll).LocalToWorld_KeepSelf(coll.transform);
        Assert.True(Math_NS.Box.BoxIntersect_UseBorders(out Math_NS.Box cut, world, camBox, true, true));
        Assert.Equal(new Vector3(3, 0, -1), cut.min);
        Assert.Equal(new Vector3(5, 4, 1), cut.max);
    }

    [Theory]
    [InlineData(5f, true)]
    [InlineData(5.01f, false)]
    public void Boxes_touching_at_the_border_intersect(float minX, bool expected)
    {
        var a = new Math_NS.Box(new Vector3(minX, 0, 0), new Vector3(8, 1, 1));
        var b = new Math_NS.Box(new Vector3(0, 0, 0), new Vector3(5, 1, 1));

        Assert.Equal(expected, Math_NS.Box.BoxIntersect_UseBorders(out _, a, b, false, false));
    }

    [Fact]
    public void A_box_is_fully_inside_another_or_tells_why_not()
    {
        var container = new Math_NS.Box(Vector3.zero, new Vector3(10, 10, 10));

        Assert.True(Math_NS.Box.Box_FullyInside_Other_Is(new Math_NS.Box(Vector3.one, new Vector3(2, 2, 2)), container, false, true));
        Assert.False(Math_NS.Box.Box_FullyInside_Other_Is(new Math_NS.Box(Vector3.one, new Vector3(12, 2, 2)), container, false, true));
        Assert.True(ErrorLogged("Boxes intersected partially"));
        Assert.False(Math_NS.Box.Box_FullyInside_Other_Is(new Math_NS.Box(new Vector3(20, 0, 0), new Vector3(21, 1, 1)), container, false, true));
        Assert.True(ErrorLogged("Boxes not even intersected"));
    }

    [Fact]
    public void Box_from_points_flat_z_fix_scale_and_a_missing_collider()
    {
        var box = new Math_NS.Box(new[] { new Vector3(1, 5, 0), new Vector3(-1, 2, 0), new Vector3(3, 3, 0) }, 0.1f);
        Assert.Equal(new Vector3(-1, 2, 0), box.min);
        Assert.Equal(new Vector3(3, 5, 0.1f), box.max);

        box.Scale_Self(2f, 1f);
        Assert.Equal(-3f, box.min.x, 4);
        Assert.Equal(5f, box.max.x, 4);
        Assert.Equal(2f, box.min.y, 4);

        var none = new Math_NS.Box((BoxCollider)null);
        Assert.Equal(Vector3.zero, none.Size());
        Assert.True(ErrorLogged("Box. !boxColl"));
    }

    [Fact]
    public void A_collider_is_held_by_a_sphere_in_the_world()
    {
        BoxCollider box = BoxObj(new Vector3(1, 0, 0), 1f, Vector3.zero, new Vector3(2, 2, 2));

        Assert.True(Math_NS.Colliders.Collider_Inscribe_To_Sphere(out Math_NS.Sphere s, box, false));
        Assert.Equal(Mathf.Sqrt(3), s.radius, 4);
        Assert.True(Math_NS.Colliders.Collider_Inscribe_To_Sphere(out s, box, true));
        Assert.Equal(Mathf.Sqrt(2), s.radius, 4);

        var go = new GameObject("ball");
        go.transform.position = new Vector3(0, 3, 0);
        go.transform.localScale = new Vector3(1, 4, 2);
        SphereCollider sc = go.AddComponent<SphereCollider>();
        sc.radius = 0.5f;
        Assert.True(Math_NS.Colliders.Collider_Inscribe_To_Sphere(out s, sc, false));
        s.LocalToWorld_SelfConvert(go.transform, ProcsUnityMy.ScaleXYZ_Select.Biggest_All);
        Assert.Equal(new Vector3(0, 3, 0), s.center);
        Assert.Equal(2f, s.radius, 4);

        Assert.False(Math_NS.Colliders.Collider_Inscribe_To_Sphere(out s, go.AddComponent<CapsuleCollider>(), false));
        Assert.True(ErrorLogged("Collider is not a sphere or a box"));
    }

    [Fact]
    public void Collider_size_centre_and_height_without_rotation_or_scale()
    {
        GameObject boxObj = BoxObj(new Vector3(5, 5, 5), 3f, new Vector3(0, 1, 0), new Vector3(-2, 4, 1)).gameObject;
        var sphereObj = new GameObject("sphere");
        sphereObj.AddComponent<SphereCollider>().radius = 1.5f;

        Assert.Equal(new Vector3(2, 4, 1), MathUnityMy.Collider_SizeAbs_NoRotationNoScale(boxObj));
        Assert.Equal(new Vector3(0, 1, 0), MathUnityMy.Collider_Center_NoRotationNoScale(boxObj));
        Assert.Equal(4f, MathUnityMy.Collider_Height_NoRotationNoScale(boxObj));
        Assert.Equal(new Vector3(3, 3, 3), MathUnityMy.Collider_SizeAbs_NoRotationNoScale(sphereObj));
        Assert.Equal(3f, MathUnityMy.Collider_Height_NoRotationNoScale(sphereObj));
        var hero = new GameObject("hero");
        hero.AddComponent<CharacterController>();   // radius 0.5, height 2 with its caps
        Assert.Equal(new Vector3(1, 2, 1), MathUnityMy.Collider_SizeAbs_NoRotationNoScale(hero));
        Assert.Equal(2f, MathUnityMy.Collider_Height_NoRotationNoScale(hero));
        Assert.Empty(Host.Errors());
    }

    [Fact]
    public void Collider_size_of_a_capsule_or_of_no_collider_is_zero_with_an_error()
    {
        var capsule = new GameObject("capsule");
        capsule.AddComponent<CapsuleCollider>();
        var bare = new GameObject("bare");

        Assert.Equal(Vector3.zero, MathUnityMy.Collider_SizeAbs_NoRotationNoScale(capsule));
        Assert.True(ErrorLogged("Not done for capsule. Obj = capsule"));
        Assert.Equal(-1f, MathUnityMy.Collider_Height_NoRotationNoScale(bare));
        Assert.True(ErrorLogged("No collider in Obj = bare"));
        Assert.Equal(Vector3.zero, MathUnityMy.Collider_Center_NoRotationNoScale(null));
    }

    [Fact]
    public void Collider_radius_takes_the_scale_and_refuses_two_colliders()
    {
        GameObject boxObj = BoxObj(Vector3.zero, 2f, Vector3.zero, new Vector3(3, 8, 4)).gameObject;

        Assert.Equal(5f, MathUnityMy.Collider_Radius_NoChildren(boxObj, true), 4);

        var capsule = new GameObject("capsule");
        CapsuleCollider cc = capsule.AddComponent<CapsuleCollider>();
        cc.direction = 0; cc.height = 6f; cc.radius = 1f;
        Assert.Equal(3f, MathUnityMy.Collider_Radius_NoChildren(capsule, false), 4);
        Assert.Equal(3f, MathUnityMy.Collider_Radius_NoChildren(capsule, true), 4);

        boxObj.AddComponent<SphereCollider>();
        Assert.Equal(-1f, MathUnityMy.Collider_Radius_NoChildren(boxObj, true));
        Assert.True(ErrorLogged("More than 1 collider not supported"));
    }

    [Fact]
    public void Positions_and_local_scale_per_axis()
    {
        Transform tr = new GameObject("t").transform;
        tr.position = new Vector3(1, 2, 3);

        MathUnityMy.Pos_Y_Set(tr, -4);
        MathUnityMy.Pos_X_Add(tr, 2);
        MathUnityMy.Transf_LocalScale(tr, 2, 3);

        Assert.Equal(new Vector3(3, -4, 3), tr.position);
        Assert.Equal(new Vector3(2, 3, 1), tr.localScale);
    }

    [Fact]
    public void A_rect_is_centred_on_the_screen_before_the_game_screen_is_known()
    {
        Host.Device(RuntimePlatform.Android, false, 800, 600, 132f);
        ScreenForGame.Screen_WidthHeight_Initialized = false;

        Rect r = MathUnityMy.Rect_Centre_In_Screen(200, 100);

        Assert.Equal(new Rect(300, 250, 200, 100).ToString(), r.ToString());
        Assert.True(ErrorLogged("!ScreenForGame.Screen_WidthHeight_Initialized"));
    }
}

// Job 6. Randoms
public class PartB_RandomTests : PartB_Test
{
    [Fact]
    public void Job06_Random_int_with_max_included_gives_every_value_from_min_to_max()
    {
        UnityEngine.Random.InitState(12345);

        var unity = Enumerable.Range(0, 300).Select(_ => MathUnityMy.Random_Range_Integer_MaxIncludes(1, 3)).Distinct().OrderBy(i => i);
        var my = Enumerable.Range(0, 300).Select(_ => RandomMy.Range_Integer_MaxIncludes(-1, 1)).Distinct().OrderBy(i => i);

        Assert.Equal(new[] { 1, 2, 3 }, unity);
        Assert.Equal(new[] { -1, 0, 1 }, my);
        Assert.Equal(4, MathUnityMy.Random_Range_Integer_MaxIncludes(4, 4));
    }

    [Fact]
    public void Random_int_with_min_over_max_gives_min_with_an_error()
    {
        Assert.Equal(5, MathUnityMy.Random_Range_Integer_MaxIncludes(5, 2));
        Assert.Equal(5, RandomMy.Range_Integer_MaxIncludes(5, 2));
        Assert.Equal(2, Host.Errors().Count(l => l.Contains("Min>Max. min=5. max=2")));
    }

    [Theory]
    [InlineData(RandomMy.RandomAlign.Center, -1f, false)]
    [InlineData(RandomMy.RandomAlign.Min, 0f, false)]
    [InlineData(RandomMy.RandomAlign.Max, -2f, false)]
    [InlineData(RandomMy.RandomAlign.Error, -1f, true)]
    public void An_item_too_big_for_the_range_is_aligned(RandomMy.RandomAlign align, float expected, bool error)
    {
        Assert.Equal(expected, RandomMy.Range_Ext(0f, 10f, 12f, align));
        Assert.Equal(error, ErrorLogged("Unknown align"));
    }

    [Fact]
    public void An_item_that_fits_starts_where_it_still_ends_inside()
    {
        UnityEngine.Random.InitState(7);
        for (int i = 0; i < 100; i++)
        {
            float f = RandomMy.Range_Ext(0f, 10f, 4f, RandomMy.RandomAlign.Center);
            Assert.InRange(f, 0f, 6f);
        }
    }

    [Fact]
    public void Random_element_normal_vector_and_array_index()
    {
        UnityEngine.Random.InitState(3);
        int[] arr = { 4, 8, 15 };
        for (int i = 0; i < 30; i++) Assert.Contains(RandomMy.Element_From_Array(arr), arr);
        Assert.Equal(-9, RandomMy.Element_From_Array(new int[0], -9));
        Assert.Empty(Host.Errors());
        Assert.Equal(0, RandomMy.Element_From_Array(null));
        Assert.True(ErrorLogged("Array is null"));
        Assert.Equal(-1, RandomMy.ArrayIndex((UnityEngine.Object[])null));

        Vector3 v = RandomMy.Range_VectorNormal_From_TwoVectors(new Vector3(1, 1, 0), new Vector3(2, 3, 0));
        Assert.Equal(1f, v.magnitude, 4);
        Assert.True(v.x > 0 && v.y > 0 && v.z == 0);
    }
}

// Job 7. Arrays, enums and types
public class PartB_SystemProcsTests : PartB_Test
{
    [Fact]
    public void Job07_The_collider_components_become_a_collider_array_as_Behaviour_Colliders_makes_it()
    {
        var go = new GameObject("zone");
        go.AddComponent<BoxCollider>();
        go.AddComponent<SphereCollider>();

        Collider[] cols = SystemProcs.ComponentArr_To_ComponentArr<Component, Collider>(go.GetComponents(typeof(Collider)), false, false);

        Assert.Equal(new[] { typeof(BoxCollider), typeof(SphereCollider) }, cols.Select(c => c.GetType()));
        Assert.Empty(Host.Errors());

        Component[] mixed = { go.GetComponent<BoxCollider>(), go.transform };
        Assert.Null(SystemProcs.ComponentArr_To_ComponentArr<Component, Collider>(mixed, false, false));
        Assert.True(ErrorLogged("not convertable to: UnityEngine.Collider. i = 1"));
        Collider[] kept = SystemProcs.ComponentArr_To_ComponentArr<Component, Collider>(mixed, true, false);
        Assert.Null(kept[1]);
    }

    [Fact]
    public void Arrays_insert_remove_and_add_and_refuse_a_bad_index()
    {
        int[] a = { 1, 2, 3 };

        Assert.Equal(new[] { 1, 9, 2, 3 }, SystemProcs.Array_Insert(a, 1, 9));
        Assert.Equal(new[] { 1, 3 }, SystemProcs.Array_RemoveAt(a, 1));
        Assert.Equal(new[] { 1, 2, 3, 4 }, SystemProcs.Array_Add(a, 4));
        Assert.Empty(Host.Errors());
        Assert.Null(SystemProcs.Array_RemoveAt(a, 3));
        Assert.Null(SystemProcs.Array_Insert(a, -1, 0));
        Assert.Null(SystemProcs.Array_Add<int>(null, 0));
        Assert.Equal(3, Host.Errors().Count);
    }

    [Fact]
    public void Components_based_on_types_are_found_under_a_parent_only()
    {
        var parent = new GameObject("parent");
        var child = new GameObject("child");
        child.transform.parent = parent.transform;
        var other = new GameObject("other");
        Component[] arr = { other.AddComponent<BoxCollider>(), child.AddComponent<SphereCollider>(), child.AddComponent<Rigidbody>(), null };

        Assert.True(SystemProcs.ComponentArr_BasedTo_Get(out int[] idx, arr, new[] { typeof(Collider) }, true));
        Assert.Equal(new[] { 0, 1 }, idx);
        Assert.Equal(1, SystemProcs.ComponentArr_BasedTo_Count(arr, new[] { typeof(Collider) }, true, parent));
        Assert.Equal(2, SystemProcs.ComponentArr_BasedTo_Count(arr, new[] { typeof(Rigidbody), typeof(SphereCollider) }, true, parent));
        Assert.Empty(Host.Errors());
        Assert.Equal(-1, SystemProcs.ComponentArr_BasedTo_Count(arr, new[] { typeof(Collider) }, false));
        Assert.True(ErrorLogged("Null element. And !canBeNullElements. At i = 3"));
        Assert.Contains("[1]: child (UnityEngine.SphereCollider)", SystemProcs.Array_Component_DebugStr(arr));
    }

    [Fact]
    public void Enum_values_before_a_marker()
    {
        Assert.Equal(new[] { LanguageType.Eng, LanguageType.Rus, LanguageType.Ger },
            SystemProcs.Enum_Values_Get_SortedByInt_BreakAtValue(LanguageType.None));
        Assert.Empty(Host.Errors());
        Assert.Null(SystemProcs.Enum_Values_Get_SortedByInt_BreakAtValue(LanguageType.Eng));
        Assert.True(ErrorLogged("No values before breakAtValue"));
        Assert.Empty(SystemProcs.Enum_Values_Get_SortedByInt_BreakAtValue(LanguageType.Eng, false, true));
        Assert.Null(SystemProcs.Enum_Values_Get_SortedByInt_BreakAtValue((LanguageType)77));
        Assert.True(ErrorLogged("Not found breakValue"));
    }

    [Theory]
    [InlineData(null, new[] { "FreezePosition" }, null, RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ)]
    [InlineData(new[] { RigidbodyConstraints.FreezePositionY }, new[] { "FreezePosition" }, null, RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ)]
    [InlineData(null, null, new[] { "FreezePosition" }, RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ)]
    public void Enum_values_chosen_by_name_make_a_flags_mask(RigidbodyConstraints[] remove, string[] only, string[] prefixesRemove, RigidbodyConstraints expected)
    {
        Assert.Equal(expected, SystemProcs.Flags_MaskUint_SLOW(remove, only, prefixesRemove));
    }

    [Fact]
    public void Enum_values_sorted_by_name()
    {
        Assert.Equal(new[] { LanguageType.Eng, LanguageType.Ger, LanguageType.None, LanguageType.Rus },
            SystemProcs.Values_Prepare(SystemProcs.Enum_Values_Get_SortedByInt_All<LanguageType>(), true, null, null, null));
    }

    [Fact]
    public void Types_and_their_names_convert_both_ways()
    {
        string[] names = SystemProcs.TypesArray_To_StringArray(new[] { typeof(int), null, typeof(string) }, true, true);
        Assert.Equal(new[] { "System.Int32", "System.String" }, names);
        Assert.Equal(new[] { typeof(int), typeof(string) }, SystemProcs.StringArray_To_TypesArray(names, false, false));
        Assert.Empty(Host.Errors());

        Assert.Null(SystemProcs.StringArray_To_TypesArray(new[] { "No.Such" }, false, false));
        Assert.True(ErrorLogged("Cant cast name to type: No.Such"));
        Assert.Null(SystemProcs.TypesArray_To_StringArray(new Type[] { null }, false, false));
    }

    [Fact]
    public void Class_same_or_sub_of()
    {
        var go = new GameObject("g");
        Assert.True(ReflectionProcsMy.Class_Is_SameOrSubOf(go.AddComponent<BoxCollider>(), typeof(Collider)));
        Assert.True(ReflectionProcsMy.Class_Is_SameOrSubOf(typeof(Collider), typeof(Collider)));
        Assert.False(ReflectionProcsMy.Class_Is_SameOrSubOf(typeof(Collider), typeof(BoxCollider)));
        Assert.Empty(Host.Errors());
        Assert.False(ReflectionProcsMy.Class_Is_SameOrSubOf(typeof(Collider), null));
        Assert.True(ErrorLogged("baseClass is null"));
    }

    [Fact]
    public void Flag_bits_set_tested_and_cleared()
    {
        uint flags = 0x5;

        Assert.True(FlagsUint.Is(flags, 0x4));
        Assert.False(FlagsUint.Is(flags, 0x2));
        Assert.Equal(0x1u, FlagsUint.Clear(flags, 0x4));
        Assert.Equal(0x5u, FlagsUint.Clear(flags, 0x2));
    }
}

// Job 8. Save-data encryption
public class PartB_EncriptionTests : PartB_Test
{
    // the keys GamePrefs.OptionsAndStats_Save uses for "statData"
    const string SdesKey = "00111" + "11001", AesPassword = "kT9a" + "LunatronDropVersion", Xrl = "r" + "lxrxrrlrlxxr";

    static float[] Stats()
    {
        var data = new float[30];
        Encription.FloatArray_Randomize(data);
        data[1] = 12345; data[11] = 77; data[15] = 1;
        return data;
    }

    [Fact]
    public void Job08_Stats_saved_by_GamePrefs_with_X3_XRL_SDES_XRL_come_back_equal()
    {
        GamePlay.scores_Highest_Adva = 12345;
        GamePlay.levelsStatistic_Stars = 77;
        GamePlay.levelsStatistic_BonusLevels_Info[0] = 1;

        GamePrefs.OptionsAndStats_Save();

        byte[] saved = PlayerPrefsX.GetByteArray("statData");
        string salt = "" + PlayerPrefs.GetInt("statInpTime3", 0);
        float[] raw = Encription.Bytes_To_Floats(saved);
        float[] loaded = Encription.Complex_ByteArray_Decrypt_ToFloat(Encription.Complex_Type.X3_XRL_SDES_XRL, saved, SdesKey, AesPassword, salt, Xrl);
        Assert.Equal(30, loaded.Length);
        Assert.Equal(new[] { 12345f, 77f, 1f }, new[] { loaded[1], loaded[11], loaded[15] });
        Assert.NotEqual(loaded[1], raw[1]);

        byte[] again = Encription.Complex_FloatArray_Encrypt_ToByte(Encription.Complex_Type.X3_XRL_SDES_XRL, loaded, SdesKey, AesPassword, salt, Xrl);
        Assert.Equal(PlayerPrefsX.GetByteArray("statData"), again);
        Assert.Empty(Host.Errors());
    }

    [Fact]
    public void Stats_read_with_another_salt_are_not_the_saved_ones()
    {
        float[] data = Stats();
        byte[] saved = Encription.Complex_FloatArray_Encrypt_ToByte(Encription.Complex_Type.X3_XRL_SDES_XRL, data, SdesKey, AesPassword, "4321", Xrl);

        float[] loaded = Encription.Complex_ByteArray_Decrypt_ToFloat(Encription.Complex_Type.X3_XRL_SDES_XRL, saved, SdesKey, AesPassword, "4322", Xrl);

        Assert.NotEqual(data[1], loaded[1]);
    }

    [Theory]
    [InlineData(Encription.Complex_Type.X3_XRL_XRL)]
    [InlineData(Encription.Complex_Type.SimpleDES_Only)]
    [InlineData(Encription.Complex_Type.Only_AES)]
    [InlineData(Encription.Complex_Type.AES_AES)]
    [InlineData(Encription.Complex_Type.SDES_AES_SDES)]
    public void Every_scheme_gives_the_floats_back(Encription.Complex_Type type)
    {
        float[] data = { 1.5f, -3f, 12345f, 0f };

        byte[] ba = Encription.Complex_FloatArray_Encrypt_ToByte(type, data, SdesKey, AesPassword, "100", Xrl);

        Assert.NotEqual(Encription.Floats_To_Bytes(data), ba);
        Assert.Equal(data, Encription.Complex_ByteArray_Decrypt_ToFloat(type, ba, SdesKey, AesPassword, "100", Xrl));
    }

    [Fact]
    public void Nothing_saved_reads_as_no_floats_and_an_unknown_scheme_as_null()
    {
        Assert.Empty(Encription.Complex_ByteArray_Decrypt_ToFloat(Encription.Complex_Type.X3_XRL_SDES_XRL,
            PlayerPrefsX.GetByteArray("statData"), SdesKey, AesPassword, "0", Xrl));
        Assert.Null(Encription.Complex_FloatArray_Encrypt_ToByte((Encription.Complex_Type)7, new float[1], SdesKey, AesPassword, "0", Xrl));
        Assert.True(ErrorLogged("Invalide Complex_Type"));
    }

    [Theory]
    [InlineData("0011111001", "rlx", true, null)]
    [InlineData("001111100", "rlx", false, "SDES. Key is invalide")]
    [InlineData("00111110a1", "rlx", false, "SDES. Key is invalide")]
    [InlineData("0011111001", "rlq", false, "Invalide symbol in operationXRL")]
    public void Keys_and_xrl_operations_are_checked(string key, string xrl, bool ok, string error)
    {
        Assert.Equal(ok, Encription.SDES_Key_Check(key) && Encription.XRL_OperationXRL_Check(xrl));
        if (error == null) Assert.Empty(Host.Errors()); else Assert.True(ErrorLogged(error));
    }

    [Fact]
    public void Randomized_noise_differs_between_cells()
    {
        float[] fa = new float[8];
        Encription.FloatArray_Randomize(fa);
        Assert.True(fa.Distinct().Count() > 4);
    }

    [Fact]
    public void XRL_Test_reports_OK_when_the_round_trip_holds()
    {
        Assert.True(Encription.XRL_Test());
        Assert.True(Logged("Log: Result: OK"));
        Assert.Empty(Host.Errors());
    }

    // slip: the self-test said OK after mismatches. The fault is injected between its encryption and its decryption:
    // when it logs the encrypted bytes, the rotate amount changes, so decryption no longer inverts encryption.
    [Fact]
    public void XRL_Test_reports_a_failure_after_mismatches()
    {
        FieldInfo rotate = typeof(Encription).GetField("XRL_Rotate_By_Amount_Of_This_And", BindingFlags.NonPublic | BindingFlags.Static);
        TextWriter console = Console.Out;
        Host.echo = true;
        Console.SetOut(new FaultOnLine("Log: Encrypted: ", () => rotate.SetValue(null, 0)));
        try
        {
            Assert.False(Encription.XRL_Test());
        }
        finally
        {
            Console.SetOut(console);
            Host.echo = false;
            rotate.SetValue(null, 3);
        }
        Assert.True(ErrorLogged("Mismatch in decrypted"));
        Assert.False(Logged("Log: Result: OK"));
    }

    class FaultOnLine : StringWriter
    {
        readonly string start; readonly Action fault;
        public FaultOnLine(string start, Action fault) { this.start = start; this.fault = fault; }
        public override void WriteLine(string value) { if (value.StartsWith(start)) fault(); }
    }
}
