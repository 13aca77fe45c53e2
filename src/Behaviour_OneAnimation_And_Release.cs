/*
 * Plays one non-looping animation on a child object a single time, then can hand the whole object
 * back for release. Reset_Do restores the starting layer, checks the inspector setup, finds the
 * Animation component, and leaves the action child hidden while the listed children are shown.
 * Start_Manually, called directly or from a hero trigger, can switch layer, hides the listed
 * children, shows the action child and plays the clip from its start. Update_Do then polls
 * Over_Check_OnUpdate each frame until the clip stops; started_And_Over limits the release to once
 * per reset.
 */
using UnityEngine;
using System.Collections.Generic;//List

public class Behaviour_OneAnimation_And_Release : OneGameBehaviour
{
    public bool activateOn_Hero_Enter;
    
    /// <summary>
    /// Must have exactly one bit set; Reset_Do turns it into a layer index in
    /// startDo_Layer_Set_As_Int. A value of 0 skips the layer change in Start_Manually.
    /// </summary>
    public LayerMask startDo_Layer_Set = 0;
    [System.NonSerialized] public int startDo_Layer_Set_As_Int;
    public bool startDo_Deactivate_Initial = true;

    public GameObject[] childrenArr_To_Activate_OnReset;

    public GameObject action_Child_OneAnimation;
    /// <summary>
    /// Set only by Reset_Do, from the action child or one of its descendants.
    /// </summary>
    Animation animationOne_Can_Inside;

    public bool onEnd_Release_SetActiveFalse = true;
    
    /// <summary>
    /// Captured once in Initialize_Do. Reset_Do puts it back so a reused object does not keep the
    /// layer chosen by Start_Manually.
    /// </summary>
    int layer_Initial;

    /// <summary>
    /// started blocks a second Start_Manually until Reset_Do clears it. started_And_Over stops
    /// Over_Check_OnUpdate from releasing twice after the clip has ended.
    /// </summary>
    bool started;    
    bool started_And_Over;

    //Interface

    public void Start_Manually()
    {
        if (this.started)
            return;
        
        if (this.startDo_Layer_Set > 0)
        {
            gameObject.layer = startDo_Layer_Set_As_Int;
        }

        // Reset_Do shows the listed children, and they are hidden here while the animation runs;
        // null entries are skipped.
        if (startDo_Deactivate_Initial)
        {
            foreach (GameObject gameO in childrenArr_To_Activate_OnReset)
            {
                if (!gameO)
                    continue;

                gameO.SetActive(false);
            }
        }

        action_Child_OneAnimation.SetActive(true);

        // Rewind returns the clip to time 0, so a replay after a reset starts from the beginning
        // and not where it last stopped.
        animationOne_Can_Inside.Rewind();
        animationOne_Can_Inside.Play();

        started = true;
        started_And_Over = false;
    }

    public void Over_Check_OnUpdate()
    {
        if (!started)
            return;
        if (started_And_Over)
            return;

        // isPlaying turns false when a WrapMode.Once clip ends, which is why Reset_Do rejects any
        // other wrap mode; a looping clip would never reach this branch.
        if (!animationOne_Can_Inside.isPlaying)
        {
            started_And_Over = true;

            // The release goes through the ObjOne linked to oneGameObj. With the flag off, only
            // started_And_Over records that the clip has ended.
            if (onEnd_Release_SetActiveFalse && oneGameObj)
            {
                oneGameObj.one.Release_SetActiveFalse();
            }
        }
    }

    //Redefined
    public override void Other_And_OurTrigger_Do
        (OneGameObj otherOne, bool other_Hero_Is, bool itEnter)
    {
        base.Other_And_OurTrigger_Do(otherOne, other_Hero_Is, itEnter);

        // Any trigger call with the hero, entering or not, reaches Start_Manually. Its started
        // guard ignores every call after the first until Reset_Do.
        if (activateOn_Hero_Enter && other_Hero_Is)
        {
            Start_Manually();
        }
    }
    
    public override void Update_Do(float deltaTime)
    {
        base.Update_Do(deltaTime);

        if (started)
        {
            Over_Check_OnUpdate();
        }
    }

