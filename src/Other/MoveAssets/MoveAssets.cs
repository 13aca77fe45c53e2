/*
 * Builds a static list of asset records for each game. Each record pairs a 2x_ file inside a
 * Resources folder with the same file name one folder up, and the class answers whether a bare
 * asset name belongs to the game that is not running. MoveAssets_Initialize_Once must run before
 * Name_Is_Removed: it fills classic_AssetsOnes and levels_AssetsOnes through
 * MoveAssets_AutoResources_List, joins them in listOfLists, and rejects the setup if any two
 * records share a path. MoveAssets_One holds one record with upper-cased copies of its paths and
 * name. Equ_Is is the case-insensitive path clash test that every duplicate check calls.
 */
using UnityEngine;
using System.Collections;

public class MoveAssets
{
	/// <summary>
	/// Set only after a successful MoveAssets_Initialize_Once; while it is false, the next call
	/// rebuilds both lists from scratch.
	/// </summary>
	private static bool intialized = false;
	/// <summary>
	/// Records tagged GameIs.Classic, replaced by a new list each time
	/// MoveAssets_InitializeList_Classic runs.
	/// </summary>
	public static ArrayList classic_AssetsOnes = null;
	/// <summary>
	/// Records tagged GameIs.Levels, replaced by a new list each time
	/// MoveAssets_InitializeList_Levels runs.
	/// </summary>
	public static ArrayList levels_AssetsOnes = null;


	/// <summary>
	/// Holds the Classic list, then the Levels list. It stays null until MoveAssets_Initialize_Once
	/// gets past both list builds, and Name_Is_Removed iterates it directly, so that method needs
	/// initialization first.
	/// </summary>
	private static ArrayList listOfLists = null;
	
	/// <summary>
	/// Returns true when name, compared without regard to case and with no extension, matches a
	/// record of a game other than GamePlay.gameIs. For example, with Classic running,
	/// "2x_cloud_desert" matches the Levels record and gives true, while "2x_cloud_std" only
	/// matches a skipped Classic record and gives false. "2x_cloud_desert.png" gives false because
	/// the extension is not stripped here.
	/// </summary>
	public static bool Name_Is_Removed( string name ) {
		string nameU = StrMy.ToUpperCase( name );

		foreach ( ArrayList oneList in listOfLists ) {
			foreach ( MoveAssets_One oneWork in oneList ) {
				// Records of the running game never count, whatever their name.
				if ( oneWork.gameIs == GamePlay.gameIs ) continue;
				if ( oneWork.nameOnly_No_Ext_UPPER == nameU ) {
					return true;
				}
			}
		}

		return false;
	}

	
	// -------------------------------------------- MoveAssets_Initialize_Once

