// Part E, jobs 30-35: eyes, flip-book frames, GUI animation in pause, the ball, code animators,
// spawn timers with their registry and saving, sound fades, BaseMono, timed self-destroy.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

static class PartE2
{
    /// <summary>
    /// Creates the child and places it by its local position, so the expected world positions in
    /// these tests are sums of the parents' offsets.
    /// </summary>
    public static GameObject Child(GameObject parent, string name, Vector3 localPosition = default)
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        go.transform.localPosition = localPosition;
        return go;
    }

    /// <summary>
    /// Allows 0.001 per distance, so results from float steps such as 5f / 3 or 0.2236 pass without
    /// exact equality, and the message shows both vectors.
    /// </summary>
    public static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(Vector3.Distance(expected, actual) < 1e-3f, "expected " + expected + ", got " + actual);
    }

    // a pooled object as the game makes it: a prefab in Resources, its ObjType, one instance in use
    public static ObjOne Pooled(GameObject prefab, int index = 0)
    {
        // Makes a one-object pool of the prefab and takes its only object, so the returned ObjOne
        // is already marked used and active; index goes into the ObjType before the object is
        // taken.
        return new ObjType(prefab.name, 1) { index = index }.GetFree_SetUsedSetActiveTrue();
    }
}

/// <summary>
/// The timings in these tests fit steps of 1/30 s: 60 steps make two seconds of the spawn timer,
/// and three steps make 0.1 s of an animation.
/// </summary>
public class PartE2_EyesTests : GameTest
{
    // a monster whose eyes Eye_i hold an eyeball (radius 0.5) and a pupil with its "pupil texture" (radius pupilR)
    static ObjOne Monster(int eyes, float pupilR = 0.1f)
    {
        // Only the prefab carries the eyes; the test object is a pooled clone, so every lookup
        // below goes through monster.obj and never through prefab.
        GameObject prefab = Host.Prefab("monster");
        prefab.AddComponent<OneGameObj>();
        for (int i = 0; i < eyes; i++)
        {
            GameObject eye = PartE2.Child(prefab, "Eye_" + i, new Vector3(3 * i, 0, 0));
            PartE2.Child(eye, "eyeball").AddComponent<GizmoSize>().radius_Local = 0.5f;
            // The pupil sits 0.1 in front of its eye, which is why every expected pupil position
            // below keeps z = -0.1.
            GameObject pupil = PartE2.Child(eye, "pupil", new Vector3(0, 0, -0.1f));
            PartE2.Child(pupil, "pupil texture").AddComponent<GizmoSize>().radius_Local = pupilR;
        }
        return PartE2.Pooled(prefab);
    }

    /// <summary>
    /// Searches the children by name and returns the first match, so every eye must have a unique
    /// Eye_i name.
    /// </summary>
    static Transform Find(GameObject obj, string name) { return ProcsUnityMy.Object_Find_In_Children(obj, name).transform; }
    static Transform Pupil(ObjOne one, int eye) { return Find(Find(one.obj, "Eye_" + eye).gameObject, "pupil"); }

    [Fact]
    public void Job30_Eyes_look_at_the_hero_or_at_a_point_set()
    {
        ObjOne monster = Monster(2);
        Assert.Equal(2, monster.ot.eyesCount);
        monster.eyesInObj.lookAt_Obj = new GameObject("hero");
        monster.eyesInObj.lookAt_Obj.transform.position = new Vector3(40, 0, 0);

        Host.Step(1);
        // The pupil is pushed toward the hero by eyeball radius minus pupil radius, 0.5 - 0.1 =
        // 0.4: eye 0 at x=0 gives x=0.4, and eye 1 at x=3 gives x=3.4.
        PartE2.Near(new Vector3(0.4f, 0, -0.1f), Pupil(monster, 0).position);
        PartE2.Near(new Vector3(3.4f, 0, -0.1f), Pupil(monster, 1).position);

        // The point is straight below eye 1 (x=3), so that pupil moves 0.4 down and not sideways.
        monster.eyesInObj.LookAt_Point_Set(new Vector3(3, -40, 0));
        Host.Step(1);
        PartE2.Near(new Vector3(3, -0.4f, -0.1f), Pupil(monster, 1).position);
        Assert.Empty(Host.Errors());
    }

