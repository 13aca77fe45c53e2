/*
 * Stores player options and statistics in Unity PlayerPrefs and keeps an in-memory table of
 * per-level completion records. Statistics are written into fixed-length float arrays at known
 * indices. The other slots get random filler, and the array is passed to Encription's complex
 * encrypt, whose keys are built from static fragments plus a random integer saved in plain form
 * next to it. Loading rebuilds the same keys and falls back to zeros when the decrypted length
 * differs. Options and ad counters are plain ints. The level table is built by
 * LevelsComplete_ResetCompleteInfo, filled by LevelsComplete_Load_Init (which needs
 * OptionsAndStats_Load to have run first) and its derived flags come from
 * LevelsComplete_RecalculateAll.
 */
using UnityEngine;
using System.Collections;
using System.Reflection;

public class GamePrefs 
{
	/// <summary>
	/// Used by both OptionsAndStats_Load/Save for "statData" and LevelsComplete_Load_Init/Save for
	/// "levelsCompleteData", so reading and writing always go through the same type.
	/// </summary>
	static Encription.Complex_Type	EncriptionType					= Encription.Complex_Type.X3_XRL_SDES_XRL;//WARNING. Don't change.
	/// <summary>
	/// Used only for the "statData_Second" block, in OptionsAndStats_Load and OptionsAndStats_Save.
	/// </summary>
	static Encription.Complex_Type	StatDataSecond_EncriptionType	= Encription.Complex_Type.X3_XRL_SDES_XRL;//WARNING. Don't change.

	/// <summary>
	/// Set at the end of OptionsAndStats_Load. LevelsComplete_Load_Init logs an error and returns
	/// false while it is still false.
	/// </summary>
	public static bool		basicPrefs_Loaded			=	false;
	/// <summary>
	/// Set by OptionsAndStats_Load when the stored internal version is 1.2 or lower. While true,
	/// neither stats block is decrypted, both fall back to defaults, and LevelsComplete_Load_Init
	/// keeps the freshly reset table. Nothing in this class clears it.
	/// </summary>
	public static bool		erase_Encrypted_Prefs		=	false;
	/// <summary>
	/// Set by OptionsAndStats_Save. LevelsComplete_Save checks it and runs OptionsAndStats_Save
	/// first if no stats save has happened yet.
	/// </summary>
	public static bool		basicPrefs_Saved_Once		=	false;

	//____________________________________________________________________ Gp Fields

	static GamePlay			gp								=	null;

	//____________________________________________________________________ Stats

	static string			statKeyFirst5					=	"00111";
	/// <summary>
	/// Slots used are 1 to 13, then 15 onward for bonus-level info; 0 and 14 hold only random
	/// filler. To stay inside the array, levelsStatistic_BonusLevels_Info can hold at most 15
	/// entries (15 + 15 = 30).
	/// </summary>
	static int				statData_Length					=	30; // WARNING. When changing this, even by 1, and going to AES encryption again, old PlayerPrefs data will not work, producing errors.

	/// <summary>
	/// The fragments are chained into statKeyFirst_AES. Load and save each append the same literal
	/// suffix, so both must build the key identically.
	/// </summary>
	static string			statKeyFirst_AES_Pre_1			=	"k";
	static string			statKeyFirst_AES_Pre_2			=	statKeyFirst_AES_Pre_1	+	"T";
	static string			statKeyFirst_AES_Pre_3			=	statKeyFirst_AES_Pre_2	+	"9";
	static string			statKeyFirst_AES				=	statKeyFirst_AES_Pre_3	+	"a";

	/// <summary>
	/// Prefix of the XRL key for the first stats block; load and save extend it with the same
	/// suffix.
	/// </summary>
	static string			statKeyFirst_XRL				=	"r";

	static string		statKeyFirst5_Second			=	"10001";
	/// <summary>
	/// Only slot 1 carries data, a second copy of the star total used as a cross-check on load. The
	/// other slots are random filler.
	/// </summary>
	static int			statData_Second_Length			=	4; // WARNING. When changing this, even by 1, and going to AES encryption again, old PlayerPrefs data will not work, producing errors.

	/// <summary>
	/// Chained the same way as the first block's fragments to form statKeyFirst_Second_AES.
	/// </summary>
	static string		statKeyFirst_Second_AES_Pre_1	=	"v";
	static string		statKeyFirst_Second_AES_Pre_2	=	statKeyFirst_Second_AES_Pre_1	+	"6";
	static string		statKeyFirst_Second_AES_Pre_3	=	statKeyFirst_Second_AES_Pre_2	+	"#";
	static string		statKeyFirst_Second_AES			=	statKeyFirst_Second_AES_Pre_3	+	"H";

	static string		statKeyFirst_Second_XRL			=	"ll";

	//____________________________________________________________________ LevelsComplete

	static int		levelsComplete_CellsPerLevel	= 4; // WARNING. When changing this, even by 1, and going to AES encryption again, old PlayerPrefs data will not work, producing errors.
	/// <summary>
	/// Number of level records built, saved and loaded. LevelsComplete_ResetCompleteInfo raises it
	/// to Levels.levelsAll.Length when more levels exist.
	/// </summary>
	static int		levelsComplete_Level_Count		= 110; // WARNING. When changing it to bigger value (not smaller), and next thing in LevelsComplete_Load() is leclCount != loaded data, and beware of data in PlayerPrefs. Or first launch of game with it is also a possible solution.

	/// <summary>
	/// Key fragments for the level table; LevelsComplete_Load_Init and LevelsComplete_Save append
	/// identical suffixes.
	/// </summary>
	static string	levelsCompleteKeyFirst5			=	"10010";
	static string	levelsCompleteKeyFirst_AES_Pre_1	=	"d";
	static string	levelsCompleteKeyFirst_AES_Pre_2	=	levelsCompleteKeyFirst_AES_Pre_1	+	"x";
	static string	levelsCompleteKeyFirst_AES_Pre_3	=	levelsCompleteKeyFirst_AES_Pre_2	+	"Q";
	static string	levelsCompleteKeyFirst_AES		=	levelsCompleteKeyFirst_AES_Pre_3	+	"3";

	static string	levelsCompleteKeyFirst_XRL		=	"rr";

	//___________________________________________________________________ Table of Completion
	public static ArrayList	levelCompleteInfo_List	= null; // The table of completion.

