/*
 * Decides whether a GameObject should be active by checking its inspector filters (game, lite
 * flag, language, input, platform, platform group) against live App and GamePlay values, which a
 * Params argument can override per call. GameIs_This computes the verdict, and the
 * SetActive_WithTweaks methods apply it. Objects marked several_Games_Same share a base name
 * before the "---" separator. When one variant is chosen, the tail of its name is cut off and kept
 * in severalSame_Name_Removed, so variants can be swapped by restoring and re-stripping names. A
 * default variant gathers its same-named siblings during Initialize and, when activated, turns on
 * at most one of them instead of itself.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Reflection; // MethodInfo/MethodBase




//
// Activates or deactivates its object by game, language, input and platform settings
//
public class TweakMy : MonoBehaviour
{
	/// <summary>
	/// Gates every SeveralGamesSame_ method; when false they return at once and the object's name
	/// is never altered.
	/// </summary>
	public bool several_Games_Same = false;

	/// <summary>
	/// Per-call overrides for GameIs_This. A field replaces the live value only when use is true
	/// and the field is not None or 0. new Params() leaves use false, so all its overrides are
	/// ignored, while both constructors set use to true.
	/// </summary>
	public struct Params
	{
		public bool use;

		public GameIs gpa_GameIs_Use;

		public InputIs gpa_InputIs_Use;

		public PlatformIs gpa_PlatformIs_Use;

		public PlatformGroupIs gpa_PlatformGroupIs_Use;

		public LanguageType gpa_LanguageIs_Use;

		/// <summary>
		/// Zero means no override; a non-zero value replaces App.GPA_GameFlags_EvenEditor() in the
		/// lite-version check.
		/// </summary>
		public uint gpa_GameFlags_Use;

		public Params(GameIs gpa_GameIs_Use_Param)
		{
			use = true;
			gpa_GameIs_Use = gpa_GameIs_Use_Param;
			gpa_InputIs_Use = InputIs.None;
			gpa_PlatformIs_Use = PlatformIs.None;
			gpa_PlatformGroupIs_Use = PlatformGroupIs.None;
			gpa_LanguageIs_Use = LanguageType.None;
			gpa_GameFlags_Use = 0;
		}
		public Params(GameIs gpa_GameIs_Use_Param, LanguageType gpa_LanguageIs_Use_Param)
		{
			use = true;
			gpa_GameIs_Use = gpa_GameIs_Use_Param;
			gpa_InputIs_Use = InputIs.None;
			gpa_PlatformIs_Use = PlatformIs.None;
			gpa_PlatformGroupIs_Use = PlatformGroupIs.None;
			gpa_LanguageIs_Use = gpa_LanguageIs_Use_Param;
			gpa_GameFlags_Use = 0;
		}

		/// <summary>
		/// Builds a multi-line dump with one field per line; it is logged when more than one
		/// same-named variant ends up active.
		/// </summary>
		public string LogString()
		{
			string str = "TweakMy.Params: " + StrMy.CRLF
				+ "    use = " + use + StrMy.CRLF

				+ "    gpa_GameIs_Use = " + gpa_GameIs_Use + StrMy.CRLF
				+ "    gpa_InputIs_Use = " + gpa_InputIs_Use + StrMy.CRLF
				+ "    gpa_PlatformIs_Use = " + gpa_PlatformIs_Use + StrMy.CRLF
				+ "    gpa_PlatformGroupIs_Use = " + gpa_PlatformGroupIs_Use + StrMy.CRLF
				+ "    gpa_LanguageIs_Use = " + gpa_LanguageIs_Use + StrMy.CRLF
				+ "    gpa_GameFlags_Use = " + gpa_GameFlags_Use + StrMy.CRLF
				+ "    ~~~ end";

			return str;
		}
	}


	public  GameIs        game_Only_For = GameIs.None;

	public  InputIs       inputIs_Only_For             = InputIs.None;

	public  PlatformIs    platformIs_Only_For          = PlatformIs.None;

	public  PlatformGroupIs platformGroupIs_Only_For = PlatformGroupIs.None;

	public  LanguageType  languageIs_Only_For          = LanguageType.None;
	[Tooltip("Only if languageIs_Only_For not None.")]
	public  LanguageType[]  languageIs_Only_For_Also;

	public  bool          gameIs_Lite_Version_Only_For = false;

	/// <summary>
	/// Applied just before every return of GameIs_This, including both early exits.
	/// </summary>
	public  bool          onlyFor_NOT      = false; // Reverts scripting result for SetActive_WithTweaks ETC


	/// <summary>
	/// Marks the one variant in a same-name group that collects the others; Initialize logs an
	/// error and stops if it finds a second one.
	/// </summary>
	public  bool          onlyFor_DEFAULT  = false; // Bypass like if true and then one of many SetActive..._SameNames. 4 MT-Scenes and Golf

	/// <summary>
	/// Filled only for a default variant by SeveralGamesSame_Initialize and null otherwise; a
	/// default that finds it null logs an error and does nothing on activation.
	/// </summary>
	[NonSerialized]
	public  ArrayList     tweaksSameName_NoDef;


	/// <summary>
	/// Cut point of variant names: for "Logo---Lite" the base name is "Logo" and the stored tail is
	/// "---Lite".
	/// </summary>
	public static string   SeveralGames_Separator = "---";

	public  bool          guiTexture_Uncentered   = false;

	public  bool          guiPanel_Sub_Panel   = false;


	public  bool          editor_NOT_Auto_ActDeact = false;


	public  bool          log   = false;



	/// <summary>
	/// Set at the end of Initialize, so the second of the Awake and Start calls returns at once;
	/// Reset does nothing until this is true.
	/// </summary>
	bool                  initialized = false;


	/// <summary>
	/// Non-empty means the name is currently stripped; it holds exactly the removed tail so
	/// SeveralGamesSame_Return_To_Initial can append it back.
	/// </summary>
	[NonSerialized]
	public  string        severalSame_Name_Removed;



	/// <summary>
	/// Starts from true and clears it on each configured filter that mismatches, so the filters are
	/// ANDed; a filter left at None (or false for the lite flag) is skipped. check_Only_GameIs
	/// stops after the game and lite checks, editor_Only_GameIs_ETC stops after language when
	/// running in the editor, and check_OnlyHardware skips only the input check. Example: in the
	/// editor with defaults, only game, lite and language are tested.
	/// </summary>
	public bool   GameIs_This(Params par, bool  check_OnlyHardware = false, bool  editor_Only_GameIs_ETC = true, bool  check_Only_GameIs = false)
	{
		bool is_This = true;

		if(game_Only_For != GameIs.None)
		{
			GameIs gameIs = App.GPA_GameIs_EvenEditor();
	
			// Each filter below follows this pattern: the override from par wins only when par.use
			// is true and the override is not None.
			if(par.use && par.gpa_GameIs_Use != GameIs.None)
				gameIs = par.gpa_GameIs_Use;
	
			if(game_Only_For != gameIs)
				is_This = false;
		}  // game_Only_For


		if(gameIs_Lite_Version_Only_For)
		{
			uint gameFlags = App.GPA_GameFlags_EvenEditor();
	
			if(par.use && par.gpa_GameFlags_Use != 0)
				gameFlags = par.gpa_GameFlags_Use;
	
			if(! GameFlags.Lite_Version_Is(gameFlags))
				is_This = false;
		}  // gameIs_Lite_Version_Only_For



		if(check_Only_GameIs)
		{
			if(onlyFor_NOT)
				is_This = ! is_This;

			return  is_This;
		}  // check_Only_GameIs



		if(languageIs_Only_For != LanguageType.None)
		{
			LanguageType languageIs = App.GPA_LanguageIs_EvenEditor();
	
			if(par.use && par.gpa_LanguageIs_Use != LanguageType.None)
				languageIs = par.gpa_LanguageIs_Use;
	
			// A mismatch still passes if the current language is listed in
			// languageIs_Only_For_Also, in which case find becomes true and is_This is kept.
			if(languageIs_Only_For != languageIs)
			{
				// 131005 Add
				bool  find = false;
				if(languageIs_Only_For_Also != null)
				{
					foreach(LanguageType langType in languageIs_Only_For_Also)
					{
						// Entries of None or 0 are only reported; they are still compared and the
						// loop goes on.
						if(langType == LanguageType.None)
							Debug.LogError("TweakMy. langAlso is None. Not right. obj = " + DebugMy.Hier(gameObject) + ". [TweakMy. " + MethodBase.GetCurrentMethod().Name + "]");

						if(langType == 0)
							Debug.LogError("TweakMy. langAlso is 0. Not right. obj = " + DebugMy.Hier(gameObject) + ". [TweakMy. " + MethodBase.GetCurrentMethod().Name + "]");

						if(langType == languageIs)
						{
							find = true;
							break;
						}  // One of
					}  // foreach
				}  // LangsAlso

				if(! find)
					is_This = false;
			}  // Diff
		}  // languageIs_Only_For



		// In the editor the input and platform checks below are skipped, so those filters never
		// hide an object there while this argument is true.
		if(editor_Only_GameIs_ETC && App.Editor_Now(false))
		{
			if(onlyFor_NOT)
				is_This = ! is_This;

			return  is_This;
		}  // editor_Only_GameIs_ETC


		// Else run in device for
		if(! check_OnlyHardware && inputIs_Only_For != InputIs.None)
		{
			// Input comes from GamePlay's current state; this is the only check that
			// check_OnlyHardware turns off, and the platform checks still run.
			InputIs  inputIs = GamePlay.InputIs_By_Booleans();

			if(par.use && par.gpa_InputIs_Use != InputIs.None)
				inputIs = par.gpa_InputIs_Use;

			if(inputIs_Only_For != inputIs)
				is_This = false;
		}  // inputIs_Only_For


		if(platformIs_Only_For != PlatformIs.None)
		{
			PlatformIs platformIs = GamePlay.PlatformIs_By_UnityDEFINE(false);

			if(par.use && par.gpa_PlatformIs_Use != PlatformIs.None)
				platformIs = par.gpa_PlatformIs_Use;

			if(platformIs_Only_For != platformIs)
				is_This = false;
		}  // platformIs_Only_For


		if(platformGroupIs_Only_For != PlatformGroupIs.None)
		{
			PlatformGroupIs platformGroupIs = GamePlay.PlatformGroupIs_By_UnityDEFINE(false);

			if(par.use && par.gpa_PlatformGroupIs_Use != PlatformGroupIs.None)
				platformGroupIs = par.gpa_PlatformGroupIs_Use;

			if(platformGroupIs_Only_For != platformGroupIs)
				is_This = false;
		}  // platformGroupIs_Only_For



		if(onlyFor_NOT)
			is_This = ! is_This;

		return  is_This;
	}  // GameIs_This()


	// Also Return in many tweaks and if poss activate one And deactivate default
	public void  SetActive_WithTweaks_True(Params par)
	{
		// Default variant of a same-name group. Each sibling is restored, deactivated and
		// re-evaluated through its own filters. Then either the sibling that turned on takes the
		// base name and this default hides, or no sibling qualified and this default applies its
		// own filters.
		if(onlyFor_DEFAULT)
		{
			if(log)  Debug.Log("TweakMy. Log. SetActive_WithTweaks_True. onlyFor_DEFAULT this = " + DebugMy.Hier(this));

			// 160107 Disactivate when be actived
			SeveralGamesSame_Return_To_Initial();


			if(tweaksSameName_NoDef == null)
			{
				Debug.LogError("TweakMy. tweaksSameName_NoDef is null. obj = " + DebugMy.Hier(gameObject) + ". [TweakMy. " + MethodBase.GetCurrentMethod().Name + "]");
				return;
			}

			foreach(TweakMy twe  in  tweaksSameName_NoDef)
			{
				if(log)  Debug.Log("     * Just same not def = " + DebugMy.Hier(twe));

				if(! twe)
				{
					Debug.LogError("TweakMy. Some twe is null in tweaksSameName_NoDef. this = " + DebugMy.Hier(this) + ". [TweakMy. " + MethodBase.GetCurrentMethod().Name + "]");
					continue;
				}

				// Restoring the sibling's full name before re-evaluation keeps an earlier choice
				// from leaving a stale stripped name behind.
				twe.SeveralGamesSame_Return_To_Initial();
				twe.gameObject.SetActive(false);

				// Errors
				if(twe.onlyFor_DEFAULT)
				{
					// The list must hold only non-default variants; finding a default ends the
					// whole method, leaving later siblings unprocessed and this object unchanged.
					Debug.LogError("TweakMy. Somehow twe.onlyFor_DEFAULT. BUG in init. twe = " + DebugMy.Hier(twe) + ". [TweakMy. " + MethodBase.GetCurrentMethod().Name + "]");
					return;
				}

				// With onlyFor_DEFAULT false the sibling goes straight to the last line of this
				// method, so it turns on only if its own GameIs_This passes with par.
				twe.SetActive_WithTweaks_True(par);

				if(log)  Debug.Log("         # Pre-init. Active " + twe.gameObject.activeSelf + ". Of twe = " + DebugMy.Hier(twe));
			}  // twe


			// Only one may be activated according to tweaksSameName_NoDef
			TweakMy oneHmm = null;
			// When several siblings are active the error is logged, but the last active one in
			// list order is chosen.
			foreach(TweakMy twe  in  tweaksSameName_NoDef)
				if(twe.gameObject.activeSelf)
				{
					if(oneHmm)
					{
						Debug.LogError("TweakMy. Activated more than one SameNames Tweaks. One: " + DebugMy.Hier(oneHmm) + ". Two: " + DebugMy.Hier(twe) + ". [TweakMy. " + MethodBase.GetCurrentMethod().Name + "]");
						Debug.LogError("   Params for activation: " + par.LogString());
					}

					oneHmm = twe;
				}  // foreach & twe


			// Was found one active different - activate it
			if(oneHmm)
			{
				if(log)  Debug.Log("     @ Activated not-def: " + DebugMy.Hier(oneHmm));
				// The chosen sibling takes the base name, for example "Logo---Lite" becomes
				// "Logo".
				oneHmm.SeveralGamesSame_Apply();

				// Disactivate himself
				gameObject.SetActive(false);
			}
			else
			{  // Activate this

				if(log)  Debug.Log("     # Active only default: " + DebugMy.Hier(this));
				SeveralGamesSame_Apply();
				// When no sibling qualified, this default still shows only if its own filters
				// pass.
				gameObject.SetActive(GameIs_This(par, false, true, false));
			}

			return;  // Default 160107
		}  // onlyFor_DEFAULT


		// For a non-default object, activity is exactly the verdict of GameIs_This with the editor
		// shortcut on.
		gameObject.SetActive(GameIs_This(par, false, true, false));
	}  // SetActive_WithTweaks_True()

	public void  SetActive_WithTweaks_True()
	{
		// use stays false here, so only live values decide.
		SetActive_WithTweaks_True(new Params());
	}



	public void  SetActive_WithTweaks_False(Params par)
	{
		// par is not read; deactivation is unconditional and the name is left as it is.
		gameObject.SetActive(false);
	}  // SetActive_WithTweaks_False()

	public void  SetActive_WithTweaks_False()
	{
		SetActive_WithTweaks_False(new Params());
	}




	public void  SetActive_WithTweaks(bool  activeParam, Params par)
	{
		if(activeParam)
			SetActive_WithTweaks_True(par);
		else
			SetActive_WithTweaks_False(par);
	}

	public void  SetActive_WithTweaks(bool  activeParam)
	{
		SetActive_WithTweaks(activeParam, new Params());
	}









	/// <summary>
	/// Returns a variant's base name, or null when it is not a several-games object or its name has
	/// no separator. If the name is already stripped, the current name is the base name and is
	/// returned as it is.
	/// </summary>
	static string  SeveralGamesSame_NameClear_Get(TweakMy twi)
	{
		if(! twi.several_Games_Same)
			return null;

		if(! string.IsNullOrEmpty(twi.severalSame_Name_Removed))
		   return twi.name;

		int ind = twi.gameObject.name.IndexOf(SeveralGames_Separator);
		if(ind == -1)
			return null;

		string name = twi.gameObject.name.Remove(ind);
		return name;
	}  // SeveralGamesSame_NameClear_Get


	void  SeveralGamesSame_Apply()
	{
		// Only Initialized
		if(! several_Games_Same)
			return;

		// Names are never stripped in the editor, so scene objects keep their full names there.
		if(App.Editor_Now(false))
			return;

		int ind = gameObject.name.IndexOf(SeveralGames_Separator);
		if(ind == -1)
			return;

		// Substring keeps the tail from the separator on, such as "---Lite", and Remove then cuts
		// that tail from the name.
		severalSame_Name_Removed = gameObject.name.Substring(ind);
		gameObject.name = gameObject.name.Remove(ind);
	}  // SeveralGamesSame_Apply


	public void  SeveralGamesSame_Return_To_Initial()
	{
		// Only Initialized
		if(! several_Games_Same)
			return;

		// Clearing the field after appending makes a repeated call a no-op.
		if(! string.IsNullOrEmpty(severalSame_Name_Removed))
		{
			gameObject.name += severalSame_Name_Removed;
			severalSame_Name_Removed = null;
		}
	}  // SeveralGamesSame_Return_To_Initial


	public void  SeveralGamesSame_Reset()
	{
		// Only Initialized
		if(! several_Games_Same)
			return;

		SeveralGamesSame_Return_To_Initial();

		// Default Params let the live game, language and platform decide whether this variant
		// takes the base name.
		if(GameIs_This(new Params(), false, true, false))
			SeveralGamesSame_Apply();
	}  // SeveralGamesSame_Reset




	public void  SeveralGamesSame_Initialize()
	{
		// Only Initialized
		if(! several_Games_Same)
			return;
	


		// Check name is equal in hierarchy && list
		// - or error if more than 1 hit


		if(onlyFor_DEFAULT)
		{
			if(log)  Debug.Log("TweakMy. Log. SeveralGamesSame_Initialize. onlyFor_DEFAULT this = " + DebugMy.Hier(this));

			// The group is searched among the parent's children, so a default without a parent
			// cannot gather siblings, and SeveralGamesSame_Reset is skipped.
			if(! transform.parent)
			{
				Debug.LogError("TweakMy. onlyFor_DEFAULT. Must be parent.. [TweakMy. " + MethodBase.GetCurrentMethod().Name + "]");
				return;
			}

			string nameWoSeparatorThis = SeveralGamesSame_NameClear_Get(this);

			string nameWoSepThisUpperCase = StrMy.ToUpperCase(nameWoSeparatorThis);

			// Collects TweakMy components under the parent through the ProcsUnityMy helper.
			// Matches are then filtered by base name compared in upper case, so "Logo---A" and
			// "LOGO---B" fall into one group.
			Component [] compTwe = ProcsUnityMy.GetComponentsInChildren_Dividers(transform.parent.gameObject, typeof(TweakMy), true, true, false, 1);
			if(compTwe == null)
			{
				Debug.LogError("TweakMy. Can't get GetComponentsInChildren_Dividers. [TweakMy. " + MethodBase.GetCurrentMethod().Name + "]");
				return;
			}
			if(log)  Debug.Log("     compTwe.Length = " + compTwe.Length);

			 tweaksSameName_NoDef = new ArrayList();
			foreach(TweakMy twe  in  compTwe)
			{
				if(log)  Debug.Log("        (all with us) twe = " + DebugMy.Hier(twe));

				if(twe == this)  continue;

				string twe_NameWoSeparator = SeveralGamesSame_NameClear_Get(twe);
				if(twe_NameWoSeparator == null)  continue;

				if(nameWoSepThisUpperCase != StrMy.ToUpperCase(twe_NameWoSeparator))  continue;

				if(twe.onlyFor_DEFAULT)
				{
					// A second default aborts here, leaving the list partly filled and skipping
					// SeveralGamesSame_Reset.
					Debug.LogError("TweakMy. onlyFor_DEFAULT in more tha one obj. First: " + DebugMy.Hier(gameObject) + " Second: " + DebugMy.Hier(twe.gameObject) + ". [TweakMy. " + MethodBase.GetCurrentMethod().Name + "]");
					return;
				}

				if(log)  Debug.Log("            ** Same name twe = " + DebugMy.Hier(twe));
				tweaksSameName_NoDef.Add(twe);
			}  // twe
		}  // onlyFor_DEFAULT

	
		// Non-default variants come straight here and decide their own name stripping.
		SeveralGamesSame_Reset();

	}  // SeveralGamesSame_Initialize()






	// Secure tool - check is inited & call Set..._WithTweaks
	public void  Reset(bool  and_SetActive_WithTweaks, bool  and_SetActive_WithTweaks_Active)
	{
		// Before Initialize has run this does nothing, so Reset_All_In_Obj ignores objects that
		// are not yet initialized.
		if(! initialized)  return;

		SeveralGamesSame_Reset();

		if(and_SetActive_WithTweaks)
			SetActive_WithTweaks(and_SetActive_WithTweaks_Active);
	}  // Reset()

	// Static version
	public static void  Reset_All_In_Obj(GameObject obj, bool  and_SetActive_WithTweaks, bool  and_SetActive_WithTweaks_Active)
	{
		if(! obj)
		{
			Debug.LogError("TweakMy. !obj. . [TweakMy. " + MethodBase.GetCurrentMethod().Name + "]");
			return;
		}

		// The true argument includes inactive children, so hidden variants are reset too.
		Component [] compArr = obj.GetComponentsInChildren(typeof(TweakMy), true);
		foreach(TweakMy ls  in  compArr)
			ls.Reset(and_SetActive_WithTweaks, and_SetActive_WithTweaks_Active);
	}  // Reset_All_In_Obj()








	void  Initialize()
	{
		if(initialized)
			return;


		// A default that returns early from here is still marked initialized below.
		SeveralGamesSame_Initialize();




		if(guiPanel_Sub_Panel)
		{
			// These checks only log; the local X and Y stay as set.
			if(transform.localPosition.x != 0)
				Debug.LogError("TweakMy. Initialize. guiPanel_Sub_Panel checkd X,Y must be 0. World X not 0. pos.x = " + transform.position.x + ". localPos.x = " + transform.localPosition.x + ". obj = " + DebugMy.Hier(gameObject) + ". [TweakMy. ]");

			if(transform.localPosition.y != 0)
				Debug.LogError("TweakMy. Initialize. guiPanel_Sub_Panel checkd X,Y must be 0. World Y not 0. pos.y = " + transform.position.y + ". localPos.y = " + transform.localPosition.y + ". obj = " + DebugMy.Hier(gameObject) + ". [TweakMy. ]");

			// This time we able to set X,Y in editor with error checking
		}  // guiPanel_Sub_Panel


		initialized = true;
	}  // Initialize()



	void  Start()
	{
		Initialize();
	}



	/// <summary>
	/// Awake and Start call the same guarded method; whichever runs second returns at once.
	/// </summary>
	void  Awake()
	{
		Initialize();
	}




	#region  BYPASS
	// 151225 Moved from LanguageSwitcher for general using


	// Bypass all GamePlay.bypass_TopTransformsList - may be called from few switchers - all switchers call all
	// do_Init used from MX level after "Return" menu
	public static void  Bypass_Scene_All(bool  do_Init)
	{
		// Each listed transform must be a root; a null entry or a non-root entry is logged and
		// skipped.
		if(GamePlay.bypass_TopTransformsList == null)
		{
			Debug.LogError("TweakMy Bypass_Scene_All. !GamePlay.bypass_TopTransformsList. . [TweakMy. ]");
			return;
		}

		foreach(Transform  parentTr  in  GamePlay.bypass_TopTransformsList)
		{
			if(parentTr == null)
			{
				Debug.LogError("TweakMy Bypass_Scene_All. null tr inside GamePlay.bypass_TopTransformsList.");
				continue;
			}

			if(parentTr.parent != null)
			{
				Debug.LogError("LanguageSwitcher Bypass_Scene_All. Not top inside GamePlay.bypass_TopTransformsList. tr = " + DebugMy.Hier(parentTr));
				continue;
			}

			Component [] compArr = parentTr.gameObject.GetComponentsInChildren(typeof(TweakMy), true);
			if(compArr == null)
			{
				Debug.LogError("TweakMy Bypass_Scene_All. !compArr. . [TweakMy. ]");
				return;
			}

			foreach(TweakMy  ls  in  compArr)
			{
				if(! ls)
				{
					Debug.LogError("TweakMy Bypass_Scene_All. !ls in arr. . [TweakMy. ]");
					continue;
				}

				bool wasDone = false;


				// Only do_Init does any work. With do_Init false, the first component found logs
				// "Nothing to do" and the method returns without reaching the unload request.
				if(do_Init)
				{
					ls.Initialize();
					wasDone = true;
				}
				
				if(! wasDone)
				{
					Debug.LogError("TweakMy Bypass_Scene_All. Nothing to do. wasDone=false. . [TweakMy. ]");
					return;
				}
			}  // foreach ls

		}  // foreach parentTr in GamePlay.bypass_TopTransformsList


		// Runs once, after all listed roots are processed.
		ResourcesLoadUnload.Request_UnloadUnusedAssets();  // 130310
	}  // Bypass_Scene_All()


	#endregion  BYPASS







	public static TweakMy  Get(GameObject obj, bool  noError_If_NotFound)
	{
		// Looks only on obj itself, not its children; returns null when the component is absent,
		// logging unless noError_If_NotFound is true.
		TweakMy it = obj.GetComponent(typeof(TweakMy)) as TweakMy;
		if(! it)
			if(! noError_If_NotFound)
				Debug.LogError("TweakMy. No component in obj = " + DebugMy.Hier(obj) + ". [TweakMy. " + MethodBase.GetCurrentMethod().Name + "]");

		return it;
	}  // Get()
}  // class TweakMy
