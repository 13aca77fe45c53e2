/*
 * Keeps per-language text and font size for the GUIText on its own GameObject and swaps them in
 * when the game language changes. Each component holds an array of LanguageSwitchInfo entries,
 * while a static table maps each language to its LanguageTypeInfo. LanguageUpdate looks up the
 * target entry and the Eng entry, then writes text, size and an optional suffix. Static helpers
 * gather switchers from top transforms and their children, remember them in a shared list for a
 * later fast pass, and then request one unload of unused assets. Language_Initialize_Once runs the
 * first full pass once basic prefs are loaded.
 */
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

public class LanguageSwitcher : MonoBehaviour
{
  /// <summary>
  /// When set, LanguageUpdate returns true at once without touching the object, and Initialize logs
  /// an error for every entry that still has text.
  /// </summary>
  [Tooltip("Set for numbers. Will not be switched and inside LocKit. infoArr can be zero-sized.")]
  public bool exclude_From_Switch;
  //
  public LanguageSwitchInfo[] infoArr = new LanguageSwitchInfo[] {
    new LanguageSwitchInfo(LanguageType.Eng),
    new LanguageSwitchInfo(LanguageType.Rus),
    new LanguageSwitchInfo(LanguageType.Ger),
  };
  //
  //Fix Bug InvisibleRussin_WithoutSymbols:
  public static bool Fix_Unity_Bug_InvisibleRussin_WithoutSymbols;
  /// <summary>
  /// Fallback suffix, used when the instance suffix is empty or becomes empty after spaces are
  /// replaced.
  /// </summary>
  public static string Fix_Unity_Bug_InvisibleRussin_AddThis_AtEnd_Default = ".";
  [NonSerialized]
  public bool fix_Unity_Bug_InvisibleRussin_WithoutSymbols = Fix_Unity_Bug_InvisibleRussin_WithoutSymbols;
  /// <summary>
  /// Per-instance suffix; spaces in it are turned into dots before use, so " " becomes ".".
  /// </summary>
  [NonSerialized]
  public string fix_Unity_Bug_InvisibleRussin_AddThis_AtEnd = string.Empty;

  //initialize
  private bool initialized = false;
  //
  //All Possible:
  static LanguageTypeInfo[] laguageTypeInfoArr = new LanguageTypeInfo[] {
    new LanguageTypeInfo(LanguageType.Eng, "Eng", "English", true, string.Empty),
    new LanguageTypeInfo(LanguageType.Rus, "Rus", U8_UNIX_Str.Language_Russian_GUIName, false, "Rus"),
    new LanguageTypeInfo(LanguageType.Ger, "Ger", "Deutsch", false, "Ger"),
  };
  //
  [NonSerialized]
  public LanguageType languageNow = LanguageType.None;
  //

  public LanguageSwitchInfo SwitchInfo_Add_At_PerfectPlace(LanguageType newLang)
  {
    //
    //  Get
    LanguageSwitchInfo cur_SwitchInfo = SwitchInfo_Get(newLang, noErrorIfNot: true);
    // This test uses the operator true defined on LanguageSwitchInfo, so any non-null entry means
    // the language already exists and nothing is added.
    if (cur_SwitchInfo)
    {
      Debug.LogError("LanguageSwitcher. New language allredy present. " +
         "newLang = " + newLang + ". " +
         "obj = " + DebugMy.Hier(this.gameObject) + ". " +
         "[LanguageSwitcher. " + MethodBase.GetCurrentMethod().Name + "]");
      return null;
    }
    //
    //  ArrayIndex
    int newLangIndex = ((int)newLang) - 1;
    //
    //      ERRORS
    if (newLangIndex <= 0)
    {
      // The index is the enum value minus one, so an enum value of 1 or less gives an index of 0
      // or lower and is rejected here.
      Debug.LogError("LanguageSwitcher. New language index is not correct. Must be empty. " +
         "newLangIndex = " + newLangIndex + ". " +
         "newLang = " + newLang + ". " +
         "obj = " + DebugMy.Hier(this.gameObject) + ". " +
         "[LanguageSwitcher. " + MethodBase.GetCurrentMethod().Name + "]");
      return null;
    }
    // The checks run in order: present, too low, inside the array, beyond the end. Only an index
    // equal to infoArr.Length reaches the copy. For example, an enum value of 4 gives index 3,
    // which with the default three entries is appended at the end.
    if (newLangIndex < infoArr.Length)
    {
      Debug.LogError("LanguageSwitcher. New language index is used. Must be empty. Fix manually. " +
         "newLangIndex = " + newLangIndex + ". " +
         "newLang = " + newLang + ". " +
         "obj = " + DebugMy.Hier(this.gameObject) + ". " +
         "[LanguageSwitcher. " + MethodBase.GetCurrentMethod().Name + "]");
      return null;
    }
    if (newLangIndex != infoArr.Length)
    {
      Debug.LogError("LanguageSwitcher. New language index != Length - so not to the end. Must be added all previous languages. Fix manually. " +
         "newLangIndex = " + newLangIndex + ". " +
         "newLang = " + newLang + ". " +
         "obj = " + DebugMy.Hier(this.gameObject) + ". " +
         "[LanguageSwitcher. " + MethodBase.GetCurrentMethod().Name + "]");
      return null;
    }
    //
    LanguageSwitchInfo[] newInfoArr = new LanguageSwitchInfo[infoArr.Length + 1];
    // The existing entries are copied into a new array one longer, and the new entry fills the
    // last slot. infoArr is replaced only after the copy is complete.
    for (int n = 0; n < infoArr.Length; n++)
      newInfoArr[n] = infoArr[n];
    //
    //ADD - In perfect case
    newInfoArr[newLangIndex] = new LanguageSwitchInfo(newLang);
    //
    //Success
    infoArr = newInfoArr;
    //
    return newInfoArr[newLangIndex];
  }

