/*
 * Handles what happens when the ball reaches a level's exit or a pickup, swaps textures between
 * level skins, and builds the level-map pages of level buttons. The exit coroutine animates the
 * hero into the exit, hides it, and then calls Level_Complete_NowExit, which records stars, saves
 * progress and picks the next panel. Skin switching works on renderer lists that
 * Skins_InitializeAtStart gathers once from named containers under the camera. Skins_Skin_Set then
 * swaps each renderer's main texture by name and stores the result in the shared skinNow, so
 * asking again for the current skin does nothing. GUI_WorldContainer clones a template world page,
 * removes its template buttons, and lays out one button plus one icon container per level;
 * Button_Reskin later restyles them from saved progress.
 */
using System.Collections;
using System.Reflection;
using UnityEngine;

public partial class GamePlay
{
    /// <summary>
    /// Finishes the current level once the exit animation is over, then opens exactly one follow-up
    /// panel or returns early.
    /// </summary>
    public void Level_Complete_NowExit()
    {
        // A non-negative bonus_Level_Current means a bonus level is being played. It is marked
        // completed on the level map and goes straight to the finished panel, so it skips the
        // regular save and the end-of-game checks below.
        if (bonus_Level_Current >= 0)
        {
            GUI_Panel_BeforeCurrentSet_PauseOn();
	        StarsRecording_CollectedOnLevel_Level_Complete(true);
	        LevelMap_BonusInfo_Completed_SetCompleted(true, bonus_Level_Current, true, -1);
	        GUI_Something_Switch(EventWhat.GUI_Panel_On_DoNow_LevelFinished, guiAnim_ColorPanelChange, 0f,0f);
			return;
        }

        GUI_Panel_BeforeCurrentSet_PauseOn();

        // Read before the save below, so lci holds the stored result from earlier plays, not from
        // this run.
        LevelCompleteInfo lci = GamePrefs.LevelCompleteInfo_Get(level_Current);
        // The crystal count for this run comes from the in-level recording and the stored count
        // comes from lci. The save call gets both.
        int crystalsPlayerCollected_WasBefore = crystalsRecording_CollectedOnLevel;
        int crystalsCollectedOnLevelComplete = lci.crystals_Int;

		StarsRecording_CollectedOnLevel_Level_Complete(true);


        GamePrefs.LevelsComplete_ChangeOne_Recaculate_Save(level_Current,

                                                                     true,
                                                                     false,
                                                                            
                                                                     crystalsPlayerCollected_WasBefore,
																	 crystalsCollectedOnLevelComplete);

		// In the lite build, finishing the last lite level opens the "that's all" panel, which
		// leads back to the menu. Level indices are zero-based, so count-1 is the last level.
		if (GameFlags.GPA_EvenEditor_Lite_Version_Is() 
		    && level_Current == GamePlay.LevelsLiteVersion_LevelsCount-1)
		{
		  	GUI_Lite_ThatsAll_Open(EventWhat.GUI_Panel_On_DoNow_Menu,0f);
			return;
		}

		// The web version stops at its own level count in the same way.
		if (levelsWeb_Is 
	        && level_Current == GamePlay.WebVersion_Levels_Count-1)
		{
		  	GUI_Lite_ThatsAll_Open(EventWhat.GUI_Panel_On_DoNow_Menu,0f);
			return;
		}


	    // Finishing the final level of the whole list shows the game-complete panel instead of the
	    // usual finished panel.
	    if (level_Current == Levels.levelsAll.Length-1) 
	    {
	        GUI_Something_Switch(EventWhat.GUI_Panel_On_DoNow_LevelCompleteGame, guiAnim_ColorPanelChange, 0f,0f);
			return;
	    }


		// When this returns true it has already taken over the panel display, so nothing else is
		// opened here.
		if (GUI_Recommendation_On_LevelComplete_And_ShowFinishPanel__Is())
		{
			return;
		}

        GUI_Something_Switch(EventWhat.GUI_Panel_On_DoNow_LevelFinished, guiAnim_ColorPanelChange, 0f,0f);
    }

	public void Game_Clear_Field_Reload()
	{
        Level_DisableAll_In_ReplayOrSo();
	}

	private void Panel_On_Reload_SameAsTutorial_On_GamePlay_Panel(GameObject panelObj)
	{
	}


    /// <summary>
    /// Coroutine run when the ball enters the exit. It stops ball movement, plays the teleport
    /// sound, and over level_Exit_BallFallTime shrinks the hero to 0.01 scale while sliding it to
    /// the exit's x/y. The ball keeps its own z.
    /// </summary>
    public System.Collections.IEnumerator Ball_AndTrigger_Level_Exit_Reload(GameObject exitObj)
    {
        Ball_Movement_Off();
        Audio_PlayOneShot_No3D(worldTeleport_Sound, 1f);



        heroAnim.localScaleAnim.SmoothDamp_On(new Vector3(0.01f, 0.01f, 0.01f), level_Exit_BallFallTime);
        heroAnim.localPositionAnim.SmoothDamp_On(new Vector3(exitObj.transform.position.x,
                                                            exitObj.transform.position.y,
                                                            this.ballTr.position.z), level_Exit_BallFallTime);
        
        // The wait covers the fall animation plus the bottom-wall appear time, then a further 0.1
        // s passes after the hero is deactivated before the level is completed.
        yield return new WaitForSeconds(level_Exit_BallFallTime + BottomWall_AppearTime_Default_Const_Classic);

        ProcsUnityMy.ObjectAndChildren_Active(hero_Obj, false);

        yield return new WaitForSeconds(0.1F);

        Level_Complete_NowExit();
    }


