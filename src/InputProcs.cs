/*
 * Hit-tests GUIText and GUITexture objects against touches and the left mouse button.
 * HitTest_AllInput is the core. When HitTest_WorkOnlyOn_WasKeyDown_Obj is set, it first remembers
 * in static fields the object a press began on and the one remembered before it, then rejects
 * every other object, so a finger or cursor that slides onto a control does not trigger it.
 * HitTest_Coord does the geometric test and the _In_Child variants find a named child first.
 * HitInput_Reset and the panel handlers drop the remembered objects. It relies on
 * InputMy.Initialize choosing touch or mouse, and on InputMy's per-frame updates for mouse deltas.
 */
using System.Reflection;
using UnityEngine;

//Разные процедуры для 'Input' работы

public class InputProcs {
    /// <summary>
    /// Read only by HitTest_AllInput on touch devices. When set, Ended and Canceled touches are
    /// ignored in the needButton false path, and the hold path (needButton true, needUp and
    /// needDown false) matches no touch at all.
    /// </summary>
    public static bool hitTest_AllInput_TouchPhase_EndedEtc_NotUse = false; //this need if touch end after second touch(or other none first touch) began
                                                                            //  this is needed only at ContinueUnsubtraction() at GameSlider_OnePart - normal play that two touches not work
                                                                            //     but then not need real-time touches (tutorial map start with two diod. dont need just ContinueUnsubtraction())

    public static bool HitTest_WorkOnlyOn_WasKeyDown_Obj = true;

    /// <summary>
    /// Object the latest press landed on, tracked only while HitTest_WorkOnlyOn_WasKeyDown_Obj is
    /// true; null when no press is remembered.
    /// </summary>
    public static GameObject hitTest_WasKeyDown_Obj = null;
    public static int       hitTest_WasKeyDown_Obj_FingerId = -1;
    public static GameObject hitTest_WasKeyDown_Obj_LastFrame; //for debug catch error
    /// <summary>
    /// Movement and elapsed time of the remembered press since the previous update: zero on the
    /// press frame, then Unity's touch deltas or the mouse delta computed from InputMy.
    /// </summary>
    public static Vector2    hitTest_WasKeyDown_Obj_DeltaPosition = Vector2.zero;
    public static float      hitTest_WasKeyDown_Obj_DeltaTime = 0;
    /// <summary>
    /// Previous remembered object, kept when a new press lands elsewhere so that both still pass
    /// the filter; both are cleared together.
    /// </summary>
    public  static GameObject hitTest_WasKeyDown_Obj_Second = null;

    //for debug error messages interior
    public static float debug__hitTest_Success__Last_Time_frameCount = -1;
    public static int        debug__hitTest_Success__fingerId = 0;
    public static float      debug__hitTest_Success__deltaTime = 0;
    public static UnityEngine.TouchPhase debug__hitTest_Success__Touch_Phase = TouchPhase.Ended;

    public  static void HitInput_Reset() {
        hitTest_WasKeyDown_Obj = null;
        hitTest_WasKeyDown_Obj_Second = null;
    }

    // 
    //  On_Panel_On,  On_Panel_Off
    // 
    public static void On_Panel_On (GameObject panel) {
        // A panel change resets the remembered press and the gameplay's realtime slider and button
        // state, so a press begun before the switch fails the object filter afterwards.
        HitInput_Reset();      GamePlay.gp.RealTime_Input_Slider_Reset__Varibales();   GamePlay.gp.RealTime_Input_Buttons_Reset__Varibales();
    }
    public static void On_Panel_Off(GameObject panel) {
        HitInput_Reset();      GamePlay.gp.RealTime_Input_Slider_Reset__Varibales();   GamePlay.gp.RealTime_Input_Buttons_Reset__Varibales();
    }