	/// <summary>
	/// Batch size for LevelCompleteInfo_DebugLog_All, which flushes its text at every nonzero index
	/// that is a multiple of this.
	/// </summary>
	static int		levelCompleteInfo_DebugLog_All__Group	=	5;
	//__________________________________________________________________Start() Stuff

	public static void	Initialize()
	{
		// Must run before OptionsAndStats_Load, which calls gp.RealTime_Input_Set_Type through
		// this cached reference.
		gp	=	GamePlay.gp;
	}
	//_________________________________________________________Load Related

	public static bool	OptionsAndStats_Load	()
	{
		// These keys must match the ones built in OptionsAndStats_Save character for character.
		// The random integer from the last save is added as a string and reads as 0 when nothing
		// was stored.
		string			stat_KeyFirst5				=	statKeyFirst5				+	"11001";
		string			stat_KeyFirst_Encryption	=	statKeyFirst_AES			+	"LunatronDropVersion";
		string			stat_KeyFirst_XRL			=	statKeyFirst_XRL			+	"lxrxrrlrlxxr";
		string			stat2_KeyFirst5				=	statKeyFirst5_Second		+	"01100";
		string			stat2_KeyFirst_Encryption	=	statKeyFirst_Second_AES		+	"LunatronDropCoolBean";
		string			stat2_KeyFirst_XRL			=	statKeyFirst_Second_XRL		+	"rrlxrrlxrrx";
		int				inpTime3					=	PlayerPrefs.GetInt( "statInpTime3",	0);
		string			inpTime3_Str				=	string.Empty + inpTime3;
		int				inpTimeSec3					=	PlayerPrefs.GetInt( "statInpTimeSec3",	0);
		string			inpTimeSec3_Str				=	string.Empty + inpTimeSec3;
		// A missing entry defaults to the current internal version, so a first launch is not
		// treated as an old install.
		float			versionInternalStored		=	PlayerPrefs.GetFloat	(	"versionInternal"	,GamePlay.version_MyInternal_OneMoreTime_MyInternal	);

		// Stored versions at or below 1.2 mark all encrypted data for erasure. Both stats blocks
		// then reset and the level table stays at defaults.
		if(versionInternalStored <= 1.2f)
		{
			Debug.Log("*** GamePrefs. erase_Encrypted_Prefs. versionInternalStored = " + versionInternalStored	);
			DebugDeviceLog.Log("*** GamePrefs. erase_Encrypted_Prefs. versionInternalStored = " + versionInternalStored	);
			erase_Encrypted_Prefs	 =	true;
		}
		byte[]			data_ByteArr				=	PlayerPrefsX.GetByteArray("statData");

		// Starts empty so that, when erasure is flagged, the length check below fails and the
		// defaults branch runs.
		float[]			data_FloatArr	=	new	float[0];
		if(!erase_Encrypted_Prefs)
		{
			data_FloatArr					=	Encription.Complex_ByteArray_Decrypt_ToFloat(EncriptionType, data_ByteArr, stat_KeyFirst5, stat_KeyFirst_Encryption, inpTime3_Str, stat_KeyFirst_XRL);
		}
		// The decrypted length is the only validation. A block that does not decode to exactly
		// statData_Length floats is treated as absent and every stat is reset.
		if(	data_FloatArr.Length	==	statData_Length
			&&
			!erase_Encrypted_Prefs)
		{
			// Indices mirror OptionsAndStats_Save; values were stored as floats and are truncated
			// back to int.
			GamePlay.scores_Highest_Adva							=	(int)data_FloatArr[1];			
			GamePlay.scores_Highest_Easy							=	(int)data_FloatArr[2];
			GamePlay.statistic_MonstersHit_Highest_Adva				=	(int)data_FloatArr[3];					
			GamePlay.statistic_MonstersHit_Highest_Easy				=	(int)data_FloatArr[4];
			GamePlay.statistic_Overall_Highest_Adva					=	(int)data_FloatArr[5];					
			GamePlay.statistic_Overall_Highest_Easy					=	(int)data_FloatArr[6];
			GamePlay.levelsStatistic_Jetpack_Unlimited_Bought_Int	=	(int)data_FloatArr[7];		
			GamePlay.levelsStatistic_Jetpack_Unlimited_On_Int		=	(int)data_FloatArr[8];			
			GamePlay.levelsStatistic_Jetpack_BigFlame_Bought_Int	=	(int)data_FloatArr[9];		
			GamePlay.levelsStatistic_Jetpack_BigFlame_On_Int		=	(int)data_FloatArr[10];			
			GamePlay.levelsStatistic_Stars							=	(int)data_FloatArr[11];						
			GamePlay.levelsStatistic_Stars_For_Facebook_Bought_Int	=	(int)data_FloatArr[12];	
			GamePlay.levelsStatistic_Stars_For_Twitter_Bought_Int	=	(int)data_FloatArr[13];
			// A length mismatch is only logged. The loop below still follows the live array's own
			// length.
			if(GamePlay.levelsStatistic_BonusLevels_Info.Length != GamePlay.LevelsStatistic_BonusLevels_Info_Length)
			{
				Debug.LogError("GamePrefs. GamePlay.levelsStatistic_BonusLevels_Info.Length != GamePlay.LevelsStatistic_BonusLevels_Info_Length. " +
					"GamePlay.levelsStatistic_BonusLevels_Info.Length = " + GamePlay.levelsStatistic_BonusLevels_Info.Length + ". " +
					"GamePlay.LevelsStatistic_BonusLevels_Info_Length = " + GamePlay.LevelsStatistic_BonusLevels_Info_Length + ". " +
					"[GamePrefs. " + MethodBase.GetCurrentMethod().Name + "]"
					);
			}
			// Bonus entries start at slot 15; for example, a 5-entry array reads slots 15 to 19.
			for(int i = 0; i < GamePlay.levelsStatistic_BonusLevels_Info.Length; i++)
			{
				GamePlay.levelsStatistic_BonusLevels_Info[i]						=	(int)data_FloatArr[15 + i];
			}

			if(versionInternalStored < 1.1f)
			{
				GamePlay.scores_Highest_Easy										=	0;// WARNING. This all requires check every time version is update.
				GamePlay.statistic_MonstersHit_Highest_Easy							=	0;
				GamePlay.statistic_Overall_Highest_Easy								=	0;			
			}
		}else
		{
			// Fallback: every stat goes to zero and bonus info is reset through gp, so no partial
			// data from a failed decrypt is kept.
			GamePlay.scores_Highest_Easy							=	0;
			GamePlay.statistic_MonstersHit_Highest_Easy				=	0;
			GamePlay.statistic_Overall_Highest_Easy					=	0;		
			GamePlay.scores_Highest_Adva							=	0;
			GamePlay.statistic_MonstersHit_Highest_Adva				=	0;
			GamePlay.statistic_Overall_Highest_Adva					=	0;		
			GamePlay.levelsStatistic_Jetpack_Unlimited_Bought_Int	=	0;		
			GamePlay.levelsStatistic_Jetpack_Unlimited_On_Int		=	0;		
			GamePlay.levelsStatistic_Jetpack_BigFlame_Bought_Int	=	0;	
			GamePlay.levelsStatistic_Jetpack_BigFlame_On_Int		=	0;		
			GamePlay.levelsStatistic_Stars							=	0;				
			GamePlay.levelsStatistic_Stars_For_Facebook_Bought_Int	=	0;
			GamePlay.levelsStatistic_Stars_For_Twitter_Bought_Int	=	0;	
			GamePlay.gp.LevelMap_BonusInfo_Reset					(	);
		}

		byte[]		data_ByteArr_Second							=	PlayerPrefsX.GetByteArray("statData_Second");
		float[]		data_FloatArr_Second						=	new float[0];
		if(!erase_Encrypted_Prefs)
		{
			data_FloatArr_Second	=	Encription.Complex_ByteArray_Decrypt_ToFloat(StatDataSecond_EncriptionType, data_ByteArr_Second, stat2_KeyFirst5, stat2_KeyFirst_Encryption, inpTimeSec3_Str, stat2_KeyFirst_XRL);
		}
		// The second block only checks the star total. If it fails its length check, the stars
		// from the first block are kept as loaded.
		if(data_FloatArr_Second.Length	==	statData_Second_Length
			&&
			!erase_Encrypted_Prefs)
		{
			// The star total is saved in both blocks. If they disagree, for example 40 in the
			// first and 35 here, stars are set to 0.
			int	stars_For_Sure	=	(int)data_FloatArr_Second[1];
			if(stars_For_Sure	!=	GamePlay.levelsStatistic_Stars)
			{
				if(GamePlay.DEBUG) {Debug.LogError("Load. stars_For_Sure != levelsStatistic_Stars. Setting to 0.");}
				GamePlay.levelsStatistic_Stars				=	0;
			}
		}else
		{

		}
		// Options are plain, unencrypted ints, and each read falls back to a GamePlay default when
		// its key is missing. The input type is applied to gp at once.
		GamePlay.inputType												=	(InputType)PlayerPrefs.GetInt(					"inputType"								,(int)GamePlay.InputType_Initial										);
		GamePlay.inputType_Touch										=	(InputType_Touch)PlayerPrefs.GetInt(			"inputType_Touch"						,(int)GamePlay.InputType_Touch_Initial									);
		gp.RealTime_Input_Set_Type(GamePlay.inputType,GamePlay.inputType_Touch);

		// Bools are stored as ints through MathMy.B2I and read back with MathMy.I2B, matching
		// Options_Save.
		GamePlay.input_Slider_Use										=	MathMy.I2B(PlayerPrefs.GetInt(					"input_Slider_Use"						,MathMy.B2I(GamePlay.inputDefault_Slider_Use			))		);
		GamePlay.input_Slider_Righthanded								=	MathMy.I2B(PlayerPrefs.GetInt(					"input_Slider_Righthanded"				,MathMy.B2I(GamePlay.inputDefault_Slider_Righthanded	))		);
		GamePlay.input_Buttons_Use										=	MathMy.I2B(PlayerPrefs.GetInt(					"input_Buttons_Use"						,MathMy.B2I(GamePlay.inputDefault_Buttons_Use			))		);
		GamePlay.input_ButtonsTablet_Use								=	MathMy.I2B(PlayerPrefs.GetInt(					"input_ButtonsTablet_Use"				,MathMy.B2I(GamePlay.inputDefault_ButtonsTablet_Use		))		);
		GamePlay.worldParallelInfo_DontShowAgain						=	MathMy.I2B(PlayerPrefs.GetInt(					"worldParallelInfo_DontShowAgain"		,0	)									);
		GamePlay.tutorialWasCompletedOnce								=	MathMy.I2B(PlayerPrefs.GetInt(					"tutorialWasCompletedOnce"				,0	)									);
		GamePlay.tutorialWasCompletedOnce_FinalReady_Was				=	MathMy.I2B(PlayerPrefs.GetInt(					"tutorialWasCompletedOnce_FinalReady_Was",0	)									);
		GamePlay.inputSelectionWasOnce_Pref								=	MathMy.I2B(PlayerPrefs.GetInt(					"inputSelectionWasOnce_Pref"			,0	)									);
		GamePlay.soundOn												=	MathMy.I2B(PlayerPrefs.GetInt(					"soundOn"								,1	)									);
		GamePlay.menu_Panel_GameMode_Now								=	(Mode)PlayerPrefs.GetInt(						"menu_Panel_GameMode_Now"				,2	);
		GamePlay.languageIs												=	(LanguageType)PlayerPrefs.GetInt(				"languageIs"							,(int)GamePlay.Language_Default										);
		GamePlay.language_Was_SelectedOnce								=	MathMy.I2B(PlayerPrefs.GetInt(					"language_Was_SelectedOnce"				,0	)									);
		GamePlay.url_OpenInTab_Pref										=	MathMy.I2B(PlayerPrefs.GetInt(					"url_OpenInTab_Pref"					,MathMy.B2I(GamePlay.Default_URL_OpenInTab_Pref)	)		);
		// Ad counters are written by Ads_Save under the same three keys.
		GamePlay.ads_Classic_Skip_First_Shows_Skipped_Pref					=	PlayerPrefs.GetInt(				"ads_Classic_Skip_First_Shows_Skipped_Pref"					,0												);
		GamePlay.ads_Classic_Show_MainMenu_Plays_Without_Pref				=	PlayerPrefs.GetInt(				"ads_Classic_Show_MainMenu_Plays_Without_Pref"				,0												);
		GamePlay.ads_Classic_Show_GameOver_Plays_Without_Pref				=	PlayerPrefs.GetInt(				"ads_Classic_Show_GameOver_Plays_Without_Pref"				,0												);

		// Marks options and stats as loaded, which LevelsComplete_Load_Init requires before it
		// reads the table.
		basicPrefs_Loaded												=	true;
		return(	true	);
	}

