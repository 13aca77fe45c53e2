/*
 * Holds the camera's screen box component, which other behaviours read to get the visible area in
 * world space, as Behaviour_HeroOutPointer does through GamePlay.camera_Beh_CameraMain.
 */
using System.Reflection;
using UnityEngine;


public class Behaviour_CameraMain : OneGameBehaviour
{
    /// <summary>
    /// Must be assigned in the inspector; Initialize_Do only logs an error when it is missing.
    /// </summary>
    public Behaviour_Colliders_BoxOneStrict boxStrict_ScreenWorld = null;



    public override void Reset_Do()
    {
        base.Reset_Do();
    }

    /// <summary>
    /// Runs once: the initialized guard turns repeat calls into no-ops, and the base call is made
    /// before the field check.
    /// </summary>
    public override void Initialize_Do(OneGameObj oneGameObj_Param)
    {
        // Once

        if (initialized == true)
        {
            return;
        }
        
        
        // Super
        
        base.Initialize_Do(oneGameObj_Param);

        
        // Err
        
        if (boxStrict_ScreenWorld == null)
        {
            Debug.LogError("Behaviour_CameraMain. !boxStrict_ScreenWorld. obj = " + DebugMy.Hier(gameObject)
                + ". [Behaviour_HeroOutPointer. " + MethodBase.GetCurrentMethod().Name + "]");
            return;
        }
    }

    /// <summary>
    /// Returns null if the object has no such component, and logs the miss unless
    /// noError_If_NotFound is true.
    /// </summary>
    public static Behaviour_CameraMain Get(GameObject obj, bool noError_If_NotFound = false)
    {
        Behaviour_CameraMain comp = obj.GetComponent(typeof(Behaviour_CameraMain)) as Behaviour_CameraMain;
        if (comp == null && noError_If_NotFound == false)
        {
            Debug.LogError("Behaviour_CameraMain. No component in obj = " + DebugMy.Hier(obj)
                + ". [Behaviour_CameraMain. " + MethodBase.GetCurrentMethod().Name + "]");
        }

        return comp;
    }
}