    /// <summary>
    /// Logs an error naming this method and returns false on every call; no coordinate test is
    /// made.
    /// </summary>
    public static bool HitTest_Coord_InLevel_Button(GameObject obj, GUI_Element guiElem, Vector3 screenCoordinates) {
        Debug.LogError("InputProcs. Was in K.. [" + "InputProcs. " + MethodBase.GetCurrentMethod().Name + "]");
        return false;
    }

    //
    //  works only for GUIText or GUITexture - as HitTest(Vector3 screenCoordinates)
    //  
    public static bool HitTest_Coord(GameObject obj, Vector3 screenCoordinates) {
        // GUIText is checked before GUITexture, so if an object carries both, only the text's area
        // counts.
        if (obj.GetComponent<GUIText>() ) {   return obj.GetComponent<GUIText>().HitTest(screenCoordinates); }
        if (obj.GetComponent<GUITexture>() ) {   return obj.GetComponent<GUITexture>().HitTest(screenCoordinates); }

        Debug.LogError("HitTest_Coord. No GUIXxx in '" + obj.name + ". Parent=" + ProcsUnityMy.Parent_Name_4Error(obj));
            if (obj.transform.parent)
            { Debug.LogError("               No GUIXxx. Parent = '" + obj.transform.parent); }
           return false;
    }

    public static void HitTest_WasKeyDown_Obj_Second_Clear() { hitTest_WasKeyDown_Obj_Second = null; }

