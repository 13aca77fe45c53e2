/*
 * Declares the starting configuration and shared state of the GamePlay partial class as fields
 * with initializers: movement, fuel and camera tuning, physics layer numbers with their bit masks,
 * spawn-timing objects, level-map layout, score and statistic counters, and the return events used
 * by menu panels. The file has no methods. Static fields belong to the class and keep their values
 * across GamePlay instances and scene loads. Instance fields are set up again for each GamePlay
 * object. Some static fields are computed from others during type initialization, which C# runs in
 * textual order within this file, so a derived field sees only sources declared above it.
 */
using System;
using UnityEngine;

public partial class GamePlay : GamePlayMono 
{
	#region Variables
	
	#region Game Global Settings
	/// <summary>
	/// Mode picked on the menu panel, held apart from the static `mode` field further down. Both
	/// start at Mode.Advanced, so they agree until one of them is assigned.
	/// </summary>
	[NonSerialized]
	public static Mode menu_Panel_GameMode_Now = Mode.Advanced;
	
	public static bool optionsInputSelection_On_FirstLaunch = true;
	
	/// <summary>
	/// The standalone and web builds each get their own flag, so the two targets can be set
	/// independently. Both start true.
	/// </summary>
	public static bool OptionsInputKeyboardInfo_InsteadOf_Selection_In_StandAlone = true;
	public static bool OptionsInputKeyboardInfo_InsteadOf_Selection_In_Web = true;
	
	public bool screenInWorld_DrawGizmo = true;				//.     Draw bounds of the screenView
	
	public bool fallOut_DrawGizmo = true;						//.      half of the screen + 1 screen again down
	
	/// <summary>
	/// Public instance fields marked NonSerialized, like this one, are neither shown nor stored by
	/// the Unity inspector. The initializer value is therefore the one every new object starts
	/// with, and a scene cannot override it.
	/// </summary>
	[NonSerialized]
	public GUI_Anim guiAnim_ColorPanelChange = GUI_Anim.Black;
	
	/// <summary>
	/// Private fields are not serialized by Unity either, so NonSerialized changes nothing here. Of
	/// the three on/off times, the game-over one is the longest: 1.5 against 0.1 and 0.7.
	/// </summary>
	[NonSerialized]
	float GUI_OnOff_Time = 0.1f;
	
	[NonSerialized]
	float GUI_GameOver_OnOff_Time = 1.5f;
		
	[NonSerialized]
	float GUI_Recommendation_OnOff_Time = 0.7f;
	
	[NonSerialized]
	public GUI_Anim guiAnim_4_StartGame = GUI_Anim.Alpha;
	
	[NonSerialized]
	public GUI_Anim guiAnim_4_EndGame = GUI_Anim.Alpha;
	
	[NonSerialized]
	int EventsQueue_Size = 30;
	
	[NonSerialized]
	public Vector3 guiInWorld_Offset = new Vector3(0, 0, 5);
	
	/// <summary>
	/// Counted in frames rather than seconds, so the real delay depends on frame rate: 30 frames is
	/// half a second at 60 fps and a full second at 30 fps.
	/// </summary>
	int FakeLoadingPanel_AutoClose_After_Frames = 30;
	
	float guiAnimation_Time_Outrun = 0.95f;
	
	/// <summary>
	/// The direct-scene-launch wait is ten times shorter than the normal one, 0.001 against 0.01.
	/// </summary>
	static float Init_Yield_SecondsToWait = 0.01f;
	static float Init_Yield_SecondsToWait_DirectSceneLaunch = 0.001f;
	
	/// <summary>
	/// Static, so once set it stays set across scene loads for the life of the process; a new
	/// GamePlay object does not reset it.
	/// </summary>
	public static bool initialized = false;
	
	#endregion

	#region Levels Mode // platformIs == PlatformIs.Levels or PlatformIs.Levels_Lite
		
	EventWhat liteThatsAll_Switch_Back_Event = EventWhat.None;	//тут возвращаемое событие после того, как пользователь закроет MessageBox "Thats all for now"
		
	GamePlay.MessageBoxStruct mbStruct = new GamePlay.MessageBoxStruct();
	
	/// <summary>
	/// -1 lies outside 0..4, the index range that LevelMap_Worlds_Count = 5 allows.
	/// </summary>
	int levelFinished_WorldIndex = -1;
	
	private LanguageType languagePanel_NextUpdate_SwitchTo = LanguageType.None;
	
	/// <summary>
	/// Each panel has its own return-event field, all starting at EventWhat.None, so storing one
	/// panel's return target does not overwrite another's.
	/// </summary>
	EventWhat languagePanel_Switch_Back_Event = EventWhat.None;
	
	EventWhat optionsPanel_Switch_Back_Event = EventWhat.None;
	
	EventWhat optionsInputSelection_Switch_Back_Event = EventWhat.None;
	
	EventWhat shopPanel_Switch_Back_Event = EventWhat.None;
	
	GamePlay.ShopMessageBoxStruct shopMessageStruct = new GamePlay.ShopMessageBoxStruct();
	
	string shopMessageBox_Button_Pressed__Need_StandardMesaageBox = string.Empty;
	
	/// <summary>
	/// The huge crystal is worth 20 times the per-level crystal amount: 100 stars against 5.
	/// </summary>
	int ShopItem_Crystal_AllOnLevel_Gives_Stars = 5;
	int ShopItem_CrystalHuge_Gives_Stars = 100;
	
	bool shopItems_Init_RealTime_It_FirstTime = true;
	
	static string ShopItem_Stars_DecriptinLine_1_Amount = "#stars#";
	
	/// <summary>
	/// The fuel hint targets a 1.5 scale at speed 5. Its repeat count is stored as a float (3)
	/// rather than an int.
	/// </summary>
	float FuelHint_Anim_ScaleTo = 1.5f;
	float FuelHint_Anim_Speed = 5f;
	float FuelHint_Anim_TimesToWork = 3f;
	