	public static bool MoveAssets_Initialize_Once() {
		
		// After one success, later calls return at once without rebuilding or rechecking.
		if ( intialized ) return true;


		// Each list build already rejects clashes inside its own list. A failure here leaves
		// intialized false and listOfLists unchanged.
		if ( !MoveAssets_InitializeList_Classic( ) ) {
			Debug.LogError( "MoveAssets. !MoveAssets_InitializeList_Classic(). *. [MoveAssets. " + System.Reflection.MethodBase.GetCurrentMethod( ).Name + "]" );
			return false;
		}

		if ( !MoveAssets_InitializeList_Levels( ) ) {
			Debug.LogError( "MoveAssets. !MoveAssets_InitializeList_Levels(). *. [MoveAssets. " + System.Reflection.MethodBase.GetCurrentMethod( ).Name + "]" );
			return false;
		}

// Now we check!
		
		listOfLists = new ArrayList();
		// The order, Classic then Levels, only decides which clash is reported first, because the
		// loops below compare every pair across both lists.
		listOfLists.Add( classic_AssetsOnes );
		listOfLists.Add( levels_AssetsOnes );
		
		// Every record is compared with every other record in both lists, so a path shared by a
		// Classic record and a Levels record is caught here, which the per-list checks cannot see.
		// The work grows with the square of the total record count and is paid once.
		foreach ( ArrayList oneList in listOfLists ) {
			foreach ( MoveAssets_One oneRunO2 in oneList ) {

				// Any failed check returns false before intialized is set, while listOfLists
				// already points at the new lists.
				if ( oneRunO2 == null ) {
					Debug.LogError( "MoveAssets. Some one is null. [MoveAssets. " + System.Reflection.MethodBase.GetCurrentMethod( ).Name + "]" );
					return false;
				}
				
				foreach ( ArrayList checkList in listOfLists ) {
					foreach ( MoveAssets_One check_RunOne in checkList ) {
						if ( check_RunOne == null ) {
							Debug.LogError( "MoveAssets. Some check_RunOne is null. [MoveAssets. " + System.Reflection.MethodBase.GetCurrentMethod( ).Name + "]" );
							return false;
						}
						
						// Reference equality skips the record itself; Equ_Is would only log an
						// error and return false for that pair.
						if ( oneRunO2 == check_RunOne ) continue;
						
						// Passing true makes Equ_Is log which two paths clash, before the two game
						// values are logged below.
						if ( MoveAssets_One.Equ_Is( oneRunO2, check_RunOne, true ) ) {
							Debug.LogError( "MoveAssets. Some assets is the same in different places. [MoveAssets. " + System.Reflection.MethodBase.GetCurrentMethod( ).Name + "]" );
							Debug.LogError( "    runOne.gameIs = " + oneRunO2.gameIs );
							Debug.LogError( "    check_RunOne.gameIs = " + check_RunOne.gameIs );
							return false;
						}
					}
				}
			}
		}
		
		// Reached only after every pair across both lists has passed.
		intialized = true;
		return true;
	}
	
	// -------------------------------------------- MoveAssets_InitializeList_Classic
	
	public static bool MoveAssets_InitializeList_Classic( ) {

		Debug.Log( "******* 4X are off." );
		Debug.Log( "******* 4X are off." );
		Debug.Log( "******* 4X are off." );

		// Every record added below gets this tag, which Name_Is_Removed compares with
		// GamePlay.gameIs.
		GameIs gameIs = GameIs.Classic;

		// A fresh list, so a rebuild after a failed initialization keeps no earlier records.
		classic_AssetsOnes = new ArrayList();
		ArrayList aList = classic_AssetsOnes;
		
		// Each call needs a 2x_ file directly inside a Resources folder. A path that breaks either
		// rule is logged and left out, because the returned bool is not checked here. For example,
		// Assets/Art/gameplay/Skins_Levels/Resources/2x_cloud_std.png gets the removed path
		// Assets/Art/gameplay/Skins_Levels/2x_cloud_std.png.
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/gameplay/Skins_Levels/Resources/2x_cloud_std.png" );
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/gameplay/Skins_Levels/Resources/2x_cloud_x.png" );
		
		
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/gameplay/World Basic/Resources/2x_512x256_world_std.tga" );
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/gameplay/World Basic/Resources/2x_background_bac.tga" );
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/gameplay/World Basic/Resources/2x_background_med.tga" );
		
		
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/gameplay/World Parallel/Resources/2x_512x256_world_std_x.tga" );
		
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/gameplay/World Parallel/Resources/2x_background_bac_x.tga" );
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/gameplay/World Parallel/Resources/2x_background_med_x.tga" );
		
		
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/interface/screenForGame/Resources/2x_border_std.tga" );
		
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/interface/screenForGame/Resources/2x_border_x.tga" );
		
		
		// Registered as TextAsset rather than Texture. The type is stored on the record but takes
		// no part in Equ_Is or in name lookups.
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( TextAsset ),
		                                              "Assets/Art/loading/Resources/2x_preloadwallpaper_drop_jpg.bytes" );
		
		
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/menu/backgrounds/Resources/2x_tutorial_background_arrowset_1.tga" );
		
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/menu/backgrounds/Resources/2x_tutorial_background_arrowset_2.tga" );
		
		
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/menu/menu_animations/Resources/2x_menu_big_texture.tga" );

		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/menu/menu_animations/Resources/2x_menu_titlenameclassic.tga" );
		
		
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/menu_Levels/Shop/Resources/2x_menu_shop_slot_jetpackfiresuck_classic.tga" );

		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/menu_Levels/Shop/Resources/2x_menu_shop_slot_jetpackunlimit_classic.tga" );

		
		
