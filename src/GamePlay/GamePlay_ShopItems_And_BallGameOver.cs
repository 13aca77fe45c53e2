using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

using Object = UnityEngine.Object;

public partial class GamePlay
{

    //// shops
    public void ShopItems_Init_RealTime(bool priorityAndUpdateVars__allreadyHave_Active = false)
    {

        shopItem_JetpackUnlimited.allredyHave_Icon_Present = true;
        shopItem_JetpackUnlimited.allreadyHave = MathMy.I2B(levelsStatistic_Jetpack_Unlimited_Bought_Int);
        if (priorityAndUpdateVars__allreadyHave_Active)
            levelsStatistic_Jetpack_Unlimited_On_Int = MathMy.B2I(shopItem_JetpackUnlimited.allreadyHave_Active);
        else shopItem_JetpackUnlimited.allreadyHave_Active = MathMy.I2B(levelsStatistic_Jetpack_Unlimited_On_Int);
        ShopItems_Init_RealTime_In_GUI(shopItem_JetpackUnlimited);

        JetPack_Draw_Reinit();

        shopItem_Flame.allredyHave_Icon_Present = true;
        shopItem_Flame.allreadyHave = MathMy.I2B(levelsStatistic_Jetpack_BigFlame_Bought_Int);
        if (priorityAndUpdateVars__allreadyHave_Active)
            levelsStatistic_Jetpack_BigFlame_On_Int = MathMy.B2I(shopItem_Flame.allreadyHave_Active);
        else shopItem_Flame.allreadyHave_Active = MathMy.I2B(levelsStatistic_Jetpack_BigFlame_On_Int);
        ShopItems_Init_RealTime_In_GUI(shopItem_Flame);


        ShopItems_Init_RealTime_In_GUI(shopItem_StarsSmall, true, ShopItem_StarsSmall_Gives_Stars);


        ShopItems_Init_RealTime_In_GUI(shopItem_StarsBig, true,ShopItem_StarsBig_Gives_Stars);



        shopItem_StarsForFacebook.allredyHave_Icon_Present = true;
        shopItem_StarsForFacebook.allreadyHave = MathMy.I2B(levelsStatistic_Stars_For_Facebook_Bought_Int);

        ShopItems_Init_RealTime_In_GUI(shopItem_StarsForFacebook, true, ShopItem_StarsForFacebook_Gives_Stars);


        shopItem_StarsForTwitter.allredyHave_Icon_Present = true;
        shopItem_StarsForTwitter.allreadyHave = MathMy.I2B(levelsStatistic_Stars_For_Twitter_Bought_Int);

        ShopItems_Init_RealTime_In_GUI(shopItem_StarsForTwitter, true, ShopItem_StarsForTwitter_Gives_Stars);



        
        ShopItems_Init_RealTime_In_GUI(shopItem_SkipLevel);

        shopItems_Init_RealTime_It_FirstTime = false;
    }
    public void ShopItems_Reset_ERASE_AND_SAVE()
    {
        levelsStatistic_Jetpack_Unlimited_Bought_Int = 0;
        levelsStatistic_Jetpack_Unlimited_On_Int = 0;

        levelsStatistic_Jetpack_BigFlame_Bought_Int = 0;
        levelsStatistic_Jetpack_BigFlame_On_Int = 0;

        levelsStatistic_Stars_For_Facebook_Bought_Int = 0;
        levelsStatistic_Stars_For_Twitter_Bought_Int = 0;
        GamePrefs.OptionsAndStats_Save();

        ShopItems_Init_RealTime(false);
    }




    bool ShopItem_JetpackUnlimited_On_Is()
    {
        if(levelsStatistic_Jetpack_Unlimited_Bought_Int>0 && levelsStatistic_Jetpack_Unlimited_On_Int > 0)
            return true;
        return false;
    }
    bool ShopItem_Flame_On_Is()
    {
        if (levelsStatistic_Jetpack_BigFlame_Bought_Int > 0 && levelsStatistic_Jetpack_BigFlame_On_Int > 0)
            return true;
        return false;
    }