    /// <summary>
    /// needButton false matches any touch over obj, or the cursor over obj with or without a
    /// button. Otherwise needUp matches a release, needDown a press, and both false a held touch or
    /// button. The touch branch runs under InputMy.touchUse, the mouse branch under
    /// InputMy.mouseUse, and the first match returns true.
    /// </summary>
    public static bool HitTest_AllInput(GameObject obj, bool needButton = true, bool needUp = true, bool needDown = false) {
        if (InputMy.touchUse) { //true - for touch devices .. false - for PC
            if (HitTest_WorkOnlyOn_WasKeyDown_Obj) { //#tchsld# #WorkOnlyOn_WasKeyDown_Obj#

                //First: check "touch down" at first time gameObject was touched
                foreach (Touch touchTmp in Input.touches) {
                    // A new touch over obj makes it the remembered object; if another object was
                    // remembered, that one moves into the Second slot.
                    if (touchTmp.phase == TouchPhase.Began) {
                    if (HitTest_Coord(obj, touchTmp.position) ) {
                        if (hitTest_WasKeyDown_Obj != obj) { hitTest_WasKeyDown_Obj_Second = hitTest_WasKeyDown_Obj; } //#227#
                        hitTest_WasKeyDown_Obj      = obj;
                        hitTest_WasKeyDown_Obj_FingerId = touchTmp.fingerId;
                        hitTest_WasKeyDown_Obj_DeltaPosition = Vector2.zero;
                        hitTest_WasKeyDown_Obj_DeltaTime     = 0;
                    }
                    }
                    // Continuing phases of the remembering finger refresh the deltas from Unity's
                    // own per-touch values.
                    if (hitTest_WasKeyDown_Obj == obj && hitTest_WasKeyDown_Obj_FingerId == touchTmp.fingerId && touchTmp.phase != TouchPhase.Began) { 
                        hitTest_WasKeyDown_Obj_DeltaPosition =  touchTmp.deltaPosition;
                        hitTest_WasKeyDown_Obj_DeltaTime     =  touchTmp.deltaTime; //Time since last result was returned (phase change or stationary movement). - documentation
                    }
                }

            // Filter: an object that no current press began on returns false here, before any
            // phase test runs.
            if (obj != hitTest_WasKeyDown_Obj && obj != hitTest_WasKeyDown_Obj_Second) { return false; } //#227#

                // Ended touches still count in touchCount on their release frame, so the
                // remembered objects survive that frame's up test and are cleared on the first
                // frame with no touches.
                if (Input.touchCount == 0) { hitTest_WasKeyDown_Obj = null;   hitTest_WasKeyDown_Obj_Second = null; }
            }

            //Second: simple checking if touch.phase == ...
            foreach (Touch touchTmp in Input.touches) {

                if (!needButton) { // If we need neither up nor down - we need moved, or staationary (need in game's level buttons - Restart etc)
                    
                    // With the flag off, a touch in any phase over obj counts; with it on, lifting
                    // or cancelled fingers are skipped.
                    bool tchEndetc_OK = true; //hitTest_AllInput_TouchPhase_EndedEtc_NotUse
                    if (hitTest_AllInput_TouchPhase_EndedEtc_NotUse) { //this need if touch end after second touch(or other none first touch) began
                        if (touchTmp.phase == TouchPhase.Ended || touchTmp.phase == TouchPhase.Canceled ) { tchEndetc_OK = false; }                        
                    }
                    if (tchEndetc_OK) { if (HitTest_Coord(obj, touchTmp.position)) { return (true); } }
                    
                } else { 

                    if (needUp && touchTmp.phase == TouchPhase.Ended)  { if (HitTest_Coord(obj, touchTmp.position)) { return (true); } }
                    // A down hit clears both remembered objects, so with the filter on, this
                    // touch's later moves and release fail the filter until a new press lands on
                    // obj.
                    if (needDown && touchTmp.phase == TouchPhase.Began)  { if (HitTest_Coord(obj, touchTmp.position)) { hitTest_WasKeyDown_Obj = null;   hitTest_WasKeyDown_Obj_Second = null; return(true); } }
                    if (!needUp && !needDown && ( (!hitTest_AllInput_TouchPhase_EndedEtc_NotUse) && (touchTmp.phase != TouchPhase.Ended) && (touchTmp.phase != TouchPhase.Canceled) ) ) {
                        if (GamePlay.DEBUG) {
                            if (debug__hitTest_Success__Last_Time_frameCount != Time.frameCount) {
                                debug__hitTest_Success__Last_Time_frameCount = Time.frameCount;
                                debug__hitTest_Success__fingerId = touchTmp.fingerId;
                                debug__hitTest_Success__deltaTime = touchTmp.deltaTime;
                                debug__hitTest_Success__Touch_Phase = touchTmp.phase;
                            }
                        }
                        if (HitTest_Coord(obj, touchTmp.position)) { return (true); }
                    }
                }
            } //foreach
        }


        //For Mouses
        if (InputMy.mouseUse) {
            if (HitTest_WorkOnlyOn_WasKeyDown_Obj) { //#tchsld# #WorkOnlyOn_WasKeyDown_Obj#
                
                //First: catch main_down_button
                bool flg_Down = false;
                // Mouse press over obj gets the same bookkeeping as a touch press, with finger id
                // -1. flg_Down keeps the delta update below from running on the press frame.
                if (Input.GetMouseButtonDown(0) ) {
                if (HitTest_Coord(obj, Input.mousePosition) ) { 
                    if (hitTest_WasKeyDown_Obj != obj) { hitTest_WasKeyDown_Obj_Second = hitTest_WasKeyDown_Obj; } //#227#
                    hitTest_WasKeyDown_Obj      = obj;
                    hitTest_WasKeyDown_Obj_FingerId = -1; //HAND:  Mouse click is not finger
                    hitTest_WasKeyDown_Obj_DeltaPosition = Vector2.zero;
                    hitTest_WasKeyDown_Obj_DeltaTime     = 0;
                    flg_Down = true;
                }
                }

                //Second: also need delta positions result for hitTest_WasKeyDown_Obj
                if (obj != hitTest_WasKeyDown_Obj && obj != hitTest_WasKeyDown_Obj_Second) { //#227#
                    // Reached only for objects no press began on. A different remembered object
                    // always rejects obj. With none remembered, button queries are rejected, while
                    // hover is rejected only while the button is held. Further down, both objects
                    // are cleared once the button is neither held nor released this frame, so the
                    // release frame still passes this filter.
                    if (hitTest_WasKeyDown_Obj != null) { return false; }
                    else { if (needButton) { return false; }
                           else { if (Input.GetMouseButton(0) ) { return false; }  } }
                }
                
                //All: clear boolean if mouse buttons not pressed
                if (!Input.GetMouseButton(0) && !Input.GetMouseButtonUp(0) ) {   hitTest_WasKeyDown_Obj = null;   hitTest_WasKeyDown_Obj_Second = null; }
                
                //Результат опр. дельта позиций перемещения 
                if (!flg_Down && hitTest_WasKeyDown_Obj == obj && hitTest_WasKeyDown_Obj_FingerId == -1) {
                    // Cursor movement since InputMy.Update_Do_AtEnd stored the position last
                    // frame, timed by InputMy.deltaTime_Real; for example, (130, 80) after (100,
                    // 80) gives (30, 0).
                    hitTest_WasKeyDown_Obj_DeltaPosition = (Vector2)Input.mousePosition - InputMy.mousePosition_LastFrame;
                    hitTest_WasKeyDown_Obj_DeltaTime     =  InputMy.deltaTime_Real;
                }
            }

            // Hover: the cursor over obj counts whether or not a button is pressed.
            if (!needButton) { if (HitTest_Coord(obj, Input.mousePosition)) { return true; } 
            } else {

                // Left button only: the up test uses the frame of release, the down test the frame
                // of press, and the hold test any frame the button is down.
                if (needUp   && Input.GetMouseButtonUp(0))   { if (HitTest_Coord(obj, Input.mousePosition)) { return true; } }
                if (needDown && Input.GetMouseButtonDown(0)) { if (HitTest_Coord(obj, Input.mousePosition)) { return true; } }
                if (!needUp && !needDown && Input.GetMouseButton(0)) { if (HitTest_Coord(obj, Input.mousePosition)) { return true; } }
            }
        }

        return false;
    }


