/*
 * Builds and runs one scheduled UI or game action. Each instance carries a delay relative to the
 * event before it, a kind in what, and optional arguments: a GameObject, a GUI_Anim and two
 * floats. Do switches on the kind and calls into the shared GamePlay.gp instance and the static
 * ScreenForGame border helpers. Most panel-opening kinds follow the same order: choose the border
 * mode, hide the panels that may conflict with the target, close recommendation panels through
 * GUI_Recommendation_Off_EventQueue_All, show the target at once, then set its AnimatorMy alpha to
 * 1. Kinds without a case only produce a Debug.LogError.
 */
using UnityEngine;

/// <summary>
/// Keeps no reference to whatever runs it and acts only through static entry points. Every case of
/// Do except Empty_Update and default dereferences GamePlay.gp, so that instance must exist before
/// Do runs.
/// </summary>
public class EventOne
{
	public float timeAfterPrevious = 0f; // время после предыдущего события
	
	/// <summary>
	/// Selects the branch taken by Do. A value with no matching case reaches the default branch,
	/// which only logs. After the empty constructor it holds the enum's zero value until a caller
	/// assigns it.
	/// </summary>
	public EventWhat what;
	
	/// <summary>
	/// Read only by the GUI_On_Begin, GUI_On_End, GUI_Off_Begin, GUI_Off_End and
	/// GUI_Panel_Current_Set cases. Every panel-opening case takes its panel from a GamePlay.gp
	/// field and ignores this one.
	/// </summary>
	public GameObject obj; // для GUI_On_Begin - панель
	
	/// <summary>
	/// Read only by the four GUI_On and GUI_Off cases, always passed together with obj.
	/// </summary>
	public GUI_Anim guiAnim; // для GUI_On_Begin
	
	/// <summary>
	/// Read only by the LevelFinished, LevelMap and Pause cases, as the first timing argument of
	/// GUI_Panel_On_DoNow. Every other opener passes 0f there, so leaving this at its default 0f
	/// makes those three calls match the rest.
	/// </summary>
	public float float_1=0f; // для GUI_Panel_On_DoNow_Pause # для GUI_Panel_On_DoNow_Level... - float_1 это время проигрывания анимации fade.
	/// <summary>
	/// Read only by the LevelFinished case, as the second timing argument. LevelMap and Pause pass
	/// a fixed 0f in that position even when this field is set.
	/// </summary>
	public float float_2=0f;
		
	/// <summary>
	/// Leaves every field at its initializer. The caller has to assign what, and obj, guiAnim or
	/// the floats where the chosen kind reads them, before calling Do.
	/// </summary>
	public EventOne()
	{
	}
	
