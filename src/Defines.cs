using System;
using System.Linq;
using UnityEngine;
using System.Reflection;  // MethodInfo
using System.Diagnostics;  // Stopwatch
using System.Runtime.InteropServices; // DllImport Game Center and other dll-s
using Object = UnityEngine.Object;






#region DEFINES


/// <summary>
/// Most enums here start at 1, so default(T) (0) matches no member and an unset field can be
/// detected.
/// </summary>
public enum AnimatorApply
{
	Coordinate_Each  =  1,
	Vector
}



public enum CameraBehaviourID
{
	Middle     =  0,
	Far,
	Near,
	Very_Close,
	Bird,
	iPhone,  // Always last enum
	/// <summary>
	/// Equals the number of camera behaviours (6), so it can size arrays or bound loops; keep it
	/// last.
	/// </summary>
	MaxValue_PlusOne
}


public enum DebugDrawWhat
{
	Line  =  1,
	Cube_CenterSize
}




public enum EventWhat
{
	Empty_Update  =  0,  // Used in GridModCanvasObj from B3D for empty message
	
	GUI_Animate_Begin = 1,  // GUI_ReactBeginAll
	GUI_On_Begin,
	GUI_On_End,
	GUI_Off_Begin,
	GUI_Off_End,
	GUI_Animate_End,  // GUI_ReactEndAll; Also goes with true/false it anim is used

	/// <summary>
	/// Groups start at round values to leave gaps for new entries without renumbering.
	/// </summary>
	GUI_Panel_Current_Set  =  10,  // Use to signal wigdets we the Final. They will use var. 141214




	// Shouldn't be messages - just for establish which is last +1, then Cross referencing (no hard coding)
	GUI_Panel_On_DoNow_Menu  =  20,  // After donow add's 1000

	GUI_Panel_On_DoNow_Options,
	GUI_Panel_On_DoNow_GameMode,
	GUI_Panel_On_DoNow_GameOverClassic,
    GUI_Panel_On_DoNow_Shop,
    GUI_Panel_On_DoNow_ShopMessageBox,

	GUI_Panel_On_DoNow_Recommendation_Rate,
	GUI_Panel_On_DoNow_Recommendation_Flame,
	GUI_Panel_On_DoNow_Recommendation_Jetpack,

	GUI_Panel_On_DoNow_Recommendation_SkipLevel,

	GUI_Panel_On_DoNow_OptionsInputSelection,
	GUI_Panel_On_DoNow_Lite_ThatsAll,
	/// <summary>
	/// Auto-numbering above runs 20..31 (Lite_ThatsAll is 31). More than 9 new entries before this
	/// line would collide with 41.
	/// </summary>
	GUI_Panel_On_DoNow_LevelFinished    =  41,
	GUI_Panel_On_DoNow_LevelCompleteGame,
	GUI_Panel_On_DoNow_LevelMap     =  50,

	GUI_Panel_On_DoNow_Pause        =  60,
	/// <summary>
	/// Takes 61.
	/// </summary>
	ShowMessageBox,  // EventsQueue stops taking events after it



	Classic_Tutorial_Start     =  100,
	Level_Start_Current,



	// Tutorial total
	Tutorial_Start  =  200,
	Tutorial_Next_Part,
	Tutorial_Restart_Part,



	// This PLR GAME
	Game_Start_New  =  300,
	Game_Clear_Field,


	None    =   1000
}  // EventWhat







public enum GUI_Anim
{
	MenuAlpha    =  1,  // Used from non-alpha texts on it



	Alpha,
	Black,  // Used from Level Complete Fade Images only

	Color_Classic_CoolBean,
	Color_Levels_CoolBean,

	GameOverAlpha,
	RecommendationAlpha,



	No           =   100  // No Animation
}  // GUI_Anim








public enum GameIs
{
	Classic  =  1,
	Levels,

	None  =  100  // Parity to nothing in places
}  // GameIs


public enum GameSubIs
{
	Lunatron  =  1,
	Platformer,

	None  =  100  // Parity to nothing in places
}  // GameSubIs








// We don't count what is inputed - we have Enum list for it
public enum InputIs
{
	Tilt   =  1,
	Slider,
	Buttons,
	Keyboard,

	None  =  100  // Parity
}  // InputIs







public enum InputType
{
	Touch  =  1,
	Tilt
}







public enum InputType_Touch
{
	Usual  =  1,
	LRNear
}







// When add update App.IsSystemLanguage()
public enum LanguageType
{
	Eng = 1,
	Rus,
	Ger,

	None       =  200  // Parity. It's on codes, sorry
	// Not used anywhere. Passess current lang if param is None
	// Note. Mux remembers lang before first level and loads that lang MX with none2first and back op. Good for reload
}  // AboutLangs






public enum Mode
{
	Easy     =  1,
	Advanced,

	/// <summary>
	/// 127 fits in a signed byte.
	/// </summary>
	none     =  127  // Parity
}  // Mode






public enum MouseButtonCode
{
	Left = 0,
	Right = 1,
	Middle = 2
}









public enum MoveType
{
	ByX = 1,
	ByY,
	Stand
}






public enum OneGameObj_Command
{
	Release_SetActiveFalse = 0,
	Disappear_By_Scale = 1,
	Disappear_By_Scale_NotTrace = 2,

	/// <summary>
	/// -1 keeps None apart from the real commands 0..2.
	/// </summary>
	None = -1     // OneGameObj only
}  // OneGameObj_Command







public enum PlatformGroupIs
{
	Mobile  =  1,
	PC,
	Web,

	None  =  100  // Parity
}



public enum PlatformIs
{
	iOS   =  1,
	Android,
	WinPhone8,

	/// <summary>
	/// Desktop values start at 11, leaving room for more mobile platforms after 3.
	/// </summary>
	Windows  =  11,
	Mac,
	Linux,
	Web,
	Web_GL,

	None   =  100  // Parity
}  // PlatformIs






/// <summary>
/// Err and False share 0 with Error, and True shares 1 with OK. A switch cannot list both names of
/// a pair, and ToString on a shared value may give either name.
/// </summary>
public enum Return
{
	Error  =  0,
	OK     =  1,
	NoAction,

	Err    =  0,
	False  =  0,
	True   =  1,
}







public enum ScreenTweak_TextureFormat
{
	Bits_16  =  1,
	Bits_24  =  2,
	Bits_32  =  3
}







public enum World
{
	Basic    =  1,
	Parallel,

	none     =  127  // Parity
}  // World
#endregion  DEFINES





public static class StrMy_Defaults
{
	/// <summary>
	/// Space, comma, period, hyphen and plus.
	/// </summary>
	public const string Delimiters_Default = " ,.-+";
}