	/// <summary>
	/// Stars from star pickups are not recorded during tutorials. The crystal pickups below are not
	/// filtered this way.
	/// </summary>
	public void Ball_AndTrigger_Level_Star()
	{
		if (GamePlay.tutorialNow)
		{
			return;
		}

		StarsRecording_CollectedOnLevel_Level_GotSome(1, 0);
	}

	/// <summary>
	/// Each crystal adds its star reward and passes 1 as the second argument. When
	/// crystalsRecording_CollectedOnLevel reaches exactly the level's crystal_Count, the
	/// all-crystals bonus and sound are added. For example, with 3 crystals on a level, the bonus
	/// comes on the third pickup.
	/// </summary>
	public void Ball_AndTrigger_Level_Crystal()
	{
		StarsRecording_CollectedOnLevel_Level_GotSome(ShopItem_Crystal_One_Gives_Stars, 1);

		LevelMy lvl = Level_Current_Get();
		if (lvl.crystal_Count ==  crystalsRecording_CollectedOnLevel )
		{
			StarsRecording_CollectedOnLevel_Level_GotSome(ShopItem_Crystal_AllOnLevel_Gives_Stars, 0);
			Audio_PlayOneShot_No3D(bonusCrystal_AllCollected_On_Sound, 1f);
		}
	}

	/// <summary>
	/// A huge crystal gives its stars and also opens the exit door, the same way a key does.
	/// </summary>
	public void Ball_AndTrigger_Level_CrystalHuge()
	{
		StarsRecording_CollectedOnLevel_Level_GotSome(ShopItem_CrystalHuge_Gives_Stars, 0);

		Ball_AndTrigger_Level_OpenDoor_As_Key();
	}


    /// <summary>
    /// Replaces the closed exit with the open one. Both guards log and return without changing
    /// anything if no closed door is active or an open door is already active, so a second key on
    /// the same level has no effect.
    /// </summary>
    public void Ball_AndTrigger_Level_OpenDoor_As_Key(bool it_Bonus_Completed = false)
    {

		if (!level_Exit_Closed_Obj.activeInHierarchy)
		{
			Debug.LogError("GamePlay. Ball_AndTrigger_Level_Key. "
				+ "Key got. But no closed door on level (level_Exit_Closed_Obj). "
				+ ". [GamePlay. ]");
			return;
		}

		if (level_Exit_Obj.activeInHierarchy)
		{
			Debug.LogError("GamePlay. Ball_AndTrigger_Level_Key. "
				+ "Key got. But allredy have _open_ door on level (level_Exit_Obj). "
				+ ". [GamePlay. ]");
			return;
		}

		// The position is copied before activation so the open exit appears where the closed one
		// stood.
		level_Exit_Obj.transform.position = level_Exit_Closed_Obj.transform.position;
		
		ProcsUnityMy.ObjectAndChildren_Active(level_Exit_Obj, true);

		// Initialize_Do and then Reset_Do are run on the exit's Behaviour_Children_ActDeact_Slow
		// each time the door opens, after the object has been activated.
		Behaviour_Children_ActDeact_Slow bchads = Behaviour_Children_ActDeact_Slow.Get(level_Exit_Obj, false);
		bchads.Initialize_Do(null);
		bchads.Reset_Do();

		ProcsUnityMy.ObjectAndChildren_Active(level_Exit_Closed_Obj, false);


    }

	public void Ball_AndTrigger_Level_Key()
	{
		Ball_AndTrigger_Level_OpenDoor_As_Key();
	}



    /// <summary>
    /// Only the platformer sub-game changes the velocity; every other mode returns velocityNow
    /// unchanged.
    /// </summary>
    public Vector3 RealTime_Input_Update__Reload_FinalVelocity(Vector3 velocityNow)
    {
        if (gameSubIs == GameSubIs.Platformer)
        {
            velocityNow = RealTime_Input_Update__Platformer_FinalVelocity(velocityNow);
        }

        return velocityNow;
    }