    [Theory]
    [InlineData(-10f, false, 1.25f)]   // falling at half the speed of the full stretch
    [InlineData(-40f, false, 1.5f)]    // no more than the maximum
    [InlineData(-0.5f, false, 1f)]     // under the threshold
    [InlineData(10f, true, 1f)]        // only when going down
    public void Eyes_stretch_with_the_vertical_speed(float speedY, bool onlyDown, float scale)
    {
        ObjOne monster = Monster(1);
        // The Rigidbody is added to the pooled clone after pooling, so it has to be handed to the
        // eyes through scalesBySpeed_FromRigid.
        Rigidbody body = monster.obj.AddComponent<Rigidbody>();
        body.velocity = new Vector3(0, speedY, 0);
        EyesInObj eyes = monster.eyesInObj;
        eyes.scales_By_Speed_Y = true;
        eyes.scalesBySpeed_FromRigid = body;
        eyes.scalesBySpeed_Only_Down = onlyDown;
        eyes.scalesBySpeed_Speed_Y_Threshold = 1;
        eyes.scalesBySpeed_Speed_Y_Max_Scale = 1.5f;
        eyes.scalesBySpeed_Speed_Y_Max_Scale_AtSpeed = 20;

        Host.Step(1);

        // The scale is read on the eye holder Eye_0 itself, not on the eyeball or the pupil, and
        // it is expected to be uniform on all three axes.
        PartE2.Near(Vector3.one * scale, Find(monster.obj, "Eye_0").localScale);
    }

    [Fact]
    public void Eyes_blink_now_and_then_once_blinking_is_on()
    {
        ObjOne monster = Monster(1);
        Transform eye = Find(monster.obj, "Eye_0");
        float lowest = 1;
        // First ten steps without blinking: the lowest y scale seen must stay exactly 1.
        for (int i = 0; i < 10; i++) { Host.Step(1); lowest = Mathf.Min(lowest, eye.localScale.y); }
        Assert.Equal(1f, lowest);

        // After blinking is turned on with these short timings, ten steps are enough to catch at
        // least one blink.
        monster.eyesInObj.Blinking_On(0.1f, 0.1f);
        for (int i = 0; i < 10; i++) { Host.Step(1); lowest = Mathf.Min(lowest, eye.localScale.y); }
        // A blink only squashes y, between Blink_Scale_Y_Min and half height, while x stays at 1.
        Assert.InRange(lowest, EyesInObj.Blink_Scale_Y_Min, 0.5f);
        Assert.Equal(1f, eye.localScale.x);
    }

    [Fact]
    public void An_eye_whose_pupil_is_bigger_than_its_eyeball_is_an_error()
    {
        // A pupil of radius 0.7 is bigger than the 0.5 eyeball, so the error is logged as the
        // object is pooled, with no step needed.
        Monster(1, 0.7f);
        Assert.Contains(Host.log, l => l.StartsWith("Error: Eye. pupil_R > eyeball_R. eye_Obj=Eye_0"));
    }
}

public class PartE2_FramesTests : GameTest
{
    /// <summary>
    /// Each child is one frame; the component is added after the children exist so that it finds
    /// them, and it plays 10 frames a second.
    /// </summary>
    static FramesInChildren Water(int frames)
    {
        GameObject water = new GameObject("water");
        for (int i = 0; i < frames; i++) PartE2.Child(water, "f" + i);
        FramesInChildren flipBook = water.AddComponent<FramesInChildren>();
        flipBook.FramesPerSecond = 10;
        return flipBook;
    }