    public override void SetUsedSetActiveTrue_Do()//Can not be positioned. Do not remove!
    {
        base.SetUsedSetActiveTrue_Do();
    }
    public override void Reset_Do()
    {
        base.Reset_Do();

        started = false;
        started_And_Over = false;

        // Restored before the startup tests, so the layer is reset even when a test fails and
        // returns early.
        gameObject.layer = layer_Initial;

        //Startup test

        if (!MathMy.Bit_SingleOn_Is(startDo_Layer_Set, true))
        {
            Debug.LogError("Behaviour_OneAnimation_And_Release. " +
                "startDo_Layer_Set is not a sigle layer. Two or more selected. " +
                "startDo_Layer_Set = " + startDo_Layer_Set +
                ". Of obj = " + DebugMy.Hier(gameObject) + ". [" +
                "Behaviour_OneAnimation_And_Release. " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
            // Each failed test logs and returns, which skips all later setup for this reset,
            // including finding the Animation.
            return;
        }

        // Start_Manually assigns this value to gameObject.layer, which in Unity takes a layer
        // index (0..31), not a mask value.
        startDo_Layer_Set_As_Int = MathMy.Bit_Single_To_Index(startDo_Layer_Set, 0);

        //Startup test

        if (!action_Child_OneAnimation)
        {
            Debug.LogError("Behaviour_OneAnimation_And_Release. No action_Child_OneAnimation. " +
                "In obj = " + DebugMy.Hier(gameObject) + ". [" +
                "Behaviour_OneAnimation_And_Release. " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
            return;
        }

        if (!ProcsUnityMy.Child_Is(gameObject, action_Child_OneAnimation, false))
        {
            Debug.LogError("Behaviour_OneAnimation_And_Release. " +
                "Not child action_Child_One_Animation. " +
                "action_Child_OneAnimation = " + DebugMy.Hier(action_Child_OneAnimation) +
                ". Of obj = " + DebugMy.Hier(gameObject) + ". [" +
                "Behaviour_OneAnimation_And_Release. " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
            return;
        }

        //Startup test

        animationOne_Can_Inside = ProcsUnityMy.Component_Get_AlsoChildren
            (true, action_Child_OneAnimation, typeof(Animation)) as Animation;
        if (!animationOne_Can_Inside)
        {
            Debug.LogError("Behaviour_OneAnimation_And_Release. " +
                "No animation inside action_Child_OneAnimation. " +
                "action_Child_OneAnimation = " + DebugMy.Hier(action_Child_OneAnimation) +
                ". Of obj = " + DebugMy.Hier(gameObject) + ". [" +
                "Behaviour_OneAnimation_And_Release. " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
            return;
        }

        if (!animationOne_Can_Inside.clip)
        {
            Debug.LogError("Behaviour_OneAnimation_And_Release. " +
                "No default clip in animation. " +
                "animationOne_Can_Inside = " + DebugMy.Hier(animationOne_Can_Inside) +
                ". action_Child_OneAnimation. " +
                "action_Child_OneAnimation = " + DebugMy.Hier(action_Child_OneAnimation) +
                ". Of obj = " + DebugMy.Hier(gameObject) + ". [" +
                "Behaviour_OneAnimation_And_Release. " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
            return;
        }

        if (animationOne_Can_Inside.clip.wrapMode != WrapMode.Once)
        {
            Debug.LogError("Behaviour_OneAnimation_And_Release. " +
                "Clip is NOT 'ONCE' in animation. " +
                "animationOne_Can_Inside = " + DebugMy.Hier(animationOne_Can_Inside) +
                ". action_Child_OneAnimation. " +
                "action_Child_OneAnimation = " + DebugMy.Hier(action_Child_OneAnimation) +
                ". Of obj = " + DebugMy.Hier(gameObject) + ". [" +
                "Behaviour_OneAnimation_And_Release. " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
            return;
        }

        // Everything under the action child is switched on, and then the action child alone is
        // switched off. It stays hidden until Start_Manually shows it, with its descendants
        // already active.
        ProcsUnityMy.ObjectAndChildren_Active(action_Child_OneAnimation, true);//Every active one time!
        action_Child_OneAnimation.SetActive(false);

        //Startup test

        foreach (GameObject go in childrenArr_To_Activate_OnReset)
        {
            if (!go)
                continue;

            if (!ProcsUnityMy.Child_Is(gameObject, go, false))
            {
                Debug.LogError("Behaviour_OneAnimation_And_Release. Not child. " +
                    "child = " + DebugMy.Hier(go) +
                    ". Of obj = " + DebugMy.Hier(gameObject) +
                    ". [Behaviour_OneAnimation_And_Release. " +
                    System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
                return;
            }

            // An entry equal to the action child would be activated below and undo the hiding done
            // above, so it is refused.
            if (go == action_Child_OneAnimation)
            {
                Debug.LogError("Behaviour_OneAnimation_And_Release. " +
                    "Child to activate MUST NOT be the same as animationOne. " +
                    "Remove it from childrenArr_To_Activate_OnReset. " +
                    "child = " + DebugMy.Hier(go) +
                    ". Of obj = " + DebugMy.Hier(gameObject) +
                    ". [Behaviour_OneAnimation_And_Release. " +
                    System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
                return;
            }

            // Each listed child is shown after every reset; Start_Manually hides them again when
            // startDo_Deactivate_Initial is set.
            ProcsUnityMy.ObjectAndChildren_Active(go, true);//Every active one time!
        }
    }

    public override void Initialize_Do(OneGameObj oneGameObj_Param)
    {
        if (this.initialized)
            return;

        base.Initialize_Do(oneGameObj_Param);

        // Runs only on the first call because of the initialized guard, so later resets restore
        // the layer the object had before any Start_Manually.
        layer_Initial = gameObject.layer;
    }

    public static Behaviour_OneAnimation_And_Release Get
        (GameObject obj, bool noError_If_NotFound = false)
    {
        Behaviour_OneAnimation_And_Release behaviour
            = obj.GetComponent(typeof(Behaviour_OneAnimation_And_Release))
                as Behaviour_OneAnimation_And_Release;

        // Returns null when the component is missing; the error is logged unless
        // noError_If_NotFound is true.
        if (!behaviour && !noError_If_NotFound)
        {
            Debug.LogError("Behaviour_OneAnimation_And_Release. No component in obj = "
                + DebugMy.Hier(obj) + ". [Behaviour_OneAnimation_And_Release. " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
        }
        return behaviour;
    }
}