	/// <summary>
	/// Writes the three ad counters read at the end of OptionsAndStats_Load. OptionsAndStats_Save
	/// also calls it.
	/// </summary>
	public static void	Ads_Save	()
	{
		PlayerPrefs.SetInt(					"ads_Classic_Skip_First_Shows_Skipped_Pref"				,GamePlay.ads_Classic_Skip_First_Shows_Skipped_Pref				);
		PlayerPrefs.SetInt(					"ads_Classic_Show_MainMenu_Plays_Without_Pref"				,GamePlay.ads_Classic_Show_MainMenu_Plays_Without_Pref			);
		PlayerPrefs.SetInt(					"ads_Classic_Show_GameOver_Plays_Without_Pref"				,GamePlay.ads_Classic_Show_GameOver_Plays_Without_Pref			);
	}

	/// <summary>
	/// Writes every option key that OptionsAndStats_Load reads except the ad counters. It always
	/// returns true.
	/// </summary>
	public static bool	Options_Save	()
	{
		PlayerPrefs.SetInt(							"inputType"							,	(int)GamePlay.inputType														);
		PlayerPrefs.SetInt(							"inputType_Touch"					,	(int)GamePlay.inputType_Touch												);
		PlayerPrefs.SetInt(							"input_Slider_Use"					,	MathMy.B2I(GamePlay.input_Slider_Use)										);
		PlayerPrefs.SetInt(							"input_Slider_Righthanded"			,	MathMy.B2I(GamePlay.input_Slider_Righthanded)								);
		PlayerPrefs.SetInt(							"input_Buttons_Use"					,	MathMy.B2I(GamePlay.input_Buttons_Use)										);
		PlayerPrefs.SetInt(							"input_ButtonsTablet_Use"			,	MathMy.B2I(GamePlay.input_ButtonsTablet_Use)								);
		
		PlayerPrefs.SetInt(							"worldParallelInfo_DontShowAgain"	,	MathMy.B2I(GamePlay.worldParallelInfo_DontShowAgain)						);
		PlayerPrefs.SetInt(							"tutorialWasCompletedOnce"			,	MathMy.B2I(GamePlay.tutorialWasCompletedOnce)								);		
		PlayerPrefs.SetInt(							"tutorialWasCompletedOnce_FinalReady_Was"	,	MathMy.B2I(GamePlay.tutorialWasCompletedOnce_FinalReady_Was)				);				
		PlayerPrefs.SetInt(							"inputSelectionWasOnce_Pref"		,	MathMy.B2I(GamePlay.inputSelectionWasOnce_Pref)								);

		PlayerPrefs.SetInt(							"soundOn"							,	MathMy.B2I(GamePlay.soundOn)												);
		PlayerPrefs.SetInt(							"menu_Panel_GameMode_Now"			,	(int)(GamePlay.menu_Panel_GameMode_Now)										);
		PlayerPrefs.SetInt(							"languageIs"						,	(int)GamePlay.languageIs													);
		PlayerPrefs.SetInt(							"language_Was_SelectedOnce"			,	MathMy.B2I(GamePlay.language_Was_SelectedOnce)								);	
		PlayerPrefs.SetInt(							"url_OpenInTab_Pref"				,	MathMy.B2I(GamePlay.url_OpenInTab_Pref)										);	
		return(	true	);
	}

