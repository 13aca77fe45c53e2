/*
 * Drives the shop, the shop message box, the generic message box and the input-options panel of
 * the GamePlay class. Each GUI_Update_When_GUI_Is_On__ method does its work only while its panel
 * is gui_Current_Panel. It hit-tests buttons in a fixed order and acts on at most one press per
 * call, returning right after. Passing onlyUpdate = true still runs the hit tests but suppresses
 * every action. For a purchase, GUI_Shop_Open records where to go back to, ShopMessageBox_Show
 * stores the item and callbacks in shopMessageStruct, ShopMessageBox_Init_OnOpen builds the
 * buttons from the item's state, and ShopMessageBox_Button_Pressed runs a callback and then closes
 * the box or switches away. ShopItems_Init_Once creates the items, and
 * ShopItems_Init_RealTime_In_GUI writes their prices and icons into the panels.
 */
using UnityEngine;
using System.Reflection;
using System;

public partial class GamePlay : GamePlayMono
{

	/// <summary>
	/// There are four input modes: tilt (all three flags false), buttons, tablet buttons and
	/// slider. Every branch below leaves at most one flag true. Each mode has two buttons that do
	/// the same thing. The "_tichka" one gets its mode's current state as the third hit-test
	/// argument, and the plain one gets false.
	/// </summary>
	void GUI_Update_When_GUI_Is_On__OptionsInputSelection( bool onlyUpdate = false)
	{
		GameObject cur_Panel = optionsInputSelection_Panel_Obj;

			
		if (cur_Panel == gui_Current_Panel) {
			// The options are saved before the realtime input is reset and the panel closes.
			if (GUIMy.Button_HitTest_And_Update (cur_Panel, "Back", false) && !onlyUpdate) {
				GamePrefs.Options_Save();
				RealTime_OptionsInputSelection_Reset();
				GUI_OptionsInputSelection_Close();
				return;
			}
				
			// Tilt has no flag of its own, so its checkbox is passed true only when none of the
			// three flags is set.
			if(GUIMy.Button_HitTest_And_Update (cur_Panel, "Tilts_tichka", !(input_Buttons_Use || input_ButtonsTablet_Use || input_Slider_Use)) && !onlyUpdate){
				input_Buttons_Use = false;
				input_ButtonsTablet_Use = false;
				input_Slider_Use = false;
				return;
			}
			if(GUIMy.Button_HitTest_And_Update (cur_Panel, "Tilts", false) && !onlyUpdate) {
				input_Buttons_Use = false;
				input_ButtonsTablet_Use = false;
				input_Slider_Use = false;
				return;
			}

			// Only the two button modes call RealTime_Input_Buttons_Panel_SwitchByBool after
			// changing the flags. The tilt and slider branches do not call it.
			if(GUIMy.Button_HitTest_And_Update (cur_Panel, "Joypad_tichka", input_Buttons_Use) && !onlyUpdate){
				input_Buttons_Use = true;
				input_ButtonsTablet_Use = false;
				input_Slider_Use = false;
				RealTime_Input_Buttons_Panel_SwitchByBool();
				return;
			}
			if(GUIMy.Button_HitTest_And_Update (cur_Panel, "Joypad", false) && !onlyUpdate) {
				input_Buttons_Use = true;
				input_ButtonsTablet_Use = false;
				input_Slider_Use = false;
				RealTime_Input_Buttons_Panel_SwitchByBool();
				return;
			}

			if(GUIMy.Button_HitTest_And_Update (cur_Panel, "Joypad_tichka Tablets", input_ButtonsTablet_Use) && !onlyUpdate){
				input_Buttons_Use = false;
				input_ButtonsTablet_Use = true;
				input_Slider_Use = false;
				RealTime_Input_Buttons_Panel_SwitchByBool();
				return;
			}
			if(GUIMy.Button_HitTest_And_Update (cur_Panel, "Joypad Tablets", false) && !onlyUpdate) {
				input_Buttons_Use = false;
				input_ButtonsTablet_Use = true;
				input_Slider_Use = false;
				RealTime_Input_Buttons_Panel_SwitchByBool();
				return;
			}

			if(GUIMy.Button_HitTest_And_Update (cur_Panel, "Slider_tichka", input_Slider_Use) && !onlyUpdate){
				input_Buttons_Use = false;
				input_ButtonsTablet_Use = false;
				input_Slider_Use = true;
				return;
			}
			if(GUIMy.Button_HitTest_And_Update (cur_Panel, "Slider", false) && !onlyUpdate) {
				input_Buttons_Use = false;
				input_ButtonsTablet_Use = false;
				input_Slider_Use = true;
				return;
			}

		}		

	}