    void ShopItem_ProcessFinally_SkipLevel_Save(int levelIndex)
    {
        int debugFirstNotPl = GamePrefs.LevelsComplete_Get_FirstNotPlayed_Index();
        if (debugFirstNotPl != levelIndex) Debug.LogError("ShopItem_ProcessFinally_SkipLevel_Save. But debugFirstNotPl != levelIndex. debugFirstNotPl = " + debugFirstNotPl + ". levelIndex = "+ levelIndex);

        ShopItem shopItem = shopItem_SkipLevel;
        StarsRecording_ChangeAmount_CanSave(-shopItem.price_Stars, true);

        GamePrefs.LevelsComplete_ChangeOne_Recaculate_Save(levelIndex, false, true, 0, 0);

        GUI_Update_LevelMap_Buttons();
    }
    void ShopItem_ProcessFinally_SkipLevel_FirstNotPlayed_Save()
    {
        int firstNotPlIndex = GamePrefs.LevelsComplete_Get_FirstNotPlayed_Index();
        ShopItem_ProcessFinally_SkipLevel_Save(firstNotPlIndex);
    }



    void ShopItem_InShop_ProcessFinally_ShopItem(ShopItem shopItem, out string needMessageBox, bool it_AllredyHave_For_OnceDoItem = false)
    {
        needMessageBox = string.Empty;


        //// price
        if(shopItem.price_Stars > 0)
        {
            StarsRecording_ChangeAmount_CanSave(-shopItem.price_Stars, true);
        }

        if (shopItem.price_USD > 0)
        {
            Debug.Log("Buy. Price USD = " + shopItem.price_USD);
        }


        //// logic
        bool didIt = false;

        if (shopItem == shopItem_JetpackUnlimited)
        {
            levelsStatistic_Jetpack_Unlimited_Bought_Int = 1;
            levelsStatistic_Jetpack_Unlimited_On_Int = 1;
            GamePrefs.OptionsAndStats_Save();

            didIt = true;
        }
        if (shopItem == shopItem_Flame)
        {
            levelsStatistic_Jetpack_BigFlame_Bought_Int = 1;
            levelsStatistic_Jetpack_BigFlame_On_Int = 1;
            GamePrefs.OptionsAndStats_Save();

            didIt = true;
        }


        if(shopItem == shopItem_StarsSmall)
        {
            StarsRecording_ChangeAmount_CanSave(ShopItem_StarsSmall_Gives_Stars, true);

            didIt = true;
        }
        if(shopItem == shopItem_StarsBig)
        {
            StarsRecording_ChangeAmount_CanSave(ShopItem_StarsBig_Gives_Stars, true);

            didIt = true;
        }



        if (shopItem == shopItem_StarsForFacebook)
        {
            if (!it_AllredyHave_For_OnceDoItem)
            { 
                levelsStatistic_Stars_For_Facebook_Bought_Int = 1;
                GamePrefs.OptionsAndStats_Save();

                StarsRecording_ChangeAmount_CanSave(ShopItem_StarsForFacebook_Gives_Stars, true);
            }

            URL_Open(Company_FaceBook_URL);


            if(!it_AllredyHave_For_OnceDoItem)
                needMessageBox = "ShopItem. OnceDo. Facebook"; // if onceDo

            didIt = true;
        }
        if (shopItem == shopItem_StarsForTwitter)
        {
            if (!it_AllredyHave_For_OnceDoItem)
            {
                levelsStatistic_Stars_For_Twitter_Bought_Int = 1;
                GamePrefs.OptionsAndStats_Save();

                StarsRecording_ChangeAmount_CanSave(ShopItem_StarsForTwitter_Gives_Stars, true);
            }

            URL_Open(Company_Twitter_URL);


            if (!it_AllredyHave_For_OnceDoItem)
                needMessageBox = "ShopItem. OnceDo. Twitter"; // if onceDo

            didIt = true;
        }


        
        if (shopItem == shopItem_SkipLevel)
        {
            Debug.LogError("GamePlay. ShopItem_InShop_ProcessFinally_ShopItem. Item is shopItem_SkipLevel. It processing in ShopItem_ProcessFinally_SkipLevel_Save.");
            didIt = true;
        }


        if(!didIt) Debug.LogError("GamePlay. ShopItem_InShop_ProcessFinally_ShopItem. Unknown item: . [GamePlay. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");


        //// Redraw text and so on
        ShopItems_Init_RealTime(false);
    }