		// ---------------
		foreach ( MoveAssets_One oneRunO2 in classic_AssetsOnes ) {
			// Pairwise check inside this list only. The outer loop needs no null test: a null
			// record is met as check_RunOne during the first outer pass, before Equ_Is can read
			// it.
			foreach ( MoveAssets_One check_RunOne in classic_AssetsOnes ) {
				if ( check_RunOne == null ) {
					Debug.LogError( "MoveAssets. Some check_RunOne is null. [MoveAssets. " + System.Reflection.MethodBase.GetCurrentMethod( ).Name + "]" );
					return false;
				}
				
				if ( oneRunO2 == check_RunOne ) continue;
				
				if ( MoveAssets_One.Equ_Is( oneRunO2, check_RunOne, true ) ) {
					Debug.LogError( "MoveAssets. Some assets is the same in different places. [MoveAssets. " + System.Reflection.MethodBase.GetCurrentMethod( ).Name + "]" );
					return false;
				}
			}
		}
		
		return true;
	}

	// -------------------------------------------- MoveAssets_InitializeList_Levels
	
	public static bool MoveAssets_InitializeList_Levels( ) {
		
		Debug.Log( "******* 4X are off." );
		Debug.Log( "******* 4X are off." );
		Debug.Log( "******* 4X are off." );
		
		// Levels records are the ones Name_Is_Removed reports while Classic is running.
		GameIs gameIs = GameIs.Levels;

		// A fresh list, so a rebuild does not keep records from an earlier attempt.
		levels_AssetsOnes = new ArrayList();
		ArrayList aList = levels_AssetsOnes;


		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/gameplay/Skins_Levels/Resources/2x_512x256_world_desert.tga");

		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/gameplay/Skins_Levels/Resources/2x_512x256_world_doodle.tga");

		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/gameplay/Skins_Levels/Resources/2x_512x256_world_ice.tga");
		
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/gameplay/Skins_Levels/Resources/2x_512x256_world_lava.tga");
		
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/gameplay/Skins_Levels/Resources/2x_512x256_world_outworld.tga");

		
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/gameplay/Skins_Levels/Resources/2x_background_bac_bonusworld.tga", true);

		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/gameplay/Skins_Levels/Resources/2x_background_bac_desert.tga", true);

		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/gameplay/Skins_Levels/Resources/2x_background_bac_doodle.tga", true);
		
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/gameplay/Skins_Levels/Resources/2x_background_bac_ice.tga", true);
		
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/gameplay/Skins_Levels/Resources/2x_background_bac_lava.tga", true);
		
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/gameplay/Skins_Levels/Resources/2x_background_bac_outworld.tga", true);

		
		
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/gameplay/Skins_Levels/Resources/2x_cloud_desert.png");
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/gameplay/Skins_Levels/Resources/2x_cloud_doodle.png");
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/gameplay/Skins_Levels/Resources/2x_cloud_ice.png");
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/gameplay/Skins_Levels/Resources/2x_cloud_lava.png");
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/gameplay/Skins_Levels/Resources/2x_cloud_outworld.png");

		
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/gameplay/Star_ship/Resources/2x_ship_broken.tga");

		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/gameplay/Star_ship/Resources/2x_ship_novel.tga");
		
		
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/interface/screenForGame/Resources/2x_border_desert.tga");

		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/interface/screenForGame/Resources/2x_border_doodle.tga");

		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/interface/screenForGame/Resources/2x_border_ice.tga");

		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/interface/screenForGame/Resources/2x_border_lava.tga");

		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/interface/screenForGame/Resources/2x_border_outworld.tga");

		
		
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( TextAsset ),
		                                              "Assets/Art/loading/Resources/2x_preloadwallpaper_jetride_jpg.bytes");
		
		
		
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/menu_Levels/menu_animations_Levels/Resources/2x_booktutorial.tga");

		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/menu_Levels/menu_animations_Levels/Resources/2x_gamecomplete_crystals.tga");
		
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/menu_Levels/menu_animations_Levels/Resources/2x_gamecomplete.tga");
		
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/menu_Levels/menu_animations_Levels/Resources/2x_menu_big_texture_reloaded.tga");

		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/menu_Levels/menu_animations_Levels/Resources/2x_menu_titlename.tga");
		
		
		
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/menu_Levels/Shop/Resources/2x_menu_shop_slot_jetpackfiresuck.tga");

		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/menu_Levels/Shop/Resources/2x_menu_shop_slot_jetpackunlimit.tga");
		
		
		
		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/menu_Levels/Complete/Resources/2x_demo_final_screen.tga", true);

		MoveAssets_One.MoveAssets_AutoResources_List( aList, gameIs, typeof( Texture ),
		                                              "Assets/Art/menu_Levels/Complete/Resources/2x_demo_final_hero.tga");

		
		// ---------------
		foreach ( MoveAssets_One oneRunO2 in levels_AssetsOnes ) {
			// Same within-list check as in the Classic build. Clashes between the two lists are
			// left to MoveAssets_Initialize_Once.
			foreach ( MoveAssets_One check_RunOne in levels_AssetsOnes ) {
				if ( check_RunOne == null ) {
					Debug.LogError( "MoveAssets. Some check_RunOne is null. [MoveAssets. " + System.Reflection.MethodBase.GetCurrentMethod( ).Name + "]" );
					return false;
				}
				
				if ( oneRunO2 == check_RunOne ) continue;
				
				if ( MoveAssets_One.Equ_Is( oneRunO2, check_RunOne, true ) ) {
					Debug.LogError( "MoveAssets. Some assets is the same in different places. [MoveAssets. " + System.Reflection.MethodBase.GetCurrentMethod( ).Name + "]" );
					return false;
				}
			}
		}

		return true;
	}












}