	/// <summary>
	/// Stores the return event, its float parameter and the two recommendation flags, then switches
	/// to the shop panel. GUI_Shop_Close reads these fields later. Opening the shop again
	/// overwrites them.
	/// </summary>
	void GUI_Shop_Open( 
		EventWhat switch_Back_Event, float switch_Back_Param_Float_1	,
		bool it_Recommendation_SkipLevel = false, bool it_Recommendation_In_Classic  = false){

		shopPanel_Switch_Back_Event = switch_Back_Event;
		shopPanel_Switch_Back_Event_Param_Float_1 = switch_Back_Param_Float_1;
		shopPanel_It_Recommendation_SkipLevel = it_Recommendation_SkipLevel;
		shopPanel_It_Recommendation_In_Classic = it_Recommendation_In_Classic;

		GUI_Something_Switch( EventWhat.GUI_Panel_On_DoNow_Shop, guiAnim_ColorPanelChange,0f, 0);


	}
	void GUI_Shop_Close( ){

		// A skip-level recommendation overrides any stored back event. The shop fades out and the
		// skip-level recommendation opens.
		if(shopPanel_It_Recommendation_SkipLevel == true ){

			GUI_Panel_Off (shop_Panel_Obj, GUI_Anim.Alpha);
			GUI_Recommendation_Standard_Open__SkipLevel_And_After_StartCurrentLevel();
			return;
		}


		// With no back event, the classic game-over panel is the only destination handled. Any
		// other case is logged and the shop just fades out with no target panel given.
		if( shopPanel_Switch_Back_Event == EventWhat.None){

			if(shopPanel_It_Recommendation_In_Classic){
				GUI_Something_Switch( EventWhat.GUI_Panel_On_DoNow_GameOverClassic, guiAnim_ColorPanelChange, 0f,0	);
				return;
			} else {
				Debug.LogError ("GamePlay. GUI_Shop_Close with EventWhat.None and nothing like shopPanel_It_Recommendation_In_Classic. . [GamePlay. "+MethodBase.GetCurrentMethod ().Name+"]");
				GUI_Panel_Off(shop_Panel_Obj, GUI_Anim.Alpha);
			}
		}else{

			// Otherwise the shop goes back through the event and float parameter stored by
			// GUI_Shop_Open.
			GUI_Something_Switch( shopPanel_Switch_Back_Event, guiAnim_ColorPanelChange,shopPanel_Switch_Back_Event_Param_Float_1,0);
		}
	}//void GUI_Shop_Close

	void GUI_Shop_On_Panel_On(){
		ShopItems_Init_RealTime();
	}

	/// <summary>
	/// The stars items are checked for disabled before they are hit-tested. Because &amp;&amp;
	/// short-circuits, a disabled item's button is never tested. Flame and jetpack have no disabled
	/// check. "Menu" leaves through GUI_Shop_Close, so the return rules above apply.
	/// </summary>
	void GUI_Update_When_GUI_Is_On__Shop(bool onlyUpdate= false){
		GameObject cur_Panel = shop_Panel_Obj;

		if (cur_Panel == gui_Current_Panel) {
			if(GUIMy.Button_HitTest_And_Update (cur_Panel, shopItem_Flame.panel_Button_Name, false) && !onlyUpdate) {
				ShopItem_InShop_ShopMessageBox(shopItem_Flame);
				return;
			}
			if(GUIMy.Button_HitTest_And_Update (cur_Panel, shopItem_JetpackUnlimited.panel_Button_Name, false) && !onlyUpdate) {
				ShopItem_InShop_ShopMessageBox(shopItem_JetpackUnlimited);
				return;
			}
			if(shopItem_StarsSmall.disabled == false
				&& GUIMy.Button_HitTest_And_Update (cur_Panel, shopItem_StarsSmall.panel_Button_Name, false) && !onlyUpdate) {
				ShopItem_InShop_ShopMessageBox(shopItem_StarsSmall);
				return;
			}
			if(shopItem_StarsBig.disabled == false
				&& GUIMy.Button_HitTest_And_Update (cur_Panel, shopItem_StarsBig.panel_Button_Name, false) && !onlyUpdate) {
				ShopItem_InShop_ShopMessageBox(shopItem_StarsBig);
				return;
			}
			if(shopItem_StarsForFacebook.disabled == false
				&& GUIMy.Button_HitTest_And_Update (cur_Panel, shopItem_StarsForFacebook.panel_Button_Name, false) && !onlyUpdate) {
				ShopItem_InShop_ShopMessageBox(shopItem_StarsForFacebook);
				return;
			}
			if(shopItem_StarsForTwitter.disabled == false
				&& GUIMy.Button_HitTest_And_Update (cur_Panel, shopItem_StarsForTwitter.panel_Button_Name, false) && !onlyUpdate) {
				ShopItem_InShop_ShopMessageBox(shopItem_StarsForTwitter);
				return;
			}

			if(GUIMy.Button_HitTest_And_Update (cur_Panel, "Menu", false) && !onlyUpdate) {
				GUI_Shop_Close(  );
				return;
			}
		}

	}

	/// <summary>
	/// Fills shopMessageStruct, which ShopMessageBox_Init_OnOpen and the box's update loop read
	/// later. It also records the current panel as the one to return to. With no back event, the
	/// box is turned on over the current panel. Otherwise the screen switches to the box, and the
	/// stored event is used again when the box closes. A null get-more-stars callback is logged but
	/// stored anyway.
	/// </summary>
	void ShopMessageBox_Show(EventWhat param_ShopMessageBoxPanel_Switch_Back_Event_Param
	                          ,float switch_Back_Param_Float_1_Param
	                          ,ShopItem shopItem_Param
	                          ,
		MessageBox_CallBack_Button callback_Buy_Param
	                          ,MessageBox_CallBack_Button callback_Close_Param
	                          ,MessageBox_CallBack_Button callback_GetMoreStars_Param
	                          ){


		shopMessageStruct.shopItem = shopItem_Param;
		shopMessageStruct.callback_Buy = callback_Buy_Param;
		shopMessageStruct.callback_Close= callback_Close_Param;
		shopMessageStruct.callback_GetMoreStars = callback_GetMoreStars_Param;
		if(shopMessageStruct.callback_GetMoreStars == null){
			Debug.LogError("Shop MessageBox. shopMessageStruct.callback_GetMoreStars in null. Not right.");
		}

		// The (bool) cast uses Unity's object existence check. A missing panel is only logged, and
		// the method still records it as the previous panel.
		if((bool)gui_Current_Panel == false ){
			Debug.LogError("GamePlay. ShopMessageBox_Show. No gui_Current_Panel invalide for MessageBox. [GamePlay. ]");
		}
		shopMessageBox_Previous_GUIPanel = gui_Current_Panel;
		shopMessageBox_Switch_Back_Event = param_ShopMessageBoxPanel_Switch_Back_Event_Param;
		shopMessageBox_Switch_Back_Param_Float_1 = switch_Back_Param_Float_1_Param;

		if(shopMessageBox_Switch_Back_Event == EventWhat.None){
			GUI_Panel_On(shopMessageBox_Panel_Obj,GUI_Anim.Alpha);
		} else {
			GUI_Something_Switch( EventWhat.GUI_Panel_On_DoNow_ShopMessageBox
			                     ,guiAnim_ColorPanelChange
			                     ,0,0	);
		}
	}