    public bool ShopItem_InShop_ShopMessageBox_CallBack___Buy(float float_Param_1 = 0, float float_Param_2 = 0, float float_Param_3 = 0)
    {
        string processFinally_NeedMessageBox = string.Empty;
        if (shopItem_InShop_ShopMessageBox_ShopItem.allreadyHave)
        {
            if (!shopItem_InShop_ShopMessageBox_ShopItem.onceDo_Item)
            {
                Debug.LogError("GamePlay. Allredy have in Buy callback. But not onceDo_Item. [GamePlay. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
                return true; // close messageBox
            }

            ShopItem_InShop_ProcessFinally_ShopItem(this.shopItem_InShop_ShopMessageBox_ShopItem, out processFinally_NeedMessageBox, it_AllredyHave_For_OnceDoItem: true);

            if( ! string.IsNullOrEmpty(processFinally_NeedMessageBox) )
                Debug.LogError("GamePlay. Not empty processFinally_NeedMessageBox. Why here? processFinally_NeedMessageBox = " + processFinally_NeedMessageBox + ". [GamePlay. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");

            return true;  // close messageBox
        }



        ShopItem_InShop_ProcessFinally_ShopItem(shopItem_InShop_ShopMessageBox_ShopItem, out processFinally_NeedMessageBox);
        shopMessageBox_Button_Pressed__Need_StandardMesaageBox = processFinally_NeedMessageBox;
        return true;  // close this messageBox
    }
    public bool ShopItem_InShop_ShopMessageBox_CallBack___GetMoreStars(float float_Param_1 = 0, float float_Param_2 = 0, float float_Param_3 = 0)
    {

        return true;  // close this messageBox
    }

    void ShopItem_InShop_ShopMessageBox(ShopItem shopItem)
    {
        shopItem_InShop_ShopMessageBox_ShopItem = shopItem;
        ShopMessageBox_Show(EventWhat.None, 0f, shopItem, ShopItem_InShop_ShopMessageBox_CallBack___Buy, null, ShopItem_InShop_ShopMessageBox_CallBack___GetMoreStars);
    }




    //// stars
    void StarsRecording_CollectedOnLevel_Level_Start()
    {
        StarsRecording_CollectedOnLevel_Level_Cancel_CanBeEverywhere();

        starsRecording_CollectedOnLevel = 0;
        crystalsRecording_CollectedOnLevel = 0;
    }
    void StarsRecording_CollectedOnLevel_Level_GotSome(int amountGet, int crystals_AmountGet)
    {
        starsRecording_CollectedOnLevel += amountGet;
        crystalsRecording_CollectedOnLevel += crystals_AmountGet;

        starsRecording_GamePlay_GUIText.text = string.Empty + (levelsStatistic_Stars + starsRecording_CollectedOnLevel);
    }
    void StarsRecording_CollectedOnLevel_Level_Cancel_CanBeEverywhere()
    {
        starsRecording_CollectedOnLevel = 0;
        crystalsRecording_CollectedOnLevel = 0;

        starsRecording_GamePlay_GUIText.text = string.Empty + (levelsStatistic_Stars + starsRecording_CollectedOnLevel);
    }
    void StarsRecording_CollectedOnLevel_Level_Complete(bool savePrefs_If_Need, bool crystals_SavePrefs_If_Need = false)
    {
        if (gameIs == GameIs.Classic)
        {
            if (crystalsRecording_CollectedOnLevel > 0)
                Debug.LogError("GamePlay. crystalsRecording_CollectedOnLevel>0 in Classi. [GamePlay. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");

            crystalsRecording_CollectedOnLevel = -1;
        }

        if (starsRecording_CollectedOnLevel > 0 || crystalsRecording_CollectedOnLevel > 0)
            StarsRecording_ChangeAmount_CanSave(starsRecording_CollectedOnLevel, savePrefs_If_Need, crystalsRecording_CollectedOnLevel, crystals_SavePrefs_If_Need);

        starsRecording_CollectedOnLevel = 0;

        crystalsRecording_CollectedOnLevel_Last_Level_Complete = crystalsRecording_CollectedOnLevel;
        crystalsRecording_CollectedOnLevel = 0;
    }
    void StarsRecording_Update_Texts()
    {
        string starsText = string.Empty + levelsStatistic_Stars;

        foreach (GUIText guiText in starsRecording_GUIText_List)
        {
            if (!guiText)
                Debug.LogError("StarsRecording_Update_Texts. Some guiText is null.");
            else guiText.text = starsText;
        }
    }
    void StarsRecording_ChangeAmount_CanSave(int amountAdd, bool savePrefs, int crystals_AmountAdd = -1, bool crystals_SavePrefs_If_Need = false)
    {
        if (levelsStatistic_Stars + amountAdd < 0)
        {
            Debug.LogError("StarsRecording_Change_Amount. Amount is more than have. Set to as much as have and continue. levelsStatistic_Stars = " + levelsStatistic_Stars + ". amount" + amountAdd);
            amountAdd = -levelsStatistic_Stars;
        }

        levelsStatistic_Stars += amountAdd;
        StarsRecording_Update_Texts();

        if (savePrefs)
            GamePrefs.OptionsAndStats_Save();


        if (crystals_AmountAdd > 0)
        {
            if (bonus_Level_Current >= 0)
            {
                Debug.LogError("StarsRecording_Change_Amount. Crystals_Amount is more 0 in bonus_Level_Current. crystals_AmountAdd" + crystals_AmountAdd);
                return;
            }

            LevelCompleteInfo levelCompleteInfo = GamePrefs.LevelCompleteInfo_Get(level_Current);
            if (crystals_AmountAdd > levelCompleteInfo.crystals_Int)
            {
                LevelMy lev = Levels.levelsAll[levelCompleteInfo.levelIndex];
                if (lev.crystal_Count < crystals_AmountAdd)
                {
                    Debug.LogError("StarsRecording_Change_Amount. Crystals_Amount is more than lev.crystal_Count. lev.crystal_Count = " + lev.crystal_Count + ". crystals_AmountAdd" + crystals_AmountAdd);
                    crystals_AmountAdd = lev.crystal_Count;
                }

                levelCompleteInfo.crystals_Int = crystals_AmountAdd;

                if (crystals_SavePrefs_If_Need)
                    Debug.LogError("StarsRecording_ChangeAmount_CanSave. Not right to save crystals here.");
            }
        }
    }
    public void StarsRecording_ERASE_AND_SAVE(bool savePrefs)
    {
        levelsStatistic_Stars = 0;

        if (savePrefs)
            GamePrefs.OptionsAndStats_Save();

        StarsRecording_Update_Texts();
    }
    void StarsRecording_Initialize()
    {
        starsRecording_GUIText_List = new ArrayList();

        GameObject obj = ProcsUnityMy.Object_Find_In_Children(gamePlay_Panel_Obj, "Levels. Star count", false);
        starsRecording_GUIText_List.Add(obj.GetComponent<GUIText>());
        starsRecording_GamePlay_GUIText = obj.GetComponent<GUIText>();

        obj = ProcsUnityMy.Object_Find_In_Children(pause_Panel_Obj, "Star count", false);
        starsRecording_GUIText_List.Add(obj.GetComponent<GUIText>());

        obj = ProcsUnityMy.Object_Find_In_Children(levelMap_Panel_Obj, "Stars Amount Text", false);
        starsRecording_GUIText_List.Add(obj.GetComponent<GUIText>());

        obj = ProcsUnityMy.Object_Find_In_Children(shop_Panel_Obj, "Stars Amount Text", false);
        starsRecording_GUIText_List.Add(obj.GetComponent<GUIText>());

        obj = ProcsUnityMy.Object_Find_In_Children(shopMessageBox_Panel_Obj, "Stars Amount Text", false);
        starsRecording_GUIText_List.Add(obj.GetComponent<GUIText>());

        obj = ProcsUnityMy.Object_Find_In_Children(gameOver_Panel_Obj, "Star count", false);
        starsRecording_GUIText_List.Add(obj.GetComponent<GUIText>());

        StarsRecording_Update_Texts();
    }








    private void GUI_Update_When_GUI_Is_On__Credits(bool onlyUpdate = false)
    {
        GameObject panel = null;
        panel = credits_Panel_Obj;

        if (panel == gui_Current_Panel)
        {
            bool btn_back = false;

            btn_back = GUIMy.Button_HitTest_And_Update(panel, "Back");

            if (btn_back && !onlyUpdate)
            {
                GUI_Panel_Switch(options_Panel_Obj, GUI_Anim.MenuAlpha);
                return;
            }

        }
    }









    void OnApplicationPause(bool pauseStatus)
    {
        if (initializeAtStart_Now) return;


        if (InternetReachability_Check_On_OnApplicationPause && !pauseStatus)
        {
            if (InternetMy.InternetReachability_LastCheck_RealTime_More(InternetReachability_Check_Each_Seconds))
                InternetMy.InternetReachability_Start();
        }

        if (pauseStatus)
        {
            update_GUI_GamePlay_Pause_If_Possible = true;
        }
    }
    void OnApplicationFocus(bool focusStatus)
    {
        if (initializeAtStart_Now) return;


        if (InternetReachability_Check_On_OnApplicationFocus_Lost && !focusStatus)
        {
            if(InternetMy.InternetReachability_LastCheck_RealTime_More(InternetReachability_Check_Each_Seconds))
                InternetMy.InternetReachability_Start();
        }
    }
    void OnApplicationQuit()
    {
        if (initializeAtStart_Now) return;


        Audio_StopAll();
        AudioListener.pause = true;

        if (playingNow)
            Stats_Count_And_Save();
    }

    void OnDrawGizmos() // for screenInWorld_Size and so on.
    {
        Vector3 pos = gameObject.transform.position;
        if (screenInWorld_DrawGizmo)
        {
            Gizmos.color = Color.green * 0.6F;

            Gizmos.DrawWireCube(pos + screenInWorld_Offset, screenInWorld_Size);
        }

        if (fallOut_DrawGizmo)
        {
            Gizmos.color = Color.red * 0.6F;

            Gizmos.DrawWireCube(pos + fallOut_Offset, fallOut_Size);
        }
    }









    void BypassAll_Remove_One(Transform notTopAnymoreTr)
    {
        if (bypass_TopTransformsList == null)
        {
            Debug.LogError("GamePlay. BypassAll_Initialize. No yet bypass_TopTransformsList. Allredy initialized.. [GamePlay. ]");
            return;
        }



        for (int i = 0; i < bypass_TopTransformsList.Count; i++)
        {
            Transform tr = bypass_TopTransformsList[i] as Transform;
            if (!tr)
            {
                Debug.LogError("GamePlay. Not Transform in bypass_TopTransformsList. At i = " + i + ". [GamePlay. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");

                return;
            }
            else if (tr == notTopAnymoreTr)
            {
                bypass_TopTransformsList.RemoveAt(i);
                
                return;
            }
        }


        Debug.LogError("GamePlay. Not found notTopAnymoreTr in bypass_TopTransformsList. notTopAnymoreTr = " + DebugMy.Hier(notTopAnymoreTr) + ". [GamePlay. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
    }
    void BypassAll_Initialize(bool forceReinit = false)
    {
        if(forceReinit)
        {
            Debug.LogError("GamePlay. forceReinit not used. Use BypassAll_Remove_One . [GamePlay. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");


            if (bypass_TopTransformsList == null)
            {
                Debug.LogError("GamePlay. BypassAll_Initialize. Allredy have bypass_TopTransformsList. Allredy initialized.. [GamePlay. ]");
                return;
            }

            bypass_ForcedReinit_Count++;
            if(bypass_ForcedReinit_Count > 1) Debug.LogWarning("GamePlay. bypass_ForcedReinit_Count is too much. bypass_ForcedReinit_Count = " + bypass_ForcedReinit_Count + ". [GamePlay. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
        }
        else
        {
            if (bypass_TopTransformsList != null)
            {
                Debug.LogError("GamePlay. BypassAll_Initialize. Allredy have bypass_TopTransformsList. Allredy initialized.. [GamePlay. ]");
                return;
            }
        }





        Object[] bypass_TopTransformsList_All = FindObjectsOfType(typeof(Transform));
        bypass_TopTransformsList = new ArrayList();

        foreach (Transform tr in bypass_TopTransformsList_All)
        {
            if(tr.parent != null) continue;

            bypass_TopTransformsList.Add(tr);
        }
    }


    public static bool Ball_Is_InGamePlay()
    {
        if (playingNow == false)
            return false;

        if (gameOver_InProgress_Now)
            return false;

        if (worldSwitch_InProgress_Now)
            return false;

        if (gp.eq.eventsInQueue > 0)
            return false;

        return true;
    }

    private void Ball_GameOver_VisualAndEtc_DoOnStart(bool wasTouchWorldTeleport = false)
    {
        Ball_Movement_Off();

        jetPack_Work_Audio.Stop();

        switch (world)
        {
            case World.Basic:

                if (!wasTouchWorldTeleport)
                {
                    Audio_PlayOneShot_No3D(hero_Die_Sound);
                }
                else
                {
                    Audio_PlayOneShot_No3D(worldTeleport_Sound);
                }

                break;

            case World.Parallel:

                if (!wasTouchWorldTeleport)
                {
                    Audio_PlayOneShot_No3D(hero_Die_Sound);
                }
                else
                {
                    Audio_PlayOneShot_No3D(worldTeleport_Sound);
                }

                break;

        }
    }





    void Ball_GameOver_Start(bool wasTouchWorldTeleport = false) 
    {
        gameOver_InProgress_Now = true;
        gameOver_WasTouchWorldTeleport = wasTouchWorldTeleport;
        gameOver_InProgress_World_HaveSwitched = false;

        Ball_GameOver_VisualAndEtc_DoOnStart(wasTouchWorldTeleport);
    }


    public void BallGameOver_Switch_World()
    {
        switch(world)
        {
            case World.Basic:
                Replay(World.Parallel);
                break;
            case World.Parallel:
                Replay(World.Basic);
                break;

            default:
                Debug.LogError("BallGameOver_Switch_World. Unknown world = " + world);
                Replay(World.Basic);
                break;
        }
    }

    public IEnumerator BallGameOver_End_Switch_World()
    {
        worldSwitch_InProgress_Now = true;

        Ball_Movement_Off();


        if (WorldSwitchAnimScale_IsUsed)
        {
            // show
            ProcsUnityMy.ObjectAndChildren_Active(worldSwitchAnim_Obj, true);

            worldSwitchAnim_Animator.localScaleAnim.Lerp_On(worldSwitchAnim_Scale_From, worldSwitchAnim_Scale_To, worldSwitchAnim_Scale_Time * 0.95f);
            gamePlay_Panel_Animator.materialAlphaAnim.Lerp_On(1, 0, worldSwitchAnim_Scale_Time * 2 / 3);
            fuelBar_Parent_Animator.materialAlphaAnim.Lerp_On(1, 0, worldSwitchAnim_Scale_Time * 2 / 3);
            gamePlay_Background_At_Camera_Animator.materialAlphaAnim.Lerp_On(gamePlay_Background_At_Camera_A, 0, worldSwitchAnim_Scale_Time * 2 / 3);
            yield return new WaitForSeconds(worldSwitchAnim_Scale_Time);
        }



        GameObject fx_On_Obj = null;
        Animation fx_On_Anim = null;

        GameObject fx_Off_Obj = null;
        Animation fx_Off_Anim = null;

        switch (world)
        {
            case World.Basic:

                fx_On_Obj = worldSwitchFx_Parallel_On_Obj;
                fx_On_Anim = worldSwitchFx_Parallel_On_Anim;

                fx_Off_Obj = worldSwitchFx_Parallel_Off_Obj;
                fx_Off_Anim = worldSwitchFx_Parallel_Off_Anim;
                break;

            case World.Parallel:

                fx_On_Obj = worldSwitchFx_Basic_On_Obj;
                fx_On_Anim = worldSwitchFx_Basic_On_Anim;

                fx_Off_Obj = worldSwitchFx_Basic_Off_Obj;
                fx_Off_Anim = worldSwitchFx_Basic_Off_Anim;
                break;
        }
        if (gameIs == GameIs.Levels)
        {
            fx_On_Obj = worldSwitchFx_Basic_On_Obj;
            fx_On_Anim = worldSwitchFx_Basic_On_Anim;

            fx_Off_Obj = worldSwitchFx_Basic_Off_Obj;
            fx_Off_Anim = worldSwitchFx_Basic_Off_Anim;
        }



        if (WorldSwitchFx_IsUsed)
        {
            gamePlay_Panel_Animator.materialAlphaAnim.Lerp_On(1, 0, WorldSwitchFx_Approximate_Time * 2 / 3);
            fuelBar_Parent_Animator.materialAlphaAnim.Lerp_On(1, 0, WorldSwitchFx_Approximate_Time * 2 / 3);
            gamePlay_Background_At_Camera_Animator.materialAlphaAnim.Lerp_On(gamePlay_Background_At_Camera_A, 0, WorldSwitchFx_Approximate_Time * 2 / 3);

            ProcsUnityMy.ObjectAndChildren_Active(fx_On_Obj, true);
            yield return new WaitForSeconds(fx_On_Anim.clip.length * 1.05f);
        }

        float realTime_Start_Replay = Time.realtimeSinceStartup;
        BallGameOver_Switch_World();
        gameOver_InProgress_World_HaveSwitched = true;

        Ball_Movement_Off();
        float realTime_Replay_Delta_Full = Time.realtimeSinceStartup - realTime_Start_Replay;
        float realTime_Replay_Delta_To_Wait = realTime_Replay_Delta_Full * WorldSwitch_WaitForTime_AfterReplay_Koeff;


        if (WorldSwitchFx_IsUsed)
        {
            yield return new WaitForSeconds(realTime_Replay_Delta_To_Wait);

            ProcsUnityMy.ObjectAndChildren_Active(fx_On_Obj, false);
        }


        if (WorldSwitchAnimScale_IsUsed)
        {
            // hide
            worldSwitchAnim_Animator.localScaleAnim.Lerp_On(worldSwitchAnim_Scale_To, worldSwitchAnim_Scale_From, worldSwitchAnim_Scale_Time * 0.95f);
            gamePlay_Panel_Animator.materialAlphaAnim.Lerp_On(0 - 0.2f, 1, worldSwitchAnim_Scale_Time);
            fuelBar_Parent_Animator.materialAlphaAnim.Lerp_On(0 - 0.2f, 1, worldSwitchAnim_Scale_Time);
            gamePlay_Background_At_Camera_Animator.materialAlphaAnim.Lerp_On(0 - 0.2f, gamePlay_Background_At_Camera_A, worldSwitchAnim_Scale_Time);
            yield return new WaitForSeconds(worldSwitchAnim_Scale_Time);

            ProcsUnityMy.ObjectAndChildren_Active(worldSwitchAnim_Obj, false);
        }



        if (WorldSwitchFx_IsUsed)
        {


            gamePlay_Panel_Animator.materialAlphaAnim.Lerp_On(0 - 0.2f, 1, WorldSwitchFx_Approximate_Time);
            fuelBar_Parent_Animator.materialAlphaAnim.Lerp_On(0 - 0.2f, 1, WorldSwitchFx_Approximate_Time);
            gamePlay_Background_At_Camera_Animator.materialAlphaAnim.Lerp_On(0 - 0.2f, gamePlay_Background_At_Camera_A, WorldSwitchFx_Approximate_Time);


            ProcsUnityMy.ObjectAndChildren_Active(fx_Off_Obj, true);
            yield return new WaitForSeconds(fx_Off_Anim.clip.length * 1.05f);

            ProcsUnityMy.ObjectAndChildren_Active(fx_Off_Obj, false);
        }


        gameOver_InProgress_Now = false;
        worldSwitch_InProgress_Now = false;


        Ball_Movement_On();
    }

    bool Ball_GameOver_OnlySwitchWorld()
    {
        bool returnValue = true;

        if (levelNow) return returnValue;

        switch (world)
        {
            case World.Basic:
                break;

            case World.Parallel:
                if (!gameOver_WasTouchWorldTeleport) returnValue = false;
                break;
        }



        return returnValue;
    }


    void Ball_GameOver_FinalGameOver()
    {
        playingNow = false;
        gameOver_InProgress_Now = false;
        worldSwitch_InProgress_Now = false;

        GUI_Panel_BeforeCurrentSet_PauseOn();


        Statistic_Count_OnGameOver_And_Save();
        StarsRecording_CollectedOnLevel_Level_Complete(true, false);

        GUI_Panel_Current_Set(gameOver_Panel_Obj, true);
        GUI_Panel_On(gameOver_Panel_Obj, GUI_Anim.GameOverAlpha);


        recommend_Rate_Classic.UpdateStep_Save_On_GameOver();
        if (recommend_Rate_Classic.ShowNowIs_Save())
        {
            GUI_Recommendation_Open(recommend_Rate_Classic, EventWhat.None);
            return;
        }

        recommend_Jetpack_Levels.UpdateStep_Save_On_GameOver();
        if (recommend_Jetpack_Levels.ShowNowIs_Save())
        {
            GUI_Recommendation_Open(recommend_Jetpack_Levels, EventWhat.None);
            return;
        }

        recommend_Flame_Levels.UpdateStep_Save_On_GameOver();
        if (recommend_Flame_Levels.ShowNowIs_Save())
        {
            GUI_Recommendation_Open(recommend_Flame_Levels, EventWhat.None);
            return;
        }
    }

    void Ball_GameOver_End(bool itManualReplay_From_GUI = false)
    {
        if (gameIs == GameIs.Levels &&
            !itManualReplay_From_GUI &&
            GUI_Recommendation_On_Level_GameOver_And_ReplayCurrent__Is())
        {
            return;
        }


        if (Ball_GameOver_OnlySwitchWorld())
            StartCoroutine(BallGameOver_End_Switch_World());
        else Ball_GameOver_FinalGameOver();
    }

    void Ball_Level_Replay(bool itManualReplay_From_GUI = false)
    {
        Ball_GameOver_End(itManualReplay_From_GUI);
    }

} //class