	public static bool	OptionsAndStats_Save	()
	{
		// Must match the key building in OptionsAndStats_Load exactly, or the saved bytes will not
		// be decoded with the same keys.
		string		stat_KeyFirst5				=	statKeyFirst5				+	"11001";
		string		stat_KeyFirst_Encryption	=	statKeyFirst_AES			+	"LunatronDropVersion";
		string		stat_KeyFirst_XRL			=	statKeyFirst_XRL			+	"lxrxrrlrlxxr";
		string		stat2_KeyFirst5				=	statKeyFirst5_Second		+	"01100";
		string		stat2_KeyFirst_Encryption	=	statKeyFirst_Second_AES		+	"LunatronDropCoolBean";
		string		stat2_KeyFirst_XRL			=	statKeyFirst_Second_XRL		+	"rrlxrrlxrrx";

		// A fresh integer from 100 to 20000 inclusive on every save, stored in plain form so load
		// can rebuild the same key. The stored value and the encrypted bytes must come from the
		// same call.
		int			inpTime3					=	RandomMy.Range_Integer_MaxIncludes(100,20000);
		PlayerPrefs.SetInt(							"statInpTime3"						,	inpTime3);
		string		inpTime3_Str				=	string.Empty + inpTime3;

		int			inpTimeSec3					=	RandomMy.Range_Integer_MaxIncludes(100,20000);
		PlayerPrefs.SetInt(							"statInpTimeSec3"					,	inpTimeSec3);
		string		inpTimeSec3_Str				=	string.Empty + inpTimeSec3;

		// Saving the current version means the next load takes the erase branch only if this
		// version is itself 1.2 or lower.
		PlayerPrefs.SetFloat(						"versionInternal"					,	GamePlay.version_MyInternal_OneMoreTime_MyInternal	);
		
		float[] data_FloatArr					=	new	float[statData_Length];
		// Every slot first gets filler, then the real values overwrite their fixed indices, so
		// unused slots such as 0 and 14 hold no data.
		Encription.FloatArray_Randomize(data_FloatArr);

		// Ints are stored as floats and stay exact only up to 16,777,216 (2^24). Larger counts
		// would round before load casts them back.
		data_FloatArr[1]						=	GamePlay.scores_Highest_Adva;
		data_FloatArr[2]						=	GamePlay.scores_Highest_Easy;
		data_FloatArr[3]						=	GamePlay.statistic_MonstersHit_Highest_Adva;
		data_FloatArr[4]						=	GamePlay.statistic_MonstersHit_Highest_Easy;
		data_FloatArr[5]						=	GamePlay.statistic_Overall_Highest_Adva;
		data_FloatArr[6]						=	GamePlay.statistic_Overall_Highest_Easy;
		data_FloatArr[7]						=	GamePlay.levelsStatistic_Jetpack_Unlimited_Bought_Int;
		data_FloatArr[8]						=	GamePlay.levelsStatistic_Jetpack_Unlimited_On_Int;	
		data_FloatArr[9]						=	GamePlay.levelsStatistic_Jetpack_BigFlame_Bought_Int;
		data_FloatArr[10]						=	GamePlay.levelsStatistic_Jetpack_BigFlame_On_Int;	
		data_FloatArr[11]						=	GamePlay.levelsStatistic_Stars;						
		data_FloatArr[12]						=	GamePlay.levelsStatistic_Stars_For_Facebook_Bought_Int;	
		data_FloatArr[13]						=	GamePlay.levelsStatistic_Stars_For_Twitter_Bought_Int;	
		if(GamePlay.levelsStatistic_BonusLevels_Info.Length != GamePlay.LevelsStatistic_BonusLevels_Info_Length)
		{
			Debug.LogError("GamePrefs. GamePlay.levelsStatistic_BonusLevels_Info.Length != GamePlay.LevelsStatistic_BonusLevels_Info_Length. " +
				"GamePlay.levelsStatistic_BonusLevels_Info.Length = " + GamePlay.levelsStatistic_BonusLevels_Info.Length + ". " +
				"GamePlay.LevelsStatistic_BonusLevels_Info_Length = " + GamePlay.LevelsStatistic_BonusLevels_Info_Length + ". " +
				"[GamePrefs. " + MethodBase.GetCurrentMethod().Name + "]"
				);
		}
		// Same layout as the loader: bonus entry i goes to slot 15 + i.
		for(int i = 0; i < GamePlay.levelsStatistic_BonusLevels_Info.Length; i++)
		{
			data_FloatArr[15 + i]	=	GamePlay.levelsStatistic_BonusLevels_Info[i];
		}
		
		byte[]		data_ByteArr								=	Encription.Complex_FloatArray_Encrypt_ToByte(EncriptionType, 
			data_FloatArr, 
			stat_KeyFirst5, 
			stat_KeyFirst_Encryption, 
			inpTime3_Str, 
			stat_KeyFirst_XRL);
		PlayerPrefsX.		SetByteArray	(	"statData", data_ByteArr	);		

		float[]		data_FloatArr_Second	=	new	float[statData_Second_Length];
		Encription.FloatArray_Randomize(data_FloatArr_Second);

		// Duplicate of the star total, compared against slot 11 of the first block on load.
		data_FloatArr_Second[1]				=	GamePlay.levelsStatistic_Stars;						

		byte[]		data_ByteArr_Second		=	Encription.Complex_FloatArray_Encrypt_ToByte(StatDataSecond_EncriptionType, 
			data_FloatArr_Second, 
			stat2_KeyFirst5, 
			stat2_KeyFirst_Encryption, 
			inpTimeSec3_Str, 
			stat2_KeyFirst_XRL);
		
		PlayerPrefsX.		SetByteArray	(	"statData_Second", data_ByteArr_Second	);		
		// Options and ad counters are written after both encrypted blocks. The flag then tells
		// LevelsComplete_Save that a stats save exists.
		Options_Save			();
		Ads_Save				();
		basicPrefs_Saved_Once	=	true	;
		return(	true	);
	}
	