	/// <summary>
	/// The level grid is 4 columns by 5 rows.
	/// </summary>
	public static int LevelMap_World_LevelButtons_In_X = 4;
	public static int LevelMap_World_LevelButtons_In_Y = 5;
	
	/// <summary>
	/// Computed once at type initialization from the two values above: 4 * 5 = 20. Changing either
	/// dimension at runtime leaves this count unchanged.
	/// </summary>
	public static int LevelMap_WorldOne_LevelsCount = LevelMap_World_LevelButtons_In_X * LevelMap_World_LevelButtons_In_Y;
	
	/// <summary>
	/// First-button origin and per-step offsets cover the 4 x 5 grid evenly. Three steps of 0.23
	/// from -0.35 reach 0.34, and four steps of -0.15 from 0.30 reach -0.30. The negative dY means
	/// later rows sit lower.
	/// </summary>
	static float LevelMap_Button_First_X = -0.35f;
	static float LevelMap_Button_First_Y = 0.30f;
	
	static float LevelMap_Button_dX = 0.23f;
	static float LevelMap_Button_dY = -0.15f;
	
	/// <summary>
	/// Tutorial icons differ from ordinary icons only in the first X offset: -0.07 against -0.06.
	/// Both use the same Y offset of 0.05.
	/// </summary>
	static float LevelMap_Button_Icon_Tutorial_First_dX = -0.07f;
	static float LevelMap_Button_Icon_Tutorial_First_dY = 0.05f;
	
	static float LevelMap_Button_Icon_First_dX = -0.06f;
	static float LevelMap_Button_Icon_First_dY = 0.05f;
	
	/// <summary>
	/// Step between consecutive icons. The small Z step of 0.01 gives successive icons distinct
	/// depths, while Y does not change.
	/// </summary>
	static float LevelMap_Button_Icon_DeltaX = 0.045f;
	static float LevelMap_Button_Icon_DeltaY = 0f;
	static float LevelMap_Button_Icon_DeltaZ = 0.01f;
		
	/// <summary>
	/// Five worlds at 20 buttons each come to 100 level slots on the map.
	/// </summary>
	public static int LevelMap_Worlds_Count = 5;
	
	/// <summary>
	/// Static pair: an index starting at world 0, and a container reference that is null until
	/// assigned. Code reading the container before assignment gets null.
	/// </summary>
	static int levelMap_Active_WorldCont_Index = 0;
	
	static GamePlay.GUI_WorldContainer levelMap_Active_WorldCont = null;
	
	#endregion
	
	#region Debug
	
	static float debugDeviceLog_LinesContainer_Shift = 0.3f;
	
	public static bool Debug_GameIs = true;
		
	#endregion
	
	
	
	#region Global Game Settings & constants	
	//common default textures SHOULD BE DEFINED in Unity editor, not in script
	public static string typesContainer_Name = "typesContainer";
	
	/// <summary>
	/// Static scene references that start null. They hold nothing until assigned at runtime.
	/// </summary>
	public static GameObject typesContainer_Obj = null;
	public static Transform typesContainer_Tr = null;
		
	public static int Layer_Platform_Num = 8;
	/// <summary>
	/// Unity layer mask built from the layer number above: layer 8 gives 1 &lt;&lt; 8 = 256. Each
	/// mask is evaluated once at type initialization, so changing a *_Num afterwards leaves its
	/// mask stale.
	/// </summary>
	public static int Layer_Platform_Mask = 1 << Layer_Platform_Num;
	
	public static int Layer_Bonuses_Num = 9;
	/// <summary>
	/// The remaining masks follow the same rule: 9 gives 512, 10 gives 1024, 11 gives 2048, 12
	/// gives 4096 and 13 gives 8192. Because each is a single bit, masks can be OR-ed, e.g.
	/// platform | bonuses = 256 | 512 = 768.
	/// </summary>
	public static int Layer_Bonuses_Mask = 1 << Layer_Bonuses_Num;
	
	public static int Layer_Not_Traced_Num = 10;
	public static int Layer_Not_Traced_Mask = 1 << Layer_Not_Traced_Num;
	
	public static int Layer_BoundaryCollider_Num = 11;
	public static int Layer_BoundaryCollider_Mask = 1 << Layer_BoundaryCollider_Num; //pinball, bottomwall, monster, jetpackFlame each collides with BoundaryCollider
	
	public static int Layer_Monster_Num = 12;
	public static int Layer_Monster_Mask = 1 << Layer_Monster_Num; //for monsters themselves
	
	public static int Layer_JetFlame_Num = 13;
	public static int Layer_JetFlame_Mask = 1 << Layer_JetFlame_Num; //to be killed by fire
	
	
	/// <summary>
	/// A small positive value, not zero. At this scale one real second corresponds to 0.0001
	/// seconds of scaled time.
	/// </summary>
	public static float Time_TimeScale_At_Pause = 0.0001f;
	
	static float Sound_Global_Value_Max = 0.8f;
	#endregion

	
	#region Platform specific settings
		
	public static bool InternetReachability_Check_On_Start = true;
	public static bool InternetReachability_Check_On_Enter_MenuMain = true;
	public static bool InternetReachability_Check_On_OnApplicationPause = true;
	public static bool InternetReachability_Check_On_OnApplicationFocus_Lost = false;
	/// <summary>
	/// Checks can run on start, on entering the main menu and on application pause. Focus loss is
	/// the only trigger that starts switched off. Periodic checks use a 60 interval.
	/// </summary>
	public static float InternetReachability_Check_Each_Seconds = 60f;
		
	public static bool Language_Disabled = false;
	
	public static LanguageType languageIs = Language_Default;
	
	public static LanguageType Language_Default = LanguageType.Eng;
	
	public static bool LanguageSwitch_Not_For__TOP__TypesContainer_Obj = true;
	
	public static bool language_Was_SelectedOnce = false;
	
	public static bool inputSelectionWasOnce_Pref = false;

	#endregion
	
	#region Camera, Screen specific settings
	