	/// <summary>
	/// Replaces a renderer's main texture with the variant for the given skin, found by texture
	/// name. Renderers without a material or main texture are skipped silently. Because
	/// sharedMaterial is changed, every renderer that shares that material shows the new texture.
	/// </summary>
	private static void Skins_Renderer_Switch(Renderer rend, LevelSkin skin)
	{
		if (!rend.sharedMaterial)
		{
			return;
		}
	
		if (!rend.sharedMaterial.mainTexture)
		{
			return;
		}

		// Texture names table
		string texNameWas = rend.sharedMaterial.mainTexture.name;
		string texNameNow = texNameWas;
		
		
		
		bool foundSpecial = false;

		// A few materials are matched by exact name, both with and without the " (Instance)"
		// suffix Unity adds to an instantiated material. For these, the new name is built from the
		// zoom prefix, a fixed base name and the skin postfix.
		if (rend.sharedMaterial.name == "gameplay background")
		{
			foundSpecial = true;
			texNameNow = ScreenForGame.screenForGame_Texture_Zoom_Prefix + "background_bac" + skin.postfixWithUnderline;
		}
		if (rend.sharedMaterial.name == "gameplay background (Instance)")
		{
			foundSpecial = true;
			texNameNow = ScreenForGame.screenForGame_Texture_Zoom_Prefix + "background_bac" + skin.postfixWithUnderline;
		}

		if (rend.sharedMaterial.name == "gameplay background_med")
		{
			foundSpecial = true;
			texNameNow = ScreenForGame.screenForGame_Texture_Zoom_Prefix + "background_med" + skin.postfixWithUnderline;
		}
		if (rend.sharedMaterial.name == "gameplay background_med (Instance)")
		{
			foundSpecial = true;
			texNameNow = ScreenForGame.screenForGame_Texture_Zoom_Prefix + "background_med" + skin.postfixWithUnderline;
		}
		
		if (rend.sharedMaterial.name == "512x256_world_std")
		{
			foundSpecial = true;
			texNameNow = ScreenForGame.screenForGame_Texture_Zoom_Prefix + "512x256_world" + skin.postfixWithUnderline;
		}

		if (rend.sharedMaterial.name == "water_bubble")
		{
			foundSpecial = true;
			texNameNow = ScreenForGame.screenForGame_Texture_Zoom_Prefix + "water_bubble" + skin.postfixWithUnderline;
		}
		
		if (rend.sharedMaterial.name == "water_mass")
		{
			foundSpecial = true;
			texNameNow = ScreenForGame.screenForGame_Texture_Zoom_Prefix + "water_mass" + skin.postfixWithUnderline;
		}

		// Any other texture keeps everything before its last underscore and adds the skin postfix.
		// For example, "rock_std" with a postfix of "_x" becomes "rock_x". A name with no
		// underscore cannot be rebased this way, so it is logged and left alone.
		if (!foundSpecial)
		{
			int underscore_CharIndex = texNameNow.LastIndexOf('_');
			if (underscore_CharIndex == -1)
			{
				Debug.LogError("GamePlay Skins_Renderer_Switch. No prefix in texture: = " + texNameNow + ". rend=" + DebugMy.Hier(rend) + ". Check - if there is other resource with same name.");
				return;
			}
		 		texNameNow = texNameNow.Remove(underscore_CharIndex);
		 		texNameNow += skin.postfixWithUnderline;
		}

		// Texture loading
		Texture tex = ProcsUnityMy.Resources_Load(texNameNow, false, ScreenTweak_TextureFormat.Bits_24) as Texture;
		// If the skin variant cannot be loaded, the renderer keeps its old texture.
		if (!tex)
		{
			Debug.LogError("GamePlay Skins_Renderer_Switch. Can't load texture = " + texNameNow + ". wasName = " + texNameWas + ". rend=" + DebugMy.Hier(rend) + ". Check - if there is other resource with same name.");
			return;
		}	
		

		
		rend.sharedMaterial.mainTexture = tex;
	}

	/// <summary>
	/// Maps the requested skin to one allowed in the current game, then switches every renderer in
	/// renderersList and, in Levels mode, the background too.
	/// </summary>
	private static void Skins_Skin_Set(LevelSkin.SkinType skinSet, ArrayList renderersList, bool unloadUnusedImmediate)
    {
		/// Currently for classic only
		if (gameIs == GameIs.Classic)
		{
			// Classic turns Usual into the standard-world skin; other Classic skin types pass
			// through unchanged.
			if (skinSet == LevelSkin.SkinType.Usual)
				skinSet = LevelSkin.SkinType.Classic_StdWorld;
		}
		// Else for levels only
		else
		{
			// Outside Classic, both Usual and Classic_StdWorld become Doodle.
			if (skinSet == LevelSkin.SkinType.Usual)
				skinSet = LevelSkin.SkinType.Doodle;

			if (skinSet == LevelSkin.SkinType.Classic_StdWorld)
				skinSet = LevelSkin.SkinType.Doodle;
		}

		// The comparison happens after mapping, so in Classic both Usual and Classic_StdWorld
		// count as the current skin when skinNow is Classic_StdWorld. skinNow is set only at the
		// very end, so any early return below leaves it at the old skin.
		if (skinNow == skinSet)
			return;

		
		LevelSkin skin = LevelSkin.Get(levelSkins, skinSet);
		Debug.Log("Skin: " + skin.skinType + " ('" + skin.postfixWithUnderline + "')");
		
		foreach (Renderer rend in renderersList)
		{
			// A null or destroyed entry stops the whole switch; renderers earlier in the list keep
			// their new textures.
			if (!rend)
			{
				Debug.LogError("GamePlay Skins_Skin_Set. rend is null in rendCompArr. "
		           + ". [GamePlay. ]");
				return;
			}	
			
			Skins_Renderer_Switch(rend, skin);
		}


		// Levels mode: the background of the old skin is deactivated and unloaded. Then the child
		// whose name contains the skin postfix, split on " .,", is found, activated and loaded.
		if (gameIs == GameIs.Levels)
		{
			if (background_LevelSkin_CurrentActiveObj)
			{
				ProcsUnityMy.ObjectAndChildren_Active_UseTweaks(background_LevelSkin_CurrentActiveObj, false);
				LoadUnloadHead.LoadUnload_From_Obj_SlowIfTree(background_LevelSkin_CurrentActiveObj, 0, false, false, false);
			}
			background_LevelSkin_CurrentActiveObj = background_LevelSkin_Finder.FindFast_Part(skin.postfixWithUnderline, false, " .,");
			
			if (!background_LevelSkin_CurrentActiveObj)
			{
				Debug.LogError("GamePlay Skins_Skin_Set. !backObj for skin. "
		           + ". [GamePlay. ]");
				return;
			}	
			
			ProcsUnityMy.ObjectAndChildren_Active_UseTweaks(background_LevelSkin_CurrentActiveObj, true);
		   	LoadUnloadHead.LoadUnload_From_Obj_SlowIfTree(background_LevelSkin_CurrentActiveObj, 0, false, true, false);
		}
		
			
		// The unload request comes after the textures are replaced, so textures of the old skin no
		// longer referenced here can be freed.
		ResourcesLoadUnload.Request_UnloadUnusedAssets();
		
		skinNow = skinSet;
	}