  public LanguageSwitchInfo SwitchInfo_Get(LanguageType lang, bool noErrorIfNot = false)
  {
    // A null array logs an error even when noErrorIfNot is true.
    if (infoArr == null)
    {
      Debug.LogError("LanguageSwitcher SwitchInfo_Get. infoArr in null. " +
        "obj = " + DebugMy.Hier(this.gameObject) + ". " +
        "[LanguageSwitcher. ]");
      return null;
    }
    //
    foreach (LanguageSwitchInfo pr in infoArr)
    {
      // Null slots are skipped. With duplicate languages the first match wins, so later duplicates
      // are never returned.
      if (pr == null)
        continue;
      if (pr.language == lang)
        return pr;
    }
    if (noErrorIfNot == false)
    {
      Debug.LogError("LanguageSwitcher SwitchInfo_Get. No SwitchInfo in infoArr for lang = " + lang + ". " +
        "obj = " + DebugMy.Hier(this.gameObject) + ". " +
        "[LanguageSwitcher. ]");
    }
    return null;
  }

  // Without reset after lang switches back and forward.
  public void Nx_Upply(float default_RealZoom)
  {
    // Each positive size is scaled in place, so a second call scales it again. For example, 20 at
    // zoom 1.5 becomes 30, and 25 at zoom 0.5 becomes 12 after flooring.
    foreach (LanguageSwitchInfo info in infoArr)
    {
      if (info == null)
        continue;
      //
      //Unset is -1
      if (info.textSize <= 0)
        continue;
      //
      //Nx
      float npcC = (float)info.textSize;
      npcC *= default_RealZoom;
      info.textSize = Mathf.FloorToInt(npcC); // FLOOR !
    }
  }

