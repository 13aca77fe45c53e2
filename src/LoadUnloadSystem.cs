/*
 * Manages LoadUnloadHead components across the scene and runs slow diagnostic scans over scene
 * textures. Reset gathers every LoadUnloadHead under the top visible transforms and initializes
 * them. Initialization runs in three stages, in order: Initialize_Before_ScreenForGame, then
 * Initialize_After_ScreenForGame, then Initialize_Finally. Each stage checks the static flags left
 * by the earlier ones, and the three stages share the static lists. The diagnostics report visible
 * "0x" textures, list the textures of inactive objects by size, and check that each unloadable
 * texture stays inside one MegaGroup or Head. The "If_Allowed" wrappers run a diagnostic only when
 * platform and editor-run gates allow it.
 */
using UnityEngine;
using System.Collections;
using System.Reflection;  //for Logs methods names



//Dont put this class to any Gameobjects! It's standalone static check class.

public class LoadUnloadSystem
{
  /// <summary>
  /// Set to true by the static constructor. Enables the typesContainer_Tr checks in
  /// Initialize_Finally and the skip of that root in the same-MegaGroup scan.
  /// </summary>
  public static bool LoadUnload_Global_NEVER_In_TypesContainer; //can be only initialized in code

  /// <summary>
  /// Shared scratch list that Reset and each check method overwrite with a fresh set of top
  /// transforms, so it only reflects the most recent caller.
  /// </summary>
  public static ArrayList topTransforms_List = null;
  /// <summary>
  /// Holds only the heads found by the latest Reset. The After and Finally stages iterate this
  /// list.
  /// </summary>
  public static ArrayList loadUnloadHeads_List;

  /// <summary>
  /// Stage flags set in order Before, After, Finally. Nothing in this class sets them back to
  /// false, so each stage can succeed only once.
  /// </summary>
  public static bool initialized_Before = false;
  public static bool initialized_After = false;
  public static bool initialized_Finally = false;
  static bool Check_0x_AllVisible_SLOW__Log_Successfull = true;
  /// <summary>
  /// When true, "0x checking Enabled" is logged on the first call only, with the WASONCE flag
  /// remembering it. When false, a header is logged on every call.
  /// </summary>
  static bool Check_0x_AllVisible_SLOW__Log_Successfull_Once = true;   //if true - only on enable logo
  static bool Check_0x_AllVisible_SLOW__Log_Successfull_Once_WASONCE = false;
  /// <summary>
  /// These two gates are ANDed together in SystemCheck_Al_Visible_0x__If_Allowed__VERY_SLOW.
  /// </summary>
  static bool Check_0x_AllVisible_SLOW__Only_PC = true; //on win and while in editor run (not just in Editor) 
  static bool Check_0x_AllVisible_SLOW__Only_EditorRun = true; //do only when play in Edit run.
  
  /// <summary>
  /// Controls only the header line that the main (non-recursive) pass of the same-MegaGroup check
  /// logs.
  /// </summary>
  static bool Check_SameMegaGroup_SLOW__Log_Successfull = true; //messge.. That _OUT_ of heads save procs works
  static bool Check_SameMegaGroup_SLOW__Only_PC = true; //on win and while in editor run (not just in Editor) 
  static bool Check_SameMegaGroup_SLOW__Only_EditorRun = true; //do only when play in Edit run

  

  /// <summary>
  /// Runs before the first access to any static member of the class, so the global flag is already
  /// true when any method reads it.
  /// </summary>
  static //initial values
  LoadUnloadSystem()
  {
    LoadUnload_Global_NEVER_In_TypesContainer = true;
  }



  /// <summary>
  /// Builds a new head list, so heads collected by an earlier call are dropped. Null or non-root
  /// entries are logged and skipped instead of aborting.
  /// </summary>
  public static void Reset()  //must be called from LoadingLevelScript. after Initialize_1stTime!
  {
    loadUnloadHeads_List = new ArrayList(); //for make this system standalone - collect heads where it started only

    topTransforms_List = ProcsUnityMy.TopVisibleAll_GameObjects_ArrayListOfTrasformAs();

    foreach (Transform tr in topTransforms_List)
    {
      if (tr == null)
      {  
        Debug.LogError("LoadUnloadSystem. Reset. null tr inside bypass_TopTransformsList.");
        continue;
      }

      if (tr.parent != null)
      {
        Debug.LogError("LoadUnloadSystem. Reset. Not top inside bypass_TopTransformsList. tr = " + DebugMy.Hier(tr));
        continue;
      }


      // Each component returned is treated as a LoadUnloadHead by the following foreach cast.
      Component[] loadUnloadHeads = ProcsUnityMy.GetComponentsInChildren_Dividers(tr.gameObject, typeof(LoadUnloadHead), true, true, false, -1);
      foreach (LoadUnloadHead loadUnloadHead in loadUnloadHeads)
        loadUnloadHeads_List.Add(loadUnloadHead);
    }

    // Initialization starts only after heads from every top transform are in the list.
    foreach (LoadUnloadHead loadUnloadHead in loadUnloadHeads_List)
      loadUnloadHead.Initialize();
  }

  