	/// <summary>
	/// Public entry point. Classic switches only the classic list; every other game uses the all
	/// list.
	/// </summary>
	public static void Skins_Skin_Set(LevelSkin.SkinType skinSet, bool unloadUnusedImmediate)
	{
		if (gameIs == GameIs.Classic)
			Skins_Skin_Set(skinSet, skinsSwitchRendersList_Classic, unloadUnusedImmediate);
		else
			Skins_Skin_Set(skinSet, skinsSwitchRendersList_All, unloadUnusedImmediate);
	}

	/// <summary>
	/// Finds the named container under the camera and collects every Renderer beneath it, including
	/// inactive ones because of the true argument, into a new ArrayList. renderersList stays null
	/// if the container is not found. An empty result only logs a warning.
	/// </summary>
	public static void Skins_CollectWhatToSwitch(out ArrayList renderersList, string containerName_InCamera)
	{
		renderersList = null;

		GameObject contObj
		 	= ProcsUnityMy.Object_Find_In_Children(cameraTr.gameObject, containerName_InCamera);
		
		if (!contObj)
		{
			Debug.LogError("GamePlay Skins_CollectWhatToSwitch. *");
			return;
		}
		
		
	    renderersList = new ArrayList();





		Component[] rendCompArr = contObj.GetComponentsInChildren(typeof(Renderer), true);
		
		if (rendCompArr == null)
		{
			Debug.LogError("GamePlay Skins_CollectWhatToSwitch. Cant get renderers from: " + contObj.name + ". [GamePlay. ]");
			return;
		}

		foreach (Renderer rend in rendCompArr)
		{
			if (!rend)
			{
				Debug.LogError("GamePlay Skins_CollectWhatToSwitch. rend is null in rendCompArr. From: " + contObj.name 
					+ ". [GamePlay. ]");
				return;
			}	

		    renderersList.Add(rend);
		}
	    
		
		if (renderersList.Count <= 0)
		{
			Debug.LogWarning("GamePlay Skins_CollectWhatToSwitch. No renderers was found to switch in contObj: " + contObj.name);
		}
		
		return;
	}

	/// <summary>
	/// Must run before any Skins_Skin_Set call, because it fills the static renderer lists and the
	/// background finder that the switch reads.
	/// </summary>
	public static void Skins_InitializeAtStart()
	{
		
		/// for a while only for levels - the rest we don't use yet.
		    
			if (gameIs == GameIs.Levels)
			{	
				// Levels mode: every background skin under the container is deactivated, and each
				// one that is not an InfoPointer goes through LoadUnload_From_Obj_SlowIfTree. No
				// skin background is active until Skins_Skin_Set picks one.
				GameObject back = ProcsUnityMy.Object_Find_In_Children(gp.cameraObj, 
		    		"level skin background. Container");
		    
				background_LevelSkin_Finder = FindFast.Get(back, false);
		    
		    	background_LevelSkin_Finder.SetActive_All(false, true);

		    	// Cleared so the first skin switch has no old background to hide.
		    	background_LevelSkin_CurrentActiveObj = null;
		    
				for (int i=0; i<background_LevelSkin_Finder.finder.Length; i++)
				{
		    		GameObject backSkinObj = background_LevelSkin_Finder.finder.resultGameObjects[i];
					
		    		if (InfoPointer.InfoPointer_Is(backSkinObj))
					{
						continue;
					}
		    
					LoadUnloadHead.LoadUnload_From_Obj_SlowIfTree(backSkinObj, 0, false, false, true);
		    	}
		    
		  	}
		    
		    
		/// Others
		    Skins_CollectWhatToSwitch(out skinsSwitchRendersList_Classic, "skin Switch Container. Classic");
		
	        // The two "Once" lists are switched a single time here, one to the standard world and
	        // one to the parallel world, and are not among the lists used by the public
	        // Skins_Skin_Set. These calls also update the shared skinNow.
	        Skins_CollectWhatToSwitch(out skinsSwitchRendersList_Classic_Once_Std, "skin Switch Container. Classic. Once to Std");
		        Skins_Skin_Set(LevelSkin.SkinType.Classic_StdWorld, skinsSwitchRendersList_Classic_Once_Std, true);

	        Skins_CollectWhatToSwitch(out skinsSwitchRendersList_Classic_Once_X, "skin Switch Container. Classic. Once to X");
		        Skins_Skin_Set(LevelSkin.SkinType.Classic_ParallelWorld, skinsSwitchRendersList_Classic_Once_X, true);
		    
		    // The All list is collected last, after the one-time switches.
		    Skins_CollectWhatToSwitch(out skinsSwitchRendersList_All, "skin Switch Container. All");
	}


