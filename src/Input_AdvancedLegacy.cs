/*
 * Runs a GUI hit test that can skip one finger or watch only one, and publishes the last tested
 * coordinate and the matched touch in static fields for the caller to read. Release and hold hits
 * are refused when GamePlay.gp.gui_Current_Panel differs from the panel that was current at the
 * last touch began or mouse press, so a press started on one panel cannot complete on another.
 * Touches are scanned first. The mouse is checked after them on platforms other than iPhone,
 * Android and WP8, using a platform test of its own.
 */
using UnityEngine;

public class Input_AdvancedLegacy {
    
    /// <summary>
    /// Coordinates most recently passed to ADVANCED_LEGACY_HitTest_Coord, kept whether or not they
    /// hit; a continuing touch on the watched finger also writes its position here.
    /// </summary>
    public static Vector3      advancedLegacy_HitTest_Coord__Last_ScreenCoordinates;
    /// <summary>
    /// Set false at the start of each AllInput call. It becomes true, with the touch copied into
    /// the next field, only when a touch produced the hit; mouse hits leave it false.
    /// </summary>
    public static bool         advancedLegacy_HitTest_AllInput__Last_TouchWas;
    public static Touch        advancedLegacy_HitTest_AllInput__Last_TouchUnity;    
    /// <summary>
    /// Panel current at the last Began touch or mouse-down, compared by the release and hold tests.
    /// </summary>
    private static GameObject hitTest_TouchBegin__Gui_Current_Panel; // #2006#

    public static int debug__hitTest_Success__fingerId = 0;
    public static float debug__hitTest_Success__Last_Time_frameCount = -1;
    public static float debug__hitTest_Success__deltaTime = 0;
    public static UnityEngine.TouchPhase debug__hitTest_Success__Touch_Phase = TouchPhase.Ended;

    /// <summary>
    /// Same test as InputProcs.HitTest_Coord, after storing the coordinates.
    /// </summary>
    public static bool ADVANCED_LEGACY_HitTest_Coord(GameObject obj, Vector3 screenCoordinates) { //Vector3 screenCoordinates - координаты экрана
        advancedLegacy_HitTest_Coord__Last_ScreenCoordinates = screenCoordinates;

        if (obj.GetComponent<GUIText>() ) {   return obj.GetComponent<GUIText>().HitTest(screenCoordinates); }
        if (obj.GetComponent<GUITexture>() ) {   return obj.GetComponent<GUITexture>().HitTest(screenCoordinates); }

        Debug.LogError("HitTest_Coord. No GUIXxx in '" + obj.name + ". Parent=" + ProcsUnityMy.Parent_Name_4Error(obj));
            if (obj.transform.parent)
            { Debug.LogError("               No GUIXxx. Parent = '" + obj.transform.parent); }
           return false;
    }//ADVANCED_LEGACY_HitTest_Coord