	//____________________________________________________________ Level Complete Table 
	public static bool	LevelsComplete_Load_Init	()
	{
		// Must match LevelsComplete_Save. The key part read here is the plain random integer that
		// the save stored.
		string		levelsCompleteKeyFirst5					=	GamePrefs.levelsCompleteKeyFirst5			+	"11001";
		string		levelsCompleteKeyFirst_Encryption		=	GamePrefs.levelsCompleteKeyFirst_AES			+	"LunatronJetVersion";
		string		levelsCompleteKeyFirst_XRL				=	GamePrefs.levelsCompleteKeyFirst_XRL			+	"llxxrlxlrlxr";
		int			levCompThree							=	PlayerPrefs.GetInt( "levCompThree",	0);
		string		levCompThree_Str						=	string.Empty + levCompThree;

		// Reset comes first, so every early return below still leaves a full table of default
		// records with recalculated flags.
		LevelsComplete_ResetCompleteInfo();
		// Erasure is decided in OptionsAndStats_Load, so loading the table before it would ignore
		// that decision.
		if(!basicPrefs_Loaded)
		{
			Debug.LogError("GamePrefs. !basicPrefs_Loaded inside LevelsComplete_Load_Init. " +
				". [GamePrefs. " + MethodBase.GetCurrentMethod().Name + "]"
				);
			return(	false	);
		}
		if(erase_Encrypted_Prefs)
		{
			return(	true	);
		}
		// Dimensions come from the last save. A 0 from the GetInt default means no table was ever
		// saved, and the defaults stay.
		int		loaded_LevelsComplete_CellsPer_Level							=	PlayerPrefs.GetInt( "levelsComplete_CellsPerLevel",	0);
		int		loaded_LevelsComplete_Level_Count								=	PlayerPrefs.GetInt( "levelsComplete_Level_Count",	0);
		if(loaded_LevelsComplete_CellsPer_Level == 0)
		{
			return(	true	);
		}
		if(loaded_LevelsComplete_Level_Count == 0)
		{
			return(	true	);
		}
		byte[]	data_ByteArr		=	PlayerPrefsX.GetByteArray("levelsCompleteData");
		float[]	data_FloatArr		=	Encription.Complex_ByteArray_Decrypt_ToFloat(EncriptionType, data_ByteArr, 
			levelsCompleteKeyFirst5, levelsCompleteKeyFirst_Encryption, levCompThree_Str, levelsCompleteKeyFirst_XRL);
		// Validated against the stored dimensions, not the current constants, so a table saved
		// with another layout can still decode; for example, 4 cells × 110 levels needs 440
		// floats.
		if(data_FloatArr.Length != loaded_LevelsComplete_CellsPer_Level*loaded_LevelsComplete_Level_Count)
		{
			Debug.LogError("LevelsComplete_Load. levComp_FloatArr.Length != loaded_LevelsComplete_CellsPer_Level * loaded_LevelsComplete_Level_Count.");
			Debug.LogError("     levComp_FloatArr.Length = " + data_FloatArr.Length);
			Debug.LogError("     loaded_LevelsComplete_CellsPer_Level = " + loaded_LevelsComplete_CellsPer_Level);
			Debug.LogError("     loaded_LevelsComplete_Level_Count = " + loaded_LevelsComplete_Level_Count);
			return(	false	);
		}
		// A different cell count is only logged. The loop steps by the loaded count and reads only
		// cells 0 and 1 of each level.
		if(levelsComplete_CellsPerLevel != loaded_LevelsComplete_CellsPer_Level)
		{
			Debug.LogError("LevelsComplete_Load. levelsComplete_CellsPerLevel != loaded_LevelsComplete_CellsPer_Level. " +
				"levelsComplete_CellsPerLevel = " + levelsComplete_CellsPerLevel + ". " +
				"loaded_LevelsComplete_CellsPer_Level = " + loaded_LevelsComplete_CellsPer_Level);
			Debug.LogError("    Continue anyway.");
		}

		// If more levels were saved than exist now, reading is clamped to the current count so it
		// never indexes past levelCompleteInfo_List. If fewer were saved, the rest keep their
		// defaults.
		if(levelsComplete_Level_Count < loaded_LevelsComplete_Level_Count)
		{ // Problem should not arise because loaded saved data should begin and finish with loaded data.
			Debug.LogError("LevelsComplete_Load. levelsComplete_Level_Count != loaded_LevelsComplete_Level_Count. " +
				"levelsComplete_Level_Count = " + levelsComplete_Level_Count + ". " +
				"loaded_LevelsComplete_Level_Count = " + loaded_LevelsComplete_Level_Count);
			Debug.LogError("   Reading only in-game amount. Setting _LOADED_levelsComplete_Level_Count to levelsComplete_Level_Count. ");
			Debug.LogError("   And continue.");
			loaded_LevelsComplete_Level_Count	=	levelsComplete_Level_Count;
		}
		for(int leclI = 0; leclI < loaded_LevelsComplete_Level_Count; leclI++)
		{
			LevelCompleteInfo	lc			=	levelCompleteInfo_List[leclI] as LevelCompleteInfo;
			// Each level's cells start at leclI times the stored cell count; for example, level 3
			// with 4 cells starts at slot 12. Cell 0 is the index, cell 1 the flags.
			int					levelCellI	=	leclI*loaded_LevelsComplete_CellsPer_Level;
			lc.levelIndex					=	(int)(data_FloatArr[levelCellI + 0]);
			// Flag bits: 1 means completed, 2 means skipped, and 4 through 256 each stand for one
			// crystal count from 1 to 7. Later checks overwrite earlier ones, so the highest
			// crystal bit wins; for example, 17 (1 + 16) loads as completed with 3 crystals.
			int					completed_CrySk_int		=	(int)(data_FloatArr[levelCellI + 1]);
			lc.completed_Int			=	0;
			if((completed_CrySk_int & 1) != 0)
			{
				lc.completed_Int		=	1;
			}
			lc.skipped_Int				=	0;
			if((completed_CrySk_int & 2) != 0)
			{
				lc.skipped_Int			=	1;
			}
			lc.crystals_Int				=	0;
			if((completed_CrySk_int & 4) != 0)
			{
				lc.crystals_Int			=	1;
			}
			if((completed_CrySk_int & 8) != 0)
			{
				lc.crystals_Int			=	2;
			}
			if((completed_CrySk_int & 16) != 0)
			{
				lc.crystals_Int			=	3;
			}
			if((completed_CrySk_int & 32) != 0)
			{
				lc.crystals_Int			=	4;
			}
			if((completed_CrySk_int & 64) != 0)
			{
				lc.crystals_Int			=	5;
			}
			if((completed_CrySk_int & 128) != 0)
			{
				lc.crystals_Int			=	6;
			}
			if((completed_CrySk_int & 256) != 0)
			{
				lc.crystals_Int			=	7;
			}
			// A stored index that differs from its position is only logged; the record keeps the
			// loaded value.
			if(lc.levelIndex != leclI)
			{
				Debug.LogError("LevelsComplete_Save. Saved lc.levelIndex != i. lc.levelIndex  = " + lc.levelIndex + ". i = " + leclI);
			}
		}		
		// The derived flags depend on every record, so they are recomputed only after the whole
		// table is filled.
		LevelsComplete_RecalculateAll();
		return(	true	);
	}

