/*
 * Static helpers for GUI buttons and panels made of child objects: a button has a usu child shown
 * when idle and an act child shown when hit, plus optional chk and chk act children for a checked
 * state. The Button_HitTest_And_Update overloads narrow things down step by step, from a panel and
 * a name to a button object to its state objects. They end in Button_Update, which shows one state
 * based on a first hit test, followed by a second hit test that reports the click. A static reset
 * flag, set by update_Force_ResetToUsual_On and cleared by this component's Update after a short
 * real-time delay, forces buttons back to their idle state in the meantime. Panel_On and Panel_Off
 * switch a whole panel hierarchy on and off.
 */
using UnityEngine;

public class GUIMy : MonoBehaviour {


    /// <summary>
    /// While true, Button_Update reports no hit, so buttons show usu or chk and
    /// Button_HitTest_And_Update returns false.
    /// </summary>
    private static bool update_Force_ResetToUsual = false;
    private static bool update_Force_ResetToUsual_Auto_ReturnToFalse = true;
    /// <summary>
    /// Seconds of real time after which Update clears the reset flag.
    /// </summary>
    private static float update_Force_ReturnToFalse_InTime = 0.2f;
    private static float update_Force_ReturnToFalse_WasSetAtAbsoluteTime;
    //------------------------------------------------ on buttons
    public static void update_Force_ResetToUsual_On()
    {
        update_Force_ResetToUsual = true;
        // Real time is used so the timeout keeps running while the game's time scale is reduced.
        update_Force_ReturnToFalse_WasSetAtAbsoluteTime = Time.realtimeSinceStartup;
    }//
    //------------------------------------------
    public static bool IsButton(GameObject obj)
    {
        // An object with a GUIText or GUITexture counts as a display item; anything else counts as
        // a button, without checking here for usu or act children.
        if (obj.GetComponent<GUIText>())
        {
            return false;
        }
        if (obj.GetComponent<GUITexture>())
        {
            return false;
        }
        return true;
    }
    //------------------------------------------ Switch between states
    public static bool Button_Update(GameObject usu, GameObject act,
                                     GameObject chk = null, GameObject chk_act = null,
                                     bool isCheked = false, bool it_Panel_On = false)
    {
        //--------
        act.SetActive(false);
        // Every state object is hidden first, so at most one of them is active when the method
        // returns.
        usu.SetActive(false);

        if (chk)
        {
            chk.SetActive(false);
        }
        if (chk_act)
        {
            chk_act.SetActive(false);
        }

        //-------- 
        bool savedValue = InputProcs.hitTest_AllInput_TouchPhase_EndedEtc_NotUse;
        // The static InputProcs flag is swapped only around this hit test and put back right
        // after, so other hit tests keep the earlier value.
        InputProcs.hitTest_AllInput_TouchPhase_EndedEtc_NotUse = update_TouchPhase_EndedEtc_NotUse;

        bool hit = InputProcs.HitTest_AllInput(usu, false);

        InputProcs.hitTest_AllInput_TouchPhase_EndedEtc_NotUse = savedValue;

        // If reset to usual - then return false and usu will be active
        if (update_Force_ResetToUsual)
        {
            hit = false;
        }

        //----------

        if (chk && isCheked)
        {
            // A checked button shows chk act when hit and chk otherwise; if chk act is missing, a
            // hit leaves no state visible.
            if (hit)
            {
                if (chk_act)
                {
                    chk_act.SetActive(true);
                }
            }
            else
            {
                chk.SetActive(true);
            }

        }//if(chk)
        else
        {

            // For an unchecked button, or one without chk, act is shown when hit and usu
            // otherwise.
            if (hit)
            {
                act.SetActive(true);
            }
            else
            {
                usu.SetActive(true);
            }

        }//if(chk) else
        return hit;
    }//Button_Update
     //---------------------------------- 
    public static bool Button_HitTest_And_Update(GameObject usu, GameObject act,
                                                 GameObject chk, GameObject chk_act,
                                                 bool isCheked,
                                                 bool needUp,
                                                 GUI_Element parentGUIEle = null)
    {
        //-------------
        bool hit = Button_Update(usu, act, chk, chk_act, isCheked);
        // No hit, or a forced reset, ends here without the second test.
        if (!hit)
        {
            return false;
        }

        //-------------
        bool s = InputProcs.HitTest_AllInput(usu, true, needUp);
        // The result comes from this second test, run with needDown true and the caller's needUp.
        // The click sound plays only when that test succeeds with needUp set and a GUI_Element was
        // passed.
        if (s && needUp && parentGUIEle)
        {
            parentGUIEle.Sound_Click_Play();
        }

        return s;

    }//