  //  after change - check - if all correct - assign.
  //
  /// <summary>
  /// Dont fail if LanguageNow status is the same as newLanguage. Or async load wont continue forder.
  /// </summary>
  public bool LanguageUpdate(LanguageType newLanguage)
  {

    // Excluded objects report success so that batch and async callers treat them as done.
    if (this.exclude_From_Switch == true)
    {
      //Forbiden type. Dont make error log - quiet returns TRUE
      return true;
    }
    //
    //
    //Dont fail if LanguageNow status is the same as newLanguage. Or async load wont continue forder.  30.Oct.2014
    if ((App.Editor_Now() == false) && (this.languageNow == newLanguage))
    {
      // Outside the editor, repeating the current language is a successful no-op. In the editor
      // the work is always redone, because languageNow is never stored there.
      return true;
    }
    //
    //
    LanguageTypeInfo newInfo = LanguageTypeInfo_Get(newLanguage);
    // All three lookups must succeed before anything is changed: the type info, the entry for the
    // new language and the Eng entry. Any miss returns false.
    if (!newInfo)
    {
      Debug.LogError("LanguageSwitcher LanguageUpdate. !newInfo. " +
        "obj = " + DebugMy.Hier(this.gameObject) + ". " +
        "[LanguageSwitcher. ]");
      return false;
    }
    //
    //
    LanguageSwitchInfo newSwichInfo = SwitchInfo_Get(newLanguage);
    if (!newSwichInfo)
    {
      Debug.LogError("LanguageSwitcher LanguageUpdate. *. " +
        "obj = " + DebugMy.Hier(this.gameObject) + ". " +
        "[LanguageSwitcher. ]");
      return false;
    }
    //
    //
    LanguageSwitchInfo defSwitchInfo = SwitchInfo_Get(LanguageType.Eng);
    if (!defSwitchInfo)
    {
      Debug.LogError("LanguageSwitcher LanguageUpdate. No SwitchInfo for ENG. Must be ALLWAYS in default value. " +
      "obj = " + DebugMy.Hier(this.gameObject) + ". " +
      "[LanguageSwitcher. ]");
      return false;
    }
    //
    //
    bool somethingDone = false;
    // textSwitch starts as string.Empty, which passes this null check, so an entry that was never
    // filled writes an empty string into the GUIText.
    if (newSwichInfo.textSwitch != null)
    {
      //--sDone -main logic
      bool sDone = false;
      GUIText obj_GUIText = this.gameObject.GetComponent<GUIText>();
      if (obj_GUIText)
      {
        // The text is assigned before the size checks, so a false return from the Eng size check
        // below still leaves the new text in place.
        obj_GUIText.text = newSwichInfo.textSwitch;
        //
        int textSize_ToSet = newSwichInfo.textSize;

        // A size of zero or less falls back to the Eng size. For example, Rus at 0 with Eng at 24
        // gets 24. If both are unset, the font size is left as it is.
        if (textSize_ToSet <= 0)
        {
          //Empty. Than use DEFAULT ENG
          if (defSwitchInfo.textSize > 0)
          {
            textSize_ToSet = defSwitchInfo.textSize;
          }
        }
        else if (newSwichInfo.language != LanguageType.Eng)
        {
          //Check correct
          //Not empty
          if (defSwitchInfo.textSize <= 0)
          {
            // A positive size in a non-Eng entry needs a positive Eng size as well. For example,
            // Rus at 18 with Eng at 0 ends the call here with false.
            Debug.LogError("LanguageSwitcher. textSize is used in language: " + newSwichInfo.language + ". " +
              "But in ENG it not set. " +
              "obj = " + DebugMy.Hier(this.gameObject) + ". " +
              "[LanguageSwitcher. " + MethodBase.GetCurrentMethod().Name + "]");
            return false;
          }
        }

        //Using
        if (textSize_ToSet > 0)
        {
          // fontSize is written only when a positive size was found, so zero never overwrites the
          // current font size.
          obj_GUIText.fontSize = textSize_ToSet;
        }


        //Fix Unity Bug InvisibleRussin_WithoutSymbols:
        // - no symbols after it. Only in rus. - Only if not eng.
        if ((newLanguage != LanguageType.Eng) &&
            (Fix_Unity_Bug_InvisibleRussin_WithoutSymbols == true) &&
            (Fix_Unity_Bug_InvisibleRussin_WithoutSymbols == true))
        {
          //if text doesnt aleready have end of adding
          String added = this.fix_Unity_Bug_InvisibleRussin_AddThis_AtEnd;
          // The suffix is appended only if it does not already occur somewhere in the text. This
          // keeps repeated updates from stacking it: "Text" becomes "Text.", while "Hi. There"
          // already contains "." and stays unchanged.
          added = added.Replace(" ", ".");
          if (string.IsNullOrEmpty(added))
            added = Fix_Unity_Bug_InvisibleRussin_AddThis_AtEnd_Default;
          //
          if (obj_GUIText.text.IndexOf(added) == -1)
            obj_GUIText.text = obj_GUIText.text + added;
        }


        sDone = true;
      }
      if (sDone == false)
      {
        // A missing GUIText only produces a warning. The entry still counts as having done
        // something, so the call goes on to return true.
        Debug.LogWarning("LanguageSwitcher LanguageUpdate. newSwichInfo.textUse but no text in object. " +
          "obj = " + DebugMy.Hier(this.gameObject) + ". " +
          "[LanguageSwitcher. ]");
      }
      somethingDone = true;
    }
    //--
    if (newSwichInfo.TextureSwitch_Get())
    {
      Debug.LogError("LanguageSwitcher LanguageUpdate. TextureSwitch_Get return TRUE. But it must be DISABLED!");
      //
      //--sDone -main logic
      bool sDone = false;
      //--GUIText - ?DECLINE. only change.
      if (this.gameObject.GetComponent<GUITexture>())
      {
        if (this.gameObject.GetComponent<GUITexture>().texture)
        {
          String textureName = newInfo.TextureName(this.gameObject.GetComponent<GUITexture>().texture.name);
          //
          Texture tex = ProcsUnityMy.Resources_Load(textureName, false, ScreenTweak_TextureFormat.Bits_24) as Texture;
          if (!tex)
          {
            Debug.LogError("LanguageSwitcher LanguageUpdate. Cant load resource (duplicated or not in REesources folder): " + textureName + ". " +
              "obj = " + DebugMy.Hier(this.gameObject) + ". " +
              "[LanguageSwitcher. ]");
            return false;    //!tex
          }
          //
          this.gameObject.GetComponent<GUITexture>().texture = tex;
        }
        sDone = true;
      }
      if (sDone == false)
      {
        Debug.LogWarning("LanguageSwitcher LanguageUpdate. newSwichInfo.textureUse but no texture in object. " +
          "obj = " + DebugMy.Hier(this.gameObject) + ". " +
          "[LanguageSwitcher. ]");
      }
      somethingDone = true;
    }
    //--
    if (somethingDone == false)
    {
      // This is only a warning; the language is still recorded and true is returned.
      Debug.LogWarning("LanguageSwitcher LanguageUpdate. Nothing was done by SwichInfo. no textUse/textureUse/etc. " +
        "newLanguage = " + newLanguage + ". " +
        "obj = " + DebugMy.Hier(this.gameObject) + ". " +
        "[LanguageSwitcher. ]");
    }
    //
    if (App.Editor_Now() == false)
    {
      // Storing the language here is what lets the early return skip later calls for the same
      // language.
      this.languageNow = newLanguage;//30.Oct.2014 (If Editor - Dont remember - lang can change many (any) times) This row - Stop detect RAm leak
    }
    return true;
  }