	/// <summary>
	/// Adds a renderer created at runtime so later skin switches include it. The IndexOf check
	/// keeps the same renderer from being added twice.
	/// </summary>
	public static void Skins_CollectWhatToSwitch_Add_RendererInstance_Safe(Renderer rend, ArrayList addToRenderersList)
	{
		/// Player object level skin. It's any level.
		if (addToRenderersList.IndexOf(rend) != -1)
			return;
		
		addToRenderersList.Add(rend);
	}

	public static void Skins_CollectWhatToSwitch_Add_RendererInstance_Safe(Renderer rend)
	{
		/// Player object level skin. It's any level.
		Skins_CollectWhatToSwitch_Add_RendererInstance_Safe(rend, skinsSwitchRendersList_Classic);
		// Added to both the classic and the all list, so it is switched whichever game mode is
		// active.
		Skins_CollectWhatToSwitch_Add_RendererInstance_Safe(rend, skinsSwitchRendersList_All);
	}
    
	/// <summary>
	///  for GamePlay_Part_GUI_WorldContainer.cs
	///  но чтобы много раз не открывать файл из-за одного класса
	///  и его в другое место не засовывать
	///  - его объявим здесь.
	///  - ниже использована перегрузка операторов true и false
	/// </summary>
	public class GUI_WorldContainer
	{
		/// <summary>
		/// Clone of the template world page; it is the parent of every button and icon container
		/// built for this world.
		/// </summary>
		public GameObject worldCont;
		public int worldIndex;
		/// <summary>
		/// Index of the first level on this page, equal to worldIndex times
		/// LevelMap_WorldOne_LevelsCount. For example, world 2 with 20 levels per world starts at
		/// 40.
		/// </summary>
		public int first_LevelIndex;
		
		public GameObject titleWorldObj;
		public GameObject prevWorldButtonObj;
		public GameObject nextWorldButtonObj;
		
		/// <summary>
		/// Parallel lists: entry i in both belongs to the same level.
		/// </summary>
		public ArrayList buttons_GameObject_List;
		public ArrayList addContainers_GameObject_List;
		
		/// <summary>
		/// The style templates are static, taken from the uncloned template page, and reassigned by
		/// each constructor. Button_Reskin copies textures and colors from them.
		/// </summary>
		public static GameObject levelButtonObj_Standard_OpenComplete;
		public static GameObject levelButtonObj_Standard_Skipped;
		public static GameObject levelButtonObj_Standard_OpenLast;
		public static GameObject levelButtonObj_Standard_ClosedFirstCanSkip;
		public static GameObject levelButtonObj_Standard_ClosedAtAll;
		
		public static GameObject levelButtonObj_Standard_Icon_Tutorial;
		public static GameObject levelButtonObj_Standard_Icon_Crystal_Yes;
		public static GameObject levelButtonObj_Standard_Icon_Crystal_No;
		