	public static Vector3 screenInWorld_Offset = new Vector3(0, 0, 15);		//.     Bounds of the screenView = from CameraPlayView's (0,0,0)World to screenInWorld_Offset + screenInWorld_Size
	
	/// <summary>
	/// The view volume is 12 wide, 20 tall and 5 deep, placed at the offset above.
	/// </summary>
	public static Vector3 screenInWorld_Size = new Vector3(12.0f, 20f, 5f);
	
	/// <summary>
	/// Vector3 is a struct, so this takes a copy of screenInWorld_Size at type initialization.
	/// Later changes to screenInWorld_Size do not reach this field.
	/// </summary>
	public static Vector3 screenInWorld_Size_Net  = screenInWorld_Size;
			
	public static Vector3 fallOut_Offset  = new Vector3(0, 0, 15);				//      half of the screen + 1 screen again down
	
	/// <summary>
	/// In X and Y the fall-out volume is 1.5 times the screen volume: 18 = 12 * 1.5 and 30 = 20 *
	/// 1.5. Its depth of 15 is three times the screen's 5.
	/// </summary>
	public static Vector3 fallOut_Size = new Vector3(18f, 30f, 15f);
	
	/// <summary>
	/// Also a struct copy, made at type initialization and independent of fallOut_Size afterwards.
	/// </summary>
	public static Vector3 fallOut_Size_Net  = fallOut_Size;
	
	/// <summary>
	/// Uses the two _Net copies, which are declared above and so already set: (12 + 1) * (30 + 1) =
	/// 13 * 31 = 403. The cast to int drops any fraction, which matters only if the sizes become
	/// non-integer.
	/// </summary>
	public static int field_Fill_PlatformAmount = (int) ((screenInWorld_Size_Net.x + 1) * (fallOut_Size_Net.y + 1));
	#endregion
	
	
	public static Vector3 platform_Size = new Vector3(1f, 1f, 1f);
	
	
	#region Playing-Process related variables
			
	/// <summary>
	/// Static play-state flags, all false at start, together with a game counter starting at 0.
	/// Being static, they are shared by every GamePlay instance.
	/// </summary>
	public static bool playingNow = false;
	
	public static bool gameOver_InProgress_Now = false;
	public static bool gameOver_InProgress_World_HaveSwitched = false;
	public static bool gameOver_WasTouchWorldTeleport = false;
	
	public static bool worldSwitch_InProgress_Now = false;
	
	public static int gameNumber = 0;
	
	public static bool leaderBoardsEtc_On = true;
	
	#endregion
		
	#region CameraSpeed related variables
	
	static float CameraSpeed_Acceleration = CameraSpeed_Acceleration_Adva;
	
	static float CameraSpeed_Acceleration_Easy = 0.01724138f;
	
	static float CameraSpeed_Acceleration_Adva = 0.02f;
		
	[NonSerialized]
	public BonusAppearTime cameraSpeed_Appear = new BonusAppearTime();
	
	#endregion

	#region Backgrounds
	
	/// <summary>
	/// Parallax factors for background layers. All three textures are 512 tall. Factors grow in
	/// size from back to front: -0.0105, then -0.0245, then 0.04.
	/// </summary>
	static float background_Bac_Texture_Size_Y = 512f;
	public static float background_Bac_Camera_Delta_Y_Koeff = -0.0105f;
	
	static float background_Med_Texture_Size_Y = 512f;
	public static float background_Med_Camera_Delta_Y_Koeff = -0.0245f; //.		//only screens which places above, than the camera's y
	
	static float background_BordersLeRi_Texture_Size_Y = 512f;
	/// <summary>
	/// The left and right borders use equal factors of opposite sign, -0.04 and 0.04.
	/// </summary>
	public static float background_BordersLeRi_Camera_Delta_Y_Koeff_Le = -0.04f; //.		//only screens which places above, than the camera's y
	public static float background_BordersLeRi_Camera_Delta_Y_Koeff_Ri = 0.04f; //.			//only screens which places above, than the camera's y
	
	static GameObject background_LevelSkin_CurrentActiveObj = null;
	
	bool background_Med_Has = true;
	
	bool background_BordersLeRi_Scroll = true;
	
	#endregion
	
	#region FuelBar
	public static bool fuelBar_Invisible = false;
	
	static float fuelBar_X_SizeWorld = 0.4f;
	
	#endregion
	
	#region Audio
	public static bool AudioListener_Connect_To_Ball = false;
	
	/// <summary>
	/// Both fades are 0 seconds.
	/// </summary>
	static float Music_Fade_In_Seconds = 0;
	static float Music_Fade_Out_Seconds = 0;
	
	public static bool audioDeviceIsSlow = false;
	
	static float Audio_PlayClipAtPoint__3D_Disable__MinDistance = 10000f;
	/// <summary>
	/// Initialized from the field above, which is declared first and therefore already 10000, so
	/// minimum and maximum distance are equal.
	/// </summary>
	static float Audio_PlayClipAtPoint__3D_Disable__MaxDistance = Audio_PlayClipAtPoint__3D_Disable__MinDistance;
	
	public static bool soundOn = true;
	
	#endregion

	#region Mode & World
	
	public static Mode mode = Mode.Advanced;
	
	public static World world = World.none;
	
	public static float World_Parallel_Fly_Koeff_ToCurrentScore = 1f;
	
	public static float World_Parallel_Fly_Not_More_Than = 3000;
	
	public static float worldBasic_Camera_LastSpeed = 0f;
	
	#endregion
	
	#region Platformer
	/// <summary>
	/// A public instance field without NonSerialized, so a value saved in the Unity inspector
	/// replaces this 8.
	/// </summary>
	public float platformer_Velocity_Add = 8;
	#endregion

	#region Belts and BeltSelect //default values
	/// <summary>
	/// Unlike its neighbours, this starts as null rather than a new BonusAppearTime, so it holds no
	/// object until one is assigned.
	/// </summary>
	static BonusAppearTime belt_Lasts_Appear = null;
	