	/// <summary>
	/// Rebuilds the box for the item in shopMessageStruct. Each container is first deactivated with
	/// all its children, then reactivated by itself, and then only the wanted children are switched
	/// on. This keeps nothing from a previously shown item visible.
	/// </summary>
	public void ShopMessageBox_Init_OnOpen(){
		ShopItem shopItem = shopMessageStruct.shopItem;
		GameObject shopMessageBox = shopMessageBox_Panel_Obj;

		// These three flags are set by callbacks during a press and read by
		// ShopMessageBox_Button_Pressed and the update loop. Clearing them here stops a request
		// from the last opening from carrying over.
		shopMessageBox_Button_Pressed__CloseDirectly_No_Switch = false;
		shopMessageBox_Button_Pressed__Need_StandardMesaageBox = string.Empty;
		shopMessageBox_CallBack_Button__Yes__Sure_Link__DO_On_Update = false;


		// The item GUI is refreshed before the box is built, and again at the end of this method.
		ShopItems_Init_RealTime();


		ProcsUnityMy.ObjectAndChildren_Active(shopMessageBox_Messages_Container, false);
		shopMessageBox_Messages_Container.SetActive(true);

		GameObject shopItem_Message_Obj = ProcsUnityMy.Object_Find_In_Children(shopMessageBox_Messages_Container, shopItem.shopMessageBox_Name, false);
		if(!shopItem_Message_Obj){
			Debug.LogError("GamePlay MessageBox_Init_OnOpen. Not found message: shopMessageStruct.messageObjectName. [GamePlay. ]");
		}

		ProcsUnityMy.ObjectAndChildren_Active (shopItem_Message_Obj, true);

		// The second lookup searches inside the item's own message. If that message has its own
		// big background, the box's generic one is hidden.
		GameObject shopMessageBox_bigBack_Plane = ProcsUnityMy.Object_Find_In_Children (shopMessageBox, "Background_Big", false);
		GameObject shopMessageItem_bigBack_Plane = ProcsUnityMy.Object_Find_In_Children (shopItem_Message_Obj, "Background_Big",true);


		if((bool)shopMessageItem_bigBack_Plane ){
			ProcsUnityMy.ObjectAndChildren_Active(shopMessageBox_bigBack_Plane, false);
		}



		ProcsUnityMy.ObjectAndChildren_Active(shopMessageBox_Optional_Container, false);
		shopMessageBox_Optional_Container.SetActive(true);

		// The plain Close button is shown for every item.
		ProcsUnityMy.ObjectAndChildren_Active( ProcsUnityMy.Object_Find_In_Children(shopMessageBox_Optional_Container, "Button. Close", false), true);

		// If the item is owned, the box shows a close variant (the once-do one or the normal one),
		// the V icon and the summary. A reusable owned item also gets the checkbox, plus whichever
		// of the active and not-active buttons matches allreadyHave_Active.
		if(shopItem.allreadyHave){
			if(shopItem.onceDo_Item){
				ProcsUnityMy.ObjectAndChildren_Active(ProcsUnityMy.Object_Find_In_Children(shopMessageBox_Optional_Container, "Button. Close. Allready have. OnceDoItem", false), true);


			}else{
				ProcsUnityMy.ObjectAndChildren_Active(ProcsUnityMy.Object_Find_In_Children(shopMessageBox_Optional_Container, "Button. Close. Allready have", false), true);
			}
			ProcsUnityMy.ObjectAndChildren_Active(ProcsUnityMy.Object_Find_In_Children(shopMessageBox_Optional_Container, "Button. Close. Allready have - icon_V", false), true);
			ProcsUnityMy.ObjectAndChildren_Active(ProcsUnityMy.Object_Find_In_Children(shopMessageBox_Optional_Container, "Summary. Allredy have this", false), true);

			if(!shopItem.onceDo_Item){
				ProcsUnityMy.ObjectAndChildren_Active(ProcsUnityMy.Object_Find_In_Children(shopMessageBox_Optional_Container, "Button. Allready have. Active. Checkbox", false), true);
				ProcsUnityMy.ObjectAndChildren_Active( ProcsUnityMy.Object_Find_In_Children(shopMessageBox_Optional_Container, "Button. Allready have. Active. Button", false), shopItem.allreadyHave_Active);
				ProcsUnityMy.ObjectAndChildren_Active( ProcsUnityMy.Object_Find_In_Children(shopMessageBox_Optional_Container, "Button. Allready have. Not active. Button", false), !shopItem.allreadyHave_Active);
			}
		}else{
			// was_Bay_Button keeps a once-do item off the money and stars paths. The Facebook and
			// Twitter items have both prices at 0, so without it they would reach the stars test,
			// where 0 >= 0 would show Buy Stars.
			bool was_Bay_Button = false;
			if(shopItem.onceDo_Item){
				was_Bay_Button = true;
				ProcsUnityMy.ObjectAndChildren_Active( ProcsUnityMy.Object_Find_In_Children(shopMessageBox_Optional_Container, "Button. Buy. OnceDoItem", false), true);
				
			}
			if(was_Bay_Button == false){
				// A money price takes precedence. Otherwise the stars comparison includes
				// equality. For example, with price_Stars 300, a player with 300 stars gets Buy
				// Stars, and a player with 250 gets "Get more stars" and the not-enough summary.
				if(shopItem.price_USD > 0){
					ProcsUnityMy.ObjectAndChildren_Active( ProcsUnityMy.Object_Find_In_Children(shopMessageBox_Optional_Container, "Button. Buy. Money", false), true);
					
				}else{
					if( levelsStatistic_Stars >= shopItem.price_Stars ){
						ProcsUnityMy.ObjectAndChildren_Active( ProcsUnityMy.Object_Find_In_Children(shopMessageBox_Optional_Container, "Button. Buy. Stars", false), true);
						ProcsUnityMy.ObjectAndChildren_Active( ProcsUnityMy.Object_Find_In_Children(shopMessageBox_Optional_Container, "Button. Buy. Stars - icon", false), true);

						ProcsUnityMy.ObjectAndChildren_Active( ProcsUnityMy.Object_Find_In_Children(shopMessageBox_Optional_Container, "Summary. Stars enaugh", false), true);
						
					}else{
						ProcsUnityMy.ObjectAndChildren_Active( ProcsUnityMy.Object_Find_In_Children(shopMessageBox_Optional_Container, "Button. Get more stars", false), true);

						ProcsUnityMy.ObjectAndChildren_Active( ProcsUnityMy.Object_Find_In_Children(shopMessageBox_Optional_Container, "Summary. Stars not enaugh", false), true);
						
					}

				}
			}
		}

		ShopItems_Init_RealTime();
	}

