using UnityEngine;

public class App
{
    // Is editor now
    public static bool Editor_Now(bool yes_Even_If_Playing = false)
    {
        // True only in the editor. While playing, it is true only if yes_Even_If_Playing.
        if (Application.isEditor)
        {
            if (!Application.isPlaying)
                return true;

            if (yes_Even_If_Playing)
                return true;
        }

        return false;
    }


    public static GameIs GPA_GameIs_EvenEditor()
    {
        GamePlayAdditions gpa = GPA_Get_EvenEditor(true); // not try find allways. Only if play or PUSH buttons
        if (!gpa)
        {
            // Used when there is no gpa: the static launch script first, then a script on the
            // "loading graphics" object.
            Logo_And_Launch lauScript = Logo_And_Launch.script;
            if (!lauScript)
            {
                GameObject gu = ProcsUnityMy.GameObject_Find("loading graphics", false);
                if (gu) lauScript = Logo_And_Launch.Get(gu, false);
            }
            if (lauScript)
            {
                // The bar value wins only in debug mode and when set; GameIs.None means unset.
                if (GamePlay.Debug_GameIs && lauScript.debug_GameIs_For_Bar != GameIs.None)
                {
                    return lauScript.debug_GameIs_For_Bar;
                }
                return GamePlay.gameIs;
            }
            Debug.LogError("App GPA_GameIs_EvenEditor. *. [App. ]");
            return GamePlay.gameIs;
        }

        // Without the flag, editor-only values apply only when not playing. In play mode GamePlay
        // values win.
        if (Editor_Now())
            return gpa.gameIs_ONLY_Editor;
        else
            return GamePlay.gameIs;
    }


    public static GameSubIs GPA_GameSubIs_EvenEditor()
    {
        GamePlayAdditions gpa = GPA_Get_EvenEditor(true); // not try find allways. Only if play or PUSH buttons
        if (!gpa)
        {
            Logo_And_Launch lauScript = Logo_And_Launch.script;
            if (!lauScript)
            {
                GameObject gu = ProcsUnityMy.GameObject_Find("loading graphics", false);
                if (gu) lauScript = Logo_And_Launch.Get(gu, false);
            }
            if (lauScript)
            {
                // Gated on debug_GameIs_For_Bar, not on the sub value, so a set GameIs also forces
                // the bar GameSubIs.
                if (GamePlay.Debug_GameIs && lauScript.debug_GameIs_For_Bar != GameIs.None)
                {
                    return lauScript.debug_GameSubIs_For_Bar;
                }
                return GamePlay.gameSubIs;
            }
            Debug.LogError("App GPA_GameSubIs_EvenEditor. *. [App. ]");
            return GamePlay.gameSubIs;
        }

        if (Editor_Now())
            return gpa.gameSubIs_ONLY_Editor;
        else
            return GamePlay.gameSubIs;
    }

    // In playing from bar, it doesn't work! _OK_  
    public static LanguageType GPA_LanguageIs_EvenEditor()
    {
        GamePlayAdditions gpa = GPA_Get_EvenEditor(true); // not try find allways. Only if play or PUSH buttons
        if (!gpa)
        {
            Logo_And_Launch lauScript = Logo_And_Launch.script;
            if (!lauScript)
            {
                GameObject gu = ProcsUnityMy.GameObject_Find("loading graphics", false);
                if (gu) lauScript = Logo_And_Launch.Get(gu, false);
            }

            if (lauScript)
            {
                // debug_LanguageIs_For_Bar works only if launch from Logo_And_Launch
                if (lauScript.debug_LanguageIs_For_Bar != LanguageType.None)
                {
                    // In playing from logo bar, it isn't ok!!!!! Sometimes, it run with Logo_And_Launch 
                    // Logo_And_Launch later destroyed but debug_LanguageIs_For_Bar can have value (what if none in case has error anyway)
                    if (!Editor_Now())
                    {
                        Debug.LogWarning("App GPA_LanguageIs_EvenEditor. Luanching with Logo_And_Launch. And debug_LanguageIs_For_Bar in not None. . [App. ]");
                        Debug.LogWarning("     But it usless in launching. Returning GamePlay.languageIs.");
                        return GamePlay.languageIs;
                    }
                    return lauScript.debug_LanguageIs_For_Bar;
                }

                // trying also check if we are debugging on windows/android. 
                // tested. ok. offen if not editor, than first launch has Default editor.run was before editor.
                // so setting "ru" or "en"
                if (Editor_Now())
                {
                    return GamePlay.Language_Default;
                }
                return GamePlay.languageIs;
            }
            Debug.LogError("App GPA_LanguageIs_EvenEditor. *. [App. ]");
            return GamePlay.languageIs;
        }

        if (Editor_Now())
            return gpa.languageIs_ONLY_Editor;
        else
            return GamePlay.languageIs;
    }

    public static uint GPA_GameFlags_EvenEditor()
    {
        GamePlayAdditions gpa = GPA_Get_EvenEditor(true); // not try find allways. Only if play or PUSH buttons
        if (!gpa)
        {
            Logo_And_Launch lauScript = Logo_And_Launch.script;
            if (!lauScript)
            {
                GameObject gu = ProcsUnityMy.GameObject_Find("loading graphics", false);
                if (gu) lauScript = Logo_And_Launch.Get(gu, false);
            }
            if (lauScript)
            {
                return GameFlags.Lite_Version_Bool(lauScript.debug_GameIs_Lite_Version); // can be not editor, than lauScript.debug_GameIs_Lite_Version is none:
            }
            Debug.LogError("App GPA_GameFlags_EvenEditor. !gpa and !lauScript. *. [App. ]");
            // With neither source found, no flags are returned.
            return 0;
        }

        return GameFlags.Lite_Version_Bool(gpa.gameIs_Lite_Version); // not editor
    }


    static public GamePlayAdditions GPA_Get_EvenEditor(bool noError_If_Not = false)
    {
        // Outside the editor, or while playing, only the static gpa set by Initialize is used,
        // with no scene search.
        if (!Editor_Now())
        {
            if (GamePlayAdditions.gpa == null)
            {
                if (!noError_If_Not)
                {
                    Debug.LogError("GamePlayAdditions GPA_Get_EvenEditor. _Not_ editor and no 'GamePlayAdditions.gpa' yet. . [GamePlayAdditions. ]");
                }
                return null;
            }

            return GamePlayAdditions.gpa;
        }

        // Probably has error: It caches GameObject in Editor in ProcsUnityMy.GameObject_Find!!!!!
        GameObject cameraMain = ProcsUnityMy.GameObject_Find("camera. Main", noError_If_Not);
        if (!cameraMain)
        {
            if (!noError_If_Not)
            {
                Debug.LogError("GamePlayAdditions GPA_Get_EvenEditor. Cant get camera-Main.. [GamePlayAdditions. ]");
            }
            return null;
        }


        GamePlayAdditions gpaLoc = cameraMain.GetComponent(typeof(GamePlayAdditions)) as GamePlayAdditions;
        if (!gpaLoc)
        {
            // Logged even when noError_If_Not is true.
            Debug.LogError("GamePlayAdditions GPA_Get_EvenEditor. No GamePlayAdditions in cameraMain. cameraObj = " + DebugMy.Hier(cameraMain) + ". [GamePlayAdditions. ]");
            return null;
        }
        return gpaLoc;
    }
}