	public static bool	LevelsComplete_Save	()
	{
		string		levelsCompleteKeyFirst5					=	GamePrefs.levelsCompleteKeyFirst5			+	"11001";
		string		levelsCompleteKeyFirst_Encryption		=	GamePrefs.levelsCompleteKeyFirst_AES			+	"LunatronJetVersion";
		string		levelsCompleteKeyFirst_XRL				=	GamePrefs.levelsCompleteKeyFirst_XRL			+	"llxxrlxlrlxr";
		// A fresh random key part and the table dimensions are stored in plain form, so
		// LevelsComplete_Load_Init can rebuild the key and check the length.
		int			levCompThree							=	RandomMy.Range_Integer_MaxIncludes(100,20000);
		PlayerPrefs.SetInt(							"levCompThree"							,	levCompThree);
		string		levCompThree_Str						=	string.Empty + levCompThree;
		PlayerPrefs.SetInt(							"levelsComplete_CellsPerLevel"			,	levelsComplete_CellsPerLevel);
		PlayerPrefs.SetInt(							"levelsComplete_Level_Count"			,	levelsComplete_Level_Count);
		
		// Makes sure the stats blocks and the version entry have been written at least once before
		// the table is.
		if(!basicPrefs_Saved_Once)
		{
			OptionsAndStats_Save();
		}
		// With the defaults this is 4 × 110 = 440 floats. Cells 2 and 3 of each level keep only
		// the filler written below.
		int			arraySize					=	levelsComplete_CellsPerLevel * levelsComplete_Level_Count;
		float[]		data_FloatArr				=	new	float[arraySize];
		Encription.FloatArray_Randomize			(	data_FloatArr	);
		for(int leclI = 0; leclI < levelsComplete_Level_Count; leclI++)
		{
			LevelCompleteInfo		lc			=	levelCompleteInfo_List[leclI] as LevelCompleteInfo;
			// Save aborts with false when a record sits at the wrong position, because the loader
			// relies on cell 0 matching the position.
			if(lc.levelIndex != leclI)
			{
				Debug.LogError("LevelsComplete_Save. lc.levelIndex != i. lc.levelIndex  = " + lc.levelIndex + ". i = " + leclI);
				return(	false	);
			}
			int						levelCellI				=	leclI*levelsComplete_CellsPerLevel;

			data_FloatArr[levelCellI + 0]					=	lc.levelIndex;
			int						completed_CrySk_int		=	0;
			if(lc.completed_Int > 0)
			{
				completed_CrySk_int	|=	1;
			}
			if(lc.skipped_Int > 0)
			{
				completed_CrySk_int	|=	2;
			}
			// Crystal counts are encoded as one bit each. A count of 0, or anything outside 1 to 7
			// such as 8, sets no crystal bit and loads back as 0.
			if(lc.crystals_Int == 1)
			{
				completed_CrySk_int	|=	4;
			}
			if(lc.crystals_Int == 2)
			{
				completed_CrySk_int	|=	8;
			}
			if(lc.crystals_Int == 3)
			{
				completed_CrySk_int	|=	16;
			}
			if(lc.crystals_Int == 4)
			{
				completed_CrySk_int	|=	32;
			}
			if(lc.crystals_Int == 5)
			{
				completed_CrySk_int	|=	64;
			}
			if(lc.crystals_Int == 6)
			{
				completed_CrySk_int	|=	128;
			}
			if(lc.crystals_Int == 7)
			{
				completed_CrySk_int	|=	256;
			}
			data_FloatArr[levelCellI + 1]					=	completed_CrySk_int;
		}		
		byte[]				data_ByteArr				=	Encription.Complex_FloatArray_Encrypt_ToByte(EncriptionType, 
			data_FloatArr, 
			levelsCompleteKeyFirst5, 
			levelsCompleteKeyFirst_Encryption, 
			levCompThree_Str, 
			levelsCompleteKeyFirst_XRL);
		PlayerPrefsX.			SetByteArray(	"levelsCompleteData",	data_ByteArr	);
		return(	true	);
	}
	