	/// <summary>
	/// Builds the generic box from mbStruct, which the caller fills before opening. It uses the
	/// same hide-everything-then-show pattern as the shop box. The message object is looked up by
	/// mbStruct.messageObjectName.
	/// </summary>
	public void MessageBox_Init_OnOpen(){
		messageBox_Button_Pressed__CloseDirectly_No_Switch = false;
		messageBox_Button_Pressed__CloseDirectly_No_Switch__Immediate = false;


		ProcsUnityMy.ObjectAndChildren_Active(messageBox_Container, false);
		messageBox_Container.SetActive(true);

		GameObject message_Obj = ProcsUnityMy.Object_Find_In_Children(messageBox_Container, mbStruct.messageObjectName, false);
		if(!message_Obj){
			Debug.LogError("GamePlay MessageBox_Init_OnOpen. Not found message: "+mbStruct.messageObjectName+". [GamePlay. ]");
		}

		ProcsUnityMy.ObjectAndChildren_Active (message_Obj, true);

		// When additional text is given, the child named by additionalText_To_GUIText_Name is
		// expected to exist and carry a GUIText.
		if(!string.IsNullOrEmpty(mbStruct.additionalText)){
			ProcsUnityMy.Object_Find_In_Children(message_Obj, mbStruct.additionalText_To_GUIText_Name, false).GetComponent<GUIText>().text = mbStruct.additionalText;
		}


		MessageBox_Init_Buttons();

		// The web and timer tabs are shown only when mbStruct enables them.
		ProcsUnityMy.ObjectAndChildren_Active(messageBox_WebTab_Container, mbStruct.webTab_Enabled);
		ProcsUnityMy.ObjectAndChildren_Active(messageBox_TimerTab_Container, mbStruct.timerTab_Enabled);
		// The countdown is rounded up for display, so 2.1 seconds left shows as 3. The same
		// formatting is used on every tick in the update loop.
		messageBox_TimerTab_Time_Text.text = ""+Mathf.CeilToInt(mbStruct.timerTab_CountDown);
	}

	/// <summary>
	/// Caches the two containers used by ShopMessageBox_Init_OnOpen and the box's update loop. This
	/// must run before either of them.
	/// </summary>
	public void ShopMessageBox_Init_OnceInGame(){
		shopMessageBox_Messages_Container = ProcsUnityMy.Object_Find_In_Children(shopMessageBox_Panel_Obj, "Messages Container", false);
		shopMessageBox_Optional_Container = ProcsUnityMy.Object_Find_In_Children(shopMessageBox_Panel_Obj, "Optional Container", false);		
	}

	/// <summary>
	/// Caches the containers, the timer text and the four buttons in mbStruct. The update loop
	/// hit-tests these objects directly, not by name. The timer text is looked up inside the
	/// TimerTab container found just above.
	/// </summary>
	public void MessageBox_Init_OnceInGame(){
		messageBox_Container = ProcsUnityMy.Object_Find_In_Children(messageBox_Panel_Obj, "Messages Container", false);
		messageBox_WebTab_Container = ProcsUnityMy.Object_Find_In_Children(messageBox_Panel_Obj, "WebTab Container", false);
		messageBox_TimerTab_Container = ProcsUnityMy.Object_Find_In_Children(messageBox_Panel_Obj, "TimerTab Container", false);
		messageBox_TimerTab_Time_Text = ProcsUnityMy.Object_Find_In_Children(messageBox_TimerTab_Container, "Time", false).GetComponent<GUIText>();

		mbStruct.button_Yes_Obj = ProcsUnityMy.Object_Find_In_Children(messageBox_Panel_Obj, "Button. Yes", false);
		mbStruct.button_No_Obj = ProcsUnityMy.Object_Find_In_Children(messageBox_Panel_Obj, "Button. No", false);
		mbStruct.button_Back_Obj = ProcsUnityMy.Object_Find_In_Children(messageBox_Panel_Obj, "Button. Back", false);
		mbStruct.button_More_Obj = ProcsUnityMy.Object_Find_In_Children(messageBox_Panel_Obj, "Button. More", false);
	}


	/// <summary>
	/// This is the Back callback of the standard box opened from the shop box. It copies the shop
	/// box's previous panel into messageBox_Previous_GUIPanel, so closing the standard box returns
	/// to the panel the shop box was opened over. Returning true lets the generic update go on to
	/// its close step.
	/// </summary>
	public bool ShopMessageBox__StandardMessageBox__On_Close__Back_Button(float float_Param_1 = 0,float float_Param_2 = 0,float float_Param_3 = 0){
		messageBox_Previous_GUIPanel = shopMessageBox_Previous_GUIPanel;

		return true;
	}