	/// <summary>
	/// This one is an instance field; the belt timing objects below are static, so a single object
	/// of each is shared by every GamePlay.
	/// </summary>
	BonusAppearTime beltSelect_Belt_PropellersEtc_FirstAppear = new BonusAppearTime();
	
	/// <summary>
	/// Both arrays are null until assigned.
	/// </summary>
	static Belt[] beltSelect_Belt = null;
	
	static float[] beltSelect_Probability = null;
	
	static BonusAppearTime belt_Appear = new BonusAppearTime();
	
	static BonusAppearTime beltIce_Lasts_Appear = new BonusAppearTime();
	static BonusAppearTime beltIce_PlatfOneTime_Appear = new BonusAppearTime();
	
	static BonusAppearTime beltNarrow_Lasts_Appear = new BonusAppearTime();
	static BonusAppearTime beltNarrow_Amount_Appear = new BonusAppearTime();
	/// <summary>
	/// Upper bound of 2, kept next to the narrow-belt amount timing object.
	/// </summary>
	static int beltNarrow_Amount_Appear_Max = 2;
	
	static BonusAppearTime beltPropEtc_Lasts_Appear = new BonusAppearTime();
	static BonusAppearTime beltPropEtc_Narrow_Amount_Appear = new BonusAppearTime();
	static BonusAppearTime beltPropEtc_obstaclePinball_Appear = new BonusAppearTime();
	static BonusAppearTime beltPropEtc_obstaclePropeller_Appear = new BonusAppearTime();
	
	/// <summary>
	/// The two override flags start false.
	/// </summary>
	public static bool beltPropEtc_Pinball_Instead_Propeller = false;
	public static bool beltPropEtc_Propeller_Instead_Pinball = false;
	#endregion
	
	#region WorldSwitch
	/// <summary>
	/// The scale animation runs from 0.1 on every axis up to (35, 55, 1) over 2. The static flag
	/// below starts false, while the effect flag further down starts true.
	/// </summary>
	float worldSwitchAnim_Scale_Time = 2f;
	Vector3 worldSwitchAnim_Scale_From = new Vector3(0.1f, 0.1f, 0.1f);
	Vector3 worldSwitchAnim_Scale_To = new Vector3(35, 55, 1);
	static bool WorldSwitchAnimScale_IsUsed = false;
	
	float WorldSwitchFx_Approximate_Time = 0.5f;
	static bool WorldSwitchFx_IsUsed = true;
	
	/// <summary>
	/// A factor of 0.125, i.e. one eighth.
	/// </summary>
	static float WorldSwitch_WaitForTime_AfterReplay_Koeff = 0.125f;
	#endregion
	
	#region Platforms

	#region General variables
	
	static BonusAppearTime platforms_In_Line_Appear = new BonusAppearTime();
	
	static BonusAppearTime platforms_NInsteadOne_Appear = new BonusAppearTime();
	
	/// <summary>
	/// Field height of 12, with 2 as the index for a new line.
	/// </summary>
	static int Field_SizeY = 12;
	static int FieldLineNewIndex = 2;
	
	#endregion
	
	
	#region Breaking & Usual - platforms variables
	
	static int platf_AsUsual_Amount = 10;
	
	
	static BonusAppearTime platformsBreaking_SkipNUsual_Appear = new BonusAppearTime();
	
	static BonusAppearTime platformsOneTime_SkipNUsual_Appear = new BonusAppearTime();
	
	static float platf_Classic_AsUsual_Random_Less1 = 15;
	
	/// <summary>
	/// A symmetric range, -2 to 2, centred on zero.
	/// </summary>
	public static float PlatfBreakingOrIceEtc__AngSpeed_Addition_Rnd_Min = -2;
	public static float PlatfBreakingOrIceEtc__AngSpeed_Addition_Rnd_Max = 2;
	
	public static bool PlatfBreakingOrIceEtc__Sign_From_Ball_Is = true;
	
	#endregion
	
	
	#region Bonus-specific platforms
	static BonusAppearTime bonusSlow_Appear = new BonusAppearTime();
	
	static float BonusSlow_CameraDecreaseSpeed = 10f;
	
	static BonusAppearTime bonusBlowAllPlatf_Appear = new BonusAppearTime();
	
	static BonusAppearTime bonusbottomWall_Appear = new BonusAppearTime();
	
	/// <summary>
	/// Downward acceleration is written as 2 * 70 = 140, exactly twice the upward value.
	/// </summary>
	static float bottomWall_Acceleration_Y_WhenUp = 70f;
	
	static float bottomWall_Acceleration_Y_WhenDown = 2 * 70f;
	
	public static float bottomWall_LifeTime = 10f;
	
	public static float bottomWall_UpDistance_Y = 5f;
	
	public static float bottomWall_AppearTime = BottomWall_AppearTime_Default;
	
	public static float bottomWall_DissapearTime = BottomWall_DissapearTime_Default;
	
	public static bool bottomWall_Sound_At_Get = true;
	
	public static float BottomWall_AppearTime_Default = 0;
	public static float BottomWall_DissapearTime_Default = 0;
	#endregion

	#region Obstacles (2)
	
	#region ObstacleHoleInTheUniverse (1))
	
	static BonusAppearTime obstacleHoleInTheUniverse_Appear = new BonusAppearTime();
	
	/// <summary>
	/// Obstacle hole fall time, pin away time, monster away time and level exit fall time all equal
	/// 0.15.
	/// </summary>
	static float obstacleHoleInTheUniverse_BallFallTime = 0.15f;
	
	#endregion
	
	#region ObstaclePin (2))
	
	static BonusAppearTime obstaclePin_Appear = new BonusAppearTime();
	
	static float obstaclePin_BallAwayTime = 0.15f;
	#endregion
	#region ObstacleMonster (3))
	
	#region TOP
	static BonusAppearTime obstacleMonster1_Appear = new BonusAppearTime();
	
	static float obstacleMonster1_Speed = 5f;
	