  /// <summary>
  /// Each failed guard logs an error, with the method name taken via reflection, and returns
  /// without changing state. The ScreenForGame guard means this stage must run before ScreenForGame
  /// is initialized.
  /// </summary>
  public static void Initialize_Before_ScreenForGame()
  {
    if (initialized_Before)
    { Debug.LogError("LoadUnloadSystem. Allready initialized_Before. [LoadUnloadSystem. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]"); return; }

    if (initialized_After)
    { Debug.LogError("LoadUnloadSystem. Allready initialized_After. [LoadUnloadSystem. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]"); return; }

    if (ScreenForGame.initialized)
    { Debug.LogError("LoadUnloadSystem. ScreenForGame _allready_ initialized. Not right. . [LoadUnloadSystem. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]"); return; }

    Reset();

    initialized_Before = true;
  }
  
  

  

  /// <summary>
  /// Requires the Before stage and runs only once. Every collected head is unloaded with
  /// LoadUnload(false, false), except heads for which Logo_And_Launch.Get returns true.
  /// </summary>
  public static void Initialize_After_ScreenForGame()
  {
    if (initialized_After)
    { Debug.LogError("LoadUnloadSystem. Allready initialized_After. [LoadUnloadSystem. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]"); return; }

    if (!initialized_Before)
    { Debug.LogError("LoadUnloadSystem. !initialized_Before. [LoadUnloadSystem. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]"); return; }

    //here we must unload all Heads/MegaGroups which visible on start (or disabled).
    foreach (LoadUnloadHead item in loadUnloadHeads_List)
    {
      if (Logo_And_Launch.Get(item.gameObject, true)) //skip script while inside Logo or Launch
        continue;  

      item.LoadUnload(false, false);
    }

    // Placed after the loop so that assets released by every unloaded head can be freed by this
    // single request.
    ResourcesLoadUnload.Request_UnloadUnusedAssets(); //_after_ all objs unloaded - we do Unload to _try_  clear all used memory

    initialized_After = true;
  }
  




  /// <summary>
  /// Requires both earlier stages and an existing GamePlay.typesContainer_Tr. Returns on the first
  /// bad head, leaving initialized_Finally false and the remaining heads unchecked. When the global
  /// flag is false, the loop checks nothing and the stage succeeds.
  /// </summary>
  public static void Initialize_Finally()
  {
    if (!initialized_Before)
    { Debug.LogError("LoadUnloadSystem. ! initialized_Before. [LoadUnloadSystem. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]"); return; }

    if (!initialized_After)
    { Debug.LogError("LoadUnloadSystem. ! initialized_After. [LoadUnloadSystem. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]"); return; }

    if (initialized_Finally)
    { Debug.LogError("LoadUnloadSystem. Allready initialized_Finally. [LoadUnloadSystem. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]"); return; }


    if (!GamePlay.typesContainer_Tr)
    { Debug.LogError("LoadUnloadSystem. !GamePlay.typesContainer_Tr. Initialized? . [LoadUnloadSystem. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]"); return; }


    foreach (LoadUnloadHead loadUnloadHead in loadUnloadHeads_List)
    { 
      if (LoadUnload_Global_NEVER_In_TypesContainer) //LoadUnloadHead's are not allowed in GamePlay.typesContainer_Tr
      {
        // Walks up to the head's topmost parent. A head whose root is typesContainer_Tr breaks the
        // rule that the global flag enforces.
        Transform hTopParentTr = ProcsUnityMy.ParentTop_Get(loadUnloadHead.transform, true);
        if (!hTopParentTr)
        { Debug.LogError("LoadUnloadSystem. !hTopParentTr. h = " + DebugMy.Hier(loadUnloadHead) + ". [LoadUnloadSystem. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]"); return; }

        if (hTopParentTr == GamePlay.typesContainer_Tr)  //not need to unload (obj must be disabled) and not good idea to swtich it (between enable/unable) while disabled
        { Debug.LogError("LoadUnloadSystem. LoadUnloadHead in typesContainer_Tr but forbidden (genreally only for speed checking). h = " + DebugMy.Hier(loadUnloadHead) + ". [LoadUnloadSystem. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]"); return; } //for speed bypass
      }
    }

    initialized_Finally = true;
  }
  

  