		/// <summary>
		/// Clones the template page under the same parent and at the same local position, and sets
		/// the title to the 1-based world number. It removes the previous-world button on the first
		/// world and the next-world button on the last.
		/// </summary>
		public GUI_WorldContainer(GameObject levelMap_WorldContObj_Standard, int param_WorldIndex)
		{
			worldIndex = param_WorldIndex;
			first_LevelIndex = worldIndex * GamePlay.LevelMap_WorldOne_LevelsCount;
			
			
			worldCont = GameObject.Instantiate(levelMap_WorldContObj_Standard) as GameObject;
			if (!worldCont)
			{
				Debug.LogError("GUI_WorldContainer. Cant instatiate "
				    + "levelMap_WorldContObj_Standard."
				           + " levelMap_WorldContObj_Standard = "
	                       + DebugMy.Hier(levelMap_WorldContObj_Standard)
				                 + ". [GUI_WorldContainer. "
				       + ((MethodBase)MethodInfo.GetCurrentMethod()).Name + "]");
				return;
			}
			
			worldCont.name = levelMap_WorldContObj_Standard.name + ". " + worldIndex;
			worldCont.transform.parent = levelMap_WorldContObj_Standard.transform.parent;
			worldCont.transform.localPosition = levelMap_WorldContObj_Standard.transform.localPosition;
			
			titleWorldObj = ProcsUnityMy.Object_Find_In_Children(worldCont, "Title World");
			
			titleWorldObj.GetComponent<GUIText>().text = "" + (worldIndex + 1);
			
			prevWorldButtonObj = ProcsUnityMy.Object_Find_In_Children(worldCont, "World previous");
			if (worldIndex == 0)
			{
				GameObject.DestroyImmediate(prevWorldButtonObj);
				prevWorldButtonObj = null;
			}
			
			nextWorldButtonObj = ProcsUnityMy.Object_Find_In_Children(worldCont, "World next");
			if (worldIndex == GamePlay.LevelMap_Worlds_Count-1)
			{
				GameObject.DestroyImmediate(nextWorldButtonObj);
				nextWorldButtonObj = null;
			}
			
			
			// The styled templates are looked up in the original template, not in the clone, so
			// they stay intact as sources. Their copies inside the clone are destroyed next,
			// leaving only the buttons generated below.
			levelButtonObj_Standard_OpenComplete
				= ProcsUnityMy.Object_Find_In_Children(levelMap_WorldContObj_Standard, "Level button Open Complete");
			levelButtonObj_Standard_Skipped
				= ProcsUnityMy.Object_Find_In_Children(levelMap_WorldContObj_Standard, "Level button Skipped");
			levelButtonObj_Standard_OpenLast
				= ProcsUnityMy.Object_Find_In_Children(levelMap_WorldContObj_Standard, "Level button Open Last");
			levelButtonObj_Standard_ClosedFirstCanSkip
				= ProcsUnityMy.Object_Find_In_Children(levelMap_WorldContObj_Standard, "Level button Closed First Can Skip");
			levelButtonObj_Standard_ClosedAtAll
				= ProcsUnityMy.Object_Find_In_Children(levelMap_WorldContObj_Standard, "Level button Closed At All");
			
			levelButtonObj_Standard_Icon_Tutorial
				= ProcsUnityMy.Object_Find_In_Children(levelMap_WorldContObj_Standard, "Level. Icon. Tutorial");
			levelButtonObj_Standard_Icon_Crystal_Yes
				= ProcsUnityMy.Object_Find_In_Children(levelMap_WorldContObj_Standard, "Level. Icon. Crystal Yes");
			levelButtonObj_Standard_Icon_Crystal_No
				= ProcsUnityMy.Object_Find_In_Children(levelMap_WorldContObj_Standard, "Level. Icon. Crystal No");
			
			
			GameObject defaultSkinButton;
			defaultSkinButton = ProcsUnityMy.Object_Find_In_Children(worldCont, levelButtonObj_Standard_OpenComplete.name);
			GameObject.DestroyImmediate(defaultSkinButton);
			
			defaultSkinButton = ProcsUnityMy.Object_Find_In_Children(worldCont, levelButtonObj_Standard_Skipped.name);
			GameObject.DestroyImmediate(defaultSkinButton);
			
			defaultSkinButton = ProcsUnityMy.Object_Find_In_Children(worldCont, levelButtonObj_Standard_OpenLast.name);
			GameObject.DestroyImmediate(defaultSkinButton);
			
			defaultSkinButton = ProcsUnityMy.Object_Find_In_Children(worldCont, levelButtonObj_Standard_ClosedFirstCanSkip.name);
			GameObject.DestroyImmediate(defaultSkinButton);
			
			defaultSkinButton = ProcsUnityMy.Object_Find_In_Children(worldCont, levelButtonObj_Standard_ClosedAtAll.name);
			GameObject.DestroyImmediate(defaultSkinButton);
			
			
			
			
			GameObject defaultButtonAddContainer;
			
			defaultButtonAddContainer = ProcsUnityMy.Object_Find_In_Children(worldCont, levelButtonObj_Standard_Icon_Tutorial.name);
			GameObject.DestroyImmediate(defaultButtonAddContainer);
			
			defaultButtonAddContainer = ProcsUnityMy.Object_Find_In_Children(worldCont, levelButtonObj_Standard_Icon_Crystal_Yes.name);
			GameObject.DestroyImmediate(defaultButtonAddContainer);
			
			defaultButtonAddContainer = ProcsUnityMy.Object_Find_In_Children(worldCont, levelButtonObj_Standard_Icon_Crystal_No.name);
			GameObject.DestroyImmediate(defaultButtonAddContainer);
			
			buttons_GameObject_List = new ArrayList();
			addContainers_GameObject_List = new ArrayList();
			
			// Buttons fill row by row with levelIndex = first + y * In_X + x, so with 5 columns,
			// row 1 column 2 is first + 7. Past the last level the inner loop breaks, and every
			// later row also breaks on its first cell, so the last page can be partly filled.
			for (int y = 0; y<GamePlay.LevelMap_World_LevelButtons_In_Y; y++)
			for (int x = 0; x<GamePlay.LevelMap_World_LevelButtons_In_X; x++)
			{
				int levelIndex = first_LevelIndex + y * GamePlay.LevelMap_World_LevelButtons_In_X + x;
				if (levelIndex >= Levels.levelsAll.Length)
					break;

				// Each button starts as a copy of the Open Complete style; Button_Reskin changes
				// its look later.
				GameObject buttonObj = GameObject.Instantiate(levelButtonObj_Standard_OpenComplete) as GameObject;
				this.ButtonNew_Initialize(buttonObj, levelButtonObj_Standard_OpenComplete, levelIndex, x, y);
				
				buttons_GameObject_List.Add(buttonObj);
				
				// The icon container is a copy of the tutorial icon with its texture cleared, so
				// it acts only as a parent for the level's icons.
				GameObject additionContainerObj = GameObject.Instantiate(levelButtonObj_Standard_Icon_Tutorial) as GameObject;
				additionContainerObj.GetComponent<GUITexture>().texture = null;
				this.AddContainerNew_Initialize(buttonObj, additionContainerObj, levelIndex);
				
				addContainers_GameObject_List.Add(additionContainerObj);
				
			}
			
			
			
		
			
		}
		