  public bool LanguageUpdate()
  {
    // Uses the current game language from GamePlay.
    return LanguageUpdate(GamePlay.languageIs);
  }

  private void Initialize()
  {
    // The flag makes the exclusion check run once per component, even if Initialize is called
    // again after Awake.
    if (initialized)
      return;
    //
    //
    //Excluded
    if ((this.exclude_From_Switch == true) &&
        (this.infoArr != null))
    {
      foreach (LanguageSwitchInfo info in this.infoArr)
      {
        if (info.textSwitch != string.Empty)
        {
          Debug.LogError("LanguageSwitcher. exclude_From_Switch but somthing in languge = " + info.language + ". " +
            "obj = " + DebugMy.Hier(this.gameObject) + ". " +
            "[LanguageSwitcher. " + MethodBase.GetCurrentMethod().Name + "]");
        }
      }
    }
    //
    //
    initialized = true;
  }//Initialize()


  private void Awake()
  {
    Initialize();
  }


  /// <summary>
  /// Static.Dynamic Script Getter
  /// </summary>
  public static LanguageSwitcher Get(GameObject obj, bool noError_If_NotFound = false)
  {
    // Returns null when the component is absent. The error is logged unless the caller passed
    // noError_If_NotFound.
    LanguageSwitcher langS = obj.GetComponent(typeof(LanguageSwitcher)) as LanguageSwitcher;
    if (langS == null)
    {
      if (noError_If_NotFound == false)
      {
Debug.LogError("LanguageSwitcher. No component in obj = " + DebugMy.Hier(obj) + ". " +
  "[LanguageSwitcher. " + MethodBase.GetCurrentMethod().Name + "]");
      }
    }
    return langS;
  }

  public static LanguageTypeInfo LanguageTypeInfo_Get(LanguageType lang)
  {
    // Linear search of the static table. The first entry with a matching language is returned;
    // otherwise the error is logged and null is returned.
    foreach (LanguageTypeInfo arrElement in laguageTypeInfoArr)
    {
      if (arrElement.language == lang)
        return arrElement;
    }
    Debug.LogError("LanguageSwitcher LanguageTypeInfo_Get. Not found Info for: lang = " + lang + ". [LanguageSwitcher. ]");
    return null;
  }

