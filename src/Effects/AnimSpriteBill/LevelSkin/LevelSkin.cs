/*
 * Pairs a skin type with a postfix starting with '_', and finds a skin by type in an array,
 * falling back to its first element.
 */
using UnityEngine;

public class LevelSkin {
	public enum SkinType {
		Doodle = 1,
		Desert = 2,
		Ice = 3,
		Lava = 4,
		Outworld = 5,
		
		Classic_StdWorld = 10,
		Classic_ParallelWorld = 11,
		
		Usual = 20,
		/// <summary>
		/// Shares value 10 with Classic_StdWorld, as Usual_For_All shares 1 with Doodle, so each
		/// compares equal to its twin.
		/// </summary>
		Usual_For_Classic = 10,
		Usual_For_All = 1,


		None = 1000,
	}
	public SkinType skinType;
	public string postfixWithUnderline;
	
	
	public LevelSkin (SkinType skinType_Param, string postfixWithUnderline_Param) {
		skinType = skinType_Param;
		postfixWithUnderline = postfixWithUnderline_Param;
		// Fields are set first, so a failing postfix is kept and only an error is logged.
		if (postfixWithUnderline.Length < 2) {
			Debug.LogError ("LevelSkin. postfixWithUnderline_Param is too small = " + postfixWithUnderline_Param +  ". [LevelSkin. ]");
			return;
		}
		if (postfixWithUnderline[0] != '_') {
			Debug.LogError ("LevelSkin. postfixWithUnderline_Param firs symb is not'_': " + postfixWithUnderline + ". [LevelSkin. ]");
			return;
		}
	}

	public static LevelSkin Get (LevelSkin[] arr, SkinType skinGet) {
		// First match wins; with no match, an empty array yields null.
		foreach (LevelSkin skin in arr) {
			if (skin.skinType == skinGet) {
				return skin;
			}
		}
		
		// Else:
		Debug.LogError ("LevelSkin Get. Not found skinGet = " + skinGet + ". [LevelSkin. ]");
		Debug.LogError ("    Returning [0] (if present)");
		if (arr.Length <= 0) {
			return null;
		}
		return arr [0];
	}
}