// class MoveAssets_One
// =========================================================================
// =========================================================================
// =========================================================================

public class MoveAssets_One
{
	/// <summary>
	/// Game the record belongs to; Name_Is_Removed ignores records whose value equals the running
	/// game.
	/// </summary>
	public GameIs gameIs;

	public GameSubIs gameSubIs;

	/// <summary>
	/// Asset type given by the caller, Texture or TextAsset in the lists above.
	/// </summary>
	public System.Type type;

	/// <summary>
	/// File name without extension, taken from the working path. It stays null when the working and
	/// removed file names differ.
	/// </summary>
	public string nameOnly_No_Ext;
	/// <summary>
	/// Upper-cased copy that Name_Is_Removed compares against the upper-cased query.
	/// </summary>
	public string nameOnly_No_Ext_UPPER;

	/// <summary>
	/// As built by MoveAssets_AutoResources_List, the path of the file inside its Resources folder.
	/// </summary>
	public string working_PathName;
	public string working_PathName_UPPER;

	/// <summary>
	/// As built by MoveAssets_AutoResources_List, the same file name in the folder that contains
	/// Resources.
	/// </summary>
	public string removed_PathName;
	public string removed_PathName_UPPER;

	/// <summary>
	/// All the work happens in MoveAssets_One_Fill. The object is still created when its paths fail
	/// the file name check, only without a name.
	/// </summary>
	public MoveAssets_One( GameIs gameIs_Param, System.Type type_Param,
	                       string working_PathName_Param, string removed_PathName_Param,
	                       GameSubIs gameSubIs_Param = GameSubIs.None ) {

		MoveAssets_One_Fill( gameIs_Param, type_Param, working_PathName_Param, removed_PathName_Param, gameSubIs_Param );
	}