    //returns true if found, false if not
    public static bool HitTest_Coord_In_Child(GameObject parentObj, string  childName,      Vector3 screenCoordinates) {

        // A missing child logs an error and reports a miss instead of throwing.
        GameObject target_Child = ProcsUnityMy.Object_Find_In_Children(parentObj, childName);
        if (target_Child == null) { Debug.LogError("HitTest_In_Child. Not found '" + childName + "' in: " +parentObj.name);  return false; }
        return HitTest_Coord(target_Child, screenCoordinates);
    }

    public static bool HitTest_AllInput_In_Child(GameObject parentObj, string  childName,    bool needButton = true, bool needUp = true, bool needDown = false) {

        GameObject target_Child = ProcsUnityMy.Object_Find_In_Children(parentObj, childName);
        if (target_Child == null) { Debug.LogError("HitTest_In_Child. Not found '" + childName + "' in: " + parentObj.name);  return false; }
        return HitTest_AllInput(target_Child, needButton, needUp, needDown);
    }
    /// <summary>
    /// Dumps the frame number, the optional panel name and every current touch; shortVersion leaves
    /// out deltaPosition and deltaTime.
    /// </summary>
    public static void Log_AllTouches(GameObject guiPanel_Obj = null, bool shortVersion = false) {
        Debug.Log("------------------------------ touches start"); 
        Debug.Log("frame = " + Time.frameCount);
        if (guiPanel_Obj)   { Debug.Log("panel = " + guiPanel_Obj.name);}
        foreach (Touch touchTmp in Input.touches) {
            Debug.Log("~~~~~~~~~");
            Debug.Log("id = " + touchTmp.fingerId);
            Debug.Log("        position = " + touchTmp.position);
            if (!shortVersion)
            Debug.Log("        deltaPosition = " + touchTmp.deltaPosition);
            if (!shortVersion)
            Debug.Log("        deltaTime = " + touchTmp.deltaTime);
            Debug.Log("        tapCount = " + touchTmp.tapCount);
            Debug.Log("        phase = " + touchTmp.phase);
        }
        Debug.Log("------------------------------ touches end"); 
    }
}