    static string Shown(FramesInChildren flipBook)
    {
        // Lists the active children by name, joined by "+", so two frames shown at once would read
        // as "f0+f1".
        string[] on = flipBook.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name).ToArray();
        return string.Join("+", on);
    }

    [Fact]
    public void Job31_Flip_book_shows_one_frame_at_a_time_and_hides()
    {
        FramesInChildren flipBook = Water(4);
        // Until Play, the flip-book hides its own object and every frame.
        Assert.False(flipBook.gameObject.activeSelf);
        Assert.Equal("", Shown(flipBook));

        flipBook.Play();
        Assert.True(flipBook.gameObject.activeSelf);
        Assert.Equal("f0", Shown(flipBook));
        // Four steps are 0.133 s; at 10 frames a second that is past 0.1 s, so frame 1 is shown.
        Host.Step(4);
        Assert.Equal("f1", Shown(flipBook));

        flipBook.Stop();
        // After Stop the frame stays as it is, even though the six steps would have moved it on.
        Host.Step(6);
        Assert.Equal("f1", Shown(flipBook));

        flipBook.Stop_And_Hide();
        Assert.False(flipBook.gameObject.activeSelf);
        Assert.Equal("", Shown(flipBook));
    }

    [Fact]
    public void Flip_book_shows_every_frame_in_turn_the_last_one_too()
    {
        FramesInChildren flipBook = Water(4);
        flipBook.Play();
        var seen = new List<string> { Shown(flipBook) };
        // 31 steps are about 1.03 s, that is ten changes at 10 fps; together with the starting
        // frame that makes the eleven entries expected below, with f3 shown each time before
        // wrapping to f0.
        for (int i = 0; i < 31; i++)
        {
            Host.Step(1);
            // Records only changes of frame, so a frame held for several steps appears once.
            if (Shown(flipBook) != seen[seen.Count - 1]) seen.Add(Shown(flipBook));
        }
        Assert.Equal(new[] { "f0", "f1", "f2", "f3", "f0", "f1", "f2", "f3", "f0", "f1", "f2" }, seen);
    }

    [Fact]
    public void Flip_book_without_frames_is_an_error()
    {
        Water(0);
        Assert.Contains("Error: No frames (length==0) in: water", Host.log);
    }

    static Animation Gui(GameObject gui, bool withClip)
    {
        Animation anim = gui.AddComponent<Animation>();
        // A looping clip of one second, so the test time stays below its length and reads directly
        // as elapsed time.
        if (withClip) anim.AddClip(new AnimationClip(1f, WrapMode.Loop) { name = "pulse" }, "pulse");
        return anim;
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]   // useFirstFound: the animation of a child
    public void Job31_GUI_animation_plays_in_real_time_while_the_game_is_paused(bool inChild)
    {
        GameObject gui = new GameObject("gui");
        // The object is off while its parts are added, so the component wakes only once the
        // Animation exists and finds it when the object is switched on.
        gui.SetActive(false);
        Animation anim = Gui(inChild ? PartE2.Child(gui, "picture") : gui, true);
        gui.AddComponent<GUI_Animation_PlayWhilePause>().useFirstFound = inChild;
        gui.SetActive(true);

        anim.Play("pulse");
        // Game time is slowed to the pause value, yet the animation must advance in real time.
        Time.timeScale = GamePlay.Time_TimeScale_At_Pause;
        Host.Step(3);

        // Three real-time steps of 1/30 s give 0.1 s of clip time.
        Assert.Equal(0.1f, anim["pulse"].time, 3);
    }

    [Theory]
    [InlineData(false, "No finallyAnimation in. obj = ")]
    [InlineData(true, "No finallyAnimation.clip in. finallyAnimation = ")]
    public void GUI_animation_while_paused_needs_an_animation_with_a_clip(bool withAnimation, string error)
    {
        GameObject gui = new GameObject("gui");
        gui.SetActive(false);
        // Without the animation the first error is expected, and with an animation that has no
        // clip the second one.
        if (withAnimation) Gui(gui, false);
        gui.AddComponent<GUI_Animation_PlayWhilePause>();
        gui.SetActive(true);
        Assert.Contains(Host.log, l => l.StartsWith("Error: GUI_Animation_PlayWhilePause. " + error));
    }
}

public class PartE2_BallTests : GameTest, IDisposable
{
    /// <summary>
    /// Holds the static fields of GamePlay as they were before the test, so that Dispose can put
    /// them back and other tests see no change.
    /// </summary>
    readonly Dictionary<FieldInfo, object> saved = new Dictionary<FieldInfo, object>();
    readonly ObjOne hero;
    readonly Ball ball;
    readonly Rigidbody body;

