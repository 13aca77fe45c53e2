/*
 * Makes a GUI animation play at normal speed while the game runs at its pause time scale.
 * Initialize picks an Animation and sets its default clip's speed to 1 divided by
 * GamePlay.Time_TimeScale_At_Pause, so clip speed times that time scale comes to 1. Initialize
 * runs from Awake and takes effect only once, and the static Get fetches the component from an
 * object.
 */
using UnityEngine;
using System.Reflection;                     // Used for MethodBase

public class GUI_Animation_PlayWhilePause : MonoBehaviour {

    public Animation useAnimation;
    /// <summary>
    /// Takes precedence over useAnimation when both are set.
    /// </summary>
    public bool useFirstFound;

    //--------------
    private bool initialized;
    private Animation finallyAnimation;
    //--------------------
    public void Initialize()
    {
        // Repeated calls do nothing once setup has succeeded; a failed setup leaves initialized
        // false, so a later call tries again.
        if (initialized)
        {
            return;
        }


        //------------------
        finallyAnimation = GetComponent<Animation>();

        // Order of choice: own component, then useAnimation if assigned, then the first Animation
        // found when useFirstFound is set; the last one that applies wins.
        if (useAnimation)
        {
            finallyAnimation = useAnimation;
        }

        if (useFirstFound)
        {
            finallyAnimation = ProcsUnityMy.Component_Get_AlsoChildren(true, gameObject, typeof(Animation), false) as Animation;
        }


        if (!finallyAnimation)
        {
            Debug.LogError("GUI_Animation_PlayWhilePause. No finallyAnimation in. obj = " +
                            DebugMy.Hier(gameObject) + ". [GUI_Animation_PlayWhilePause. " +
                            MethodBase.GetCurrentMethod().Name + "]");
            return;
        }
        //------------------
        if (!finallyAnimation.clip)
        {
            Debug.LogError("GUI_Animation_PlayWhilePause. No finallyAnimation.clip in. finallyAnimation = " +
                            DebugMy.Hier(finallyAnimation) + ". obj = " +
                            DebugMy.Hier(gameObject) + ". [GUI_Animation_PlayWhilePause. " +
                            MethodBase.GetCurrentMethod().Name + "]");
            return;
        }

        // Only the default clip's state is changed. A pause scale of 0.25, for example, gives
        // speed 4, and 4 * 0.25 = 1.
        finallyAnimation[finallyAnimation.clip.name].speed = 1.0f / GamePlay.Time_TimeScale_At_Pause;

        initialized = true;
    }//

    void Awake()
    {
        // Other code may also call Initialize directly; the flag keeps it from running twice.
        Initialize();
    }


    //------------------------------------
    public static GUI_Animation_PlayWhilePause Get(GameObject obj, bool noError_If_NotFound = false)
    {
        // Returns null when the object has no such component, and logs an error unless
        // noError_If_NotFound is set.
        GUI_Animation_PlayWhilePause au =
            obj.GetComponent(typeof(GUI_Animation_PlayWhilePause)) as GUI_Animation_PlayWhilePause;

        if (!au)
        {
            if (!noError_If_NotFound)
            {
                Debug.LogError("GUI_Animation_PlayWhilePause. No component in obj = " +
                                DebugMy.Hier(obj) + ". [GUI_Animation_PlayWhilePause. " +
                                MethodBase.GetCurrentMethod().Name + "]");
            }
        }

        return au;
    }//Get




}