	/// <summary>
	/// A null callback counts as success. If a callback asks for a standard message box through
	/// shopMessageBox_Button_Pressed__Need_StandardMesaageBox, that request wins over the
	/// callback's result. The shop box then fades back to its previous panel and the named standard
	/// box opens.
	/// </summary>
	void ShopMessageBox_Button_Pressed(MessageBox_CallBack_Button callBack){
		bool is_True = true;
		if(callBack!=null){
			if(!callBack()){
				is_True = false;
			}
		}

		if(string.IsNullOrEmpty(shopMessageBox_Button_Pressed__Need_StandardMesaageBox) == false){
			GUI_Panel_Off(shopMessageBox_Panel_Obj, GUI_Anim.Alpha, shopMessageBox_Previous_GUIPanel);
			MessageBox_Show_BackButton(shopMessageBox_Button_Pressed__Need_StandardMesaageBox, new MessageBox_CallBack_Button(ShopMessageBox__StandardMessageBox__On_Close__Back_Button));
		}else{
			// A false result from the callback keeps the box open. On success the box closes in
			// one of three ways. A direct close gives no target. With no back event it returns to
			// the previous panel. Otherwise it switches through the stored event.
			if(is_True){
				if( shopMessageBox_Button_Pressed__CloseDirectly_No_Switch ){

					GUI_Panel_Off( shopMessageBox_Panel_Obj, GUI_Anim.Alpha);
					
				}else{
					if(shopMessageBox_Switch_Back_Event == EventWhat.None)
						GUI_Panel_Off( shopMessageBox_Panel_Obj, GUI_Anim.Alpha, shopMessageBox_Previous_GUIPanel);
					else
						GUI_Something_Switch( shopMessageBox_Switch_Back_Event, guiAnim_ColorPanelChange, shopMessageBox_Switch_Back_Param_Float_1,0	);
				}
			}
		}
	}

	/// <summary>
	/// Yes handler of the "sure to off" confirmation. The item is unequipped only after the player
	/// agrees.
	/// </summary>
	public bool  MessageBox_CallBack_Button__Yes__ShopItem_Equip_SureOFF(float float_Param_1 = 0,float float_Param_2 = 0,float float_Param_3 = 0){
		
		ShopMessageBox_Equip_OnOff_Do(false);	
		
		
		return true;
	}
	/// <summary>
	/// A request that matches the current state is logged and ignored. Otherwise the item's
	/// equipped state is flipped, the item GUI is refreshed, the box's active and not-active button
	/// pair is synced, and the options and stats are saved.
	/// </summary>
	public void ShopMessageBox_Equip_OnOff_Do( bool equip  ){
		if(shopMessageStruct.shopItem.allreadyHave_Active == equip){
			Debug.LogError("GamePlay. Strange. shopItem.allreadyHave_Active == equip. Why? equip = "+equip+". item="+shopMessageStruct.shopItem.panel_Content_Name+". [GamePlay. "+MethodBase.GetCurrentMethod ().Name+"]");
			return;
		}
		shopMessageStruct.shopItem.allreadyHave_Active = equip;
		ShopItems_Init_RealTime(true);

		ProcsUnityMy.ObjectAndChildren_Active( ProcsUnityMy.Object_Find_In_Children(shopMessageBox_Optional_Container, "Button. Allready have. Active. Button", false), shopMessageStruct.shopItem.allreadyHave_Active);
		ProcsUnityMy.ObjectAndChildren_Active( ProcsUnityMy.Object_Find_In_Children(shopMessageBox_Optional_Container, "Button. Allready have. Not active. Button", false), !shopMessageStruct.shopItem.allreadyHave_Active);

		GamePrefs.OptionsAndStats_Save();
	}
	/// <summary>
	/// An equipped item asks for confirmation first, and unequipping happens only in the Yes
	/// callback. An unequipped item is equipped at once, and an informational box follows.
	/// </summary>
	public void ShopMessageBox_Equip_OnOff_Pressed(){
		if(shopMessageStruct.shopItem.allreadyHave_Active == true){
			MessageBox_Show_YesNo(  "ShopItem. Equip. Sure to off", MessageBox_CallBack_Button__Yes__ShopItem_Equip_SureOFF,(MessageBox_CallBack_Button)null);
		} else {
			ShopMessageBox_Equip_OnOff_Do(true);
			MessageBox_Show_BackButton("ShopItem. Equip. Now again on",(MessageBox_CallBack_Button)null);
		}
	}

	/// <summary>
	/// This handler does not buy directly. It sets a flag that the shop box's update reads once
	/// that box is the current panel again, and the update then runs the buy callback.
	/// </summary>
	public bool ShopMessageBox_CallBack_Button__Yes__Sure_Link(float float_Param_1 = 0,float float_Param_2 = 0,float float_Param_3 = 0){
		
		shopMessageBox_CallBack_Button__Yes__Sure_Link__DO_On_Update = true;
		
		return true;
	}