    // GamePlay without its start-up (job 1): playing, no events queued, every object type known;
    // the hero is the ball, a pooled object with a Rigidbody, a collider and Ball
    public PartE2_BallTests()
    {
        foreach (FieldInfo f in typeof(GamePlay).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            if (!f.IsInitOnly && !f.IsLiteral) saved[f] = f.GetValue(null);
        GameObject game = new GameObject("game play");
        game.SetActive(false);
        GamePlay.gp = game.AddComponent<GamePlay>();
        // The events queue needs to exist for the ball's hits, and the game counts as playing so
        // that hits are handled at all.
        GamePlay.gp.eq = new EventsQueue(4);
        GamePlay.playingNow = true;
        GamePlay.obstaclePinball_Sound = new AudioClip(0.5f);
        Host.Prefab("other");
        ObjType other = new ObjType("other", 0, new GameObject[0]) { index = -1 };
        foreach (FieldInfo f in saved.Keys)
        {
            if (f.FieldType == typeof(ObjType) && f.GetValue(null) == null) f.SetValue(null, other);
            if (f.FieldType == typeof(ObjType[]) && f.GetValue(null) == null) f.SetValue(null, new ObjType[0]);
        }

        GameObject prefab = Host.Prefab("hero");
        prefab.AddComponent<OneGameObj>();
        prefab.AddComponent<Rigidbody>();
        prefab.AddComponent<SphereCollider>();
        prefab.AddComponent<Ball>();
        hero = PartE2.Pooled(prefab, 1);
        // hero_One is a private instance field of GamePlay, so it is set by reflection on the
        // component made above.
        typeof(GamePlay).GetField("hero_One", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(GamePlay.gp, hero);
        ball = hero.obj.GetComponent<Ball>();
        body = hero.obj.GetComponent<Rigidbody>();
        // One step so the hero's components run their first frame before a test touches them.
        Host.Step(1);
    }

    public void Dispose()
    {
        foreach (var s in saved) s.Key.SetValue(null, s.Value);
    }

    static ObjOne Obstacle(string name, int index, bool bumper)
    {
        GameObject prefab = Host.Prefab(name);
        prefab.AddComponent<OneGameObj>();
        prefab.AddComponent<BoxCollider>().size = new Vector3(2, 2, 1);
        // A bumper gets a child with AnimatorMy, which the hit makes swell.
        if (bumper) PartE2.Child(prefab, "bumper").AddComponent<AnimatorMy>();
        return PartE2.Pooled(prefab, index);
    }

    ObjOne HitBumper()
    {
        ObjOne bumper = Obstacle("pinball", 2, true);
        // The ball recognises a bumper by its type, so the static must point at this pool before
        // the collision.
        GamePlay.obstaclePinball_Type = bumper.ot;
        bumper.transf.position = new Vector3(1, 1, 0);
        hero.transf.position = new Vector3(4, 5, 3);
        // The hero sits at (4,5,3) and the bumper at (1,1,0); the contact point is the hero's
        // position.
        Host.Collide(hero.obj, bumper.obj, Vector3.zero, hero.transf.position);
        return bumper;
    }

    [Fact]
    public void Job32_Ball_bounces_off_a_bumper_which_swells_and_sounds()
    {
        ObjOne bumper = HitBumper();

        // The direction from bumper to hero in the plane is (3,4), of length 5, so (0.6,0.8); the
        // ball leaves at 9.5 along it, that is (5.7,7.6), and z is dropped.
        PartE2.Near(new Vector3(5.7f, 7.6f, 0), body.velocity);
        Assert.True(ball.afterPinball);
        // The bump sound is played through a temporary object named Temp_Audio.
        Assert.NotNull(GameObject.Find("Temp_Audio"));
        Transform swell = bumper.animatorInChild.transform;
        Host.Step(1);
        // After one step the bumper child has grown past 1.1 but not beyond the maximum scale of
        // the game.
        Assert.InRange(swell.localScale.x, 1.1f, GamePlay.pinball_Animation_ScaleTo);
        Host.Step(4);
        // Four steps later the swell is over, the scale is exactly one again and the animator is
        // off.
        Assert.Equal(Vector3.one, swell.localScale);
        Assert.False(bumper.animatorInChild.on);
        Assert.Empty(Host.Errors());
    }

    [Theory]
    [InlineData("time")]
    [InlineData("turn")]
    [InlineData("move")]
    public void After_a_bumper_the_flag_ends_by_time_by_a_turn_or_by_distance(string how)
    {
        HitBumper();
        Host.Step(1);
        Assert.True(ball.afterPinball);

        // A turn is a velocity that points away from the bounce, here to the left instead of up
        // and right.
        if (how == "turn") body.velocity = new Vector3(-1, 0, 0);
        // Moving two units is enough to end the flag by distance within one step.
        if (how == "move") hero.transf.position += new Vector3(2, 0, 0);
        // Only the "time" case needs six steps; the other two end the flag within one step.
        Host.Step(how == "time" ? 6 : 1);

        Assert.False(ball.afterPinball);
    }

    [Theory]
    [InlineData(0f, 1f)]       // at the side it blows from: the full push
    [InlineData(0.75f, 0.5f)]  // past half of its reach the push fades
    [InlineData(1.2f, 0f)]     // out of reach
    public void Ball_in_a_propeller_wind_is_pushed_along_its_direction(float reach, float push)
    {
        ObjOne propeller = Obstacle("propeller", 3, false);
        GamePlay.obstaclePropeller_LevelUp_Type = propeller.ot;
        propeller.transf.position = new Vector3(10, 0, 0);
        // back is the middle of the side of the box from which the wind blows: its centre minus
        // half the collider width.
        Vector3 back = propeller.transf.position - new Vector3(propeller.ot.colliderSize.x / 2, 0, 0);
        // reach is measured in units of the collider diagonal, so 0.75 is three quarters of it
        // above back.
        hero.transf.position = back + new Vector3(0, reach * propeller.ot.colliderSize.magnitude, 0);

        Host.Trigger(hero.obj.GetComponent<Collider>(), propeller.obj.GetComponent<Collider>(), true);

        // One step of 1/30 s at the blow acceleration, scaled by push: full up to half of the
        // reach, half at 0.75 of it, none beyond 1.
        PartE2.Near(new Vector3(push * GamePlay.ObstaclePropeller_Blow_Acceleration / 30f, 0, 0), body.velocity);
        Host.Step(2);
        // After two steps the ball still counts as inside the wind, and after a third step without
        // a trigger it no longer does.
        Assert.True(ball.inPropeller);
        Host.Step(1);
        Assert.False(ball.inPropeller);
    }

    [Fact]
    public void Ball_hits_reach_the_game_only_while_the_ball_is_in_play()
    {
        Collider wall = new GameObject("wall").AddComponent<BoxCollider>();
        Host.Trigger(hero.obj.GetComponent<Collider>(), wall);
        // A trigger with an object that has no OneGameObj is reported as a warning, with the
        // object's name in it.
        Assert.Contains(Host.log, l => l.StartsWith("Warning: Ball_AndTrigger. Trigger is not OneGameObj. other.gameObject = obj = 'wall'"));

        Host.log.Clear();
        // Once the game is not playing, neither a trigger nor a bumper hit may log anything or
        // change the ball.
        GamePlay.playingNow = false;
        Host.Trigger(hero.obj.GetComponent<Collider>(), wall);
        HitBumper();
        Assert.Empty(Host.log);
        Assert.Equal(Vector3.zero, body.velocity);
        Assert.False(ball.afterPinball);
    }
}

public class PartE2_AnimatorTests : GameTest
{
    static AnimatorMy Animated(bool realTime = false)
    {
        GameObject go = new GameObject("animated");
        // The object is off while the renderer and animator are added, so AnimatorMy wakes when
        // both are there.
        go.SetActive(false);
        go.AddComponent<MeshRenderer>().sharedMaterial = new Material();
        AnimatorMy anim = go.AddComponent<AnimatorMy>();
        anim.useRealtimeSinceStartup_4Editor = realTime;
        go.SetActive(true);
        return anim;
    }

    /// <summary>
    /// Reading material gives the renderer's own material instance, whose alpha is what the
    /// animator changes.
    /// </summary>
    static float Alpha(GameObject go) { return go.GetComponent<Renderer>().material.color.a; }

    [Fact]
    public void Job33_AnimatorMy_lerps_the_scale_and_fades_the_alpha_frame_by_frame()
    {
        AnimatorMy anim = Animated();
        anim.localScaleAnim.Lerp_On(Vector3.one, Vector3.one * 3, 0.3f);
        // The alpha is set to the start value at once, which is why it reads 1 before any step.
        anim.materialAlphaAnim_Lerp_On_And_Init(1, 0, 0.3f);
        Assert.Equal(1f, Alpha(anim.gameObject));

        Host.Step(3);
        // Three steps are 0.1 s of 0.3 s, so the scale is 1 + 2 * (1/3) = 5/3 and the alpha is 1 -
        // 1/3 = 2/3.
        PartE2.Near(Vector3.one * (5f / 3), anim.transform.localScale);
        Assert.Equal(2f / 3, Alpha(anim.gameObject), 3);
        Assert.True(anim.on);

        // Ten steps in all are 0.333 s, past the 0.3 s end: both values are held at their targets
        // and the animator switches off.
        Host.Step(7);
        Assert.Equal(Vector3.one * 3, anim.transform.localScale);
        Assert.Equal(0f, Alpha(anim.gameObject));
        Assert.False(anim.on);
    }

    [Theory]
    [InlineData(AnimatorApply.Coordinate_Each, 0.5f, 0.5f)]
    [InlineData(AnimatorApply.Vector, 0.2236f, 0.4472f)]   // along the line, at the speed
    public void Ping_pong_goes_per_coordinate_or_along_the_line(AnimatorApply apply, float x, float y)
    {
        AnimatorMy anim = Animated();
        // From (0,0,0) toward (1,2,0) at speed 1; the wrap mode decides whether each coordinate
        // moves at that speed or the point moves along the line.
        anim.localPositionAnim.PingPong_On(Vector3.zero, new Vector3(1, 2, 0), 1f, apply);
        // 15 steps are 0.5 s: per coordinate, x and y both move 0.5; along the line of length √5,
        // 0.5 of distance gives (0.5/√5, 1/√5) = (0.2236, 0.4472).
        Host.Step(15);
        PartE2.Near(new Vector3(x, y, 0), anim.transform.localPosition);
    }

    [Theory]
    [InlineData(false, 0f)]
    [InlineData(true, 0.5f)]
    public void While_paused_only_a_real_time_animator_moves(bool realTime, float x)
    {
        AnimatorMy anim = Animated(realTime);
        anim.localPositionAnim.Lerp_On(Vector3.zero, new Vector3(1, 0, 0), 2f);
        // With the game stopped, only an animator that uses real time moves: 30 steps are one
        // second of a two-second lerp, so x = 0.5.
        Time.timeScale = 0;
        Host.Step(30);
        PartE2.Near(new Vector3(x, 0, 0), anim.transform.localPosition);
    }

    [Fact]
    public void Wind_moves_an_animation_on_without_frames_and_Wind_As_Update_shows_it()
    {
        AnimatorMy anim = Animated();
        anim.localScaleAnim.Lerp_On(Vector3.one, Vector3.one * 3, 1f);
        // Wind only moves the animation's time; the transform does not change until the next
        // update.
        anim.localScaleAnim.Wind(0.5f);
        Assert.Equal(Vector3.one, anim.transform.localScale);
        // Applies the wound time: half of a one-second lerp from 1 to 3 gives 2.
        anim.Wind_As_Update();
        PartE2.Near(Vector3.one * 2, anim.transform.localScale);

        // 0.5 + 0.6 goes past the end of the one-second lerp, so the animation turns itself off.
        anim.localScaleAnim.Wind(0.6f);
        Assert.False(anim.localScaleAnim.IsOn());
    }

    [Fact]
    public void Alpha_of_children_keeps_their_own_alpha_in_proportion()
    {
        AnimatorMy anim = Animated();
        GameObject child = PartE2.Child(anim.gameObject, "glass");
        Color half = Color.white;
        half.a = 0.5f;
        child.AddComponent<MeshRenderer>().sharedMaterial = new Material { color = half };
        anim.AffectChildren_Set(true);

        // The root gets alpha 0.5 and the child its own 0.5 times 0.5, that is 0.25.
        anim.materialAlphaAnim_Alpha_Set_2_Obj(0.5f);

        Assert.Equal(0.5f, Alpha(anim.gameObject));
        Assert.Equal(0.25f, Alpha(child));
    }

    [Fact]
    public void Smooth_damp_of_the_alpha_is_an_error()
    {
        AnimatorMy anim = Animated();
        // SmoothDamp is not handled for the alpha; the error shows on the next update.
        anim.materialAlphaAnim.SmoothDamp_On(Vector3.zero, 1f);
        Host.Step(1);
        Assert.Contains("Error: AnimatorMy. smoothDamp not done for materialAlphaAnim.", Host.log);
    }
}

public class PartE2_TimersTests : GameTest
{
    public PartE2_TimersTests()
    {
        // The timer registry is static, so each test starts with it empty to keep names from an
        // earlier test from clashing.
        BonusTime.allCreated = null;
    }

    static void Frames(BonusAppearTime timer, int frames)
    {
        // Each timer is updated by hand once per step; Host.Step alone does not run it.
        for (int i = 0; i < frames; i++) { Host.Step(1); timer.Update(); }
    }

    [Fact]
    public void Job34_Spawn_timer_comes_due_after_its_time_and_is_found_by_name()
    {
        var timer = new BonusAppearTime();
        timer.BonusAppearTime_Set(2f, 2f, "belt_Appear");
        Assert.Same(timer, BonusTime.AllCreated_Find("belt_Appear"));

        // 58 steps are 1.93 s, short of the 2 s; four more reach 2.07 s, so the timer is due.
        Frames(timer, 58);
        Assert.False(timer.IsItTime());
        Frames(timer, 4);
        Assert.True(timer.IsItTime());

        // Restart starts a new round, so the timer is at once not due again.
        timer.Restart();
        Assert.False(timer.IsItTime());
        // An off timer never comes due: 90 steps are 3 s, longer than its 2 s.
        timer.Off();
        Frames(timer, 90);
        Assert.False(timer.IsItTime());
    }

    [Fact]
    public void Timer_bounds_drift_with_time_and_stop_at_their_limits()
    {
        var timer = new BonusAppearTime();
        // The arguments are start, drift per second and limit for the minimum, then the same for
        // the maximum: 4 falling by 0.5/s to 1, and 6 falling by 0.5/s to 2.
        timer.BonusAppearTime_Set(4f, -0.5f, 1f, 6f, -0.5f, 2f, "obstaclePin_Appear");
        // 60 steps are two seconds: 4 - 1 = 3 and 6 - 1 = 5.
        Frames(timer, 60);
        Assert.Equal(3f, timer.minTime_Without, 3);
        Assert.Equal(5f, timer.maxTime_Without, 3);

        // Ten seconds more would take them below their limits, so they stop at 1 and 2.
        Frames(timer, 300);
        Assert.Equal(1f, timer.minTime_Without, 3);
        Assert.Equal(2f, timer.maxTime_Without, 3);
    }

    [Theory]
    [InlineData(4f, 6f)]
    [InlineData(13f, 7f)]   // 3 s past the deadline: the next one is 10 - 3 s away
    [InlineData(23f, 7f)]
    public void Wind_leaves_the_time_still_to_go_in_the_current_round(float wind, float left)
    {
        var timer = new BonusAppearTime();
        timer.BonusAppearTime_Set(10f, 10f, "belt_Appear");
        timer.Wind(wind);
        Assert.Equal(left, timer.timeTill_Next, 3);
    }

    [Fact]
    public void Wind_drifts_the_bounds_as_far_as_the_frames_would()
    {
        var wound = new BonusAppearTime();
        // Minimum 4 falling by 0.5/s to 1, maximum 8 rising by 0.5/s to 12; winding two seconds
        // must give 3 and 9, as 60 steps do.
        wound.BonusAppearTime_Set(4f, -0.5f, 1f, 8f, 0.5f, 12f, "belt_Appear");
        wound.Wind(2f);
        var played = new BonusAppearTime();
        // The second timer needs another name; a taken name would keep it out of the registry.
        played.BonusAppearTime_Set(4f, -0.5f, 1f, 8f, 0.5f, 12f, "beltIce_Lasts_Appear");
        Frames(played, 60);

        Assert.Equal(played.minTime_Without, wound.minTime_Without, 3);
        Assert.Equal(played.maxTime_Without, wound.maxTime_Without, 3);
        Assert.Equal(3f, wound.minTime_Without, 3);
        Assert.Equal(9f, wound.maxTime_Without, 3);
    }

    [Fact]
    public void Timer_saved_to_PlayerPrefs_is_loaded_back_in_a_new_run()
    {
        var timer = new BonusAppearTime();
        timer.BonusAppearTime_Set(4f, -0.5f, 1f, 8f, 0.5f, 12f, "belt_Appear");
        timer.Wind(2f);
        // The wound values are stored in PlayerPrefs under the timer's name.
        timer.Gameplay_Save();

        // Emptying the registry is like a new run, so the next timer may take the same name.
        BonusTime.allCreated = null;
        var next = new BonusAppearTime();
        next.BonusAppearTime_Set(1f, 1f, "belt_Appear");
        // Loading clears the first-time flag, which is asserted below.
        next.itIsFirstTime = true;
        next.Gameplay_Load();

        Assert.Equal(3f, next.minTime_Without, 3);
        Assert.Equal(9f, next.maxTime_Without, 3);
        Assert.Equal(timer.timeTill_Next, next.timeTill_Next);
        Assert.False(next.itIsFirstTime);
    }

    [Fact]
    public void Timer_without_a_name_is_not_saved()
    {
        new BonusAppearTime { name = string.Empty, minTime_Without = 3 }.Gameplay_Save();
        Assert.Contains("Error: Gameplay_Save. Sone name is empty.", Host.log);
        // Nothing is written: a key of that name still returns the default -1.
        Assert.Equal(-1f, PlayerPrefs.GetFloat("minTime_Without", -1));
    }

    [Fact]
    public void A_second_timer_of_a_taken_name_stays_out_of_the_registry()
    {
        var first = new BonusAppearTime();
        first.BonusAppearTime_Set(1f, 2f, "belt_Appear");
        var second = new BonusAppearTime();
        // The second call with the same name only logs and leaves the name unset on the second
        // timer.
        second.BonusAppearTime_Set(3f, 4f, "belt_Appear");

        Assert.Contains("Log: Name_Set. Allready such name = belt_Appear", Host.log);
        Assert.Same(first, BonusTime.AllCreated_Find("belt_Appear"));
        Assert.Single(BonusTime.allCreated);
        Assert.Null(second.name);
    }
}

public class PartE2_MonoTests : GameTest
{
    static AudioSource Playing(GameObject go, float volume)
    {
        // The source starts playing at the given volume, so a fade has something to work on.
        AudioSource source = go.AddComponent<AudioSource>();
        source.volume = volume;
        source.Play();
        return source;
    }

    [Fact]
    public void Job35_OneMono_cross_fades_one_sound_into_another()
    {
        OneMono mono = new GameObject("sounds").AddComponent<OneMono>();
        AudioSource old = Playing(mono.gameObject, 0.8f);
        AudioSource next = mono.gameObject.AddComponent<AudioSource>();
        // One step first, so the component has run before the coroutine starts.
        Host.Step(1);

        mono.StartCoroutine(mono.Sound_CrossFade_Coroutine(old, next, 0.1f));
        // Over 0.1 s, that is three steps, the first third is done as soon as the coroutine
        // starts: the old sound is at 2/3 of 0.8 and the new one at 1/3.
        Assert.Equal(0.8f * 2 / 3, old.volume, 3);
        Assert.Equal(0.8f / 3, next.volume, 3);
        Assert.True(next.isPlaying);

        // After three more steps the fade is complete: the old sound is silent and stopped, the
        // new one at the old volume of 0.8.
        Host.Step(3);
        Assert.False(old.isPlaying);
        Assert.Equal(0f, old.volume);
        Assert.Equal(0.8f, next.volume, 3);
    }

    [Theory]
    [InlineData(true, 0.8f, 0f)]     // fade out, then stop
    [InlineData(false, 0.8f, 0.8f)]  // a sound not playing: nothing
    public void Fade_out_stops_a_playing_sound(bool playing, float volume, float end)
    {
        OneMono mono = new GameObject("sounds").AddComponent<OneMono>();
        AudioSource source = playing ? Playing(mono.gameObject, volume) : mono.gameObject.AddComponent<AudioSource>();
        // The volume is set in both cases, since the AudioSource that is not playing is made
        // without one.
        source.volume = volume;
        Host.Step(1);
        mono.StartCoroutine(mono.Sound_Fade_Out_Coroutine(source, 0.2f));
        // Seven steps are more than the 0.2 s fade of six steps.
        Host.Step(7);
        Assert.Equal(end, source.volume, 3);
        Assert.False(source.isPlaying);
    }

    [Fact]
    public void Fade_in_plays_from_silence_up_to_the_volume_asked()
    {
        OneMono mono = new GameObject("sounds").AddComponent<OneMono>();
        AudioSource source = mono.gameObject.AddComponent<AudioSource>();
        Host.Step(1);
        mono.StartCoroutine(mono.Sound_Fade_In_Coroutine(source, 0.2f, 0.6f));
        Assert.True(source.isPlaying);
        // Six steps make 0.2 s, so each step adds 0.6 / 6 = 0.1, and the first is applied at once.
        Assert.Equal(0.1f, source.volume, 3);
        Host.Step(6);
        Assert.Equal(0.6f, source.volume, 3);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void Job35_BaseMono_gives_its_own_gameObject_and_transform_in_the_editor_and_on_the_device(bool editor)
    {
        // Pretends to be an Android device, in the editor or not; the screen size and density do
        // not matter for this test.
        Host.Device(RuntimePlatform.Android, editor, 1024, 768, 132f);
        GameObject go = new GameObject("mono");
        BaseMono mono = go.AddComponent<BaseMono>();
        Assert.Same(go, mono.gameObject);
        Assert.Same(go.transform, mono.transform);
        // Asked a second time, since on the device the answer comes from a stored value.
        Assert.Same(go, mono.gameObject);   // again: on the device, from its cache
    }

    [Fact]
    public void Job35_A_sound_at_a_point_destroys_itself_after_its_length_in_real_time_even_in_pause()
    {
        // The game is stopped, yet the sound removes itself after its length measured in real
        // time.
        Time.timeScale = 0;
        AudioSource sound = GamePlay.Audio_PlayClipAtPoint(new AudioClip(0.5f), new Vector3(1, 2, 3));
        Assert.True(sound.isPlaying);
        PartE2.Near(new Vector3(1, 2, 3), sound.transform.position);

        // 14 steps are 0.467 s, under the 0.5 s clip, so the object is still there; two more make
        // 0.533 s and it is destroyed.
        Host.Step(14);
        // Unity's bool conversion of an object: false once it has been destroyed.
        Assert.True(sound);
        Host.Step(2);
        Assert.False(sound);
        Assert.Null(GameObject.Find("Temp_Audio"));
    }
}