    //---------------------- button must has 'usu' and 'act' child
    public static bool Button_HitTest_And_Update(GameObject usu, GameObject act,
                                                 GameObject chk = null, GameObject chk_act = null,
                                                 bool isCheked = false,
                                                 GUI_Element parentGUIEle = null)
    {
        //-------------
        return Button_HitTest_And_Update(usu, act, chk, chk_act, isCheked, true, parentGUIEle);

    }//Button_HitTest_And_Update

    //---------------------- button must has 'usu' and 'act' child
    public static bool Button_HitTest_And_Update(GameObject buttonToTest,
                                                 bool isCheked_IfHave = false,
                                                 bool check_If_Disabled = false)
    {
        // Inactive buttons report no hit unless check_If_Disabled is set.
        if (!check_If_Disabled)
        {
            if (!buttonToTest.activeInHierarchy)
            {
                return false;
            }
        }

        //--------
        if (!IsButton(buttonToTest))
        {
            Debug.LogError("GUIMy. Button_HitTest_And_Update. Not a button = " + buttonToTest.name +
                           " parent = " + ProcsUnityMy.Parent_Name_4Error(buttonToTest));
            return false;
        }

        //-------------
        GUI_Element geleButton = buttonToTest.GetComponent(typeof(GUI_Element)) as GUI_Element;

        GameObject usu = null;
        GameObject act = null;
        GameObject chk = null;
        GameObject chk_act = null;

        if (!geleButton)
        {
            // Without a GUI_Element, the state objects are found by the child names usu, act, chk
            // and chk act.
            usu = ProcsUnityMy.Object_Find_In_Children(buttonToTest, "usu", false);
            act = ProcsUnityMy.Object_Find_In_Children(buttonToTest, "act", false);

            // Can be no this children
            chk = ProcsUnityMy.Object_Find_In_Children(buttonToTest, "chk", true);
            chk_act = ProcsUnityMy.Object_Find_In_Children(buttonToTest, "chk act", true);
        }
        else
        {
            
                // With a GUI_Element, its own processing runs first, and then its usu, act, chk
                // and chk_act fields are used.
                geleButton.Button_HitTest_And_Update_Process();

            usu = geleButton.usu;
            act = geleButton.act;
            chk = geleButton.chk;
            chk_act = geleButton.chk_act;
        }

        // usu and act are required; chk and chk_act may stay null.
        if (!usu)
        {
            Debug.LogError("Button_HitTest_And_Update. Button without usu = " + buttonToTest.name +
                           ". Panel=" + ProcsUnityMy.Parent_Name_4Error(buttonToTest));
            return false;
        }
        if (!act)
        {
            Debug.LogError("Button_HitTest_And_Update. Button without act = " + buttonToTest.name +
                           ". Panel=" + ProcsUnityMy.Parent_Name_4Error(buttonToTest));
            return false;
        }
        //---------

        return Button_HitTest_And_Update(usu, act, chk, chk_act, isCheked_IfHave, geleButton);

    }//Button_HitTest_And_Update