	/// <summary>
	/// Stores the values and upper-cased copies of both paths, then requires both paths to end in
	/// the same file name, ignoring case. On a mismatch the error is logged and both name fields
	/// stay null, leaving the record without a name for Name_Is_Removed to match.
	/// </summary>
	private void MoveAssets_One_Fill( GameIs gameIs_Param, System.Type type_Param,
	                                  string working_PathName_Param, string removed_PathName_Param,
	                                  GameSubIs gameSubIs_Param = GameSubIs.None  ) {
		gameIs = gameIs_Param;


		gameSubIs = gameSubIs_Param;

		type = type_Param;

		working_PathName = working_PathName_Param;
		working_PathName_UPPER = StrMy.ToUpperCase( working_PathName );

		removed_PathName = removed_PathName_Param;
		removed_PathName_UPPER = StrMy.ToUpperCase( removed_PathName );

		string workFileName = StrMy.FileName_FromPath( working_PathName );
		string remFileName = StrMy.FileName_FromPath( removed_PathName );

		// Because both sides are upper-cased, for example 2x_Cloud.png against 2x_cloud.png
		// passes.
		if ( StrMy.ToUpperCase( workFileName ) != StrMy.ToUpperCase( remFileName ) ) {
			Debug.LogError( "MoveAssets_One. Working and moved paths NOT THE SAME file. Work = '" + working_PathName + "'. Rem = " + removed_PathName + ". " +
			                   "[MoveAssets_Editor_One. " + System.Reflection.MethodBase.GetCurrentMethod( ).Name + "]" );
			return;
		}

		// The name is taken from the working path; after the check above, the removed path has the
		// same name up to case.
		nameOnly_No_Ext = StrMy.FileName_NoExt( workFileName );
		nameOnly_No_Ext_UPPER = StrMy.ToUpperCase( nameOnly_No_Ext );
	}

	/// <summary>
	/// Adds a record for a 2x_ file directly inside a Resources folder, pairing it with the same
	/// file name one folder up. It returns false without adding anything when the file name lacks
	/// the 2x_ prefix or the folder is not named exactly Resources. For
	/// Assets/Art/loading/Resources/2x_preloadwallpaper_drop_jpg.bytes, the working path is
	/// unchanged and the removed path is Assets/Art/loading/2x_preloadwallpaper_drop_jpg.bytes.
	/// </summary>
	public static bool MoveAssets_AutoResources_List( ArrayList listToAdd, GameIs gameIs, System.Type type,
	                                                  string working_PathName_2x,
	                                                  bool only_2x = false,
	                                                  GameSubIs gameSubIs = GameSubIs.None ) {
		string fileName_2x = StrMy.FileName_FromPath( working_PathName_2x );

		if ( !StrMy.Prefix_IsIn( fileName_2x, "2x_", false ) ) {
			Debug.LogError( "MoveAssets_One. No 2x_ prefix in: " + working_PathName_2x + ". " +
			                "[MoveAssets_One. " + System.Reflection.MethodBase.GetCurrentMethod( ).Name + "]" );
			return false;
		}


		// Replaces the three-character prefix, so 2x_border_ice.tga becomes 4x_border_ice.tga. The
		// prefix check above ensures the name has at least three characters for Substring.
		string fileName_4x = "4x_" + fileName_2x.Substring( 3, fileName_2x.Length - 3 );


		string workDir = StrMy.Path_NoFileName( working_PathName_2x );
		// The last segment of the folder path, the name of the folder that directly holds the
		// file.
		string workLastDir = StrMy.FileName_FromPath( workDir );

		// Plain string comparison, so it is case-sensitive and a folder named resources is
		// rejected.
		if ( workLastDir != "Resources" ) {
			Debug.LogError( "MoveAssets_One. Last dir not Resources in: " + working_PathName_2x + ". " +
			                "[MoveAssets_One. " + System.Reflection.MethodBase.GetCurrentMethod( ).Name + "]" );
			return false;
		}

		// Parent of the Resources folder, which becomes the folder part of the removed path.
		string removeDir = StrMy.Path_NoFileName( workDir );

		// Both paths end in fileName_2x, so the file name check in MoveAssets_One_Fill passes for
		// records built here.
		listToAdd.Add( new MoveAssets_One( gameIs, type,
		                                   workDir + "/" + fileName_2x, removeDir + "/" + fileName_2x, gameSubIs ) );
		
		only_2x = true;
		if ( only_2x ) return true;

		listToAdd.Add( new MoveAssets_One( gameIs, type,
		                                   workDir + "/" + fileName_4x, removeDir + "/" + fileName_4x, gameSubIs ) );

		return true;
	}