	/// <summary>
	/// Shared body of the four recommendation kinds. Unlike the other openers it does not call
	/// GUI_Recommendation_Off_EventQueue_All, and it closes only three panels, so menu, shop,
	/// options and the rest stay as they were.
	/// </summary>
	private void Do_StandardFor_Recommendation(GameObject recommendationPanel)
	{
	  // The gameplay border mode is chosen before any panel is closed or opened.
	  ScreenForGame.Borders_Do_GamePlay_On();
		
		// activeInHierarchy is true only when the panel and all its parents are active, so a panel
		// that is active itself but sits under an inactive parent is skipped. Every close call in
		// this file passes false, 0f, 0f.
		if (GamePlay.gp.gameOver_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.gameOver_Panel_Obj, false, 0f, 0f);}
		if (GamePlay.gp.levelFinished_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.levelFinished_Panel_Obj, false, 0f, 0f);}
		if (GamePlay.gp.pause_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.pause_Panel_Obj, false, 0f, 0f);}
				
		GameObject panel = recommendationPanel;
		// Runs after the close calls, so the target is the last panel switched on in this
		// sequence. Both timing arguments are 0f here.
		GamePlay.gp.GUI_Panel_On_DoNow(panel, 0f, 0f);
		// GetComponent(Type) returns a Component, and the as cast yields null when the panel has
		// no AnimatorMy. Unity's bool test on the result is false for null or destroyed objects,
		// so panels without the component skip the alpha step.
		AnimatorMy animatorMy = (panel.GetComponent(typeof(AnimatorMy))) as AnimatorMy;
		if (animatorMy)
		{
		  // Passes 1f as the alpha value through the panel's AnimatorMy.
		  animatorMy.materialAlphaAnim_Alpha_Set_2_Obj(1f);
		}		
	}
	
	/// <summary>
	/// Performs the action for the current what on every call and changes no field of this object,
	/// so calling it twice repeats all side effects.
	/// </summary>
	public void Do()
	{
		switch (what)
		{
			// Does nothing when run; no field of the event is read.
			case EventWhat.Empty_Update : {break;}
			
			// Both calls take no arguments, so obj, guiAnim and the floats are ignored for these
			// two kinds.
			case EventWhat.GUI_Animate_Begin : {GamePlay.gp.GUI_Animate_Begin(); break;}
			case EventWhat.GUI_Animate_End : {GamePlay.gp.GUI_Animate_End(); break;}
			
			// obj and guiAnim are forwarded as they are, with no null check here; the same holds
			// for the three cases below.
			case EventWhat.GUI_On_Begin : {GamePlay.gp.GUI_Animate_On_Begin(obj, guiAnim); break;}
			case EventWhat.GUI_On_End : {GamePlay.gp.GUI_Animate_On_End(obj, guiAnim); break;}
			
			case EventWhat.GUI_Off_Begin : {GamePlay.gp.GUI_Animate_Off_Begin(obj, guiAnim); break;}
			case EventWhat.GUI_Off_End : {GamePlay.gp.GUI_Animate_Off_End(obj, guiAnim); break;}		  
			
			// Forwards obj with a fixed true as the second argument.
			case EventWhat.GUI_Panel_Current_Set : {GamePlay.gp.GUI_Panel_Current_Set(obj, true); break;}
		  
		  	// Sets the menu border mode and closes the widest set of any case: thirteen panels,
		  	// everything except the menu itself and the recommendation panels, which are closed
		  	// below through the event-queue call. It is also the only case that resets
		  	// menu_Background_Parent_Animator.
		  	case EventWhat.GUI_Panel_On_DoNow_Menu :
		  	{
				ScreenForGame.Borders_Do_Menu_On();
				
				// Если панели открыты, то закрыть их
				if (GamePlay.gp.gameOver_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.gameOver_Panel_Obj, false, 0f, 0f);}
		    	if (GamePlay.gp.pause_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.pause_Panel_Obj, false, 0f, 0f);}
				if (GamePlay.gp.options_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.options_Panel_Obj, false, 0f, 0f);}
				if (GamePlay.gp.gameMode_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.gameMode_Panel_Obj, false, 0f, 0f);}
				if (GamePlay.gp.levelMap_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.levelMap_Panel_Obj, false, 0f, 0f);}
				if (GamePlay.gp.levelFinished_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.levelFinished_Panel_Obj, false, 0f, 0f);}
				if (GamePlay.gp.levelCompleteGame_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.levelCompleteGame_Panel_Obj, false, 0f, 0f);}
				if (GamePlay.gp.shop_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.shop_Panel_Obj, false, 0f, 0f);}
			  	if (GamePlay.gp.messageBox_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.messageBox_Panel_Obj, false, 0f, 0f);}
			  	if (GamePlay.gp.shopMessageBox_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.shopMessageBox_Panel_Obj, false, 0f, 0f);}
				if (GamePlay.gp.optionsInputSelection_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.optionsInputSelection_Panel_Obj, false, 0f, 0f);}
				if (GamePlay.gp.language_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.language_Panel_Obj, false, 0f, 0f);}
            // Along with the Shop and LevelMap cases, this is one of only three places that hide
            // the lite panel; every other opener leaves it as it is.
            if (GamePlay.gp.lite_ThatsAllWantBuy_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.lite_ThatsAllWantBuy_Panel_Obj, false, 0f, 0f);}
            
            // Recommendation закрыть если открыты
            GamePlay.gp.GUI_Recommendation_Off_EventQueue_All();
				
				// Открыть панель
				GameObject panel=GamePlay.gp.menu_Panel_Obj;
				// Menu is opened with both timing arguments at 0f, after all thirteen checks and
				// the recommendation close.
				GamePlay.gp.GUI_Panel_On_DoNow(panel, 0f, 0f);
				AnimatorMy animatorMy = (panel.GetComponent(typeof(AnimatorMy))) as AnimatorMy;
				if (animatorMy)
				{
				  animatorMy.materialAlphaAnim_Alpha_Set_2_Obj(1f);
				}
				
				// AnimatorMy menu back
				GamePlay.gp.menu_Background_Parent_Animator.Off();
				// The background animator is first switched Off and then given alpha 1, while the
				// menu panel above gets alpha 1 without any Off call.
				GamePlay.gp.menu_Background_Parent_Animator.materialAlphaAnim_Alpha_Set_2_Obj(1f);
				
              break;
		  	}
		  
		  
		  	// Menu border mode, then closes menu, language, pause, message box and input selection
		  	// only. Game over, shop, level map and the other panels are left untouched when
		  	// options opens.
		  	case EventWhat.GUI_Panel_On_DoNow_Options :
		  	{		  		
		  		ScreenForGame.Borders_Do_Menu_On();
		  		
				// Если панели открыты, то закрыть их
				if (GamePlay.gp.menu_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.menu_Panel_Obj, false, 0f, 0f);}
				if (GamePlay.gp.language_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.language_Panel_Obj, false, 0f, 0f);}
		    	if (GamePlay.gp.pause_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.pause_Panel_Obj, false, 0f, 0f);}
			  	if (GamePlay.gp.messageBox_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.messageBox_Panel_Obj, false, 0f, 0f);}
				if (GamePlay.gp.optionsInputSelection_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.optionsInputSelection_Panel_Obj, false, 0f, 0f);}
				
				// Recommendation закрыть если открыты
				GamePlay.gp.GUI_Recommendation_Off_EventQueue_All();
				
				// Открыть панель
				GameObject panel=GamePlay.gp.options_Panel_Obj;
				GamePlay.gp.GUI_Panel_On_DoNow(panel, 0f, 0f);
				AnimatorMy animatorMy = (panel.GetComponent(typeof(AnimatorMy))) as AnimatorMy;
				if (animatorMy)
				{
				  animatorMy.materialAlphaAnim_Alpha_Set_2_Obj(1f);
				}
				break;
		  	}
		  
		  	
		  	// Makes no ScreenForGame call, so the border mode stays whatever an earlier event set.
		  	// It closes seven panels, including options, so input selection replaces options
		  	// instead of showing on top of it.
		  	case EventWhat.GUI_Panel_On_DoNow_OptionsInputSelection :
		  	{	
		  		// Если панели открыты, то закрыть их
				if (GamePlay.gp.menu_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.menu_Panel_Obj, false, 0f, 0f);}
				if (GamePlay.gp.options_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.options_Panel_Obj, false, 0f, 0f);}
				if (GamePlay.gp.levelMap_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.levelMap_Panel_Obj, false, 0f, 0f);}
				if (GamePlay.gp.language_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.language_Panel_Obj, false, 0f, 0f);}
		    	if (GamePlay.gp.pause_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.pause_Panel_Obj, false, 0f, 0f);}
			  	if (GamePlay.gp.messageBox_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.messageBox_Panel_Obj, false, 0f, 0f);}
			  	if (GamePlay.gp.gameMode_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.gameMode_Panel_Obj, false, 0f, 0f);}
				
				// Recommendation закрыть если открыты
				GamePlay.gp.GUI_Recommendation_Off_EventQueue_All();
				
				// Открыть панель
				GameObject panel=GamePlay.gp.optionsInputSelection_Panel_Obj;
				GamePlay.gp.GUI_Panel_On_DoNow(panel, 0f, 0f);
				AnimatorMy animatorMy = (panel.GetComponent(typeof(AnimatorMy))) as AnimatorMy;
				if (animatorMy)
				{
				  animatorMy.materialAlphaAnim_Alpha_Set_2_Obj(1f);
				}
				break;
		  	}
		  
		  	// Uses the same seven-panel close list as the input selection case and likewise leaves
		  	// the border mode unchanged.
		  	case EventWhat.GUI_Panel_On_DoNow_Lite_ThatsAll :
		  	{	
		  		// Если панели открыты, то закрыть их
				if (GamePlay.gp.menu_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.menu_Panel_Obj, false, 0f, 0f);}
				if (GamePlay.gp.options_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.options_Panel_Obj, false, 0f, 0f);}
				if (GamePlay.gp.levelMap_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.levelMap_Panel_Obj, false, 0f, 0f);}
				if (GamePlay.gp.language_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.language_Panel_Obj, false, 0f, 0f);}
		    	if (GamePlay.gp.pause_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.pause_Panel_Obj, false, 0f, 0f);}
			  	if (GamePlay.gp.messageBox_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.messageBox_Panel_Obj, false, 0f, 0f);}
			  	if (GamePlay.gp.gameMode_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.gameMode_Panel_Obj, false, 0f, 0f);}
				
				// Recommendation закрыть если открыты
				GamePlay.gp.GUI_Recommendation_Off_EventQueue_All();
				
				// Открыть панель
				GameObject panel=GamePlay.gp.lite_ThatsAllWantBuy_Panel_Obj;
				GamePlay.gp.GUI_Panel_On_DoNow(panel, 0f, 0f);
				AnimatorMy animatorMy = (panel.GetComponent(typeof(AnimatorMy))) as AnimatorMy;
				if (animatorMy)
				{
				  animatorMy.materialAlphaAnim_Alpha_Set_2_Obj(1f);
				}
				break;
		  	}
		  
		  	
		  	// Menu border mode, then closes the panels that may be showing when the shop is
		  	// requested, including the shop message box and the lite panel.
		  	case EventWhat.GUI_Panel_On_DoNow_Shop :
		  	{
		  		
		  		ScreenForGame.Borders_Do_Menu_On();
		  		
				// Если панели открыты, то закрыть их
				if (GamePlay.gp.menu_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.menu_Panel_Obj, false, 0f, 0f);}
				if (GamePlay.gp.gameOver_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.gameOver_Panel_Obj, false, 0f, 0f);}
				if (GamePlay.gp.levelMap_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.levelMap_Panel_Obj, false, 0f, 0f);}
				// Called without the activeInHierarchy guard that the neighbouring lines use, and
				// in place of a direct check of levelFinished_Panel_Obj.
				GamePlay.gp.GUI_LevelFinished_Off_When_ShopOpen();
				if (GamePlay.gp.language_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.language_Panel_Obj, false, 0f, 0f);}
		    	if (GamePlay.gp.pause_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.pause_Panel_Obj, false, 0f, 0f);}
			  	if (GamePlay.gp.messageBox_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.messageBox_Panel_Obj, false, 0f, 0f);}
			  	if (GamePlay.gp.shopMessageBox_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.shopMessageBox_Panel_Obj, false, 0f, 0f);}
			  	if (GamePlay.gp.lite_ThatsAllWantBuy_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.lite_ThatsAllWantBuy_Panel_Obj, false, 0f, 0f);}
				
				// Recommendation закрыть если открыты
				GamePlay.gp.GUI_Recommendation_Off_EventQueue_All();
				
				// Открыть панель
				GameObject panel=GamePlay.gp.shop_Panel_Obj;
				GamePlay.gp.GUI_Panel_On_DoNow(panel, 0f, 0f);
				AnimatorMy animatorMy = (panel.GetComponent(typeof(AnimatorMy))) as AnimatorMy;
				if (animatorMy)
				{
				  animatorMy.materialAlphaAnim_Alpha_Set_2_Obj(1f);
				}
				break;
		  	}
		  
		  
		  	// Closes shop_Panel_Obj itself, so the shop message box replaces the shop rather than
		  	// appearing over it. There is no border call here.
		  	case EventWhat.GUI_Panel_On_DoNow_ShopMessageBox :
		  	{
				// Если панели открыты, то закрыть их
				if (GamePlay.gp.menu_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.menu_Panel_Obj, false, 0f, 0f);}
				if (GamePlay.gp.gameOver_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.gameOver_Panel_Obj, false, 0f, 0f);}
				if (GamePlay.gp.levelMap_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.levelMap_Panel_Obj, false, 0f, 0f);}
				if (GamePlay.gp.shop_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.shop_Panel_Obj, false, 0f, 0f);}
		    	if (GamePlay.gp.pause_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.pause_Panel_Obj, false, 0f, 0f);}
			  	if (GamePlay.gp.messageBox_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.messageBox_Panel_Obj, false, 0f, 0f);}
				
				// Recommendation закрыть если открыты
				GamePlay.gp.GUI_Recommendation_Off_EventQueue_All();
				
				// Открыть панель
				GameObject panel=GamePlay.gp.shopMessageBox_Panel_Obj;
				GamePlay.gp.GUI_Panel_On_DoNow(panel, 0f, 0f);
				AnimatorMy animatorMy = (panel.GetComponent(typeof(AnimatorMy))) as AnimatorMy;
				if (animatorMy)
				{
				  animatorMy.materialAlphaAnim_Alpha_Set_2_Obj(1f);
				}
				break;
		  	}
		  
		  	// The four recommendation kinds differ only in which GamePlay.gp panel they pass to
		  	// Do_StandardFor_Recommendation.
		  	case EventWhat.GUI_Panel_On_DoNow_Recommendation_Rate :
			  	{
			  	  Do_StandardFor_Recommendation(GamePlay.gp.recommendation_Rate_Panel_Obj);
				  break;
			  	}		  	
		  	case EventWhat.GUI_Panel_On_DoNow_Recommendation_Flame :
			  	{
			  	  Do_StandardFor_Recommendation(GamePlay.gp.recommendation_Flame_Panel_Obj);
				  break;
			  	}
		  	case EventWhat.GUI_Panel_On_DoNow_Recommendation_Jetpack :
			  	{
			  	  Do_StandardFor_Recommendation(GamePlay.gp.recommendation_Jetpack_Panel_Obj);
				  break;
			  	}		  	
		  	case EventWhat.GUI_Panel_On_DoNow_Recommendation_SkipLevel :
		  	{
		  	  Do_StandardFor_Recommendation(GamePlay.gp.recommendation_SkipLevel_Panel_Obj);
			  break;
		  	}	
		  
		  
		  	// Closes only menu and level map, and neither closes recommendations nor runs any
		  	// other close. The gameplay border mode is set after the closes here, while the Menu,
		  	// Options and Shop cases set borders first.
		  	case EventWhat.GUI_Panel_On_DoNow_GameMode :
		  	{		  
		  		// Если панели открыты, то закрыть их
				if (GamePlay.gp.menu_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.menu_Panel_Obj, false, 0f, 0f);}
				if (GamePlay.gp.levelMap_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.levelMap_Panel_Obj, false, 0f, 0f);}

			  // Borders
			  ScreenForGame.Borders_Do_GamePlay_On();
			  
				// Открыть панель
				GameObject panel=GamePlay.gp.gameMode_Panel_Obj;
				GamePlay.gp.GUI_Panel_On_DoNow(panel, 0f, 0f);
				AnimatorMy animatorMy = (panel.GetComponent(typeof(AnimatorMy))) as AnimatorMy;
				if (animatorMy)
				{
				  animatorMy.materialAlphaAnim_Alpha_Set_2_Obj(1f);
				}
				
				break;
          	}
		  
		  
		  
		  	// Closes the same five panels as the LevelFinished case but skips
		  	// GUI_Recommendation_Off_EventQueue_All and Replay_Total_Off, and sets menu borders
		  	// before opening game over.
		  	case EventWhat.GUI_Panel_On_DoNow_GameOverClassic :
		  	{		  
		  		// Если панели открыты, то закрыть их
				if (GamePlay.gp.menu_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.menu_Panel_Obj, false, 0f, 0f);}
				if (GamePlay.gp.levelMap_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.levelMap_Panel_Obj, false, 0f, 0f);}
				if (GamePlay.gp.shop_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.shop_Panel_Obj, false, 0f, 0f);}
		    	if (GamePlay.gp.pause_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.pause_Panel_Obj, false, 0f, 0f);}
			  	if (GamePlay.gp.messageBox_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.messageBox_Panel_Obj, false, 0f, 0f);}

			  // Borders
			  ScreenForGame.Borders_Do_Menu_On();
			  
				// Открыть панель
				GameObject panel=GamePlay.gp.gameOver_Panel_Obj;
				GamePlay.gp.GUI_Panel_On_DoNow(panel, 0f, 0f);
				AnimatorMy animatorMy = (panel.GetComponent(typeof(AnimatorMy))) as AnimatorMy;
				if (animatorMy)
				{
				  animatorMy.materialAlphaAnim_Alpha_Set_2_Obj(1f);
				}
				break;
		  	}
		  
		  
		  	// Five guarded closes, the recommendation close, menu borders and Replay_Total_Off all
		  	// run before the panel opens.
		  	case EventWhat.GUI_Panel_On_DoNow_LevelFinished:
		  	{
		  		// Если панели открыты, то закрыть их
				if (GamePlay.gp.menu_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.menu_Panel_Obj, false, 0f, 0f);}
				if (GamePlay.gp.levelMap_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.levelMap_Panel_Obj, false, 0f, 0f);}
				if (GamePlay.gp.shop_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.shop_Panel_Obj, false, 0f, 0f);}
		    	if (GamePlay.gp.pause_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.pause_Panel_Obj, false, 0f, 0f);}
			  	if (GamePlay.gp.messageBox_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.messageBox_Panel_Obj, false, 0f, 0f);}

		  		// Recommendation закрыть если открыты
				GamePlay.gp.GUI_Recommendation_Off_EventQueue_All();
				
			  // Borders
			  ScreenForGame.Borders_Do_Menu_On();
			  
			  // Replay_Total_Off runs before the panel is shown, as it also does in the
			  // LevelCompleteGame case.
			  GamePlay.gp.Replay_Total_Off();
			  
				// Открыть панель
				GameObject panel=GamePlay.gp.levelFinished_Panel_Obj;
				// The only call in the file that takes both timing arguments from fields. For
				// example, with float_1 = 0.5 and float_2 = 0 this becomes
				// GUI_Panel_On_DoNow(levelFinished_Panel_Obj, 0.5f, 0f).
				GamePlay.gp.GUI_Panel_On_DoNow(panel, this.float_1, this.float_2);
				AnimatorMy animatorMy = (panel.GetComponent(typeof(AnimatorMy))) as AnimatorMy;
				if (animatorMy)
				{
				  animatorMy.materialAlphaAnim_Alpha_Set_2_Obj(1f);
				}

				break;
		  	}
		  	// Closes no panels and calls no recommendation close before opening; only the border
		  	// mode and Replay_Total_Off come first.
		  	case EventWhat.GUI_Panel_On_DoNow_LevelCompleteGame:
		  	{
			  // Borders
			  ScreenForGame.Borders_Do_Menu_On();
				
			  GamePlay.gp.Replay_Total_Off();
			  
				// Открыть панель
				GameObject panel=GamePlay.gp.levelCompleteGame_Panel_Obj;
				GamePlay.gp.GUI_Panel_On_DoNow(panel, 0f, 0f);
				AnimatorMy animatorMy = (panel.GetComponent(typeof(AnimatorMy))) as AnimatorMy;
				if (animatorMy)
				{
				  animatorMy.materialAlphaAnim_Alpha_Set_2_Obj(1f);
				}

				break;
		  	}
		  
		  
		  	
		  	// Menu borders come first, then seven guarded closes and the recommendation close. The
		  	// level map itself is not in the close list, so reopening it goes straight to the open
		  	// call.
		  	case EventWhat.GUI_Panel_On_DoNow_LevelMap :
		  	{
			  // Borders
			  ScreenForGame.Borders_Do_Menu_On();
			  
		  		// Если панели открыты, то закрыть их
				if (GamePlay.gp.menu_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.menu_Panel_Obj, false, 0f, 0f);}
		    	if (GamePlay.gp.pause_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.pause_Panel_Obj, false, 0f, 0f);}
		    	if (GamePlay.gp.levelFinished_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.levelFinished_Panel_Obj, false, 0f, 0f);} // возможно не закроется не надо - там еще анимация проигрывается
				if (GamePlay.gp.shop_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.shop_Panel_Obj, false, 0f, 0f);}
			  	if (GamePlay.gp.messageBox_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.messageBox_Panel_Obj, false, 0f, 0f);}
			  	if (GamePlay.gp.shopMessageBox_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.shopMessageBox_Panel_Obj, false, 0f, 0f);}
			  	if (GamePlay.gp.lite_ThatsAllWantBuy_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.lite_ThatsAllWantBuy_Panel_Obj, false, 0f, 0f);}
				
				// Recommendation закрыть если открыты
				GamePlay.gp.GUI_Recommendation_Off_EventQueue_All();
				
				// Открыть панель
				GameObject panel=GamePlay.gp.levelMap_Panel_Obj;
				// float_1 supplies the first timing argument and the second is fixed at 0f.
				GamePlay.gp.GUI_Panel_On_DoNow(panel, this.float_1, 0f);
				AnimatorMy animatorMy = (panel.GetComponent(typeof(AnimatorMy))) as AnimatorMy;
				if (animatorMy)
				{
				  animatorMy.materialAlphaAnim_Alpha_Set_2_Obj(1f);
				}
				break;
		  	}
		  
			
			
		  	// Gameplay borders, then closes options, shop, shop message box, message box and input
		  	// selection. Menu, game over and level-finished panels are not checked here.
		  	case EventWhat.GUI_Panel_On_DoNow_Pause :
		  	{
			  // Borders
			  ScreenForGame.Borders_Do_GamePlay_On();
			  
		  		// Если панели открыты, то закрыть их
				if (GamePlay.gp.options_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.options_Panel_Obj, false, 0f, 0f);}
			  	if (GamePlay.gp.shop_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.shop_Panel_Obj, false, 0f, 0f);}
			  	if (GamePlay.gp.shopMessageBox_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.shopMessageBox_Panel_Obj, false, 0f, 0f);}
			  	if (GamePlay.gp.messageBox_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.messageBox_Panel_Obj, false, 0f, 0f);}
			  	if (GamePlay.gp.optionsInputSelection_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.optionsInputSelection_Panel_Obj, false, 0f, 0f);}
				
				// Recommendation закрыть если открыты
				GamePlay.gp.GUI_Recommendation_Off_EventQueue_All();
				
				// Открыть панель
				GameObject panel=GamePlay.gp.pause_Panel_Obj;
				// As in LevelMap, float_1 supplies the first timing argument and the second is 0f.
				GamePlay.gp.GUI_Panel_On_DoNow(panel, this.float_1, 0f);
				AnimatorMy animatorMy = (panel.GetComponent(typeof(AnimatorMy))) as AnimatorMy;
				if (animatorMy)
				{
				  animatorMy.materialAlphaAnim_Alpha_Set_2_Obj(1f);
				}
				break;
		  	}
		  
		  
		  	
			// Closes four panels and sets gameplay borders before starting the tutorial. The plain
			// Tutorial_Start kind below calls the same method with neither step.
			case EventWhat.Classic_Tutorial_Start :
			  {
			  	
		  		// Если панели открыты, то закрыть их
				if (GamePlay.gp.menu_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.menu_Panel_Obj, false, 0f, 0f);}
		    	if (GamePlay.gp.pause_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.pause_Panel_Obj, false, 0f, 0f);}
				if (GamePlay.gp.gameMode_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.gameMode_Panel_Obj, false, 0f, 0f);}
				if (GamePlay.gp.optionsInputSelection_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.optionsInputSelection_Panel_Obj, false, 0f, 0f);}
				
			  // Borders
			  ScreenForGame.Borders_Do_GamePlay_On();
			  
				GamePlay.gp.Tutorial_Start();
				
				break;
			  }
		  
		  
		  
			case EventWhat.Level_Start_Current :
			  {
				// Если панели открыты, то закрыть их
				if (GamePlay.gp.menu_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.menu_Panel_Obj, false, 0f, 0f);}
		    	if (GamePlay.gp.pause_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.pause_Panel_Obj, false, 0f, 0f);}
		    	if (GamePlay.gp.levelFinished_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.levelFinished_Panel_Obj, false, 0f, 0f);} // возможно не закроется не надо - там еще анимация проигрывается 
				if (GamePlay.gp.levelMap_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.levelMap_Panel_Obj, false, 0f, 0f);}
				if (GamePlay.gp.levelCompleteGame_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.levelCompleteGame_Panel_Obj, false, 0f, 0f);}
				if (GamePlay.gp.shop_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.shop_Panel_Obj, false, 0f, 0f);}
			  	if (GamePlay.gp.shopMessageBox_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.shopMessageBox_Panel_Obj, false, 0f, 0f);}
			  	if (GamePlay.gp.optionsInputSelection_Panel_Obj.activeInHierarchy) {GamePlay.gp.GUI_Panel_Off_DoNow(GamePlay.gp.optionsInputSelection_Panel_Obj, false, 0f, 0f);}
				
				// Recommendation закрыть если открыты
				GamePlay.gp.GUI_Recommendation_Off_EventQueue_All();
				
			  // Borders
			  ScreenForGame.Borders_Do_GamePlay_On();
			  
				// Reads the static GamePlay.level_Current and GamePlay.bonus_Level_Current when Do
				// runs, not when the event was built, so the level reloaded is whichever one is
				// current at that moment.
				GamePlay.gp.Level_Start_Reload(GamePlay.level_Current, GamePlay.bonus_Level_Current);
				break;
			  }
		  
		  
		  
			case EventWhat.Tutorial_Start :
			  {
				// Only starts the tutorial: no panel closing, no border change and no
				// recommendation close.
				GamePlay.gp.Tutorial_Start();
				break;
			  }
			// Both tutorial-step kinds forward straight to GamePlay.gp with no arguments taken
			// from this event.
			case EventWhat.Tutorial_Next_Part : {GamePlay.gp.Tutorial_Next_Part_Or_Stop(); break;}
		  	case EventWhat.Tutorial_Restart_Part : {GamePlay.gp.Tutorial_Restart_Part(); break;}
		  
		     
			case EventWhat.Game_Start_New :
			  {
				// Forwards with no arguments; panels and borders are not touched in this case.
				GamePlay.gp.Game_Start_New();
				break;
			  }
		  
		    
			case EventWhat.Game_Clear_Field :
			  {
				// Passes a fixed false; no field of this event influences the call.
				GamePlay.gp.Game_Clear_Field(false);
				break;
			  }
			
			default : 
			  {
				// String concatenation turns the enum value into its member name, or into its
				// number if the value is not a defined member. Nothing else happens, so an
				// unhandled kind is logged and skipped.
				Debug.LogError("EventOne. Do. Invalide what="+this.what);
				break;
			  }
		}
	} // Do
	
	
	
} // Class EventOne
