/*
 * Declares only constants and fields for the partial class GamePlay, which derives from
 * GamePlayMono; no methods appear here, so every value is state that the class's methods share
 * between calls and frames. Fields fall into two kinds. Instance fields belong to one GamePlay
 * object. Static fields are shared by every instance and exist independently of any object, so
 * whatever one instance writes there is what every other instance reads. Many public instance
 * fields carry [System.NonSerialized], which keeps serialized data from ever setting them; those
 * fields start at their initializer or the C# default (null, false, 0) until code assigns them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;

public partial class GamePlay : GamePlayMono {
	#region vars

	#region consts

	#region platforms

	//timings, to hide etc.
	public const float BottomWall_LifeTime_Default = 10.0f;
	/// <summary>
	/// Constants are compile-time values and are implicitly static, so they are read as
	/// GamePlay.Name without an instance. Both disappear times below are computed from
	/// BottomWall_LifeTime_Default (10.0f), so changing that constant moves both of them as well.
	/// </summary>
	public const float BottomWall_UpDistance_Y_Default = 5.0f;
	/// <summary>
	/// The classic appear time is a plain literal, 0.2f, and is not derived from the lifetime.
	/// </summary>
	public const float BottomWall_AppearTime_Default_Const_Classic = 0.2f;
	/// <summary>
	/// Worked value: 10.0f - 8.0f gives 2.0f, so the classic variant uses 2.0f, one fifth of the
	/// 10.0f lifetime.
	/// </summary>
	public const float BottomWall_DissapearTime_Default_Const_Classic = BottomWall_LifeTime_Default - 8.0f;
	/// <summary>
	/// 0.5f, which is two and a half times the 0.2f classic appear time above.
	/// </summary>
	public const float BottomWall_AppearTime_Default_Const_Level = 0.5f;
	/// <summary>
	/// Worked value: 10.0f - 1.0f gives 9.0f, which is 7.0f later than the classic disappear value
	/// of 2.0f.
	/// </summary>
	public const float BottomWall_DissapearTime_Default_Const_Level = BottomWall_LifeTime_Default - 1.0f;

	/// <summary>
	/// 10000000.0f is below 2^24 (16777216), so this float holds the whole number exactly; it is a
	/// million times the 10.0f default lifetime.
	/// </summary>
	public const float BottomWall_InitiallyOnLevel_LifeTime_Default = 10000000.0f;
	/// <summary>
	/// 0.05f is a quarter of the 0.2f classic appear time and a tenth of the 0.5f level appear
	/// time.
	/// </summary>
	public const float BottomWall_InitiallyOnLevel_AppearTime_Default = 0.05f;
	#endregion //platforms

	#endregion //consts

	#region GUI_all - public vars

	/// <summary>
	/// Both flags are private with explicit false initializers, so each new GamePlay object starts
	/// with both cleared.
	/// </summary>
	private bool gameOver_It_First_Update = false;
	private bool gameOver_LastPressed_To_Menu = false;

	/// <summary>
	/// Public and not marked [System.NonSerialized], so serialized data can replace the true
	/// initializer here and the null default of gui_Current_Panel below, unlike the panel fields
	/// that follow.
	/// </summary>
	public bool guiOn = true;
	public GameObject gui_Current_Panel;
	/// <summary>
	/// Excluded from serialization, so gui_Last_Panel stays null until code assigns it, even if
	/// gui_Current_Panel has a serialized value.
	/// </summary>
	[System.NonSerialized]
	public GameObject gui_Last_Panel;
	/// <summary>
	/// Excluded from serialization and initialized to false, so every new object starts with this
	/// flag cleared.
	/// </summary>
	[System.NonSerialized]
	public bool guiSwitchingNow = false;

	//objs
	[System.NonSerialized]
	public EventsQueue eq;

	//objs - menu, pause, etc.
	[System.NonSerialized]
	private GameObject pauseButton_Usu_Obj;
	/// <summary>
	/// Private, like pauseButton_Usu_Obj above; both are null until assigned.
	/// </summary>
	[System.NonSerialized]
	private GameObject pauseButton_Act_Obj;

	/// <summary>
	/// The menu panel references from here down are public but excluded from serialization, so each
	/// one is null until assigned in code.
	/// </summary>
	[System.NonSerialized]
	public GameObject menu_Panel_Obj;
	[System.NonSerialized]
	public GameObject menu_Promo_SubPanel_Obj;
	/// <summary>
	/// Public without [System.NonSerialized], so its true initializer can be replaced by serialized
	/// data, unlike the neighbouring GameObject references.
	/// </summary>
	public bool menu_Promo_SubPanel_Visible = true;
	[System.NonSerialized]
	public GameObject menu_HighScores_SubPanel_Obj;

	/// <summary>
	/// Starts false; private and per instance.
	/// </summary>
	[System.NonSerialized]
	private bool menu_Panel_Debug_Items_Off = false;

	//menu_ErrorOnce
	[System.NonSerialized]
	public static GameObject menu_ErrorOnce_Obj;
	/// <summary>
	/// This flag is per instance, while menu_ErrorOnce_Obj just above is static, so every instance
	/// shares one object reference but each new object starts with its own false flag.
	/// </summary>
	[System.NonSerialized]
	private bool menu_ErrorOnce_WasOnce = false;


	//LiteThatsAll
	[System.NonSerialized]
	public GameObject lite_ThatsAllWantBuy_Panel_Obj;
	/// <summary>
	/// Public and excluded from serialization; null until assigned.
	/// </summary>
	[System.NonSerialized]
	public GameObject liteThatsAll_Lite_SubPanel;
	/// <summary>
	/// Null until assigned, like liteThatsAll_Lite_SubPanel above.
	/// </summary>
	[System.NonSerialized]
	public GameObject liteThatsAll_WebOver_SubPanel;

	//fakeLoading
	private GameObject fakeLoading_Panel_Obj;
	/// <summary>
	/// The fake loading group holds a panel object and its AnimatorMy in separate private fields;
	/// each is null until assigned.
	/// </summary>
	private AnimatorMy fakeLoading_Panel_Animator;
	/// <summary>
	/// Public and not excluded from serialization, unlike the private panel object and animator
	/// beside it.
	/// </summary>
	public LoadUnloadHead fakeLoading_Panel_LoadUnloadHead;
	/// <summary>
	/// Integer counter starting at 0 for each new object.
	/// </summary>
	private int fakeLoadingPanel_Frames_On_Count = 0;

	//gameOver_
	[System.NonSerialized]
	public GameObject gameOver_Panel_Obj;

	//GameMode__
	[System.NonSerialized]
	public GameObject gameMode_Panel_Obj;
	/// <summary>
	/// No initializer, so it starts false.
	/// </summary>
	private bool gameMode_Panel_Open_By_NewGame;

	//pause
	[System.NonSerialized]
	public GameObject pause_Panel_Obj;

	/// <summary>
	/// Static float that starts at 0 and is shared by all instances; any instance that writes it
	/// changes the value every other instance reads.
	/// </summary>
	public static float world_Time;

	/// <summary>
	/// These two statics also start at 0 and are shared in the same way as world_Time.
	/// </summary>
	public static float worldBasic_LastTime;
	public static float worldBasic_TimeTotal;

	//gamePlay_
	private GameObject gamePlay_Panel_Obj;
	/// <summary>
	/// The gameplay panel group holds objects, an AnimatorMy and a float in private instance
	/// fields; the float starts at 0.
	/// </summary>
	private AnimatorMy gamePlay_Panel_Animator;
	private GameObject gamePlay_Background_At_Camera_Obj;
	private float gamePlay_Background_At_Camera_A;
	private AnimatorMy gamePlay_Background_At_Camera_Animator;
	private GameObject gamePlay_DebugContainer_Obj;

	/// <summary>
	/// Private GameObject references that stay null until assigned.
	/// </summary>
	private GameObject debugFPS_Panel;
	private GameObject debugFPS_Obj;

	//gamePlay_GetReady_Panel_Obj
	[System.NonSerialized]
	public GameObject gamePlay_GetReady_Panel_Obj;

	/// <summary>
	/// Public and not marked [System.NonSerialized], unlike gamePlay_GetReady_Panel_Obj above, so
	/// serialized data can assign this panel reference.
	/// </summary>
	public GameObject gamePlay_GetReadyTutorial_Panel_Obj;

	//-Black_Panel_
	private GameObject black_Panel_Obj;
	/// <summary>
	/// Animator paired with black_Panel_Obj; null until assigned.
	/// </summary>
	private AnimatorMy black_Panel_Animator;

	//--Classic_Cool_Bean_Panel_
	private GameObject colorClassicCoolBean_Panel_Obj;
	/// <summary>
	/// Same object-and-animator pairing as the black panel, here for colorClassicCoolBean.
	/// </summary>
	private AnimatorMy colorClassicCoolBean_Panel_Animator;

	//--Levels_Cool_Bean_Panel_
	private GameObject colorLevelsCoolBean_Panel_Obj;
	/// <summary>
	/// Same pairing for colorLevelsCoolBean.
	/// </summary>
	private AnimatorMy colorLevelsCoolBean_Panel_Animator;

	//instructions_
	private GameObject instructions_Panel_Obj;

	//options_
	[System.NonSerialized]
	public GameObject options_Panel_Obj;
	/// <summary>
	/// CheatButtons reference, private and null until assigned.
	/// </summary>
	private CheatButtons options_CheatButtons;
	/// <summary>
	/// Private debug option panels; null until assigned.
	/// </summary>
	private GameObject optionsDebug_Panel_Obj;
	private GameObject optionsDebug_Levels_Panel_Obj;
	[System.NonSerialized]
	public GameObject optionsInputSelection_Panel_Obj;
	/// <summary>
	/// Public static bools are shared by all instances and are never serialized, so both start
	/// false and change only when code sets them.
	/// </summary>
	public static bool OptionsInputSelection_On_FirstLaunch_Also_In_StandAlone = false;
	public static bool OptionsInputSelection_On_FirstLaunch_Also_In_Web = false;
	/// <summary>
	/// Excluded from serialization; null until assigned.
	/// </summary>
	[System.NonSerialized]
	public GameObject optionsInputKeyboardInfo_Panel_Obj;
	public static bool optionsInputKeyboardInfo_InsteadOf_Selection; // memory of previous state

	/// <summary>
	/// The panel reference is per instance, while the two flags below are static and start false,
	/// so the flags keep their values across every GamePlay instance.
	/// </summary>
	private GameObject worldParallelInfo_Panel_Obj;
	public static bool worldParallelInfo_DontShowAgain = false;
	public static bool worldParallelInfo_WasThisGame = false;

	//shop_
	[System.NonSerialized]
	public GameObject shop_Panel_Obj;

	//LevelMap_
	[System.NonSerialized]
	public GameObject levelMap_Panel_Obj;

	//-Level_Finished_Panel_
	[System.NonSerialized]
	public GameObject levelFinished_Panel_Obj;

	//-Level_CompleteGame_Panel_
	[System.NonSerialized]
	public GameObject levelCompleteGame_Panel_Obj;

	//messageBoxs_
	[System.NonSerialized]
	public GameObject messageBox_Panel_Obj;
	/// <summary>
	/// Public and excluded from serialization, like messageBox_Panel_Obj above.
	/// </summary>
	[System.NonSerialized]
	public GameObject shopMessageBox_Panel_Obj;

	//other
	[System.NonSerialized]
	public GameObject credits_Panel_Obj;

	//recommendations
	[System.NonSerialized]
	public GameObject recommendation_Rate_Panel_Obj;
	/// <summary>
	/// Each recommendation panel reference is public, excluded from serialization and null until
	/// assigned.
	/// </summary>
	[System.NonSerialized]
	public GameObject recommendation_Flame_Panel_Obj;
	[System.NonSerialized]
	public GameObject recommendation_Jetpack_Panel_Obj;
	[System.NonSerialized]
	public GameObject recommendation_SkipLevel_Panel_Obj;

	//Language
	[System.NonSerialized]
	public GameObject language_Panel_Obj;

	#endregion //Gui - all - public vars

	#region Gui - all - STATIC vars

	//static vars
	private static bool initializeAtStart_GUI_Vars_FirstOfAll_Was = false;
	/// <summary>
	/// Declared per instance even though it sits inside the STATIC vars region.
	/// </summary>
	private GameObject gui_Panel_On_Last_4_Debug_Purposes;

	/// <summary>
	/// Public instance AudioClip excluded from serialization; null until assigned.
	/// </summary>
	[System.NonSerialized]
	public AudioClip gui_Sound_ClickCommon;

	#endregion //Gui - all - STATIC vars

	#region GUI - vars
	//common
		private float liteThatsAll_Switch_Back_Event_Param_Float_1;
		/// <summary>
		/// Both private bools start false.
		/// </summary>
		private bool liteThatsAll_For_Lite;
		private bool liteThatsAll_For_WebOver;
	//Lb etc
		private static bool leaderBoards_Show_MessageBox_Once_Is = false;
		private static bool leaderBoards_Show_MessageBox_Once_Was = false;
	//messageBox_
		//messageBox - common
		private GameObject		messageBox_Previous_GUIPanel;
		/// <summary>
		/// These message box fields are per instance: a previous panel, an EventWhat, a float
		/// parameter and a container, none of them initialized here.
		/// </summary>
		private EventWhat		messageBox_Switch_Back_Event;
		private float			messageBox_Switch_Back_Param_Float_1;
		/// <summary>
		/// Null until assigned.
		/// </summary>
		private GameObject		messageBox_Container;
		//messageBox - web
			private GameObject	messageBox_WebTab_Container;
		//messageBox - timer
			private GameObject	messageBox_TimerTab_Container;
			/// <summary>
			/// GUIText reference for the timer tab; null until assigned.
			/// </summary>
			private GUIText		messageBox_TimerTab_Time_Text;
	//_levelMap_Shop_MessageBox_CallBack_Button__Skip__LevelIndex_
		private bool messageBox_Button_Pressed__CloseDirectly_No_Switch;
		/// <summary>
		/// Both bools start false, and the int on the next line starts at 0.
		/// </summary>
		private bool messageBox_Button_Pressed__CloseDirectly_No_Switch__Immediate;
		private int levelMap_Shop_MessageBox_CallBack_Button__Skip__LevelIndex;

		/// <summary>
		/// All five bonus button references are private statics, so one set is shared by every
		/// instance.
		/// </summary>
		private static GameObject levelMap_BonusButton_Closed;
		private static GameObject levelMap_BonusButton_Open;
		private static GameObject levelMap_BonusButton_Open_Icon;
		private static GameObject levelMap_BonusButton_OpenCompleted;
		private static GameObject levelMap_BonusButton_OpenCompleted_Icon;

		/// <summary>
		/// ArrayList stores its elements as object, so code reading them must cast; the list is
		/// null until created.
		/// </summary>
		private ArrayList worldContainersObjList;
		/// <summary>
		/// Static, unlike worldContainersObjList above, so one reference is shared across
		/// instances.
		/// </summary>
		private static GameObject levelMap_WorldContObj_Standard;

		/// <summary>
		/// Private instance reference; null until assigned.
		/// </summary>
		private GameObject levelMap_WebOver_Button;

	//devicePlatformLogfrases_
		private static int debugDeviceLog_Current_Count = 0;
		/// <summary>
		/// Both lists are static and stay null until created; debugDeviceLog_Current_Count above
		/// starts at 0.
		/// </summary>
		private static ArrayList debugDeviceLog_GUIText_List;
		private static ArrayList debugDeviceLog_Strings_Before_Init;

		/// <summary>
		/// The container object and its Transform are held in separate static fields.
		/// </summary>
		private static GameObject debugDeviceLog_LinesContainer_Obj;
		private static Transform debugDeviceLog_LinesContainer_Tr;
		/// <summary>
		/// A static Vector3 field starts as (0, 0, 0) until assigned.
		/// </summary>
		private static Vector3 debugDeviceLog_LinesContainer_InitialPos;

		/// <summary>
		/// Starts false; the explicit null on the next line matches the default a reference field
		/// would get anyway.
		/// </summary>
		private static bool debugDeviceLog_Initialized = false;
		private static GameObject debugDeviceLog_Previous_Panel = null;

	//languages_
		private bool languagePanel_Opened_For_FirstSelection = false;
		/// <summary>
		/// Float parameter starting at 0, beside languagePanel_Opened_For_FirstSelection, which
		/// starts false.
		/// </summary>
		private float languagePanel_Switch_Back_Event_Param_Float_1;
	//options
		private float optionsPanel_Switch_Back_Event_Param_Float_1;
	//options_input_keyboard_
		private bool optionsInputKeyboardInfo_Beck_To_Pause;
	//options_input_
		private float optionsInputSelection_Switch_Back_Event_Param_Float_1;
	//shopItems_
		private bool shopPanel_It_Recommendation_SkipLevel = false;
		private bool shopPanel_It_Recommendation_In_Classic = false;
		private float shopPanel_Switch_Back_Event_Param_Float_1;
	//shop_
		//shop - to control
			private ShopItem shopItem_JetpackUnlimited;

			/// <summary>
			/// Each ShopItem reference from here to shopItem_SkipLevel is private and null until
			/// assigned.
			/// </summary>
			private ShopItem shopItem_Flame;

			private ShopItem shopItem_StarsSmall;
			private ShopItem shopItem_StarsBig;
			private ShopItem shopItem_StarsForFacebook;
			private ShopItem shopItem_StarsForTwitter;
			private ShopItem shopItem_SkipLevel;

	/// <summary>
	/// Starts false for each new object.
	/// </summary>
	private bool shopItems_Initialized = false;
	/// <summary>
	/// Fields without an access modifier are private; 200 and 500 are set here, while the two
	/// fields that follow have no initializer and start at 0.
	/// </summary>
	int ShopItem_StarsSmall_Gives_Stars = 200;
	int ShopItem_StarsBig_Gives_Stars = 500;
	int ShopItem_StarsForFacebook_Gives_Stars;
	int ShopItem_StarsForTwitter_Gives_Stars;
	/// <summary>
	/// 30, set by the initializer and not by the constants region.
	/// </summary>
	int ShopItem_Crystal_One_Gives_Stars = 30;

			/// <summary>
			/// Private GameObject references for shop content and shop message box parts; null
			/// until assigned.
			/// </summary>
			private GameObject shopItemsInitGUI_Shop_Content_Obj;
			private GameObject shopItemsInitGUI_ShopMessageBox_Message_Obj;
			private GameObject shopItemsInitGUI_ShopMessageBox_Content_Obj;
			/// <summary>
			/// A ShopItem reference, separate from the named shop items above.
			/// </summary>
			private ShopItem shopItem_InShop_ShopMessageBox_ShopItem;
	//shopMessageBox_
		//shopMessageBox - common
		private GameObject		shopMessageBox_Previous_GUIPanel;
		/// <summary>
		/// The shop message box keeps its own previous panel, EventWhat and float parameter,
		/// separate from the plain message box fields above, so the two boxes do not overwrite each
		/// other's values.
		/// </summary>
		private EventWhat		shopMessageBox_Switch_Back_Event;
		private float			shopMessageBox_Switch_Back_Param_Float_1;
		private GameObject		shopMessageBox_Messages_Container;
		private GameObject		shopMessageBox_Optional_Container;
		/// <summary>
		/// Starts false.
		/// </summary>
		private bool shopMessageBox_Button_Pressed__CloseDirectly_No_Switch;
	/// <summary>
	/// With no access modifier this is a private static, shared by all instances and starting
	/// false.
	/// </summary>
	static bool shopMessageBox_CallBack_Button__Yes__Sure_Link__DO_On_Update = false;

	//starsRecording_
		private ArrayList starsRecording_GUIText_List;
		/// <summary>
		/// Two GUIText references plus a list; all are null until assigned.
		/// </summary>
		private GUIText starsRecording_GamePlay_GUIText;
		private GUIText starsRecording_GamePlay_GUIText_Classic;
		/// <summary>
		/// Private counter starting at 0.
		/// </summary>
		private int starsRecording_CollectedOnLevel;
		/// <summary>
		/// The two crystal counters are public ints excluded from serialization, so both start at
		/// 0.
		/// </summary>
		[System.NonSerialized]
		public int crystalsRecording_CollectedOnLevel;
		[System.NonSerialized]
		public int crystalsRecording_CollectedOnLevel_Last_Level_Complete;

	//others
	public static ArrayList bypass_TopTransformsList;
	/// <summary>
	/// Private static counter starting at 0.
	/// </summary>
	private static int bypass_ForcedReinit_Count = 0;

#endregion //GUI - vars

#region other obj vars

	//line_
	private ObjOne[] line_FromLast__One_Get_AtXdY;
	/// <summary>
	/// The two ObjOne arrays are null until assigned; they are not created here.
	/// </summary>
	private ObjOne[] lineAbove_FromLast__One_Get_AtXdY;

  	/// <summary>
  	/// Public flag excluded from serialization, starting false.
  	/// </summary>
  	[System.NonSerialized]
  	public bool music_Playing = false;
	/// <summary>
	/// Private flag starting false; the float below starts at 0.0f.
	/// </summary>
	private bool music_MustPlay_Now = false;
	private float music_ContinuePlaying_LastTimeInIt = 0.0f;

	/// <summary>
	/// Three flags, all starting false, are each paired with an int on the lines below that starts
	/// at 0.
	/// </summary>
	private bool statistic_Count__WasNewHighest_Local_Scores = false;
	private bool statistic_Count__WasNewHighest_Local_MonsterHit = false;
	private bool statistic_Count__WasNewHighest_Local_Overall = false;
	private int statistic_Count__WasNewHighest_Local_Scores_Highest = 0;
	private int statistic_Count__WasNewHighest_Local_MonsterHit_Highest = 0;
	private int statistic_Count__WasNewHighest_Local_Overall_Highest = 0;

	/// <summary>
	/// Starts at 0.
	/// </summary>
	private int statistic_Count__Statistic_Overall = 0;

	//tutorialNow_
	public static bool tutorialNow = false;

	/// <summary>
	/// Public static flag starting false, shared across instances.
	/// </summary>
	public static bool tutorialWasCompletedOnce = false;
	/// <summary>
	/// The tutorial object and animator references are private statics, null until assigned.
	/// </summary>
	private static GameObject tutorial_BackGround_Obj;
	private static GameObject tutorial_Exit_Obj;
		private static GameObject tutorial_Fuel_Hint_Obj;
			private static AnimatorMy tutorial_Fuel_Hint_Animator;
		/// <summary>
		/// Static int starting at 0.
		/// </summary>
		private static int tutorial_Part_Current = 0;
		private static GameObject tutorial_Part_0_Hints;
		private static GameObject tutorial_Part_1_Hints;

	/// <summary>
	/// Public static flag starting false.
	/// </summary>
	public static bool tutorialWasCompletedOnce_FinalReady_Was = false;

	//update_GUI_GamePlay_Pause_If_Possible
	public static bool update_GUI_GamePlay_Pause_If_Possible = true;
	public static bool update_GUI_GamePlay_Pause_If_Possible_ThisTime = false;

	#endregion //obj vars

	#region Obj techfriendly vars

		//loadingProgressText_
			private static bool Init_Yield_Log = false;

		/// <summary>
		/// Public static flag starting false; the three GUIText statics below start as null.
		/// </summary>
		public static bool initAtStart_Log_Phase = false;
		public static GUIText initAtStart_Log_ProgressText = null;
		public static GUIText initAtStart_Log_AdditionText = null;
		public static GUIText initAtStart_Log_PreciseText = null;

		/// <summary>
		/// Public instance bool not excluded from serialization, so serialized data can replace its
		/// false initializer.
		/// </summary>
		public bool initializeAtStart_Now = false;

#endregion //not obj vars

	#region other obj vars, which must be reinitialized in coroutine at least once

	//cam_
	public static GamePlay gp;
	/// <summary>
	/// Public bool not excluded from serialization, starting false.
	/// </summary>
	public bool fallOut_Disabled = false;
	[System.NonSerialized]
	public GameObject cameraObj;
	/// <summary>
	/// A static Transform is shared by all instances, unlike the instance cameraObj above.
	/// </summary>
	public static Transform cameraTr;
	private GameObject platformerCameraObj;
	private Camera_Follow platformerCameraFollow;
	/// <summary>
	/// Static Vector3 starting at (0, 0, 0).
	/// </summary>
	public static Vector3 platformerCamera_Position_Initial;
	/// <summary>
	/// Public Camera reference without [System.NonSerialized], so serialized data can assign it.
	/// </summary>
	public Camera cameraMain;
	/// <summary>
	/// OneGameObj, Behaviour_CameraMain and LeaderBoardsEtc references here are all statics, null
	/// until assigned.
	/// </summary>
	public static OneGameObj camera_Manual_OneGameObj;
	public static Behaviour_CameraMain camera_Beh_CameraMain;
	public static LeaderBoardsEtc leaderBoardsEtc;

	/// <summary>
	/// Public Vector3 excluded from serialization; starts at (0, 0, 0).
	/// </summary>
	[System.NonSerialized]
	public Vector3 cameraNet_Last;
	private Vector3 camera_Position_Init;
	/// <summary>
	/// Bool starting false; the float below starts at 0.
	/// </summary>
	private bool Camera_Follow_Ball_Down = false;
	private float camera_Follow_Ball_Max_dY;

	//-Menu_Background_ (parent + animator)
	[System.NonSerialized]
	public GameObject menu_Background_Parent_Obj;
	/// <summary>
	/// The three Off flags are public, excluded from serialization and start false.
	/// </summary>
	[System.NonSerialized]
		public bool menu_Background_Off = false;
		[System.NonSerialized]
		public bool menu_Background_ObjWithAnimation_Off = false;
		[System.NonSerialized]
		public bool menu_Background_ObjWithAnimation_2_Off = false;
	/// <summary>
	/// Animator for menu_Background_Parent_Obj, null until assigned, alongside two animation
	/// objects.
	/// </summary>
	[System.NonSerialized]
	public AnimatorMy menu_Background_Parent_Animator;
		[System.NonSerialized]
		public GameObject menu_Background_ObjWithAnimation;
		[System.NonSerialized]
		public GameObject menu_Background_ObjWithAnimation_2;

	//-LevelCompleteGame_
	[System.NonSerialized]
	public GameObject levelCompleteGame_Background_Parent_Obj;
	/// <summary>
	/// The level complete background group mirrors the menu background group: a parent object, its
	/// AnimatorMy and two animation objects.
	/// </summary>
	[System.NonSerialized]
	public AnimatorMy levelCompleteGame_Background_Parent_Animator;
		[System.NonSerialized]
		public GameObject levelCompleteGame_Background_ObjWithAnimation;
		[System.NonSerialized]
		public GameObject levelCompleteGame_Background_ObjWithAnimation_2;

	//-LevelFinished_
	[System.NonSerialized]
	public GameObject levelFinished_Background_Parent_Obj;
	/// <summary>
	/// The level finished background group uses the same parent, animator and two-object layout.
	/// </summary>
	[System.NonSerialized]
	public AnimatorMy levelFinished_Background_Parent_Animator;
		[System.NonSerialized]
		public GameObject levelFinished_Background_ObjWithAnimation;
		[System.NonSerialized]
		public GameObject levelFinished_Background_ObjWithAnimation_2;
		//LevelFinished_Background_Music_
		[System.NonSerialized]
		public GameObject levelFinished_Background_Music_Obj;
		//LevelFinished_Background_Crystals_

		[System.NonSerialized]
		public GameObject levelFinished_Background_CrystalsMain_Obj;

		/// <summary>
		/// Public ArrayList excluded from serialization; elements are stored as object and the list
		/// is null until created.
		/// </summary>
		[System.NonSerialized]
		public ArrayList levelFinished_Background_Crystals_ArrayList_OneGame;
	/// <summary>
	/// Seven OneGameObj references follow, all public, excluded from serialization and null until
	/// assigned.
	/// </summary>
	[System.NonSerialized]
	public OneGameObj levelFinished_Background_Crystals_0_One;
	[System.NonSerialized]
	public OneGameObj levelFinished_Background_Crystals_1_One;
	[System.NonSerialized]
	public OneGameObj levelFinished_Background_Crystals_2_One;
	[System.NonSerialized]
	public OneGameObj levelFinished_Background_Crystals_3_One;
	[System.NonSerialized]
	public OneGameObj levelFinished_Background_Crystals_Huge_One;
	[System.NonSerialized]
	public OneGameObj levelFinished_Background_Crystals_Tutorial_One;
	/// <summary>
	/// A separate OneGameObj reference, also null until assigned.
	/// </summary>
	[System.NonSerialized]
	public OneGameObj levelFinished_Background_Crystals_ActiveNow_One;

#endregion //GUI - all - non public vars

	#region background_

	//backgroundBack_
		private static ObjType background_Bac_Type;
			/// <summary>
			/// The background back group keeps an ObjOne, a GameObject and a Renderer in separate
			/// static fields.
			/// </summary>
			private static ObjOne background_Bac_Parent_One;
			private static GameObject background_Bac_Obj;
			private static Renderer background_Bac_Rend;

	//backgroundMedium
		private static ObjType background_Med_Type;

			/// <summary>
			/// The background medium group follows the same static ObjOne, GameObject and Renderer
			/// layout.
			/// </summary>
			private static ObjOne background_Med_Parent_One;
			private static GameObject background_Med_Obj;
			private static Renderer background_Med_Rend;

	//Borders
		private static Renderer background_BordersLeRi_Rend_Le;
		/// <summary>
		/// Static Renderer for the right border, paired with the left one above.
		/// </summary>
		private static Renderer background_BordersLeRi_Rend_Ri;

		/// <summary>
		/// Static FindFast reference, null until assigned.
		/// </summary>
		private static FindFast background_LevelSkin_Finder;

	#endregion // background_

	#region hero_

	//Fuel_Bar_
	private static GameObject fuelBar_Parent_Obj;
	/// <summary>
	/// This animator is per instance, while the other fuel bar fields around it are static.
	/// </summary>
	private AnimatorMy fuelBar_Parent_Animator;
	/// <summary>
	/// The fuel bar object, Transform and Renderer are all static.
	/// </summary>
	private static GameObject fuelBar_Obj;
	private static Transform fuelBar_Transf;
	private static Renderer fuelBar_Rend;

	#endregion //hero_

	#region sound_

	//SoundControl_
	private GameObject audioListener_Obj;
	/// <summary>
	/// Public Transform excluded from serialization; the AudioSource below is private.
	/// </summary>
	[System.NonSerialized]
	public Transform audioListener_Tr;
	private AudioSource musicSource;

	#endregion

	#region belt_

	/// <summary>
	/// Public static Belt reference; the other Belt reference below is per instance.
	/// </summary>
	public static Belt belt;
	/// <summary>
	/// Private instance Belt reference, separate from the static one above.
	/// </summary>
	private Belt beltSelect_Belt_PropellersEtc_FirstAppear_Until_This;
	/// <summary>
	/// Every static int and float in this group starts at 0.
	/// </summary>
	public static int beltNarrow_Amount_ThisTime;
	public static int beltNarrow_LinesCreatedCount;
	public static int beltPropEtc_Narrow_Amount_ThisTime;
	public static int beltPropEtc_Narrow_LinesCreatedCount;
	/// <summary>
	/// Both probability floats start at 0.0f until assigned.
	/// </summary>
	public static float beltPropEtc_Pinball_Instead_Propeller_Probability;
	public static float beltPropEtc_Propeller_Instead_Pinball_Probability;
	/// <summary>
	/// Static int starting at 0; platformsBreaking_SkipNUsual on the next line starts at 0 as well.
	/// </summary>
	public static int platformsOneTime_SkipNUsual;
	public static int platformsBreaking_SkipNUsual;

	#endregion //belt_

	#region bonuses

	/// <summary>
	/// Static ObjType references, null until assigned.
	/// </summary>
	public static ObjType bonusSlow_Type;
	public static ObjType bonusBlowAllPlatf_Type;
	/// <summary>
	/// Per instance and starting false, unlike the static types around it.
	/// </summary>
	private bool BonusBlowAllPlatf_Remove_Also_Under_Him;
	public static ObjType bonusbottomWall_Type;

	//bottomWall_
	private static GameObject bottomWall_TheWall_Obj;
	/// <summary>
	/// The bottom wall group is static, so a single set of wall objects, animators and timers is
	/// shared by all instances.
	/// </summary>
	private static AnimatorMy bottomWall_TheWall_Animator;
	/// <summary>
	/// Static Vector3 starting at (0, 0, 0).
	/// </summary>
	public static Vector3 bottomWall_localPos_Initial;
	private static GameObject bottomWall_AmbientSound_Obj;
	private static GameObject bottomWall_AnimatedWater_Obj;
	private static GameObject bottomWall_Water_Bubbles_Obj;
	private static GameObject bottomWall_Water_WaterFramesParent_Obj;
	/// <summary>
	/// FramesInChildren reference for the water frames; null until assigned.
	/// </summary>
	private static FramesInChildren bottomWall_Water_WaterFramesInChildren;
	/// <summary>
	/// Static float starting at 0.
	/// </summary>
	public static float bottomWall_Time_To_Hide;
	private static ObjType bottomWallTheWall_Type;

	/// <summary>
	/// Bonus ObjType references are public statics; null until assigned.
	/// </summary>
	public static ObjType bonusStar_Type;
	public static ObjType bonusCrystal_Type;
	public static ObjType bonusCrystalHuge_Type;
	public static ObjType bonusFuel_Type;
	public static ObjType bonusKey_Type;

	#endregion //bonuses

	#region obstacles

	/// <summary>
	/// Obstacle ObjType references are public statics; null until assigned.
	/// </summary>
	public static ObjType obstacleHoleInTheUniverse_Type;
	public static ObjType obstaclePin_Type;
	public static ObjType obstaclePin_LevelDo_Type;
	public static ObjType obstaclePin_LevelLe_Type;
	public static ObjType obstaclePin_LevelRi_Type;

	//monsters
	public static ObjType[] obstacleMonsters_Arr2Launch;
	/// <summary>
	/// Static ObjType beside the static monster array above; both start null.
	/// </summary>
	public static ObjType obstaclePinball_Type;

	//propellers
	public static ObjType[] obstaclePropeller_Arr2Launch;
	/// <summary>
	/// The propeller types here are separate static fields, next to the
	/// obstaclePropeller_Arr2Launch array above.
	/// </summary>
	public static ObjType obstaclePropeller_Ri_Type;
	public static ObjType obstaclePropeller_Le_Type;
	public static ObjType obstaclePropeller_LevelUp_Type;
	public static ObjType obstaclePropeller_LevelDo_Type;

	/// <summary>
	/// Static ObjType; null until assigned.
	/// </summary>
	public static ObjType platformNSMoving1_Type;

	#endregion //obstacles

	#region world_

	/// <summary>
	/// Public instance reference excluded from serialization, while the world switch fields below
	/// are static.
	/// </summary>
	[System.NonSerialized]
	public GameObject worldTeleport_Obj;
	/// <summary>
	/// Each world switch effect pairs a static GameObject with an Animation or AnimatorMy
	/// reference; all are null until assigned.
	/// </summary>
	private static GameObject worldSwitchAnim_Obj;
	private static AnimatorMy worldSwitchAnim_Animator;
	private static GameObject worldSwitchFx_Parallel_On_Obj;
	private static Animation worldSwitchFx_Parallel_On_Anim;
	private static GameObject worldSwitchFx_Parallel_Off_Obj;
	private static Animation worldSwitchFx_Parallel_Off_Anim;
	private static GameObject worldSwitchFx_Basic_On_Obj;
	private static Animation worldSwitchFx_Basic_On_Anim;
	private static GameObject worldSwitchFx_Basic_Off_Obj;
	private static Animation worldSwitchFx_Basic_Off_Anim;

	/// <summary>
	/// The three boundary objects are private statics.
	/// </summary>
	private static GameObject boundaryPlayFiled_Left_Obj;
	private static GameObject boundaryPlayFiled_Right_Obj;
	private static GameObject boundaryPlayFiled_Levels_Up_Obj;

	#endregion //world_

	#region hero

	//ball_
	[System.NonSerialized]
	public GameObject ball;
	/// <summary>
	/// Private ball script reference; ball and ballTr are public but excluded from serialization.
	/// </summary>
	[System.NonSerialized]
	private Ball ballScript;
	[System.NonSerialized]
	public Transform ballTr;
	/// <summary>
	/// The ball's initial layer, position and scale start at 0 or (0, 0, 0) until code records
	/// them.
	/// </summary>
	[System.NonSerialized]
	private int ballLayer_Initial;
	[System.NonSerialized]
	private Vector3 ballPos_Initial;
	[System.NonSerialized]
	private Vector3 ballScale_Initial;
	/// <summary>
	/// Public Rigidbody excluded from serialization.
	/// </summary>
	[System.NonSerialized]
	public Rigidbody ballRig;
	/// <summary>
	/// Private float starting at 0; ballMovement_Off below is a public static that starts false.
	/// </summary>
	private float ball_Radius;
	public static bool ballMovement_Off;

	/// <summary>
	/// Both hero ObjTypes are public statics.
	/// </summary>
	public static ObjType hero_Type;
	public static ObjType heroOutPointer_Type;
	/// <summary>
	/// The hero ObjOne, GameObject, Transform and AnimatorMy are per instance, unlike the static
	/// hero types above.
	/// </summary>
	private ObjOne hero_One;
	[System.NonSerialized]
	public GameObject hero_Obj;
	[System.NonSerialized]
	public Transform hero_Transf;
	private AnimatorMy heroAnim;
	/// <summary>
	/// Initial scale and angles start at (0, 0, 0) until stored.
	/// </summary>
	private Vector3 heroScale_Initial;
	private Vector3 heroAngles_Initial;
	/// <summary>
	/// Public Vector3 excluded from serialization.
	/// </summary>
	[System.NonSerialized]
	public Vector3 hero_Shift_Initial;
	/// <summary>
	/// Static Vector3 shared across instances.
	/// </summary>
	private static Vector3 heroEulerAngles_Need;

	//jetPack_
	public static float jetPack_Fuel;
	/// <summary>
	/// Public bool excluded from serialization; the static jetPack_Fuel above is a float starting
	/// at 0.
	/// </summary>
	[System.NonSerialized]
	public bool jetPack_LastTime_Was;
	/// <summary>
	/// Jetpack icon and flame objects are private instance references; null until assigned.
	/// </summary>
	private GameObject jetPack_Fuel_Icon_Obj;
	private GameObject jetPack_Fuel_Off_Icon_Obj;
	private GameObject jetPack_Unlimited_Icon_Obj;
	private GameObject jetPack_Flame_Obj;
	private GameObject jetPack_FlameMega_Levels_Obj;
	private GameObject jetPack_FlameMega_Classic_Obj;

	#endregion //hero

	#region scores_

	/// <summary>
	/// Private GUIText, while the score counters below are public statics starting at 0.
	/// </summary>
	private GUIText scores_GUIText;
	public static int scores_ThisGame_Highest;
	public static int scores_Last_Update;
	/// <summary>
	/// Static counters shared by all instances; each starts at 0.
	/// </summary>
	public static int statistic_MonstersHit;
	public static int statistic_MonstersHit_Highest_Easy;
	public static int statistic_MonstersHit_Highest_Adva;
	/// <summary>
	/// Private icon object and GUIText; null until assigned.
	/// </summary>
	private GameObject monstersHit_Icon_Obj;
	private GUIText monstersHit_GUIText;
	/// <summary>
	/// Public static ints starting at 0.
	/// </summary>
	public static int statistic_Overall_Highest_Easy;
	public static int statistic_Overall_Highest_Adva;
	public static int levelsStatistic_Stars;
	/// <summary>
	/// Public float excluded from serialization; starts at 0.
	/// </summary>
	[System.NonSerialized]
	public float timeThisGame;

	#endregion //scores_

	#region platforms_

	/// <summary>
	/// Static ObjTypesArray and ObjType references, all null until assigned.
	/// </summary>
	public static ObjTypesArray typesAll;
	public static ObjType platfUsualType;
	/// <summary>
	/// Public static ArrayList of platform types; null until created.
	/// </summary>
	public static ArrayList platf_AsUsual_Type_List;
	public static ObjType platf_AsUsual_FlowerGrass_Type;
	public static ObjType platf_AsUsual_MushroomGrass_Type;
	public static ObjType platf_AsUsual_Valve_Type;
	public static ObjType platf_AsUsual_ValveGrass_Type;
	public static ObjType platf_AsUsual_VentosType;
	public static ObjType platf_AsUsual_VentosGrass_Type;
	public static ObjType platf_AsUsual_Worm_Type;
	public static ObjType platf_AsUsual_WormGrass_Type;
	/// <summary>
	/// The two classic platform lists are private statics.
	/// </summary>
	private static ArrayList platf_Classic_AsUsual_Grass_Type_List;
	private static ArrayList platf_Classic_AsUsual_Under_Type_List;
	/// <summary>
	/// Public static platform types; null until assigned.
	/// </summary>
	public static ObjType platfBreakingType;
	public static ObjType platfOneTimeType;
	public static ObjType platfOneTimeFallingType;
	public static ObjType platfNarrowType;

	//field_
	private Vector3 field_InWorld_Size;
	private Vector3 field_StartInWorld_Offset;
	private Vector3 field_StartInWorld_OffsetNet;
	private int field_SizeX;
	/// <summary>
	/// Private Field reference; null until assigned.
	/// </summary>
	private Field field;
	private Vector3 field_OnlyVisible_Start_Net;
	private Vector3 field_OnlyVisible_Size_Net;

	#endregion //platforms_

	#region sounds_gameplay

	/// <summary>
	/// Gameplay sounds are AudioClip references, except the three jetpack AudioSource fields below.
	/// </summary>
	private AudioClip hero_Step_On_Platform_Sound;
	private AudioClip hero_Die_Sound;
	private AudioClip hero_WaterIn_Sound;
	/// <summary>
	/// AudioSource components, not clips, for the jetpack.
	/// </summary>
	private AudioSource jetPack_Work_Audio;
	private AudioSource jetPack_NoFuel_Audio;
	private AudioSource jetPack_FuelLow_Audio;
	private AudioClip platformBreaking_Sound;
	private AudioClip platformOneTime_Sound;
	private AudioClip bonusSlow_On_Sound;
	private AudioClip bonusBlowAllPlatf_On_Sound;
	private AudioClip bonusBottomWall_On_Sound;
	private AudioClip bonusStar_On_Sound;
	private AudioClip bonusCrystal_On_Sound;
	private AudioClip bonusCrystal_AllCollected_On_Sound;
	private AudioClip bonusCrystalHuge_On_Sound;
	private AudioClip bonusFuel_On_Sound;
	private AudioClip bonusKey_On_Sound;
	private AudioClip monster_Die_Sound;
	/// <summary>
	/// The only public static sound field in this group.
	/// </summary>
	public static AudioClip obstaclePinball_Sound;
	private AudioClip obstaclePin_Appear_Sound;
	private AudioClip worldTeleport_Sound;

	#endregion //sounds_gameplay

	#region debug_

	/// <summary>
	/// Public static debug ObjType; the debug flags below are private statics starting false.
	/// </summary>
	public static ObjType debugMarkerNet1_Type;
	private Vector3 fieldCreation_StartOfLine_Net;
	private static bool Debug_Marks_UseIs;
	private static bool Debug_Mark_All_Used_Field_Place;
	private static bool Debug_Mark_All_Field_OnlyVisible_Place_X;
	private static bool Debug_Panel_On;
	/// <summary>
	/// The debug panel and the three GUIText references are private statics.
	/// </summary>
	private static GameObject debug_Panel_Obj;
	private static GUIText debug_Text_1;
	private static GUIText debug_Text_2;
	private static GUIText debug_Text_3;
	/// <summary>
	/// Static debug log panel reference; null until assigned.
	/// </summary>
	private static GameObject debugDeviceLog_Panel_Obj;
	private static bool Debug_TimeScale_Log;

	#endregion //debug_

	#region ads_

	/// <summary>
	/// Public static ints starting at 0, shared by all instances.
	/// </summary>
	public static int ads_Classic_Skip_First_Shows_Skipped_Pref;
	public static int ads_Classic_Show_MainMenu_Plays_Without_Pref;
	public static int ads_Classic_Show_GameOver_Plays_Without_Pref;

	#endregion //ads_

	#region build_

	/// <summary>
	/// Public bool not excluded from serialization, while the build flags below are statics
	/// starting false.
	/// </summary>
	public bool platformer_Hero_Invisible;
	public static bool UNITY_PRO;
	public static bool DEBUG;
	public static bool BusinessDemo_Version;
	public static bool SAVEGAME_ON;
	/// <summary>
	/// Private instance flag, unlike the static flags above it.
	/// </summary>
	private bool OLDCLASSIC_Lite_Version;

	//loadingProgress_
	private static bool LoadingProgress_CollectionMode;
	/// <summary>
	/// The loading progress float and the three float fields below start at 0, and the ArrayList
	/// stays null until created.
	/// </summary>
	private float loadingProgress_Precent01;
	private ArrayList loadingProgress_Parts;
	private float loadingProgress_Parts_TotalWeight;
	private float loadingProgress_Parts_TimeStart;
	private float loadingProgress_Parts_Time_LastOne;

	#endregion //build_

	#region input_

	//sliderZone_
	private Rect sliderZone_PixInset;
	/// <summary>
	/// Private bool starting false.
	/// </summary>
	private bool sliderZone_Touching_Is = false;

	//inputType_
	private float axis_Horizontal = 0.0f;
	/// <summary>
	/// Input axis values start at 0.0f, tilt at (0, 0, 0) and sliderPressed at false.
	/// </summary>
	private float axis_Vertical_Raw = 0.0f;
	private Vector3 tilt;
	private bool sliderPressed = false;

	/// <summary>
	/// Public static input type; the three default-use flags below start false.
	/// </summary>
	public static InputType inputType;
	public static bool inputDefault_Slider_Use = false;
	public static bool inputDefault_Buttons_Use = false;
	public static bool inputDefault_ButtonsTablet_Use = false;

	/// <summary>
	/// The only input enum field here with an explicit initializer, InputType_Touch.Usual.
	/// </summary>
	public static InputType_Touch inputType_Touch = InputType_Touch.Usual;

	//input_
		private GameObject input_Panel_Obj;
			/// <summary>
			/// Component arrays are null until filled.
			/// </summary>
			private Component[] input_ChildrenTrComp;
		
		/// <summary>
		/// Touch panel and the four direction objects are private references.
		/// </summary>
		private GameObject input_Panel_Obj_Touch;
		//input - touch objs
			private GameObject input_Left_Obj_Touch;
			private GameObject input_Right_Obj_Touch;
			private GameObject input_Up_Obj_Touch;
			private GameObject input_Down_Obj_Touch;

		//inputTouch_
		private GameObject inputTouch_Panel_Obj;
			/// <summary>
			/// Component array for the touch panel; null until filled.
			/// </summary>
			private Component[] inputTouch_ChildrenTrComp;
		
		private GameObject inputTouch_LRNear_Panel_Obj;
			private Component[] inputTouch_LRNear_ChildrenTrComp;
			/// <summary>
			/// Explicitly true, unlike the other input flags in this region.
			/// </summary>
			private bool inputTouch_LRNear_PauseEtcHold_Blocks_Up = true;
		
		//inputTouch_Tilt_
		private GameObject inputTilt_Panel_Obj;
		/// <summary>
		/// Tilt panel references and Component arrays; null until assigned.
		/// </summary>
		private Component[] inputTilt_ChildrenTrComp;
		private GameObject inputTilt_Up_Obj;
		private GameObject inputTilt_Info_Obj;
		private Component[] inputTilt_Info_ChildrenTrComp;

		//input_Slider_
		private GameObject inputSlider_Panel_Obj;
		//input_Slider_Default_
			private GameObject			inputSlider_SliderZone_Obj;
						/// <summary>
						/// Fields declared without an access modifier are private, the same as the
						/// explicitly private ones beside them.
						/// </summary>
						GameObject			inputSlider_SliderZoneMax_Obj;						
			GameObject			inputSlider_FlyZone_Obj;
			GameObject			inputSlider_FlyZone2_Obj;
			GameObject			inputSlider_Background_Obj;
			/// <summary>
			/// GUI_Element reference for the default slider; null until assigned.
			/// </summary>
			GUI_Element			inputSlider_Joystick_Elem;
		//input_Slider_Righthanded_
			private GameObject			inputSlider_Righthanded_SliderZone_Obj;
						/// <summary>
						/// The right-handed slider set repeats the default slider layout and adds a
						/// joystick GameObject.
						/// </summary>
						GameObject			inputSlider_Righthanded_SliderZoneMax_Obj;
			GameObject			inputSlider_Righthanded_FlyZone_Obj;
			GameObject			inputSlider_Righthanded_FlyZone2_Obj;
			GameObject			inputSlider_Righthanded_Background_Obj;
			GameObject			inputSlider_Righthanded_Joystick_Obj;
			GUI_Element			inputSlider_Righthanded_Joystick_Elem;
		//input_Slider_Lefthanded_
		private GameObject			inputSlider_Lefthanded_SliderZone_Obj;
						/// <summary>
						/// The left-handed slider set repeats the right-handed layout.
						/// </summary>
						GameObject			inputSlider_Lefthanded_SliderZoneMax_Obj;
			GameObject			inputSlider_Lefthanded_FlyZone_Obj;
			GameObject			inputSlider_Lefthanded_FlyZone2_Obj;
			GameObject			inputSlider_Lefthanded_Background_Obj;
			GameObject			inputSlider_Lefthanded_Joystick_Obj;
			GUI_Element			inputSlider_Lefthanded_Joystick_Elem;

		/// <summary>
		/// Public static flag starting false.
		/// </summary>
		public static bool input_Slider_Use;
		
		//input_buttons_
			GameObject			inputButtonsPhones_Panel_Obj;
			/// <summary>
			/// Public statics interleaved with private instance panel references.
			/// </summary>
			public static bool			input_Buttons_Use;
			GameObject			inputButtonsTablet_Panel_Obj;
			public static bool			input_ButtonsTablet_Use;
			GameObject			inputButtons_Panel_Obj;
			GameObject			inputButtons_FlyZone_Obj;
			GameObject			inputButtons_FlyZone2_Obj;
			GameObject			inputButtons_ButtonLe_Zone_Obj;
			GameObject			inputButtons_ButtonLe_Obj;
			GUI_Element			inputButtons_ButtonLe_Elem;
			GameObject			inputButtons_ButtonRi_Zone_Obj;
			GameObject			inputButtons_ButtonRi_Obj;
			GUI_Element			inputButtons_ButtonRi_Elem;

		/// <summary>
		/// Public static flag starting false.
		/// </summary>
		public static bool input_Debug_ShowAllZones;

		//input_Panel_
			bool input_Panel_AlphaSpeed_On = false;
			/// <summary>
			/// Private float starting at 0.0f; the flag above starts false.
			/// </summary>
			float input_Panel_Alpha = 0.0f;

	//various statistic for recommendations
	public static int statsCurrent_Deaths = 0;
	/// <summary>
	/// Public static counters starting at 0.
	/// </summary>
	public static int statsCurrent_Deaths_By_Monsters = 0;
	public static int statsCurrent_FuelOver_Times = 0;
		/// <summary>
		/// With no access modifier this is a private static float starting at 0.0f.
		/// </summary>
		static float statsCurrent_FuelOver_Last_Timer = 0.0f;

	//recommendations
		public static bool debugRecommendations = false;
		/// <summary>
		/// Public static logging flags starting false.
		/// </summary>
		public static bool logRecommendations = false;
		public static bool logRecommendations_More = false;

	/// <summary>
	/// RecommendationCondition fields without an access modifier are private and null until
	/// assigned.
	/// </summary>
	RecommendationCondition recommendGUI_Recommendation;
	//GUI
	private float recommendGUI_Switch_Back_Event_Param_Float_1;
	/// <summary>
	/// Private GameObject reference; null until assigned.
	/// </summary>
	private GameObject recommendGUI_Previous_GUIPanel;
	RecommendationCondition recommend_Rate_Levels;
	RecommendationCondition recommend_Rate_Classic;
	RecommendationCondition recommend_Jetpack_Levels;
	RecommendationCondition recommend_Flame_Levels;
	RecommendationCondition recommend_SkipLevel_Levels;

	#endregion //input


	#region level_

	/// <summary>
	/// Level flags are public statics starting false, shared across instances.
	/// </summary>
	public static bool levelNow = false;
	public static bool level_Current_WasChanged_For_Menu = false;
	public static bool levelsLiteVersion_Is = false;
	public static bool levelsWeb_Is = false;
	//level exit
	public static GameObject level_Exit_Obj;
		/// <summary>
		/// Static reference beside level_Exit_Obj; null until assigned.
		/// </summary>
		public static GameObject level_Exit_Closed_Obj;

	//level_AdditionObjects_
	public static GameObject levels_AdditionObjects_Container_Obj;
		//water
		public static GameObject levelAddObj_WaterRiseLevel_Obj;
		/// <summary>
		/// Public static ArrayList; null until created.
		/// </summary>
		public static ArrayList level_Obj_Addition_All;
	#endregion // level

	#region other

	#region classic_Cool_Beans_StaticList
	/// <summary>
	/// Three public static ArrayLists, each null until created.
	/// </summary>
	public static ArrayList skinsSwitchRendersList_Classic;
	public static ArrayList skinsSwitchRendersList_Classic_Once_Std;
	public static ArrayList skinsSwitchRendersList_Classic_Once_X;
	#endregion

	#region skinsSwitchRendersList_AndAll
	/// <summary>
	/// Public static ArrayList; elements are stored as object and need casts when read.
	/// </summary>
	public static ArrayList skinsSwitchRendersList_All;
	#endregion//skinsSwitchRendersList_All

	#endregion //other

	#endregion //vars
}