		/// <summary>
		/// Names the button after its level index, parents it under worldCont, and places it on the
		/// grid: x = First_X + column * dX and y = First_Y + row * dY, keeping the template's z.
		/// The text children of both the act and usu states show the 1-based level number.
		/// </summary>
		private void ButtonNew_Initialize(GameObject buttonObj, 
		                                 GameObject standartButton,
		                                 int levelIndex, int x, int y)
		{
			buttonObj.name = standartButton.name + ". " + levelIndex;
			buttonObj.transform.parent = worldCont.transform;  /// worldCont is buttons parent
			
			Vector3 buttonPos = standartButton.transform.localPosition;
			buttonPos.x = 
				GamePlay.LevelMap_Button_First_X
					+ (x * GamePlay.LevelMap_Button_dX);
			buttonPos.y 
				= GamePlay.LevelMap_Button_First_Y
					+ (y * GamePlay.LevelMap_Button_dY);
			buttonObj.transform.localPosition = buttonPos;

			// Without a GUI_Element the button keeps its position but gets no level number.
			GUI_Element guiEl = GUI_Element.Get(buttonObj, false);
			if (!guiEl)
			{
				Debug.LogError("GamePlay. No GUI_Element in buttonObj = " + buttonObj
					+ ". [GamePlay. "
					   + ((MethodBase)MethodInfo.GetCurrentMethod()).Name + "]");
				return;
			}

			
			guiEl.Initialize();
			GameObject levelNumberObj = ProcsUnityMy.Object_Find_In_Children(guiEl.act, "text");
			GameObject levelNumberObj_Usu = ProcsUnityMy.Object_Find_In_Children(guiEl.usu, "text");
			
			levelNumberObj.GetComponent<GUIText>().text = "" + (levelIndex + 1);
			levelNumberObj_Usu.GetComponent<GUIText>().text = "" + (levelIndex + 1);
		}	
		
		private void AddContainerNew_Initialize(GameObject buttonObj, 
		                                GameObject additionContainerObj,
		                                int levelIndex)
		{
			additionContainerObj.name = buttonObj.name + ". Add cont.";
			
			// The container sits at worldCont's local origin with unit scale. Its icons are then
			// placed by world position, starting from the button's world position.
			additionContainerObj.transform.parent = worldCont.transform;

			additionContainerObj.transform.localPosition
				= new Vector3(0f, 0f, 0f);
			additionContainerObj.transform.localScale
				= new Vector3(1f, 1f, 1f);
			
			LevelMy lvlMy = Levels.levelsAll[levelIndex];
			
			Vector3 addPos = buttonObj.transform.position;
	
			// Tutorial levels get one "t" icon at the tutorial offset. Other levels get a pair of
			// icons per crystal, "y"k and "n"k, at the same spot, and each pair is shifted by the
			// Delta values. AddContainer_Reskin looks these names up.
			if (lvlMy.tutorialLevel) 
			{
				addPos.z 
					= levelButtonObj_Standard_Icon_Tutorial.transform.position.z;
					
				addPos.x 
					+= GamePlay.LevelMap_Button_Icon_Tutorial_First_dX;
				addPos.y 
					+= GamePlay.LevelMap_Button_Icon_Tutorial_First_dY;
				    
					GameObject addTutObj 
						= (GameObject) GameObject.Instantiate(levelButtonObj_Standard_Icon_Tutorial);
					addTutObj.name = "t";
					addTutObj.transform.parent = additionContainerObj.transform;
					addTutObj.transform.position = addPos;
			}

			else
			{	
				addPos.z 
					= levelButtonObj_Standard_Icon_Crystal_Yes.transform.position.z;
						
				addPos.x 
					+= GamePlay.LevelMap_Button_Icon_First_dX;
				addPos.y 
					+= GamePlay.LevelMap_Button_Icon_First_dY;
				
				for (int k = 0; k < lvlMy.crystal_Count; k++)
				{
					GameObject addRedCrystalObj 
						= GameObject.Instantiate(levelButtonObj_Standard_Icon_Crystal_Yes) as GameObject;
					addRedCrystalObj.name = "y" + k;
					addRedCrystalObj.transform.parent = additionContainerObj.transform;
					addRedCrystalObj.transform.position = addPos;
					
					GameObject addYelCrystalObj 
						= GameObject.Instantiate(levelButtonObj_Standard_Icon_Crystal_No) as GameObject;
					addYelCrystalObj.name = "n" + k;
					addYelCrystalObj.transform.parent = additionContainerObj.transform;
					addYelCrystalObj.transform.position = addPos;
					
					addPos.x 
						+= GamePlay.LevelMap_Button_Icon_DeltaX;
					addPos.y 
						+= GamePlay.LevelMap_Button_Icon_DeltaY;
					addPos.z 
						+= GamePlay.LevelMap_Button_Icon_DeltaZ;
				}		
			}
		}
		
		
		