	/// <summary>
	/// For each monster, Min equals Max, so each range has a single value: 5 for the first monster
	/// and 3 for the second.
	/// </summary>
	static float obstacleMonster1_DeltaMove_Net_X_Min = 5f;
	static float obstacleMonster1_DeltaMove_Net_X_Max = 5f;
	
	static float obstacleMonster1_DeltaMove_Net_Y_Min = 5f;
	static float obstacleMonster1_DeltaMove_Net_Y_Max = 5f;
	
	static BonusAppearTime obstacleMonster2_Appear = new BonusAppearTime();
	
	static float obstacleMonster2_Speed = 4f;
	
	static float obstacleMonster2_DeltaMove_Net_X_Min = 3f;
	static float obstacleMonster2_DeltaMove_Net_X_Max = 3f;
	
	static float obstacleMonster2_DeltaMove_Net_Y_Min = 3f;
	static float obstacleMonster2_DeltaMove_Net_Y_Max = 3f;

	#endregion //TOP
	
	static float obstacleMonster_BallAwayTime = 0.15f;
	
	static bool Monsters_Eyes_Blink_On = true;
	/// <summary>
	/// Monster blink gaps run from 0.4 to 5, longer at the top end than the hero's 0.4 to 3.
	/// </summary>
	static float Monsters_Eyes_Blink_TimeWithout_Min = 0.4f;
	static float Monsters_Eyes_Blink_TimeWithout_Max = 5f;
	
	/// <summary>
	/// Random launch starts on and one-by-one launch starts off. The last launched index starts at
	/// -1, below any array index.
	/// </summary>
	public static bool ObstacleMonsters_Launch_Random = true;
	public static bool ObstacleMonsters_Launch_OneByOne = false;
	public static int obstacleMonsters_Launch_Last_Index = -1;
	#endregion
	#region ObstaclePinball (4))
	
	static BonusAppearTime obstaclePinball_Appear = new BonusAppearTime();
	
	public static float obstaclePinball_Push_Speed = 9.5f;
	
	/// <summary>
	/// Pinball animation scales to 1.2 over 0.1.
	/// </summary>
	public static float pinball_Animation_ScaleTo = 1.2f;
	public static float pinball_Animation_Time = 0.1f;
	#endregion
	#region ObstaclePropeller	(5))
	
	#region TOP
	static BonusAppearTime obstaclePropeller_Appear = new BonusAppearTime();
	
	public static float ObstaclePropeller_Blow_Acceleration = 35f;
	
	/// <summary>
	/// A fraction between 0 and 1: 0.5 means half.
	/// </summary>
	public static float ObstaclePropeller_Blow_Fade_From_Zone_Percent = 0.5f;
	#endregion	
	#endregion
	
	#endregion
	
	#endregion
	
	#region Platform moving

	#region Variables
	static BonusAppearTime platformNSMoving1_Appear = new BonusAppearTime();
	#endregion
	
	#endregion

	#region Borders & Walls
	float Ball_DistanceToWall_To_Ignore = 0.02f;
	
	static float boundaryPlayFiled_Acceleration_X = -1; //-1 = no BoundaryCollider acceleration
	
	static bool boundaryPlayFiled_All_Off = false;
	#endregion

	#region Ball - ball speed, hero skin
	
	#region Ball / Hero Speed
	/// <summary>
	/// Horizontal speed values. The tilt speed of 24 is higher than the "maximum anyway" of 19, so
	/// the cap is lower than the raw tilt speed.
	/// </summary>
	static float Ball_Speed_X = 12f;		//speed on X when no slide
	
	static float Ball_Speed_X_Tilt = 24f;
	
	static float Ball_Speed_X_Tilt_Maximum_Anyway = 19f;
	
	static float Ball_Speed_Falling_Y_AbsMax = 15f;
	
	public static float BallGameOver_ItSmoothDampTime_Koeff = 2.2f;
	#endregion
		
	#region Ball / Hero Skin // animation & eyes
	
	public static bool hero_Anim_GoSide_AsTilt = true;
	public static float hero_Anim_SideTilt_SpeedKoeff = 2;
	
	static float HeroEulerAngles_DampSpeed = 140;
	
	public static bool Hero_Eyes_Scales_By_Speed_Y = true;
	
	static bool Hero_EyesBySpeed_Only_Down = false;
	static float Hero_EyesBySpeed_Speed_Y_Threshold = 7;		//ball speed only. //"0" if there is no threshold - eyes always change their scale depending on speed
	static float Hero_EyesBySpeed_Speed_Y_Max_Scale = 1.2f;		//0 if no scaling, can be as close to 1.00 as 0.001f
	/// <summary>
	/// Initialized from Ball_Speed_Falling_Y_AbsMax, which is declared above, so it starts at 15.
	/// Eye scaling reaches its 1.2 maximum at the ball's top falling speed.
	/// </summary>
	static float Hero_EyesBySpeed_Speed_Y_Max_Scale_AtSpeed = Ball_Speed_Falling_Y_AbsMax; //smaller - sooner eyes scale become maximum.
	
	static bool Hero_Eyes_LookAt_Speed = true;
	static float Hero_Eyes_LookAt_Speed_Koeff = 0.5f;
	
	static bool Hero_Eyes_Blink_On = true;
	static float Hero_Eyes_Blink_TimeWithout_Min = 0.4f;
	static float Hero_Eyes_Blink_TimeWithout_Max = 3f;
	
	/// <summary>
	/// Step sound volume is specified between speeds 2 and 20, water-entry volume between speeds 4
	/// and 10.
	/// </summary>
	float hero_Step_Sound_MaxVolume_AtSpeed = 20f;
	float hero_Step_Sound_NoVolume_AtSpeed = 2f;
	
	float hero_WaterIn_Sound_MaxVolume_AtSpeed = 10f;
	float hero_WaterIn_Sound_NoVolume_AtSpeed = 4f;
	
	#endregion
	#endregion
	
	#region JetPack on Hero
	/// <summary>
	/// Fuel capacity is 13 in the first setting and 20 for levels. Launch needs at least 1, and the
	/// warning level is 2.
	/// </summary>
	static float JetPack_Fuel_Maximum = 13f;
	static float JetPack_Fuel_Maximum_Levels = 20f;
	