  //SLOW one time to CHeck
  public static bool SystemCheck_Al_Visible_0x__VERY_SLOW_Do()
  {
    // On mobile this only writes a device log warning; the scan still runs.
    PlatformGroupIs platformGroup = GamePlay.PlatformGroupIs_By_UnityDEFINE(false);
    if (platformGroup == PlatformGroupIs.Mobile)
      DebugDeviceLog.Log("! SystemCheck_Al_Visible_0x__VERY_SLOW_Do. On Mobile."); //!

    if (Check_0x_AllVisible_SLOW__Log_Successfull)
    {
      if (Check_0x_AllVisible_SLOW__Log_Successfull_Once)
      {
        if (!Check_0x_AllVisible_SLOW__Log_Successfull_Once_WASONCE)
          Debug.Log(               "* 0x checking Enabled.");
        Check_0x_AllVisible_SLOW__Log_Successfull_Once_WASONCE = true;
      }
      else
        Debug.Log(               "*** 0x check (OK if no messages)");
    }

    // Counts matches across all objects. The first match prints the opening separator line.
    int countOut = 0;
    topTransforms_List = ProcsUnityMy.TopVisibleAll_GameObjects_ArrayListOfTrasformAs();


    foreach (Transform topTr in topTransforms_List)
    {
      // Collects every Transform under the top object. A null result aborts the whole check with
      // false.
      Component[] trArr =  ProcsUnityMy.GetComponentsInChildren_Dividers(topTr.gameObject, typeof(Transform), true, true, true, -1);
      if (trArr == null)
      { Debug.LogError("LoadUnloadSystem. trArr null. topTr = " + DebugMy.Hier(topTr) + ". [LoadUnloadSystem. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]"); return false; }      

      foreach (Transform curTr in trArr)
      {
        // Only objects active in the hierarchy are examined here, the opposite of the
        // invisible-texture scan.
        if (!curTr.gameObject.activeSelf)
          continue;

        if (!curTr.gameObject.activeInHierarchy)
          continue;

        Texture2D[] texturesInObj = ScreenForGame.GameObject_To_ScreenForGame_One_CollectTextures(curTr.gameObject);
        
        foreach (Texture2D texture in texturesInObj)
        {
          // Each texture whose name has the "0x" prefix, as StrMy.Prefix_IsIn decides, is reported
          // per object. A texture shared by two objects is therefore reported twice.
          if (StrMy.Prefix_IsIn(texture.name, "0x", true))
          {
            if (countOut == 0)
              Debug.LogError("================== Checking 0x textures in visible.");
            countOut++;

            Debug.LogError("        " + texture.name + ". Is visible obj= " + DebugMy.Hier(curTr.gameObject));
          }
        }

      }
      
    }

    // Any match gives false after the closing separator. No match gives true.
    if (countOut > 0)    
    { Debug.LogError("LoadUnloadSystem. Has 0x objects.. [LoadUnloadSystem. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]"); Debug.LogError("================== Checking 0x textures in visible."); return false; }

    return true;
  }



  //call it from MonoScript, not from editor, to require some effort
  public static bool SystemCheck_Al_Visible_0x__If_Allowed__VERY_SLOW()
  {
    // Only WindowsEditor and WindowsPlayer count as PC. doCheck starts true and each enabled gate
    // ANDs in its condition. With both gates true, the scan runs only on Windows while
    // App.Editor_Now(true) is true. Otherwise true is returned without scanning.
    bool isPCnowForced = false;
    switch (Application.platform)
    {
      case RuntimePlatform.WindowsEditor: isPCnowForced = true; break;
      case RuntimePlatform.WindowsPlayer: isPCnowForced = true; break;
    }

    bool isEditorRunNow = App.Editor_Now(true);

    bool doCheck = true;
    if (Check_0x_AllVisible_SLOW__Only_PC)
      doCheck &= isPCnowForced;
    if (Check_0x_AllVisible_SLOW__Only_EditorRun)
      doCheck &= isEditorRunNow;

    if (doCheck)
      return SystemCheck_Al_Visible_0x__VERY_SLOW_Do();

    return true;
  }
  
  
  