	/// <summary>
	/// The deferred confirmation is handled before any hit test, and it is not gated by onlyUpdate.
	/// The buttons are hit-tested inside the optional container rather than the panel.
	/// </summary>
	void GUI_Update_When_GUI_Is_On__ShopMessageBox(bool onlyUpdate= false){
		GameObject cur_Panel = shopMessageBox_Panel_Obj;
		
		if (cur_Panel == gui_Current_Panel) {
			if(shopMessageBox_CallBack_Button__Yes__Sure_Link__DO_On_Update == true){
				shopMessageBox_CallBack_Button__Yes__Sure_Link__DO_On_Update  = false;
				ShopMessageBox_Button_Pressed(shopMessageStruct.callback_Buy);
				return;
			}
			if(GUIMy.Button_HitTest_And_Update (shopMessageBox_Optional_Container , "Button. Buy. Stars", false) && !onlyUpdate) {
				ShopMessageBox_Button_Pressed(shopMessageStruct.callback_Buy);
				return;
			}
			if(GUIMy.Button_HitTest_And_Update (shopMessageBox_Optional_Container , "Button. Buy. Money", false) && !onlyUpdate) {
				ShopMessageBox_Button_Pressed(shopMessageStruct.callback_Buy);
				return;
			}
			if(GUIMy.Button_HitTest_And_Update (shopMessageBox_Optional_Container , "Button. Buy. OnceDoItem", false) && !onlyUpdate) {
				// When URL_Open_TabBehaviour_Is returns true, the Facebook and Twitter items
				// (compared by reference to the cached instances) first get a yes/no URL-tab
				// confirmation, and the buy is deferred. In every other case the buy callback runs
				// at once.
				if(URL_Open_TabBehaviour_Is()){
					if(shopMessageStruct.shopItem == shopItem_StarsForFacebook){
						MessageBox_Show_YesNo_URLTab("Sure. Company FaceBook", ShopMessageBox_CallBack_Button__Yes__Sure_Link, null);
						return;
					}
					if(shopMessageStruct.shopItem == shopItem_StarsForTwitter){
						MessageBox_Show_YesNo_URLTab("Sure. Company Twitter", ShopMessageBox_CallBack_Button__Yes__Sure_Link, null);	
						return;							
					}
				}
				ShopMessageBox_Button_Pressed(shopMessageStruct.callback_Buy);
				return;
			}


			if(GUIMy.Button_HitTest_And_Update (shopMessageBox_Optional_Container , "Button. Close", false) && !onlyUpdate) {
				ShopMessageBox_Button_Pressed(shopMessageStruct.callback_Close);
				return;
			}
			if(GUIMy.Button_HitTest_And_Update (shopMessageBox_Optional_Container , "Button. Close. Allready have", false) && !onlyUpdate) {
				ShopMessageBox_Button_Pressed(shopMessageStruct.callback_Close);
				return;
			}
			// The owned once-do close button goes through the same confirmation path as Buy, and
			// it ends in the buy callback, not the close callback.
			if(GUIMy.Button_HitTest_And_Update (shopMessageBox_Optional_Container , "Button. Close. Allready have. OnceDoItem", false) && !onlyUpdate) {
				if(URL_Open_TabBehaviour_Is()){
					if(shopMessageStruct.shopItem == shopItem_StarsForFacebook){
						MessageBox_Show_YesNo_URLTab("Sure. Company FaceBook", ShopMessageBox_CallBack_Button__Yes__Sure_Link, null);
						return;
					}
					if(shopMessageStruct.shopItem == shopItem_StarsForTwitter){
						MessageBox_Show_YesNo_URLTab("Sure. Company Twitter", ShopMessageBox_CallBack_Button__Yes__Sure_Link, null);	
						return;							
					}
				}
				ShopMessageBox_Button_Pressed(shopMessageStruct.callback_Buy);
				return;
			}
			// The checkbox and both equip buttons all call the same toggle. The checkbox gets the
			// current equipped state as its hit-test argument.
			if(GUIMy.Button_HitTest_And_Update (shopMessageBox_Optional_Container , "Button. Allready have. Active. Checkbox", shopMessageStruct.shopItem.allreadyHave_Active) && !onlyUpdate) {
				ShopMessageBox_Equip_OnOff_Pressed();
				return;
			}
			if(GUIMy.Button_HitTest_And_Update (shopMessageBox_Optional_Container , "Button. Allready have. Active. Button", false) && !onlyUpdate) {
				ShopMessageBox_Equip_OnOff_Pressed();
				return;
			}
			if(GUIMy.Button_HitTest_And_Update (shopMessageBox_Optional_Container , "Button. Allready have. Not active. Button", false) && !onlyUpdate) {
				ShopMessageBox_Equip_OnOff_Pressed();
				return;
			}
			// A null callback is logged here, but ShopMessageBox_Button_Pressed treats null as
			// success, so the box still closes.
			if(GUIMy.Button_HitTest_And_Update (shopMessageBox_Optional_Container , "Button. Get more stars", false) && !onlyUpdate) {
				if(shopMessageStruct.callback_GetMoreStars == null){
					Debug.LogError("Shop MessageBox. shopMessageStruct.callback_GetMoreStars in null. Not right.");
				}
				ShopMessageBox_Button_Pressed(shopMessageStruct.callback_GetMoreStars);
				return;
			}
		}
	}