	/// <summary>
	/// Returns true when two distinct records clash on any path. It compares working and removed
	/// paths in all four pairings without regard to case, and logs the clash when error_If_Equ is
	/// set. Passing the same object twice logs an error and returns false, so callers skip
	/// self-pairs first. For example, if one record's removed path is Assets/Art/menu/2x_a.tga and
	/// another's working path is assets/art/menu/2x_a.tga, the second test returns true.
	/// </summary>
	public static bool Equ_Is( MoveAssets_One one, MoveAssets_One chk, bool error_If_Equ ) {
		if ( one == chk ) {
			Debug.LogError( "MoveAssets_One. one is the same OBJECT as chk. " +
			                   "[MoveAssets_One. " + System.Reflection.MethodBase.GetCurrentMethod( ).Name + "]" );
			return false;
		}
		
		// Upper-casing both sides makes every test here case-insensitive.
		if ( StrMy.ToUpperCase( one.working_PathName ) == StrMy.ToUpperCase( chk.working_PathName ) ) {
			if ( error_If_Equ ) {
				Debug.LogError( "MoveAssets_One. one.working_PathName == chk.working_PathName = '" + one.working_PathName + "'. " +
				                   "[MoveAssets_One. " + System.Reflection.MethodBase.GetCurrentMethod( ).Name + "]" );
			}

			return true;
		}
		
		// One record's removed location equals another record's working location.
		if ( StrMy.ToUpperCase( one.removed_PathName ) == StrMy.ToUpperCase( chk.working_PathName ) ) {
			if ( error_If_Equ ) {
				Debug.LogError( "MoveAssets_One. one.removed_PathName == chk.working_PathName = '" + one.removed_PathName + "'. " +
				                   "[MoveAssets_One. " + System.Reflection.MethodBase.GetCurrentMethod( ).Name + "]" );
			}

			return true;
		}
		
		// The previous test with the two records' roles swapped, so the result does not depend on
		// argument order.
		if ( StrMy.ToUpperCase( one.working_PathName ) == StrMy.ToUpperCase( chk.removed_PathName ) ) {
			if ( error_If_Equ ) {
				Debug.LogError( "MoveAssets_One. one.working_PathName == chk.removed_PathName = '" + one.working_PathName + "'. " +
				                   "[MoveAssets_One. " + System.Reflection.MethodBase.GetCurrentMethod( ).Name + "]" );
			}

			return true;
		}
		
		// Two records with the same removed path clash even when their working paths differ.
		if ( StrMy.ToUpperCase( one.removed_PathName ) == StrMy.ToUpperCase( chk.removed_PathName ) ) {
			if ( error_If_Equ ) {
				Debug.LogError( "MoveAssets_One. one.removed_PathName == chk.removed_PathName = '" + one.removed_PathName + "'. " +
				                   "[MoveAssets_One. " + System.Reflection.MethodBase.GetCurrentMethod( ).Name + "]" );
			}

			return true;
		}

		// Only reached when the two records have no path in common in any pairing.
		return false;
	}


}