	static float JetPack_Fuel_Minimum_To_Launch = 1f;
	
	static float JetPack_Fuel_Warning_Low = 2f; //.     used in gui visualisation of fuel
	
	static float JetPack_Fuel_DecreaseSpeed = JetPack_Fuel_DecreaseSpeed_Adva;
	/// <summary>
	/// The Easy and Adva variants hold the same value, 7, so choosing between them does not change
	/// the decrease speed. Regeneration below works the same way, at 1.4.
	/// </summary>
	static float JetPack_Fuel_DecreaseSpeed_Easy = 7f;
	static float JetPack_Fuel_DecreaseSpeed_Adva = 7f;
	
	static float JetPack_Fuel_RegenerationSpeed = JetPack_Fuel_RegenerationSpeed_Adva;
	static float JetPack_Fuel_RegenerationSpeed_Easy = 1.4f;
	static float JetPack_Fuel_RegenerationSpeed_Adva = 1.4f;
	
	static float JetPack_Fuel_Acceleration_Y = 65f;
	
	/// <summary>
	/// Derived from the falling-speed cap declared above: 15 - 8 = 7.
	/// </summary>
	static float JetPack_Fuel_Speed_Y_Treshold = (Ball_Speed_Falling_Y_AbsMax - 8f);
	
	/// <summary>
	/// Built on the threshold above: 7 + 3 = 10.
	/// </summary>
	static float JetPack_Fuel_Treshold_Transition_Speed_Y = (JetPack_Fuel_Speed_Y_Treshold + 3f);
	
	static float JetPack_Fuel_Treshold_Acceleration_Y = 26f; //..              between 0 (no treshold) and [VelocityY]
	
	#region 1.07
	static bool JetPack_Input_From_Tilt_If_Possible = false;
	static bool JetPack_Tilt_Smooth = false; //.   for Accelerometer only, and onli if JetPack_Input_From_Tilt_If_Possible = true
	static float JetPack_Tilt_Smooth_Acceleration_Y = 242.42424f; //for Accelerometer only, and onli if JetPack_Input_From_Tilt_If_Possible = true
	
	static float JetPack_Tilt_AsButton_DeltaToStill_Y = 0.1f;
	
	/// <summary>
	/// Flame damage of 250 is more than the monster's 99 health.
	/// </summary>
	public static float JetFlame_Damage = 250f;
	
	public static float JetFlame_Health_Monster_Die = 99f;
	
	public static float JetFlame_Monster_Die_AngSpeed_Rnd_Min = -10f;
	public static float JetFlame_Monster_Die_AngSpeed_Rnd_Max = 10f;
	
	public static float JetFlame_Monster_Die_Speed_X_Rnd_Min = -5f;
	public static float JetFlame_Monster_Die_Speed_X_Rnd_Max = 5f;
	
	/// <summary>
	/// Both ends of the Y range are negative, -5 to -3, so any value in it points downward.
	/// </summary>
	public static float JetFlame_Monster_Die_Speed_Y_Rnd_Min = -5f;
	public static float JetFlame_Monster_Die_Speed_Y_Rnd_Max = -3f;
	
	static bool jetPack_Off = false;
	
	static bool jetPack_WorldParallel_Is = false;
	#endregion
	#endregion

	#region Score
	public static  int scores = 0;
	
	public static int gameOverPanel_Scores_LastGame = 0;
	
	
	/// <summary>
	/// A multiplier of 50 for score counting.
	/// </summary>
	public static float scores_CountBy_Multiplier_ToCameraY = 50;
	
	public static int scores_Highest_Easy = 0;
	
	public static int scores_Highest_Adva = 0;
	
	public static int scores_Addition2Cam = 0;
	
	public static int scores_Parallel_WhereTeleport = 0;
	
	public static int Overall_Scores_For_One_Monster = 1000;
	#endregion
	
	#region LevelStatistic , etc...
	
	/// <summary>
	/// Bought/On statistics are stored as ints, not bools, with 0 as the starting value.
	/// </summary>
	public static int levelsStatistic_Jetpack_Unlimited_Bought_Int = 0;
	
	public static int levelsStatistic_Jetpack_Unlimited_On_Int = 0;
	
	
	public static int levelsStatistic_Jetpack_BigFlame_Bought_Int = 0;
	
	public static int levelsStatistic_Jetpack_BigFlame_On_Int = 0;
	
	
	public static int levelsStatistic_Stars_For_Facebook_Bought_Int = 0;
	public static int levelsStatistic_Stars_For_Twitter_Bought_Int = 0;
	
	
	
	/// <summary>
	/// The array's length of 10 is written separately from the count field below. Changing one does
	/// not change the other, so both need to be edited together.
	/// </summary>
	public static int[] levelsStatistic_BonusLevels_Info = new int[10];
	
	public static int LevelsStatistic_BonusLevels_Info_Length = 10;
	
	public static int LevelsStatistic_BonusLeves_Info_Completed_Flag = 1; //we are always checking if lvl not-completed, so those that not completed - has value== not-LevelsStatistic_BonusLeves_Info_Completed_Flag, and so default value "0" is what we need
	
	#endregion
	
	#region Debug
	
	#region Our DEVICE - log
	private static bool Debug_FPS_On = true;
	
	#endregion
	
	#region Not our device - Settings - Min or Max
	private static bool Debug_OptionsDebug_Button_On = true;
	#endregion
	#endregion
		
	#region Leaderboards & Levels & Facebook & GameCenter
	public static bool Plugins_Levels__GameCenter_Off = true;
	
	static string leaderBoards_Show_MessageBox_Name = string.Empty;
	#endregion
	
	#region Ads
	/// <summary>
	/// The first 4 shows are skipped. Main-menu and game-over both use an interval of 1, and
	/// game-over adds a last-play distance threshold of 7000.
	/// </summary>
	public static int Ads_Classic_Skip_First_Shows = 4;
	