    /// <summary>
    /// touch_NotUse excludes one finger and touch_Only restricts the scan to one finger; their bool
    /// partners switch each filter on. endedEtc_NotUse and the need flags work as in
    /// InputProcs.HitTest_AllInput.
    /// </summary>
    public static bool  ADVANCED_LEGACY_HitTest_AllInput(GameObject obj,  bool touch_NotUse_Is, Touch touch_NotUse,   bool touch_Only_Is, Touch touch_Only,  bool touch_Only_ContinueIsEnough, bool endedEtc_NotUse,   bool needButton = true, bool needUp = true, bool needDown = false) {
        Input_AdvancedLegacy.advancedLegacy_HitTest_AllInput__Last_TouchWas = false;
        foreach (Touch touchTmp in Input.touches) {

            if (touch_NotUse_Is) {
            if (touchTmp.fingerId == touch_NotUse.fingerId) {continue; }
            }

            if (touch_Only_Is) { //force change touch
                if (touchTmp.fingerId == touch_Only.fingerId) {
                    // A moving or stationary watched finger returns true with no coordinate test.
                    // Ended, Canceled or Began return false at once, ending the scan. Without this
                    // flag, the watched finger falls through to the normal tests.
                    if (touch_Only_ContinueIsEnough) { //It forces watching any continuing phase on this finger-id and that is enough
                        if (touchTmp.phase == TouchPhase.Stationary || touchTmp.phase == TouchPhase.Moved) { 
                            Input_AdvancedLegacy.advancedLegacy_HitTest_Coord__Last_ScreenCoordinates = (Vector3)touchTmp.position;
                            Input_AdvancedLegacy.advancedLegacy_HitTest_AllInput__Last_TouchWas = true; 
                            Input_AdvancedLegacy.advancedLegacy_HitTest_AllInput__Last_TouchUnity = touchTmp;
                            return true; 
                        }
                        if (touchTmp.phase == TouchPhase.Ended || touchTmp.phase == TouchPhase.Canceled    ) { return false; } //Last touch must not be true - otherwise slider will twive two same 10 pixels at one separation and the will be gap-freeze. #LastTouch#
                        if (touchTmp.phase == TouchPhase.Began ) { Debug.LogError("ADVANCED_LEGACY_HitTest_AllInput. Touch._Began_ but touch_Only_Is. Not right."); return false; }
                    }
                } else {continue; }
            }

            // Recorded before the tests, so a release or hold in a later frame compares against
            // the panel the touch began on.
            if (touchTmp.phase == TouchPhase.Began) { hitTest_TouchBegin__Gui_Current_Panel = GamePlay.gp.gui_Current_Panel;}

            if (!needButton) { 
                bool tchEndetc_OK = true; //endedEtc_NotUse
                // With endedEtc_NotUse, lifting or cancelled fingers cannot match the needButton
                // false path.
                if (endedEtc_NotUse) { //this need if touch end after second touch(or other none first touch) began
                    if (touchTmp.phase == TouchPhase.Ended || touchTmp.phase == TouchPhase.Canceled ) { tchEndetc_OK = false; }                        
                }
                if (tchEndetc_OK) { if (ADVANCED_LEGACY_HitTest_Coord(obj, (Vector3)touchTmp.position) ) { Input_AdvancedLegacy.advancedLegacy_HitTest_AllInput__Last_TouchWas = true; Input_AdvancedLegacy.advancedLegacy_HitTest_AllInput__Last_TouchUnity = touchTmp; return true; } }
            } else { 
                if (needUp && touchTmp.phase == TouchPhase.Ended)  { //#2006#
                        // A panel change since the press ends the whole call with false, not just
                        // the test for this touch.
                        if (hitTest_TouchBegin__Gui_Current_Panel != GamePlay.gp.gui_Current_Panel) { return false; }
                    if (ADVANCED_LEGACY_HitTest_Coord(obj, (Vector3)touchTmp.position) ) { Input_AdvancedLegacy.advancedLegacy_HitTest_AllInput__Last_TouchWas = true; Input_AdvancedLegacy.advancedLegacy_HitTest_AllInput__Last_TouchUnity = touchTmp; return true; } 
                }
                // Press hits have no panel check.
                if (needDown && touchTmp.phase == TouchPhase.Began && ADVANCED_LEGACY_HitTest_Coord(obj, (Vector3)touchTmp.position) ) { Input_AdvancedLegacy.advancedLegacy_HitTest_AllInput__Last_TouchWas = true; Input_AdvancedLegacy.advancedLegacy_HitTest_AllInput__Last_TouchUnity = touchTmp; return(true); }
                // Hold needs endedEtc_NotUse off and an active touch phase; the debug snapshot is
                // taken before the panel check, whether or not the touch hits.
                if (!needUp && !needDown && ( (!endedEtc_NotUse) && (touchTmp.phase != TouchPhase.Ended) && (touchTmp.phase != TouchPhase.Canceled) ) ) {
                    if (GamePlay.DEBUG) {
                        if (debug__hitTest_Success__Last_Time_frameCount != Time.frameCount) {
                            debug__hitTest_Success__Last_Time_frameCount = Time.frameCount;
                            debug__hitTest_Success__fingerId = touchTmp.fingerId;
                            debug__hitTest_Success__deltaTime = touchTmp.deltaTime;
                            debug__hitTest_Success__Touch_Phase = touchTmp.phase;
                        }
                    }
                        if (hitTest_TouchBegin__Gui_Current_Panel != GamePlay.gp.gui_Current_Panel) { return false; }
                    if (ADVANCED_LEGACY_HitTest_Coord(obj, (Vector3)touchTmp.position)) { Input_AdvancedLegacy.advancedLegacy_HitTest_AllInput__Last_TouchWas = true; Input_AdvancedLegacy.advancedLegacy_HitTest_AllInput__Last_TouchUnity = touchTmp; return true; }
                }
            }
        }


        // Mouse input is used on every platform except the three mobile players listed,
        // independently of InputMy.mouseUse.
        bool isPC = true;
        if (Application.platform == RuntimePlatform.IPhonePlayer)    { isPC = false; } 
        if (Application.platform == RuntimePlatform.Android)         { isPC = false; } 
        if (Application.platform == RuntimePlatform.WP8Player)       { isPC = false; } 

        if (isPC) { //only for PC
            // Mouse hits return true without setting the Last_Touch fields.
            if (Input.GetMouseButtonDown(0)) { hitTest_TouchBegin__Gui_Current_Panel = GamePlay.gp.gui_Current_Panel;}
            if (!needButton) { if (ADVANCED_LEGACY_HitTest_Coord(obj, Input.mousePosition)) { return true; } 
            } else {
                if (needUp  && Input.GetMouseButtonUp(0)) {
                                                if (hitTest_TouchBegin__Gui_Current_Panel != GamePlay.gp.gui_Current_Panel) { return false; }
                                            if (ADVANCED_LEGACY_HitTest_Coord(obj, Input.mousePosition)) { return true; }
                }
                if (needDown && Input.GetMouseButtonDown(0)) { if (ADVANCED_LEGACY_HitTest_Coord(obj, Input.mousePosition)) { return true; } }
                if (!needUp && !needDown && Input.GetMouseButton(0)) {
                                                if (hitTest_TouchBegin__Gui_Current_Panel != GamePlay.gp.gui_Current_Panel) { return false; }
                                            if (ADVANCED_LEGACY_HitTest_Coord(obj, Input.mousePosition)) { return true; }
                }
            }
        }

        return false;
    }

}
