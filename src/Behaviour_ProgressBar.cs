/*
 * Holds a progress value in the range 0..1 and controls how it may change. Both entry points
 * refuse to act before initialization. Progress_Set rejects values outside 0..1 and only warns
 * when progress goes backwards. Reset_Do goes through the virtual reset, so a subclass override of
 * that reset also runs.
 */
using UnityEngine;
using System.Collections.Generic;//List

public class Behaviour_ProgressBar : OneGameBehaviour
{
    // Datas

    [System.NonSerialized] public float progress_01; // 0..1

    // Methods

    public virtual void Behaviour_ProgressBar__Reset()
    { 
        // When the object is not initialized, this logs and leaves progress_01 as it is.
        if (!initialized)
        {
            Debug.LogError("Behaviour_ProgressBarAsAnimation. !initialized. obj = " +
                DebugMy.Hier(gameObject) + ". [Behaviour_ProgressBarAsAnimation. " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
            return;
        }
        progress_01 = 0;
    }

    public virtual void Behaviour_ProgressBar__Progress_Set(float set_Percent01)
    {
        if (!initialized)
        {
            Debug.LogError("Behaviour_ProgressBarAsAnimation. !initialized. obj = " +
                DebugMy.Hier(gameObject) + ". [Behaviour_ProgressBarAsAnimation. " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
            return;
        }

        // Out-of-range input is logged and dropped: 1.2 or -0.1 both leave progress_01 unchanged.
        if (set_Percent01 < 0)
        {
            Debug.LogError("Behaviour_ProgressBarAsAnimation. set_Precent01 invalide. " +
                "Must be 0..1. set_Percent01 = " + set_Percent01 +
                ". obj = " + DebugMy.Hier(gameObject) + ". [Behaviour_ProgressBarAsAnimation. " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
            return;
        }
        if (set_Percent01 > 1)
        {
            Debug.LogError("Behaviour_ProgressBarAsAnimation. set_Precent01 invalide. " +
                "Must be 0..1. set_Percent01 = " + set_Percent01 +
                ". obj = " + DebugMy.Hier(gameObject) + ". [Behaviour_ProgressBarAsAnimation. " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
            return;
        }
        // Going backwards is allowed with a warning: from 0.6, setting 0.4 warns and then stores
        // 0.4.
        if (set_Percent01 < progress_01)
        {
            Debug.LogWarning("Behaviour_ProgressBarAsAnimation. " +
                "set_Precent01 < current progress_01. Sure? set_Percent01 = " + set_Percent01 +
                " progress_01 = " + progress_01 +
                ". obj = " + DebugMy.Hier(gameObject) + ". [Behaviour_ProgressBarAsAnimation. " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
        }


        progress_01 = set_Percent01;
    }

    // Redefined

    public override void Reset_Do()
    {
        base.Reset_Do();

        // A virtual call, so on a subclass its own reset override runs, not only the one here.
        Behaviour_ProgressBar__Reset();//No need in more...
    }

    //Do root...

    public override void Initialize_Do(OneGameObj oneGameObj_Param)
    {
        if (this.initialized)
            return;

        base.Initialize_Do(oneGameObj_Param);

        // Set directly rather than through the virtual reset, so initializing here runs no
        // subclass reset logic.
        progress_01 = 0;
    }

    public static Behaviour_ProgressBar Get(GameObject obj, bool noError_If_NotFound = false)
    {
        Behaviour_ProgressBar behaviour
            = obj.GetComponent(typeof(Behaviour_ProgressBar)) as Behaviour_ProgressBar;

        // Returns null when the component is missing; the error is logged unless
        // noError_If_NotFound is true.
        if (!behaviour && !noError_If_NotFound)
        {
            Debug.LogError("Behaviour_ProgressBarAsAnimation. No component in obj = " +
                DebugMy.Hier(obj) + ". [Behaviour_ProgressBarAsAnimation. " +
                System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
        }

        return behaviour;
    }
}