    //----------------------- panel must has 'usu' and 'act' child
    public static bool Button_HitTest_And_Update(GameObject panel_Obj, string nameToTest, bool isCheked_IfHave = false,
                                                 GameObject canBeAlso_PanelObj = null)
    {
        //----------------
        GameObject obj = null;
        // Search order: the panel's GUI_Element fast lookup if it has one, otherwise a child
        // search. If nothing is found, the same two ways are tried on canBeAlso_PanelObj.
        GUI_Element gElePanel_Obj = panel_Obj.GetComponent(typeof(GUI_Element)) as GUI_Element;

        if (gElePanel_Obj)
        {
            obj = gElePanel_Obj.Obj_GetByName_Fast(nameToTest, true);
        }

        if (!gElePanel_Obj)
        {
            obj = ProcsUnityMy.Object_Find_In_Children(panel_Obj, nameToTest, true);
        }

        //---------------------
        if (!obj)
        {
            if (canBeAlso_PanelObj)
            {
                GUI_Element gEle_CanBeAlso_PanelObj = canBeAlso_PanelObj.GetComponent(typeof(GUI_Element)) as GUI_Element;

                if (gEle_CanBeAlso_PanelObj)
                {
                    obj = gEle_CanBeAlso_PanelObj.Obj_GetByName_Fast(nameToTest, true);
                }

                if (!gEle_CanBeAlso_PanelObj)
                {
                    obj = ProcsUnityMy.Object_Find_In_Children(canBeAlso_PanelObj, nameToTest, true);
                }

            }//if(canBeAlso_PanelObj)

        }//if(!obj)

        //---------------------
        if (!obj)
        {
            Debug.LogError("Button_HitTest_And_Update. Not found '" + nameToTest + "' in panel_Obj: " + DebugMy.Hier(panel_Obj)+
                           ". And canBeAlso_PanelObj = " + DebugMy.Hier(canBeAlso_PanelObj));
            Debug.LogError("     And canBeAlso_PanelObj = " + DebugMy.Hier(canBeAlso_PanelObj));

            return false;
        }


        //-----------

        return Button_HitTest_And_Update(obj, isCheked_IfHave);

    }//Button_HitTest_And_Update

    //--------------------------
    public static bool Somthing_HitTest(GameObject panel_Obj, string nameToTest, bool needDown = true)
    {
        // Only tests for a hit; no button state is changed.
        return InputProcs.HitTest_AllInput_In_Child(panel_Obj, nameToTest, needDown, true);
    }

    //--------------------------
    public static bool Somthing_HitTest(GameObject objectToTest, bool needDown = true)
    {
        return InputProcs.HitTest_AllInput(objectToTest, needDown);
    }

    //--------------------- panel On and Off

    public static void Panel_On(GameObject panel_Obj)
    {

        GameObject gObj_invisible = null;


        //---------------------- all usu visible
        Component[] ts = ProcsUnityMy.Transforms_As_ComponentArr_GetQuicken(panel_Obj, true);

        // First pass: switches on every collected transform and applies TweakMy activation where
        // present, before any element processing runs.
        foreach (Transform td in ts)
        {
            td.gameObject.SetActive(true);

            //----------- act must be disabled or it will be visible too and could not use GetComponent
            TweakMy tw = (TweakMy.Get(td.gameObject, true));
            if(tw)
            {
                tw.SetActive_WithTweaks_True();
            }
        }

        //---------------------- then per element: '@' children, buttons' usu/act, [invisible]
        foreach (Transform td in ts)
        {
            // Second pass: per-element processing, button states and the search for [invisible].
            GUI_Element gEle = GUI_Element.Get(td.gameObject, true);
            if (gEle)
            {
                gEle.Panel_On_Process();
            }

            //----------- but button is special
            if ((td.gameObject != panel_Obj) && (td.gameObject.transform.parent == panel_Obj.transform))
            {
                // Only direct children of the panel are treated as buttons here. Button_Update
                // then shows usu or act according to the current hit test.
                if (IsButton(td.gameObject))
                {
                    GameObject usu = ProcsUnityMy.Object_Find_In_Children(td.gameObject, "usu", false);
                    // A button without usu or act stops Panel_On at once, so later elements are
                    // not processed and [invisible] is not hidden.
                    if (!usu)
                    {
                        Debug.LogError("GUIMy. Button without usu = " + td.gameObject.name +
                                       ". Panel=" + panel_Obj.name + ". obj = " + DebugMy.Hier(td.gameObject));
                        return;
                    }

                    GameObject act = ProcsUnityMy.Object_Find_In_Children(td.gameObject, "act", false);
                    if (!act)
                    {
                        Debug.LogError("GUIMy. Button without act = " + td.gameObject.name +
                                       ". Panel=" + panel_Obj.name + ". obj = " + DebugMy.Hier(td.gameObject));
                        return;
                    }

                    Button_Update(usu, act, null, null, false, true);
                }//if(IsButton(td.gameObject))
            }//if (td.gameObject != panel_Obj)

            //---------------
            if (td.gameObject.name == "[invisible]")
            {
                // A panel may hold only one [invisible] object; a second one stops Panel_On in the
                // same way.
                if (gObj_invisible)
                {
                    Debug.LogError("GUIMy. More than one '[invisible]' objects. Panel=" + panel_Obj.name);
                    return;
                }
                gObj_invisible = td.gameObject;
            }

        }//for


        //------------------------- after all - [invisible] will be invisible
        if (gObj_invisible)
        {
            // Hidden last, because the first pass switched it on along with everything else.
            ProcsUnityMy.ObjectAndChildren_Active(gObj_invisible, false);
        }

        return;

    }//Panel_On