	public static int Ads_Classic_Show_MainMenu_Each_Plays = 1;
	public static int Ads_Classic_Show_GameOver_Each_Plays = 1;
	public static int Ads_Classic_Show_GameOver_If_LastPlay_Distance_More = 7000;
	#endregion

	#region Generation related
		
	static int levels_Bonuses_Create_Amount = 20;
	/// <summary>
	/// Derived from field_Fill_PlatformAmount, declared above as 403. Integer division gives 403 /
	/// 4 = 100, with the remainder of 3 dropped.
	/// </summary>
	static int levels_Pins_Each_Create_Amount = field_Fill_PlatformAmount / 4;
	static int levels_Propeller_Each_Create_Amount = 15;	
	static int levels_OtherObstacles_Create_Amount = 20;
	static int levels_Monsters_Create_Amount = 20;
	
	#endregion
	
	#region Version
	public static GameIs gameIs = GameIs.Classic;
	
	public static GameSubIs gameSubIs = GameSubIs.Lunatron;
	
	public static float version_MyInternal_OneMoreTime_MyInternal = 1.3f;
	#endregion

	#region BusinessDemo_LevelsGame_Max_Levels
	/// <summary>
	/// This setting is ONLY studying Unity version of the product for third-party developer. Don't use it if you need full game version
	/// </summary>
	public static int BusinessDemo_LevelsGame_Max_Levels = 30;
	/// <summary>
	/// The level cap of 30 sits below the web version's 40 levels but above the lite version's 15.
	/// </summary>
	public static bool BusinessDemo_LevelsGame_Max_Levels__LimitOnStartLevel = true;
	
	/// <summary>
	/// Classic demo limits are 20000 score and 6 monsters. The older lite limits below are lower,
	/// 7000 and 4, and also turn off the bottom-wall bonus.
	/// </summary>
	float BusinessDemo_ClassicGame_Maximum_Scores = 20000f;
	int BusinessDemo_ClassicGame_Monsters_Count = 6;
	
	float OLDCLASSIC_Lite_Maximum_Scores = 7000f;
	int OLDCLASSIC_Lite_Monsters_Count = 4;
	bool OLDCLASSIC_Lite_BonusBottomWall_No = true;
	#endregion
		
	#region BundleId-s of the games
	/// <summary>
	/// One display name and one package identifier for each of the three game variants. The two
	/// level-based variants share a display name but keep separate identifiers.
	/// </summary>
	public static string Game_Classic__Name = "LunatronDrop";
	public static string Game_Classic__Bundle_ID = "com.examplestudio.lunatrondrop";	//they are going to diffferent applications (in Android, for google play - different ids)

	public static string Game_Levels__Name = "LunatronJet";
	public static string Game_Levels__Bundle_ID = "com.examplestudio.lunatronjetride";

	public static string Game_Levels_LITE__Name = "LunatronJet";
	public static string Game_Levels_LITE__Bundle_ID = "com.examplestudio.lunatronjetridelite";
	#endregion
		
	#region URLs - Promo & Rate
	
	static string Company_Web_URL = "http://studio.example";
	static string Company_FaceBook_URL = "https://www.facebook.com/examplestudio";
	static string Company_Twitter_URL = "https://twitter.com/examplestudio";
	
	static string PromoLite_Inside_Classic__Android__URL = "http://studio.example/_links_from_games/PromoLite_Inside_Classic__Android__URL.html";
	static string PromoLite_Inside_Classic__iPhone__URL  = "http://studio.example/_links_from_games/PromoLite_Inside_Classic__iPhone__URL.html";
	static string PromoLite_Inside_Classic__PC__URL      = "http://studio.example/_links_from_games/PromoLite_Inside_Classic__PC__URL.html";
	static string PromoLite_Inside_Classic__Web__URL     = "http://studio.example/_links_from_games/PromoLite_Inside_Classic__Web__URL.html";
		
	static string Promo_Inside_Levels__Android__URL      = "http://studio.example/_links_from_games/Promo_Inside_Levels__Android__URL.html";
	static string Promo_Inside_Levels__iPhone__URL       = "http://studio.example/_links_from_games/Promo_Inside_Levels__iPhone__URL.html";
	static string Promo_Inside_Levels__PC__URL		     = "http://studio.example/_links_from_games/Promo_Inside_Levels__PC__URL.html";
	static string Promo_Inside_Levels__Web__URL			 = "http://studio.example/_links_from_games/Promo_Inside_Levels__Web__URL.html";
	
	static string Rate_Inside_Classic__Android__URL      = "http://studio.example/_links_from_games/Rate_Inside_Classic__Android__URL.html";
	static string Rate_Inside_Classic__iPhone__URL       = "http://studio.example/_links_from_games/Rate_Inside_Classic__iPhone__URL.html";
	static string Rate_Inside_Levels__Android__URL	     = "http://studio.example/_links_from_games/Rate_Inside_Levels__Android__URL.html";
	static string Rate_Inside_Levels__iPhone__URL		 = "http://studio.example/_links_from_games/Rate_Inside_Levels__iPhone__URL.html";
	
	static string Available_Inside_Classic__Android__URL = "http://studio.example/_links_from_games/Available_Inside_Classic__Android__URL.html";
	static string Available_Inside_Classic__iPhone__URL  = "http://studio.example/_links_from_games/Available_Inside_Classic__iPhone__URL.html";
	static string Available_Inside_Classic__WP__URL      = "http://studio.example/_links_from_games/Available_Inside_Classic__WP__URL.html";
	static string Available_Inside_Levels__Android__URL	 = "http://studio.example/_links_from_games/Available_Inside_Levels__Android__URL.html";
	static string Available_Inside_Levels__iPhone__URL	 = "http://studio.example/_links_from_games/Available_Inside_Levels__iPhone__URL.html";
	static string Available_Inside_Levels__WP__URL		 = "http://studio.example/_links_from_games/Available_Inside_Levels__WP__URL.html";
	