	/// <summary>
	/// Bounds-checked lookup that logs and returns null for any index outside 0 to Count - 1. The
	/// callers in this class use the result without a null check.
	/// </summary>
	public static LevelCompleteInfo	LevelCompleteInfo_Get							(	int		levelIndex															)
	{
		if(levelIndex < 0)
		{
			Debug.LogError("GamePrefs. levelIndex < 0." +
				". [GamePrefs. " + MethodBase.GetCurrentMethod().Name + "]"
				);
			return(	null	);
		}
		if(levelIndex >= levelCompleteInfo_List.Count)
		{
			Debug.LogError("GamePrefs. levelIndex >= levelCompleteInfo_List.Count. " + 
				"levelIndex = " + levelIndex + ". " +
				"levelCompleteInfo_List.Count = " + levelCompleteInfo_List.Count +
				". [GamePrefs. " + MethodBase.GetCurrentMethod().Name + "]"
				);
			return(	null	);
		}
		return(	(levelCompleteInfo_List[levelIndex] as LevelCompleteInfo)	);
	}

	/// <summary>
	/// Two passes: the first clears all three flags, and the second derives them in index order.
	/// canSkipByButton can therefore read the previous record's firstNotPlayed, already set in this
	/// pass. Only Levels.levelsAll.Length records are visited, and ResetCompleteInfo keeps that
	/// within the list's count.
	/// </summary>
	public static void LevelsComplete_RecalculateAll				()
	{
		for(int leclI = 0; leclI < Levels.levelsAll.Length; leclI++)
		{
			LevelCompleteInfo	lci		=	LevelCompleteInfo_Get(leclI);
			lci.firstNotPlayed			=	false;
			lci.canSkipByButton			=	false;
			lci.canPlay					=	false;
		}
		for(int leclI = 0; leclI < Levels.levelsAll.Length; leclI++)
		{
			LevelCompleteInfo	lci				=	LevelCompleteInfo_Get(leclI);
			LevelCompleteInfo	lciPrevious		=	null;
			if(leclI > 0)
			{
				lciPrevious						=	LevelCompleteInfo_Get(leclI - 1);
			}
			LevelCompleteInfo	lciNext			=	null;
			if(leclI < Levels.levelsAll.Length - 1)
			{
				lciNext							=	LevelCompleteInfo_Get(leclI + 1);
			}
			lci.firstNotPlayed					=	false;
			// A level not completed or skipped is first-not-played when its predecessor is done
			// (or it has none) and its successor is not done (or it has none). With done, done,
			// open, open, index 2 is marked. With done, open, done, index 1 is not, because its
			// successor is done.
			if(!lci.Completed_Or_Skipped())
			{
				if(lciPrevious == null)
				{
					if(lciNext.Completed_Or_Skipped() == false)
					{
						lci.firstNotPlayed		=	true;
					}
				}
				if(lciNext == null)
				{
					if(lciPrevious.Completed_Or_Skipped() == true)
					{
						lci.firstNotPlayed		=	true;
					}
				}
				if(lciPrevious != null && lciNext != null)
				{
					if(lciPrevious.Completed_Or_Skipped() == true && lciNext.Completed_Or_Skipped() == false)
					{
						lci.firstNotPlayed		=	true;
					}
				}
			}
			lci.canSkipByButton					=	false;
			// Only the level directly after the first-not-played one gets the skip button.
			if(lciPrevious != null && lciPrevious.firstNotPlayed == true)
			{
				lci.canSkipByButton				=	true;
			}			
			lci.canPlay							=	false;
			// A level is playable when it is done or is the first-not-played one; every other flag
			// stays false.
			if(lci.Completed_Or_Skipped()	==	true)
			{
				lci.canPlay						=	true;
			}
			if(lci.firstNotPlayed == true)
			{
				lci.canPlay						=	true;
			}
		}
	}

	/// <summary>
	/// Completion clears skipped. Skipping clears completed, with an error log, and always triggers
	/// a save. Crystals are replaced only when the new count beats crystals_Was_In_LCI, the
	/// caller's value rather than the record's. Flags are always recomputed, but the table is saved
	/// only when something changed.
	/// </summary>
	public static void LevelsComplete_ChangeOne_Recaculate_Save	(	int			levelIndex,	bool	itCompleted	,	bool	itSkipped,	int		crystals_Collected	,	int		crystals_Was_In_LCI)
	{
		LevelCompleteInfo		lci				=	LevelCompleteInfo_Get	(	levelIndex	);
		bool					shouldSave		=	false;
		if(itCompleted	==	true)
		{
			if(lci.completed_Int != 1)
			{
				lci.completed_Int		=	1;
				lci.skipped_Int			=	0;
				shouldSave				=	true;
			}
		}
		if(itSkipped	==	true)
		{
			if(lci.completed_Int != 0)
			{ //fix
				Debug.LogError("GamePrefs. skipping but it completed! levelIndex = " + levelIndex +
					". [GamePrefs. " + MethodBase.GetCurrentMethod().Name + "]"
					);
				lci.completed_Int		=	0;
			}			
			lci.skipped_Int				=	1;
			shouldSave					=	true;
		}
		if(crystals_Collected > crystals_Was_In_LCI)
		{
			lci.crystals_Int			=	crystals_Collected;
			shouldSave					=	true;
		}
		LevelsComplete_RecalculateAll			(	);
		if(shouldSave == true)
		{
			LevelsComplete_Save					(	);
		}
	}

