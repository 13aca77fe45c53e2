using UnityEngine;

public class InputMy {
    //variables
    public static bool      touchUse = false;              //  I need some boolean at start game (for seeing if this plaform has touches .. _or_mouses())
    public static bool      mouseUse = false;              //  I need some boolean at start game (for seeing if this plaform has touches .. _or_mouses())
    public static float     time_Last_Real = 0;
    public static float     deltaTime_Real = 0;            //Time.deltaTime will not work at PAUSED situation, so I have right now my deltaTime, working when this.Update() called
    public static Vector2   mousePosition_LastFrame = Vector2.zero;

    //methods
    public static bool Initialize() {
        //Init.
        touchUse = false;
        // Only iOS, Android and WP8 count as touch platforms; the same three turn mouseUse off
        // below.
        if (Application.platform == RuntimePlatform.IPhonePlayer)    { touchUse = true; }
        if (Application.platform == RuntimePlatform.Android)         { touchUse = true; }
        if (Application.platform == RuntimePlatform.WP8Player)       { touchUse = true; }
        
        mouseUse = true;
        if (Application.platform == RuntimePlatform.IPhonePlayer)    { mouseUse = false; }
        if (Application.platform == RuntimePlatform.Android)         { mouseUse = false; }
        if (Application.platform == RuntimePlatform.WP8Player)       { mouseUse = false; }

        return true;
    }

    //------------------------------------------------
    //  The reason: 
    //  we need to check mouse input not only at OnMouse(), but even somewhere in code, for example  to clear mouse clicks when "pause" active
    //  
    //  The realisation:
    //  add bool variable, for example  'hitTest_WasKeyDown_Obj',  which will be checked just at HitTest() methods
    //  
    //------------------------------------------------
    //
    public static void Update_Do() {
        // The first call after startup sees time_Last_Real = 0, so that delta equals the whole
        // time since startup.
        deltaTime_Real = Time.realtimeSinceStartup - time_Last_Real;
        time_Last_Real = Time.realtimeSinceStartup;
    }
    public static void Update_Do_AtEnd() {
        // Call this last in the frame, so during the next frame this holds the previous frame's
        // position.
        mousePosition_LastFrame = Input.mousePosition;
    }
}