	/// <summary>
	/// The timer counts down by real elapsed time since timerTab_Realtime_Last, so Time.timeScale
	/// has no effect on it. For example, 5 seconds left, last tick at 100.0 and now at 100.4 leaves
	/// 4.6, which shows as 5. When it reaches zero it is clamped, marked finished, and a Back press
	/// is queued.
	/// </summary>
	void GUI_Update_When_GUI_Is_On__MessageBox(bool onlyUpdate= false){
		GameObject cur_Panel = messageBox_Panel_Obj;

		if (cur_Panel == gui_Current_Panel) {
			if(mbStruct.timerTab_Enabled && !mbStruct.timerTab_Finished_Is && !onlyUpdate){
				mbStruct.timerTab_CountDown -= Time.realtimeSinceStartup - mbStruct.timerTab_Realtime_Last;
				mbStruct.timerTab_Realtime_Last = Time.realtimeSinceStartup;
				if(mbStruct.timerTab_CountDown <= 0){
					mbStruct.timerTab_CountDown = 0;
					mbStruct.timerTab_Finished_Is = true;
					mbStruct.emulate_ButtonBack_Press = true;
				}
				messageBox_TimerTab_Time_Text.text = ""+Mathf.CeilToInt(mbStruct.timerTab_CountDown);
			}

			// At most one press is taken per call, in this order: queued Back, Yes, No, Back,
			// More. A Back queued by the timer above is handled in the same call. If the chosen
			// callback returns false, the box stays open.
			bool pressed = false;
			MessageBox_CallBack_Button callBack = null;
			if(mbStruct.emulate_ButtonBack_Press && !onlyUpdate){
				mbStruct.emulate_ButtonBack_Press = false;
				pressed = true; callBack = mbStruct.callback_Back;
			} else if(GUIMy.Button_HitTest_And_Update (mbStruct.button_Yes_Obj, false) && !onlyUpdate) {
				pressed = true; callBack = mbStruct.callback_Yes;
			} else if(GUIMy.Button_HitTest_And_Update (mbStruct.button_No_Obj, false) && !onlyUpdate) {
				pressed = true; callBack = mbStruct.callback_No;
			} else if(GUIMy.Button_HitTest_And_Update (mbStruct.button_Back_Obj, false) && !onlyUpdate) {
				pressed = true; callBack = mbStruct.callback_Back;
			} else if(GUIMy.Button_HitTest_And_Update (mbStruct.button_More_Obj, false) && !onlyUpdate) {
				pressed = true; callBack = mbStruct.callback_More;
			}
			if(!pressed)
				return;

			if(callBack!=null){
				if(!callBack()){
					return;
				}
			}

			// A direct close is immediate through GUI_Panel_Off_DoNow when its second flag is set,
			// and faded otherwise. Without a direct close, the box returns to the previous panel
			// or switches through the stored back event.
			if( messageBox_Button_Pressed__CloseDirectly_No_Switch ){
				if( messageBox_Button_Pressed__CloseDirectly_No_Switch__Immediate )
					GUI_Panel_Off_DoNow( messageBox_Panel_Obj, false, 0, 0);
				else
					GUI_Panel_Off( messageBox_Panel_Obj, GUI_Anim.Alpha);
			}else{
				if(messageBox_Switch_Back_Event == EventWhat.None)
					GUI_Panel_Off( messageBox_Panel_Obj, GUI_Anim.Alpha, messageBox_Previous_GUIPanel);
				else
					GUI_Something_Switch( messageBox_Switch_Back_Event, guiAnim_ColorPanelChange, messageBox_Switch_Back_Param_Float_1,0	);
			}
		}
	}

	/// <summary>
	/// The shopItems_Initialized guard makes later calls do nothing, so every item is created once
	/// per run.
	/// </summary>
	void ShopItems_Init_Once(){
		if(shopItems_Initialized == true)
			return;

		shopItem_JetpackUnlimited = new ShopItem ( "Buy. Jetpack"
                                               	          , GameIs_Var(2000,300), 0
						                                  , "Item Jetpack. Content", "gui. Recommendation. Jetpack"
						                                  ,true);
		shopItem_Flame = new ShopItem ( "Buy. Flame", GameIs_Var(1500,300),0
		                               , "Item Flame. Content", "gui. Recommendation. Flame"
						                             ,true);
		// The small and big stars items start disabled. The shop therefore hides their entries,
		// and the shop update never tests their buttons.
		shopItem_StarsSmall = new ShopItem ( "Buy. Stars small", 0, 0.99f
		                               , "Item Stars small. Content", null
				                             ,true);
		// The stars each item grants are kept in separate fields, not on the item itself.
		ShopItem_StarsSmall_Gives_Stars = GameIs_Var(5000,1500);
		shopItem_StarsSmall.disabled = true;


		shopItem_StarsBig = new ShopItem ( "Buy. Stars big", 0, 1.99f
		                               , "Item Stars big. Content", null
				                             ,true);
		ShopItem_StarsBig_Gives_Stars = GameIs_Var(10000,4000);
		shopItem_StarsBig.disabled = true;


		shopItem_StarsForFacebook = new ShopItem ( "Buy. Stars for Facebook", 0, 0
		                               		, "Item Stars for Facebook. Content", null
		                               		, true);
		// Marking an item as once-do routes it to the once-do buttons in the message box. Its zero
		// prices then never reach the stars comparison.
		shopItem_StarsForFacebook.onceDo_Item = true;
		ShopItem_StarsForFacebook_Gives_Stars = GameIs_Var(500,100);

		shopItem_StarsForTwitter = new ShopItem ( "Buy. Stars for Twitter", 0, 0
		                               		, "Item Stars for Twitter. Content", null
		                               		, true);
		shopItem_StarsForTwitter.onceDo_Item = true;
		ShopItem_StarsForTwitter_Gives_Stars = GameIs_Var(500,100);

		shopItem_SkipLevel = new ShopItem ( "Buy. Skip Level", 10, 0
		                               , "Item Skip Level. Content","gui. Recommendation. Skip level"
		                              , false);		

		
		shopItems_Initialized = true;
	}