    //-------------------
    public static void Panel_Set_Active_False(GameObject panel_Obj)
    {

        // With true, GetComponentsInChildren also returns inactive objects and the panel itself,
        // so the whole panel ends up inactive.
        Component[] ts = panel_Obj.GetComponentsInChildren(typeof(Transform), true);
        if (ts != null)
        {
            foreach (Transform td in ts)
            {
                td.gameObject.SetActive(false);
            }
        }


        //----------- Animator sometimes must be resset too
        AnimatorMy aniTest = panel_Obj.GetComponent(typeof(AnimatorMy)) as AnimatorMy;
        // Runs after deactivation, and only when the panel carries an AnimatorMy.
        if (aniTest)
        {
            aniTest.Reset_Do();
        }

    }//Panel_SetActiveFalse

    //--------------------
    public static void Panel_Off(GameObject panel_Obj, bool keepVisible = false)
    {
        // With keepVisible true, this call does nothing.
        if (!keepVisible)
        {
            Panel_Set_Active_False(panel_Obj);
        }
    }

    //---------------------
    public static bool update_TouchPhase_EndedEtc_NotUse;
    //-------------------
    public static void Log_AllTouches(GameObject guiPanel_Obj = null, bool shortVersion = false)
    {
        // shortVersion leaves out deltaPosition and deltaTime for each touch.
        Debug.Log("------------------------------ touches start");

        Debug.Log("frame = " + Time.frameCount);
        if (guiPanel_Obj)
        {
            Debug.Log("panel = " + guiPanel_Obj.name);
        }

        //-----
        foreach (Touch t in Input.touches)
        {
            Debug.Log("~~~~~~~~~");
            Debug.Log("id = " + t.fingerId);
            Debug.Log("        position = " + t.position);
            if (!shortVersion)
            {
                Debug.Log("        deltaPosition = " + t.deltaPosition);
            }

            if (!shortVersion)
            {
                Debug.Log("        deltaTime = " + t.deltaTime);
            }

            Debug.Log("        tapCount = " + t.tapCount);
            Debug.Log("        phase = " + t.phase);

        }
        Debug.Log("------------------------------ touches end");

    }//Log_AllTouches

    //-------------
    void Update()
    {
        // Runs only while a GUIMy component is active in the scene. For example, a flag set at
        // real time 10.0 is cleared on the first frame after 10.2.
        if (update_Force_ResetToUsual_Auto_ReturnToFalse)
        {
            if (update_Force_ResetToUsual &&
                update_Force_ReturnToFalse_WasSetAtAbsoluteTime + update_Force_ReturnToFalse_InTime < Time.realtimeSinceStartup)
            {
                update_Force_ResetToUsual = false;
            }

        }//if(update_Force_ResetToUsual_Auto_ReturnToFalse)

    }


}//GUIMy