	static string Buy_Inside_LevelsLite__Android__URL    = "http://studio.example/_links_from_games/Buy_Inside_LevelsLite__Android__URL.html";
	static string Buy_Inside_LevelsLite__iPhone__URL     = "http://studio.example/_links_from_games/Buy_Inside_LevelsLite__iPhone__URL.html";
	#endregion
		
	#region Input & its override var's
	
	/// <summary>
	/// All three debug overrides start at None.
	/// </summary>
	public static InputIs inputIs_Debug_Override = InputIs.None;
	
	public static PlatformIs platformIs_Debug_Override = PlatformIs.None;
	
	public static PlatformGroupIs platformGroupIs_Debug_Override = PlatformGroupIs.None;
		
	public static bool url_OpenInTab_Pref = Default_URL_OpenInTab_Pref;
	
	public static bool Default_URL_OpenInTab_Pref = true;
		
	static bool URL_Open_Log = true;
	
	#endregion
	
	#region LoadingProgress & reloading progress related
	
	public static InputType InputType_Initial = InputType.Tilt;
	
	/// <summary>
	/// The default right-handed flag and the current one are separate fields, both starting true.
	/// </summary>
	public static bool inputDefault_Slider_Righthanded = true;
	
	public static InputType_Touch InputType_Touch_Initial = InputType_Touch.LRNear;
	
	public static bool input_Slider_Righthanded = true;
	
	#region Vaiables / inspector
	static float LoadingProgress_CollectionMode_Warning_DeltaLast = 0.15f;
	#endregion

	#region Variables / code-maked
	
	string loadingProgress_CollectionMode_CS = string.Empty;
	string loadingProgress_CollectionMode_NameOfPart_Last = string.Empty;
	
	#endregion

	#endregion
	
	#region Inspector & CS-manageable
	
	/// <summary>
	/// Dead zone of 0.055 on each axis. The slider's tilt emulation uses the same dead zone and a
	/// maximum of 1 per axis.
	/// </summary>
	Vector3 tilt_DeltaToStayStill = new Vector3(0.055f, 0.055f, 0.055f);
	
	
	Vector3 slider_TiltEmulation_Maximum = new Vector3(1, 1, 1);
	
	Vector3 slider_TiltEmulation_DeltaToStayStill = new Vector3(0.055f, 0.055f, 0.055f);
	
	private bool inputByKeyboard = true;
	
	private bool inputByPanels = true;
	
	private bool input_PauseEtcHold_Blocks_Up = true;
	
	private bool inputTouch_PauseEtcHold_Blocks_Up = true;
	
	
	private bool inputTilt_PauseEtcHold_Blocks_Up = true;
	
	float axis_Horizontal_Speed = 3;
	
	/// <summary>
	/// Panels start at an alpha of 0.4, with 0.1 as the speed value.
	/// </summary>
	float input_Panel_Alpha_AtStart = 0.4f;
	float input_Panel_Alpha_Speed = 0.1f;
	
	bool input_Panel_MakeInvisibleSome_On = true;
	string input_Panel_MakeInvisible_OfParentName_1 = "invisible (but working)";
	string input_Panel_MakeInvisible_OfParentName_2 = "Info. Background";
	
	#endregion
	
	#region Input Touch - Sample path
	
	
	/// <summary>
	/// UnityEngine.Touch is a struct, so this holds a default, zero-filled touch rather than null.
	/// </summary>
	Touch sliderZone_Touching_Touch = new Touch();
	
	
	#endregion
			
	#region input Tilt - Additional

	bool tilt_TakeCare_Of_ScreenDown = true;
	#endregion
	
	#region Recomendation GUI
	
	EventWhat recommendGUI_Switch_Back_Event = EventWhat.None;
	#endregion
		
	#region GameOver AND statistic counters
	
	#region GameOver caused by FuelOver 
	
	static float StatsCurrent_FuelOver_Last_Timer_MustBe = 0.5f;
	
	/// <summary>
	/// These three level indices start at -1, which lies below any array index.
	/// </summary>
	public static int level_Current = -1;
	
	public static int bonus_Level_Current = -1;
	
	public static int level_Last_InLevelMap = -1;
	
	/// <summary>
	/// The lite version counts 15 levels and the web version 40, and lite levels are all given the
	/// Doodle skin.
	/// </summary>
	public static int LevelsLiteVersion_LevelsCount = 15;
	
	public static LevelSkin.SkinType LevelsLiteVersion_Levels_All_To_Skin = LevelSkin.SkinType.Doodle;
	
	
	
	public static int WebVersion_Levels_Count = 40;
	
	static float level_Exit_BallFallTime = 0.15f;
	
	/// <summary>
	/// Written as (-1) * 2, which is -2.
	/// </summary>
	public static float LevelTutorial_GUIText_Shift_Z = (-1f) * (2f);
	
	static int Tutorial_Parts_Count = 2;

	#endregion
	
	#region LevelSkin
	
	/// <summary>
	/// Seven skins, each pairing a SkinType with a suffix string. The last two entries are the
	/// Classic standard and parallel worlds.
	/// </summary>
	public static LevelSkin[] levelSkins = new LevelSkin[]{new LevelSkin(LevelSkin.SkinType.Doodle, "_doodle"),
						  new LevelSkin(LevelSkin.SkinType.Desert, "_desert"),
						  new LevelSkin(LevelSkin.SkinType.Ice, "_ice"),
						  new LevelSkin(LevelSkin.SkinType.Lava, "_lava"),
						  new LevelSkin(LevelSkin.SkinType.Outworld, "_outworld"),
						  new LevelSkin(LevelSkin.SkinType.Classic_StdWorld, "_std"),
						  new LevelSkin(LevelSkin.SkinType.Classic_ParallelWorld, "_x")
						   };
	/// <summary>
	/// Starts at SkinType.None, which matches none of the seven entries above.
	/// </summary>
	public static LevelSkin.SkinType skinNow = LevelSkin.SkinType.None;
	#endregion
	#endregion
	
	#endregion

}
