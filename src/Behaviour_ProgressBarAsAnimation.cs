/*
 * Shows progress by posing an Animation clip at a chosen time instead of playing it. Initialize_Do
 * finds the Animation on obj_With_Animation, takes its default clip, checks the start and end
 * fractions, and poses the clip at the start. Each progress update maps progress_01 linearly into
 * the animStart_Percent..animEnd_Percent part of the clip and samples that frame. The reset starts
 * the clip at near-zero speed, so there is a playing state to sample but no visible motion.
 */
using UnityEngine;
using System.Collections.Generic;//List

public class Behaviour_ProgressBarAsAnimation : Behaviour_ProgressBar
{
    /// <summary>
    /// Filled only when Initialize_Do passes its first checks; the reset and progress methods read
    /// them directly.
    /// </summary>
    [System.NonSerialized] public Animation mainAnimation;
    [System.NonSerialized] public AnimationClip mainClip;

    public GameObject obj_With_Animation; //Only ONE animation can be in this obj!

    /// <summary>
    /// These are fractions of the clip length, not percents: 0.25 means a quarter of the way in.
    /// Initialize_Do requires 0 &lt;= start &lt; end &lt;= 1.
    /// </summary>
    public float animStart_Percent;//Range 0..0,99
    public float animEnd_Percent = 1; //Range 0..1

    // Methods

    public override void Behaviour_ProgressBar__Reset()
    {
        base.Behaviour_ProgressBar__Reset();

        // Stop clears any running state before Play starts the clip again.
        mainAnimation.Stop();
        mainAnimation.Play();

        //To set time Play() required, because Sample() work only if it played.
        mainAnimation[mainClip.name].speed = 1e-05f;//In order to animation is NOT played!        

        // Example: a 2 s clip with animStart_Percent 0.25 is posed at 0.5 s.
        mainAnimation[mainClip.name].time = mainClip.length * animStart_Percent;
        mainAnimation.Sample();

        // Repeats the base step, which the base skips when it finds the object not initialized.
        progress_01 = 0;
    }

    public override void Behaviour_ProgressBar__Progress_Set(float set_Percent01)
    {
        base.Behaviour_ProgressBar__Progress_Set(set_Percent01);

        // If the base rejected the value, progress_01 is unchanged and this only poses the current
        // point again. Example: start 0.2, end 0.8 and progress 0.5 give 0.2 + 0.5 * 0.6 = 0.5 of
        // the clip, which is 1 s of a 2 s clip.
        float coefTimeNORMAL01 = 
            animStart_Percent + progress_01 * (animEnd_Percent - animStart_Percent);

        mainAnimation[mainClip.name].time = mainClip.length * coefTimeNORMAL01;
        mainAnimation.Sample();
    }

    // Redefined

    public override void Reset_Do()
    {
        base.Reset_Do();
    }

    //Do root...

    public override void Initialize_Do(OneGameObj oneGameObj_Param)
    {
        if (this.initialized)
            return;

        base.Initialize_Do(oneGameObj_Param);

        //Startup test

        if (!obj_With_Animation)
        {
            Debug.LogError("Behaviour_ProgressBarAsAnimation. !obj_With_Animation. obj = " +
                DebugMy.Hier(gameObject) + ". [Behaviour_ProgressBarAsAnimation. " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
            return;
        }
        if (!obj_With_Animation.GetComponent<Animation>())
        {
            Debug.LogError("Behaviour_ProgressBarAsAnimation. No animation in obj_With_Animation. obj = " +
                DebugMy.Hier(gameObject) + ". [Behaviour_ProgressBarAsAnimation. " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
            return;
        }

        mainAnimation = obj_With_Animation.GetComponent<Animation>();
        // Turned off so that the clip moves only through the reset and the Sample calls in this
        // class.
        mainAnimation.playAutomatically = false;
        if (!mainAnimation.clip)
        {
            Debug.LogError("Behaviour_ProgressBarAsAnimation. No clip in animation in obj_With_Animation. obj = " +
                DebugMy.Hier(gameObject) + ". [Behaviour_ProgressBarAsAnimation. " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
            return;
        }


        mainClip = mainAnimation.clip;

        if (animStart_Percent < 0)
        {
            Debug.LogError("Behaviour_ProgressBarAsAnimation. animStart_Percent invalide. " +
                "Must be 0..0,99. obj = " +
                DebugMy.Hier(gameObject) + ". [Behaviour_ProgressBarAsAnimation. " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
            return;
        }

        // 1 is excluded because start must stay below end, and end is at most 1.
        if (animStart_Percent >= 1)
        {
            Debug.LogError("Behaviour_ProgressBarAsAnimation. animStart_Percent invalide. " +
                "Must be 0..0,99. obj = " +
                DebugMy.Hier(gameObject) + ". [Behaviour_ProgressBarAsAnimation. " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
            return;
        }

        if (animEnd_Percent < 0)
        {
            Debug.LogError("Behaviour_ProgressBarAsAnimation. animEnd_Percent invalide. " +
                "Must be 0..1. obj = " +
                DebugMy.Hier(gameObject) + ". [Behaviour_ProgressBarAsAnimation. " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
            return;
        }

        if (animEnd_Percent > 1)
        {
            Debug.LogError("Behaviour_ProgressBarAsAnimation. animEnd_Percent invalide. " +
                "Must be 0..1. obj = " +
                DebugMy.Hier(gameObject) + ". [Behaviour_ProgressBarAsAnimation. " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
            return;
        }

        // Equal values would map every progress to the same frame, so start must be strictly less
        // than end.
        if (animStart_Percent >= animEnd_Percent)
        {
            Debug.LogError("Behaviour_ProgressBarAsAnimation. animStart_Percent >= animEnd_Percent. " +
                "Invalide. obj = " +
                DebugMy.Hier(gameObject) + ". [Behaviour_ProgressBarAsAnimation. " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
            return;
        }

        // Runs only after every check passes. This is the override, so it poses the clip at
        // animStart_Percent.
        Behaviour_ProgressBar__Reset();
    }

    /// <summary>
    /// new hides the base Get and returns the subclass type; the result is null when the component
    /// is missing.
    /// </summary>
    public static new Behaviour_ProgressBarAsAnimation Get(GameObject obj,
        bool noError_If_NotFound = false)
    {
        Behaviour_ProgressBarAsAnimation behaviour
            = obj.GetComponent(typeof(Behaviour_ProgressBarAsAnimation))
                as Behaviour_ProgressBarAsAnimation;

        if (!behaviour && !noError_If_NotFound)
        {
            Debug.LogError("Behaviour_ProgressBarAsAnimation. No component in obj = " +
                DebugMy.Hier(obj) + ". [Behaviour_ProgressBarAsAnimation. " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
        }

        return behaviour;
    }
}