  //SLOW check to CHeck
  public static bool SystemCheck_All_Invisible_To_Log__VERY_SLOW_Do()
  {
    // Collects each distinct texture used by inactive objects. Deduplication is by texture
    // reference through List_IndexOf, so the first object found keeps the entry.
    ArrayList tiList = new ArrayList();


    topTransforms_List = ProcsUnityMy.TopVisibleAll_GameObjects_ArrayListOfTrasformAs();

    foreach (Transform topTr in topTransforms_List)
    {
      Component[] trArr =  ProcsUnityMy.GetComponentsInChildren_Dividers(topTr.gameObject, typeof(Transform), true, true, true, -1);
      if (trArr == null)
      { Debug.LogError("LoadUnloadSystem. trArr null. topTr = " + DebugMy.Hier(topTr) + ". [LoadUnloadSystem. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]"); return false; }      

      foreach (Transform curTr in trArr)
      {        
        // Skips objects active in the hierarchy, leaving only objects that are inactive themselves
        // or through a parent.
        if (curTr.gameObject.activeInHierarchy) //only invisible objects
          continue;

        Texture2D[] texturesInObj = ScreenForGame.GameObject_To_ScreenForGame_One_CollectTextures(curTr.gameObject);

        foreach (Texture2D texture in texturesInObj)
        {
          if (TextureInfoCheck.List_IndexOf(tiList, texture) == -1)
            tiList.Add(new TextureInfoCheck(texture, curTr.gameObject));
        }          
        
      }
      
    }   


    //BubbleSort
    for (int i = 0; i < tiList.Count; i++)
      for (int i2 = 0; i2 < tiList.Count; i2++)
      {
        // Compares every pair across the full range and swaps when entry i is larger than entry
        // i2, which leaves the list largest first. Example: sizes [1,3,2]; when i=1, 3>1 swaps to
        // [3,1,2]; when i=2, 2>1 swaps to [3,2,1]. This takes n² comparisons.
        if((tiList[i] as TextureInfoCheck).sizePixels > (tiList[i2] as TextureInfoCheck).sizePixels)
        {
          object swaper = tiList[i];
          tiList[i] = tiList[i2];
          tiList[i2] = swaper;
        }
      }

    // Prints name, pixel count and dimensions in the sorted order. The method returns true unless
    // a Transform array came back null.
    Debug.Log(                   "========================= _INVISIBLE_ textures by pixel sizes");
    for (int i = 0; i < tiList.Count; i++)
    {
      TextureInfoCheck ti = tiList[i] as TextureInfoCheck;
      
      Debug.Log("      '" + ti.texture.name + "' - " + ti.sizePixels + "(" + ti.texture.width + "x" + ti.texture.height + ")");
    }
    Debug.Log(                   "========================= end (invisible textures)");


    return true; //
  }