		/// <summary>
		/// Restyles a button by copying the textures and text colors of the act and usu states from
		/// a template button. Its text, name and position are kept.
		/// </summary>
		private void Button_Reskin(GameObject buttonObj, 
		                                GameObject reskinToButton)
		{
			GUI_Element guiEl = GUI_Element.Get(buttonObj, false);
			GameObject levelNumberObj = ProcsUnityMy.Object_Find_In_Children(guiEl.act, "text");
			GameObject levelNumberObj_Usu = ProcsUnityMy.Object_Find_In_Children(guiEl.usu, "text");
			
			GUI_Element guiElTo = GUI_Element.Get(reskinToButton, false);
			GameObject levelNumberObjTo = ProcsUnityMy.Object_Find_In_Children(guiElTo.act, "text");
			GameObject levelNumberObj_UsuTo = ProcsUnityMy.Object_Find_In_Children(guiElTo.usu, "text");
			
			guiEl.act.GetComponent<GUITexture>().texture = guiElTo.act.GetComponent<GUITexture>().texture;
			guiEl.usu.GetComponent<GUITexture>().texture = guiElTo.usu.GetComponent<GUITexture>().texture;
			
			levelNumberObj.GetComponent<GUIText>().color = levelNumberObjTo.GetComponent<GUIText>().color;
			levelNumberObj_Usu.GetComponent<GUIText>().color = levelNumberObj_UsuTo.GetComponent<GUIText>().color;
		}
		
		/// <summary>
		/// Hides the container and all its icons, then shows only the icons that fit. Closed,
		/// skippable and first-not-played levels show none, and tutorial levels show "t". Other
		/// levels show "y"k for each of the first crystals_Int crystals and "n"k for the rest. For
		/// example, crystal_Count 3 with crystals_Int 1 shows y0, n1 and n2.
		/// </summary>
		private void AddContainer_Reskin(GameObject additionContainerObj, 
		                                 LevelCompleteInfo lci,
		                                 bool buttonStyle_ClosedAtAll,
		                                 bool buttonStyle_CanSkipButClosed,
		                                 bool buttonStyle_FirstNotPlayed)
		{
			ProcsUnityMy.ObjectAndChildren_Active(additionContainerObj, false);
			
			bool additionContainer_Is = true;
			
		    if (buttonStyle_ClosedAtAll)
				additionContainer_Is = false;
			if (buttonStyle_CanSkipButClosed)
				additionContainer_Is = false;
			if (buttonStyle_FirstNotPlayed)
				additionContainer_Is = false;
			
			if (!additionContainer_Is)
				return;

			LevelMy lvlMy = Levels.levelsAll[lci.levelIndex];
			
			// Only the container itself is activated; its icons stay off until they are chosen
			// below.
			additionContainerObj.SetActive(true);
			
			if (lvlMy.tutorialLevel) 
			{
					GameObject tut
						= ProcsUnityMy.Object_Find_In_Children(additionContainerObj, "t", false);
					ProcsUnityMy.ObjectAndChildren_Active(tut, true);
			}
			else
			{	
	
				for (int k = 0; k < lvlMy.crystal_Count; k++)
				{
		
					if (lci.crystals_Int > k)
					{
				
						GameObject yel
							= ProcsUnityMy.Object_Find_In_Children(additionContainerObj, "y" + k);
						
						ProcsUnityMy.ObjectAndChildren_Active(yel, true);
					}
					else
					{
						GameObject wite
							= ProcsUnityMy.Object_Find_In_Children(additionContainerObj, "n" + k);
						
						ProcsUnityMy.ObjectAndChildren_Active(wite, true);
					}
				}
			}
		}
		
		
		/// <summary>
		/// Picks a style from the saved level info in priority order: can skip, then first not
		/// played, then playable (skipped or completed), and otherwise closed. The three flags set
		/// along the way tell AddContainer_Reskin to hide the icons.
		/// </summary>
		public void Button_Reskin(GameObject buttonObj, 
		                                 GameObject additionContainerObj,
		                                 LevelCompleteInfo lci)
		{

			bool buttonStyle_ClosedAtAll = false;
			bool buttonStyle_CanSkipButClosed = false;
			bool buttonStyle_FirstNotPlayed = false;
		
			if (lci.canSkipByButton)
			{
			    
				buttonStyle_CanSkipButClosed = true;
			    Button_Reskin(buttonObj, levelButtonObj_Standard_ClosedFirstCanSkip);
			}
		  	else if (lci.firstNotPlayed)
			{
			    
				buttonStyle_FirstNotPlayed = true;
		        Button_Reskin(buttonObj, levelButtonObj_Standard_OpenLast);
		    }
		  	else if (lci.canPlay)
			{
				if (lci.skipped_Int != 0)
				    Button_Reskin(buttonObj, levelButtonObj_Standard_Skipped);
		        else 
				    Button_Reskin(buttonObj, levelButtonObj_Standard_OpenComplete);
		    }
		    else 
			{
			    
				buttonStyle_ClosedAtAll = true;
			    Button_Reskin(buttonObj, levelButtonObj_Standard_ClosedAtAll);
		    }	    
			

			AddContainer_Reskin(additionContainerObj, 
			                    lci, 
			                    buttonStyle_ClosedAtAll, buttonStyle_CanSkipButClosed, buttonStyle_FirstNotPlayed);
		}
		
		/// <summary>
		/// Makes a non-null instance count as true in a condition such as "if (container)"; null
		/// counts as false.
		/// </summary>
		public static bool operator true(GUI_WorldContainer p)
		{
			if (p == null)
				{return false;}
			
			return true;
		}
		public static bool operator false(GUI_WorldContainer p)
		{
			if (p == null)
				{return false;}
			
			return true;
		}
		/// <summary>
		/// "!container" is true only for null.
		/// </summary>
		public static bool operator !(GUI_WorldContainer p) 
		{
			if (p != null)
				{return false;}
			
			return true;
		}
		
		
		
	}


}