	/// <summary>
	/// Writes one item's state into up to three places: its shop entry, its message box entry and
	/// its recommendation panel. In each place the stars price is written first, and a positive USD
	/// price then overwrites it. For example, price_USD 0.99 shows "$ 0.99". With both prices at 0,
	/// the existing text is left unchanged.
	/// </summary>
	void ShopItems_Init_RealTime_In_GUI( ShopItem shopItem, bool update_GivesStars = false, int update_GivesStars_By  = 0){
		if(shopItem.panel_Content_Name == null){
			Debug.LogError("GamePlay. ShopItems_Init_RealTime_In_GUI. !shopItem.shopPanel_Content_Name. shopItem = "+shopItem.shopMessageBox_Name);
			return;
		}
		// The content object is also cached in shopItemsInitGUI_Shop_Content_Obj for the
		// gives-stars step at the end.
		if(shopItem.shop_Present == true){
			GameObject shop = shop_Panel_Obj;
			GameObject shopContent = ProcsUnityMy.Object_Find_In_Children(shop, shopItem.panel_Content_Name, false);
			shopItemsInitGUI_Shop_Content_Obj = shopContent;
			GameObject shopButton = ProcsUnityMy.Object_Find_In_Children(shop, shopItem.panel_Button_Name, false);

			if(shopItem.allredyHave_Icon_Present){
				GameObject allreadyHave_Icon_Obj = ProcsUnityMy.Object_Find_In_Children( shopContent, "allready Have Icon", false);
				allreadyHave_Icon_Obj.SetActive( shopItem.allreadyHave);

				GameObject allreadyHave_NotActive_Icon_Obj = ProcsUnityMy.Object_Find_In_Children(shopContent, "allready Have. Not active. Icon", false);
				// The not-active icon appears only for an item that is owned but not equipped.
				allreadyHave_NotActive_Icon_Obj.SetActive( shopItem.allreadyHave && !shopItem.allreadyHave_Active);
			}

			GameObject priceObj = ProcsUnityMy.Object_Find_In_Children( shopContent, "price Number", false);
			if(shopItem.price_Stars > 0){
				priceObj.GetComponent<GUIText>().text = ""+shopItem.price_Stars;
			}

			if(shopItem.price_USD > 0){
				priceObj.GetComponent<GUIText>().text = "$ "+shopItem.price_USD;
			}
			
			// Owned items hide the price icon, the price number and the price backing. Disabled
			// items hide their whole content and button.
			ProcsUnityMy.Object_Find_In_Children( shopContent, "price Icon", false).SetActive( !shopItem.allreadyHave);
			ProcsUnityMy.Object_Find_In_Children( shopContent, "price Number", false).SetActive(!shopItem.allreadyHave);
			ProcsUnityMy.Object_Find_In_Children( shopContent, "icon_price_pod", false).SetActive( !shopItem.allreadyHave);
			if(shopItem.disabled){
				shopContent.SetActive(false);
				shopButton.SetActive(false);
			}

					
		}
		// The message and content objects are cached for the gives-stars step below.
		if(shopItem.shopMessageBox_Present == true){
			GameObject shopMessageBox = shopMessageBox_Panel_Obj;
			GameObject shopMessageBoxMassage = ProcsUnityMy.Object_Find_In_Children(shopMessageBox, "Messages Container", false );
			GameObject shopMessageBoxMassageItem = ProcsUnityMy.Object_Find_In_Children( shopMessageBoxMassage, shopItem.shopMessageBox_Name, false);
			shopItemsInitGUI_ShopMessageBox_Message_Obj = shopMessageBoxMassageItem;
			GameObject shopMessageBoxContent = ProcsUnityMy.Object_Find_In_Children( shopMessageBoxMassageItem, shopItem.panel_Content_Name, false);			
			shopItemsInitGUI_ShopMessageBox_Content_Obj = shopMessageBoxContent;

			GameObject priceObj = ProcsUnityMy.Object_Find_In_Children( shopMessageBoxContent, "price Number", false);
			if(shopItem.price_Stars > 0){
				priceObj.GetComponent<GUIText>().text = ""+shopItem.price_Stars;
			}

			if(shopItem.price_USD > 0){
				priceObj.GetComponent<GUIText>().text = "$ "+shopItem.price_USD;
			}		
		}
		// The recommendation panel is updated only for items created with a recommendation name,
		// such as flame, jetpack and skip level.
		if(shopItem.recommendationPanel != null){
			GameObject recommendation = GUI_Recommendation_Get( shopItem.recommendationPanel, false);
			GameObject recommendationContent = ProcsUnityMy.Object_Find_In_Children( recommendation, shopItem.panel_Content_Name, false);
			GameObject priceObj = ProcsUnityMy.Object_Find_In_Children( recommendationContent, "price Number", false);
			if(shopItem.price_Stars > 0){
				priceObj.GetComponent<GUIText>().text = ""+shopItem.price_Stars;
			}
			
			if(shopItem.price_USD > 0){
				priceObj.GetComponent<GUIText>().text = "$ "+shopItem.price_USD;
			}
		}

		if(update_GivesStars){
			GameObject priceObjShopItem = ProcsUnityMy.Object_Find_In_Children( shopItemsInitGUI_Shop_Content_Obj, "name. Line 1", false);
			priceObjShopItem.GetComponent<GUIText>().text = ""+update_GivesStars_By;
			GameObject priceObjShopItemMB = ProcsUnityMy.Object_Find_In_Children( shopItemsInitGUI_ShopMessageBox_Content_Obj, "name. Line 1", false);
			priceObjShopItemMB.GetComponent<GUIText>().text = ""+update_GivesStars_By;

			GameObject shopItemDescriptionMB = ProcsUnityMy.Object_Find_In_Children( shopItemsInitGUI_ShopMessageBox_Message_Obj, "Description line 1" , false);
			// The description is only edited while shopItems_Init_RealTime_It_FirstTime is set.
			// After the first replacement the token is gone from the text, so a later pass would
			// find nothing to replace.
			if( shopItems_Init_RealTime_It_FirstTime ){
				string descriptionMB_text = shopItemDescriptionMB.GetComponent<GUIText>().text;


				// Replace swaps every occurrence of the token. With update_GivesStars_By 1500,
				// each occurrence becomes "1500". The text is written back either way.
				if( descriptionMB_text.IndexOf(ShopItem_Stars_DecriptinLine_1_Amount) == -1){
					//Message description doesn't have the key word. No need to update.
				} else {
					descriptionMB_text = descriptionMB_text.Replace(ShopItem_Stars_DecriptinLine_1_Amount, ""+update_GivesStars_By);
				}


				shopItemDescriptionMB.GetComponent<GUIText>().text = descriptionMB_text;
			}
		}	

		
	}

}