	/// <summary>
	/// Flags are recomputed first, so the scan sees the current state. It returns the first flagged
	/// record in list order or, when none is flagged, null or the last level's record depending on
	/// the argument.
	/// </summary>
	public static LevelCompleteInfo	LevelsComplete_Get_FirstNotPlayed			(	bool	null_If_AllCompleted	=	false	)
	{
		LevelsComplete_RecalculateAll		(	);
		foreach(LevelCompleteInfo lci in levelCompleteInfo_List)
		{
			if(lci.firstNotPlayed == true)
			{
				return(	lci	);
			}
		}
		if(null_If_AllCompleted)
		{ // Value not used in game.
			return(	null	);
		}
		return(	GamePrefs.LevelCompleteInfo_Get(	Levels.levelsAll.Length - 1	)	);
	}

	/// <summary>
	/// Falls back to 0 when no record comes back; otherwise returns the record's stored levelIndex.
	/// </summary>
	public static int	LevelsComplete_Get_FirstNotPlayed_Index		(	)
	{
		LevelCompleteInfo	lci_FirstNotComp		=	LevelsComplete_Get_FirstNotPlayed	(	);
		
		if(lci_FirstNotComp == null)
		{ // Value not used in game.
			return(	0	);
		}

		return(	lci_FirstNotComp.levelIndex				);
	}

	/// <summary>
	/// Clears the record's crystals. When save is false, the change stays in memory and flags are
	/// not recomputed.
	/// </summary>
	public static void LevelsComplete_CrystalsClear_SaveCan	(	LevelCompleteInfo lci			,	bool	save	)
	{
		lci.crystals_Int	=	0;
		if(save)
		{
			LevelsComplete_RecalculateAll	(	);
			LevelsComplete_Save				(	);
		}		
	}

	/// <summary>
	/// Clears every record from start_From_Level to the end; for example, 10 keeps records 0 to 9.
	/// Then it recomputes and saves.
	/// </summary>
	public static void LevelsComplete_CloseAllMap_Save			(	int start_From_Level = 0		)
	{
		for(int i = start_From_Level; i < levelCompleteInfo_List.Count; i++)
		{
			LevelCompleteInfo	lci	=	levelCompleteInfo_List[i] as 
				LevelCompleteInfo;
			lci.completed_Int		=	0;
			lci.skipped_Int			=	0;
			lci.crystals_Int		=	0;
		}
		LevelsComplete_RecalculateAll	(	);
		LevelsComplete_Save				(	);
	}
	/// <summary>
	/// Marks every record completed. Crystals are set to the level's crystal_Count when
	/// Levels.levelsAll has that index, otherwise to 0.
	/// </summary>
	public static void LevelsComplete_OpenAllMap_Save			(	)
	{
		foreach(LevelCompleteInfo lci in levelCompleteInfo_List)
		{
			lci.completed_Int		=	1;
			lci.skipped_Int			=	0;
			lci.crystals_Int		=	0;
			if(lci.levelIndex < Levels.levelsAll.Length)
			{
				lci.crystals_Int		=	Levels.levelsAll[lci.levelIndex].crystal_Count;
			}
		}
		LevelsComplete_RecalculateAll	(	);
		LevelsComplete_Save				(	);
	}

	/// <summary>
	/// Builds a new list with one record per index, so list position equals levelIndex, which
	/// LevelsComplete_Save checks. The level count grows when Levels.levelsAll is longer.
	/// </summary>
	public static void	LevelsComplete_ResetCompleteInfo			(	)
	{
		levelCompleteInfo_List						=	new	ArrayList();
		if(Levels.levelsAll.Length > levelsComplete_Level_Count)
		{
			Debug.LogError("LevelsComplete_ResetCompleteInfo. Levels.levelsAll.Length > levelsComplete_Level_Count. " +
				"Levels.levelsAll.Length = "+ Levels.levelsAll.Length + ". " +
				"levelsComplete_Level_Count = " + levelsComplete_Level_Count);
			Debug.LogError("    Setting levelsComplete_Level_Count to Length.");
			levelsComplete_Level_Count	=	Levels.levelsAll.Length;
		}
		for(int	levClI	=	0; levClI	<	levelsComplete_Level_Count; levClI++)
		{
			levelCompleteInfo_List.Add	(		new		LevelCompleteInfo(levClI)	);
		}
		LevelsComplete_RecalculateAll	();
	}
	
	/// <summary>
	/// Joins record descriptions and flushes them after indices 5, 10, 15 and so on. The first
	/// batch holds 6 records (0 to 5), later ones 5 each, and the remainder is logged at the end.
	/// </summary>
	public static void LevelCompleteInfo_DebugLog_All	(	string	startMessage_1,	string	startMessage_2	=	"============= All LevelCompleteInfo",	string	endMessage	=	"============= (end all lci)"	)
	{
		Debug.Log				(	startMessage_1	);
		Debug.Log				(	startMessage_2	);
		string				lciStringAll		=	string.Empty;
		for(int	lciI	=	0;	lciI	<	GamePrefs.levelCompleteInfo_List.Count	;	lciI	++	)
		{
			LevelCompleteInfo	lci				=	GamePrefs.levelCompleteInfo_List[lciI] as LevelCompleteInfo;
			lciStringAll						=	lciStringAll + lci.DebugStr() + StrMy.CRLF;

			if(	lciI	!=	0	&&	lciI % levelCompleteInfo_DebugLog_All__Group	==	0)
			{
				Debug.Log		(	lciStringAll	);
				lciStringAll					=	string.Empty;
			}
		}
		Debug.Log		(	lciStringAll	);
		Debug.Log		(	endMessage	);
	}
}