  public static LanguageTypeInfo LanguageTypeInfo_Get_By_ShortName(String shortName)
  {
    foreach (LanguageTypeInfo arrElement in laguageTypeInfoArr)
    {
      // The string == comparison is ordinal and case-sensitive, so "rus" does not match "Rus".
      if (arrElement.shortCodeName == shortName)
        return arrElement;
    }
    Debug.LogError("LanguageSwitcher LanguageTypeInfo_Get_By_ShortName. Not found Info for: shortName = " + shortName + ". [LanguageSwitcher. ]");
    return null;
  }

  /// <summary>
  /// Set only by a successful Language_Initialize_Once. Early failures leave it false, so the call
  /// can be retried.
  /// </summary>
  static bool global_Initialized = false;

  public static void LanguageUpdate_ArrayList_Of_LS
  (ArrayList list_LanguageSwitcher, LanguageType newLang, bool do_UnloadUnusedAssets)
  {
    if (list_LanguageSwitcher == null)
    {
      Debug.LogError("LanguageSwitcher. !list_LanguageSwitcher. " +
      "[LanguageSwitcher. " + MethodBase.GetCurrentMethod().Name + "]");
      return;
    }
    //
    //
    foreach (LanguageSwitcher ls in list_LanguageSwitcher)
    {
      // The comparison uses Unity's Object bool conversion, so both null and destroyed components
      // are skipped. Each switcher's return value is ignored, and one failure does not stop the
      // rest.
      if (ls == false)
      {
        Debug.LogError("LanguageSwitcher LanguageUpdate_ArrayList_Of_LS. !ls in list_LanguageSwitcher. " +
  ". [LanguageSwitcher. ]");
        continue;
      }
      //
      ls.LanguageUpdate(newLang);
    }
    //
    if (do_UnloadUnusedAssets)
    {
      // The unload is requested once after the whole list, not once per switcher.
      ResourcesLoadUnload.Request_UnloadUnusedAssets();
    }
  }


  /// <summary>
  /// Just update given object
  /// </summary>
  public static void LanguageUpdate_ObjectAndChildren
  (Transform tr, LanguageType newLang, bool do_UnloadUnusedAssets, ArrayList listAddAll_LanguageSwitcher = null)
  {
    if (tr == null)
    {
      Debug.LogError("LanguageSwitcher LanguageUpdate_ObjectAndChildren. null tr inside GamePlay.bypass_TopTransformsList.");
      return;
    }
    //
    Component[] objLSArr = tr.gameObject.GetComponentsInChildren(typeof(LanguageSwitcher), true);
    if (objLSArr == null)
    {
      Debug.LogError("LanguageSwitcher LanguageUpdate_ObjectAndChildren. !objLSArr. " +
      ". [LanguageSwitcher. ]");
      return;
    }
    //
    //
    foreach (LanguageSwitcher ls in objLSArr)
    {
      if (ls == false)
      {
        Debug.LogError("LanguageSwitcher LanguageUpdate_ObjectAndChildren. !ls in arr. " +
  ". [LanguageSwitcher. ]");
        continue;
      }
      //
      ls.LanguageUpdate(newLang);
      //
      if (listAddAll_LanguageSwitcher != null)
        listAddAll_LanguageSwitcher.Add(ls);
      //
    }//foreach
    //
    //
    if (do_UnloadUnusedAssets)
    {
      ResourcesLoadUnload.Request_UnloadUnusedAssets();
    }
  }//