  /// <summary>
  /// Works in two modes, chosen by whether checkTexture is null. The main mode (all arguments null)
  /// scans objects under a LoadUnloadTweak and calls itself in check mode for each of their
  /// textures. Check mode rescans the whole scene, including typesContainer_Tr, for other users of
  /// that one texture. The total cost grows as objects × textures × objects.
  /// </summary>
  private static bool SystemCheck_SameMegaGroup__VERY_SLOW_Do(Texture2D checkTexture, LoadUnloadTweak checkTextureTweak, LoadUnloadHead checkTextureHead, LoadUnloadMegaGroup checkTextureMegaGroup)
  {
    bool checkMode = false; //false = main proccess checking. true = check mat/tex from hierarchy is same from MegaGroup/Head/Material
    if (checkTexture)
      checkMode = true;

    if (!checkMode)
    { if (Check_SameMegaGroup_SLOW__Log_Successfull)
        Debug.Log(               "*** Same MegaGroup check (OK if no messages)"); }

    int countOut = 0;
    topTransforms_List = ProcsUnityMy.TopVisibleAll_GameObjects_ArrayListOfTrasformAs();


    foreach (Transform topTr in topTransforms_List)
    {
      // Only the main mode skips the typesContainer_Tr root, and only while the global flag is
      // true.
      if (!checkMode) //not need to bypass LoadUnloadHead's in GamePlay.typesContainer_Tr
        if (LoadUnload_Global_NEVER_In_TypesContainer)
          if (topTr == GamePlay.typesContainer_Tr)  //not need to unload (obj must be disabled) and not good idea to swtich it (between enable/unable) while disabled
            continue; //for speed bypass. So LoadUnloadHead in GamePlay.typesContainer_Tr not allowed now

      Component[] trArr =  ProcsUnityMy.GetComponentsInChildren_Dividers(topTr.gameObject, typeof(Transform), true, true, true, -1);
      if (trArr == null)
      { Debug.LogError("LoadUnloadSystem. trArr null. topTr = " + DebugMy.Hier(topTr) + ". [LoadUnloadSystem. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]"); return false; }

      foreach (Transform curTr in trArr)
      {
        GameObject curObj = curTr.gameObject; 

        Texture2D[] texturesInObj = ScreenForGame.GameObject_To_ScreenForGame_One_CollectTextures(curObj);
        if (texturesInObj == null)
        { Debug.LogError("LoadUnloadSystem. texturesInObj is NULL. curObj = " + DebugMy.Hier(curObj) + ". [LoadUnloadSystem. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]"); return false; }

        if (texturesInObj.Length > 0)  //has textures...
        {
          // The owning Tweak, Head, MegaGroup and Exception are looked up on the object or its
          // parents. Any of them may be null.
          LoadUnloadTweak ownLoadUnloadTweak = LoadUnloadTweak.Get_In_ParentsOrSelf(curObj, true, true);
          LoadUnloadHead ownLoadUnloadHead = LoadUnloadHead.Get_In_ParentsOrSelf(curObj, true, true);
          LoadUnloadMegaGroup ownLoadUnloadMegaGroup = LoadUnloadMegaGroup.Get_In_ParentsOrSelf(curObj, true, true);
          LoadUnloadException ownLoadUnloadExceptions =LoadUnloadException.Get_In_ParentsOrSelf(curObj, true, true);

          if (!checkMode)
          {
            // In the main mode, objects without a Tweak are ignored. A missing or uninitialized
            // Head aborts the whole check with false rather than counting an error.
            if (!ownLoadUnloadTweak)  //we bypass ONLY LoadUnloadTweak needed (textures of objects with such script can be Unloaded)
              continue;

            if (!ownLoadUnloadHead)
            { Debug.LogError("LoadUnloadSystem. No Head for curTr = " + DebugMy.Hier(curObj) + ". [LoadUnloadSystem. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]"); return false; }

            if (!ownLoadUnloadHead.initialized)
            { Debug.LogError("LoadUnloadSystem. Head not initialized. head = " + DebugMy.Hier(ownLoadUnloadHead) + ". for curTr = " + DebugMy.Hier(curObj) + ". [LoadUnloadSystem. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]"); return false; }
          }


          if (checkMode)
          { 
            // In check mode checkTextureTweak is never null, because the main mode recurses only
            // after finding a Tweak. The mismatch is tolerated if any of four things holds: an
            // exception with except_WITH_Children_CheckSameMegaGroup, the object's Head in the
            // Tweak's allowed heads, its MegaGroup in the allowed MegaGroups, or a Head that does
            // not affect the object while flagged disabled via TweakMy.
            bool allowHeadOrLudMegagroupProblem = false; //bypass check

            if (ownLoadUnloadExceptions && ownLoadUnloadExceptions.except_WITH_Children_CheckSameMegaGroup)
              allowHeadOrLudMegagroupProblem = true;

            if (checkTextureTweak.WARNING_check_SameMegaGroup_AllowedHeads != null && ownLoadUnloadHead)
              foreach (LoadUnloadHead item in checkTextureTweak.WARNING_check_SameMegaGroup_AllowedHeads)
                if (item != null)
                  if (item == ownLoadUnloadHead)
                    allowHeadOrLudMegagroupProblem = true;   

            if (checkTextureTweak.WARNING_check_SameMegaGroup_AllowedMegaGroups != null && ownLoadUnloadHead)
              foreach (LoadUnloadMegaGroup item in checkTextureTweak.WARNING_check_SameMegaGroup_AllowedMegaGroups)
                if (item != null)
                  if (item == ownLoadUnloadMegaGroup)
                    allowHeadOrLudMegagroupProblem = true;

            if (ownLoadUnloadHead && !ownLoadUnloadHead.Obj_Is_Affected(curObj))
              if (ownLoadUnloadHead.onlyUnload_If_DisabledBy_TweakMy && ownLoadUnloadHead.onlyUnload_TweakMy_Disabled)
                allowHeadOrLudMegagroupProblem = true;

            // The first object that uses the same texture in a different group returns false,
            // which ends this rescan.
            if (!allowHeadOrLudMegagroupProblem)
              foreach (Texture2D texTmp in texturesInObj) //will print Errors for EVERY possible combinations again
                if (texTmp == checkTexture)
                {
                  // The MegaGroup is compared when the checked texture has one; otherwise the Head
                  // is compared. Example: texture T under head H1 with no MegaGroup, also used
                  // under head H2, gives false. If both objects sit in MegaGroup M, T passes even
                  // under different heads.
                  if (checkTextureMegaGroup)
                  { if (ownLoadUnloadMegaGroup != checkTextureMegaGroup)
                    { Debug.LogError("            [Texture name BELOW]. Used in another megaG = " + DebugMy.Hier(ownLoadUnloadMegaGroup) + ". obj = " + DebugMy.Hier(curObj)); return false; }
                  }
                  else
                  { if (ownLoadUnloadHead != checkTextureHead)
                    { Debug.LogError("            [Texture name BELOW]. Used in another head = " + DebugMy.Hier(ownLoadUnloadHead) + ". obj = " + DebugMy.Hier(curObj)); return false; }
                  }
                }              
          }
          else //!checkMode
          {
            // Only objects that their own Head affects are checked. A head set to unload only when
            // disabled by TweakMy is skipped while it is not disabled.
            if (ownLoadUnloadHead.Obj_Is_Affected(curObj))
            {
              if (ownLoadUnloadHead.onlyUnload_If_DisabledBy_TweakMy && !ownLoadUnloadHead.onlyUnload_TweakMy_Disabled)
                continue;

              foreach (Texture2D texture in texturesInObj)
              {
                // Each failing texture is logged and counted, and the scan continues, so every
                // conflict in the scene is reported in one run.
                if (!SystemCheck_SameMegaGroup__VERY_SLOW_Do(texture, ownLoadUnloadTweak, ownLoadUnloadHead, ownLoadUnloadMegaGroup))
                { Debug.LogError("        Texture: '" + texture.name + "' from curObj '" + DebugMy.Hier(curObj) + "' present in another Head/MeagGroup. and different MegaGroup.. [LoadUnloadSystem. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]"); countOut++; }
              }
            }
          }
        }
      }      
    }   

    // In the main mode any conflict returns false. A check-mode call that reaches this point found
    // no conflict and returns true.
    if (!checkMode && countOut > 0)    
    { Debug.LogError("LoadUnloadSystem. Has objects with same Textures and different MegaGroup.. [LoadUnloadSystem. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]"); Debug.LogError("================== Checking same MegaGroup textures."); return false; }

    return true; //
  }


  
  //call it from MonoScript, not from editor, to require some effort
  public static bool SystemCheck_SameMegaGroup__If_Allowed__VERY_VERY_VERY_VERY_SLOW()
  {
    // Same gating as the 0x wrapper, but controlled by the same-MegaGroup flags.
    bool isPCnowForced = false;
    switch (Application.platform)
    {
      case RuntimePlatform.WindowsEditor: isPCnowForced = true; break;
      case RuntimePlatform.WindowsPlayer: isPCnowForced = true; break;
    }

    bool isEditorRunNow = App.Editor_Now(true);

    bool doCheck = true;
    if (Check_SameMegaGroup_SLOW__Only_PC)
      doCheck &= isPCnowForced;
    if (Check_SameMegaGroup_SLOW__Only_EditorRun)
      doCheck &= isEditorRunNow;

    if (doCheck)
      return SystemCheck_SameMegaGroup__VERY_SLOW_Do(null, null, null, null);

    return true;
  }



  /// <summary>
  /// Entry for the invisible-texture report. obj is the first object seen using the texture.
  /// </summary>
  public class TextureInfoCheck      
  {
    public Texture2D texture;
    public int sizePixels;
    public GameObject obj;

    public TextureInfoCheck(Texture2D param__texture, GameObject param__obj)
    {
      texture = param__texture;
      obj = param__obj;
      // Computed once at construction; for example, a 1024x512 texture gives 524288.
      sizePixels = texture.width * texture.height;
    }

    /// <summary>
    /// Linear search comparing by texture reference. Returns the index of the first match, or -1
    /// when the texture is absent or the list is empty.
    /// </summary>
    public static int List_IndexOf(ArrayList list, Texture2D textureFind)
    {
      for (int i = 0; i < list.Count; i++)
      {
        TextureInfoCheck item = list[i] as TextureInfoCheck;
        if (item.texture == textureFind)
          return i;
      }
      return -1;
    }
  } //class TextureInfoCheck      
}