  /// <summary>
  /// Filled by each full scene pass and replayed by the fast pass; it stays null until a full pass
  /// has run.
  /// </summary>
  static ArrayList languageUpdate_Scene_All_EvenEditor__LanguageSwitcher_List;
  /// <summary>
  /// Save LanguageSwitchers inside these objects.
  /// </summary>
  public static void LanguageUpdate_Scene_All_EvenEditor(LanguageType lang)
  {
    //Save them. Just for fast refresh if wrong[On Application Pause.]
    languageUpdate_Scene_All_EvenEditor__LanguageSwitcher_List = new ArrayList();
    //
    //For Editor - we cant ring by link up to root. CTRL-V script places are transforms
    //Also - can be several root objects.
    ArrayList topTrasformsList = GamePlay.bypass_TopTransformsList;
    // In the editor the top transforms are gathered from the visible scene objects instead of the
    // list held by GamePlay.
    if (App.Editor_Now())
    {
      //ScriptRing just for debugging. In editor - no real gameObject position exist.
      topTrasformsList = ProcsUnityMy.TopVisibleAll_GameObjects_ArrayListOfTrasformAs();
    }
    //
    if (topTrasformsList == null)
    {
      Debug.LogError("LanguageSwitcher LanguageUpdate_Scene_All_EvenEditor. " +
      "!GamePlay.bypass_TopTransformsList. " +
      ". [LanguageSwitcher. ]");
      return;
    }
    //
    //
    foreach (Transform tr in topTrasformsList)
    {
      //
      if (tr.parent != null)
      {
        // A non-root transform aborts the whole pass. Transforms already handled keep the new
        // language, the saved list is left partial, and no unload is requested.
        Debug.LogError("LanguageSwitcher LanguageUpdate_Scene_All_EvenEditor. Not top inside GamePlay.bypass_TopTransformsList. " +
        "tr = " + DebugMy.Hier(tr));
        return;
      }
      //
      //Special Option
      if (GamePlay.LanguageSwitch_Not_For__TOP__TypesContainer_Obj == true)
      {
        if (tr == GamePlay.typesContainer_Obj.transform)
        {
          continue;
        }
      }

      //
      LanguageUpdate_ObjectAndChildren(tr, lang, false, languageUpdate_Scene_All_EvenEditor__LanguageSwitcher_List);
    }
    //
    ResourcesLoadUnload.Request_UnloadUnusedAssets();
  }


  /// <summary>
  /// For last_Saved - list exist
  /// </summary>
  public static void LanguageUpdate_Scene_All__Fast_By_Last_Slow(LanguageType lang, bool do_UnloadUnusedAssets)
  {
    // The fast pass is refused in the editor.
    if (App.Editor_Now())
    {
      Debug.LogError("LanguageSwitcher. Editor now. Not use.. [LanguageSwitcher. " + MethodBase.GetCurrentMethod().Name + "]");
      return;
    }
    // Null means no full scene pass has run yet, so there is no saved list to replay.
    if (languageUpdate_Scene_All_EvenEditor__LanguageSwitcher_List == null)
    {
      Debug.LogError("LanguageSwitcher. null ArrayList of last.. [LanguageSwitcher. " + MethodBase.GetCurrentMethod().Name + "]");
      return;
    }
    //
    //
    LanguageUpdate_ArrayList_Of_LS(languageUpdate_Scene_All_EvenEditor__LanguageSwitcher_List, lang, do_UnloadUnusedAssets);
  }

  /// <summary>
  /// For ITEM MANAGER cange - NO SLOW.
  /// </summary>
  public static void LanguageUpdate_Scene_All()
  {
    LanguageUpdate_Scene_All_EvenEditor(GamePlay.languageIs);
  }


  /// <summary>
  /// The order matters: refuse a second call, require loaded prefs, force the default language when
  /// switching is disabled, and only then update the scene.
  /// </summary>
  public static bool Language_Initialize_Once()
  {
    if (global_Initialized)
    {
      Debug.LogError("LanguageSwitcher. Allredy initialized once. [LanguageSwitcher. " + MethodBase.GetCurrentMethod().Name + "]");
      return false;
    }
    //
    if (GamePrefs.basicPrefs_Loaded == false)
    {
      Debug.LogError("LanguageSwitcher. !GamePrefs.basicPrefs_Loaded. [LanguageSwitcher. " + MethodBase.GetCurrentMethod().Name + "]");
      return false;
    }
    //
    if (GamePlay.Language_Disabled)
    {
      if (GamePlay.languageIs != GamePlay.Language_Default)
      {
        Debug.LogError("LanguageSwitcher. GamePlay.Language_Disabled but not default in languageIs.. [LanguageSwitcher. " + MethodBase.GetCurrentMethod().Name + "]");
        Debug.LogError("    Continue with resetting to Default (no save).");
      }
      // The language is reset in memory only and is not saved.
      GamePlay.languageIs = GamePlay.Language_Default;
    }
    //
    LanguageUpdate_Scene_All();
    //
    global_Initialized = true;
    return true;
  }

}//class
