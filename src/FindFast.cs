/*
 * Keeps a snapshot of a GameObject's descendants so that children can be found by name, prefix or
 * delimited part, or switched on and off together, without walking the hierarchy on each query.
 * FindFast is the component form of this. On Awake it builds one FindFastClear from its inspector
 * fields and passes every query on to it. If that has not happened yet, it logs an error and
 * returns null or false. FindFastClear collects transforms through ProcsUnityMy in Reset, filters
 * them by required component types and by whether the root counts, and stores what is left in
 * resultGameObjects. Queries scan that array from the start and return the first match.
 */
using UnityEngine;
using System;
using System.Collections;

public class FindFast : BaseMono {
	/// <summary>
	/// Passed unchanged to FindFastClear. When procsUnityMy_Redundancy is on, Reset accepts only -1
	/// here.
	/// </summary>
	public int childDeep = -1;
	public bool includeInactive = true;
	public bool includeSelf = false;
	
	public bool procsUnityMy_Redundancy = false;

	/// <summary>
	/// Runtime-only state. The attribute keeps Unity from saving these fields, so each loaded
	/// instance builds its finder again.
	/// </summary>
	[System.NonSerialized]
	public bool initialized = false;
	[System.NonSerialized]
	public FindFastClear finder;
	
	public GameObject FindFast_Name (string name, bool noErrorIfNot = false) {
		// This goes through FindFastClear's operator !, which is true only when finder is a null
		// reference, meaning Initialize has not run yet.
		if (!finder) {
			Debug.LogError ("FindFast. No finder. obj = " + DebugMy.Hier (gameObject) + ". [FindFast. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
			return null;
		}
		return finder.FindFast_Name (name, noErrorIfNot);
	}
	
	public GameObject FindFast_Prefix (string prefix, bool noErrorIfNot = false) {
		if (!finder) {
			Debug.LogError ("FindFast. No finder. obj = " + DebugMy.Hier (gameObject) + ". [FindFast. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
			return null;
		}
		return finder.FindFast_Prefix (prefix, noErrorIfNot);
	}
	public GameObject FindFast_Part (string part, bool noErrorIfNot = false, string delimiters = " .,") {
		if (!finder) {
			Debug.LogError ("FindFast. No finder. obj = " + DebugMy.Hier (gameObject) + ". [FindFast. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
			return null;
		}
		return finder.FindFast_Part (part, noErrorIfNot, delimiters);
	}
	public bool SetActive_All (bool active, bool slow_By_ProcsUnityMy_Tweaks) {
		if (!finder) {
			Debug.LogError ("FindFast. No finder. obj = " + DebugMy.Hier (gameObject) + ". [FindFast. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
			return false;
		}
		return finder.SetActive_All (active, slow_By_ProcsUnityMy_Tweaks);
	}
	
	/// <summary>
	/// The flag turns the second of the Awake and Start calls into a no-op, so the finder is built
	/// once from the field values present at Awake.
	/// </summary>
	void Initialize () {
		if (initialized) {
			return;
		}
		finder = new FindFastClear (gameObject, includeInactive, childDeep, includeSelf, procsUnityMy_Redundancy);
		initialized = true;
	}


	void Start () {
		Initialize ();
	}
	/// <summary>
	/// Awake runs before any Start in the scene, so other scripts can query this component from
	/// their own Start.
	/// </summary>
	void Awake () {
		Initialize ();
	}

	/// <summary>
	/// Returns null when the component is missing. noError_If_NotFound only silences the log, so
	/// callers must still test the result.
	/// </summary>
	public static FindFast Get (GameObject obj, bool noError_If_NotFound) {
		FindFast scr = obj.GetComponent (typeof(FindFast)) as FindFast;
		if (!scr) {
			if (!noError_If_NotFound) {
				Debug.LogError ("FindFast. No component in obj = " + DebugMy.Hier (obj) + ". [FindFast. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
			}
		}
		return scr;
	}
	
}


/// <summary>
/// Nothing updates this snapshot when the hierarchy changes. Call Reset again after adding,
/// removing or renaming children.
/// </summary>
public class FindFastClear {
	public GameObject mainObj;

	public bool includeInactive = true;
	public int childDeep = -1;
	public bool includeSelf = false;

	public bool procsUnityMy_Redundancy = false;
	/// <summary>
	/// Holds the unfiltered transform array from the last Reset that passed the redundancy checks.
	/// Otherwise it is null.
	/// </summary>
	public Component[] procsUnityMy_TransformAsCompArr_FullDeep = null; // For procsUnityMy_Redundancy

	
	
	/// <summary>
	/// The required component types. With typesContain_Any, one present type admits an object;
	/// without it, all types must be present. Null turns the filter off.
	/// </summary>
	public Type[] typesContain = null;
	public bool typesContain_Any = true;
	public bool typesContain_Components_ZeroIndex_CollectIs = false;

	/// <summary>
	/// Parallel to resultGameObjects: entry i is the typesContain[0] component of
	/// resultGameObjects[i].
	/// </summary>
	public Component[] resultComponents_ZeroIndex;

	public GameObject[] resultGameObjects;
	
	
	public FindFastClear (
		GameObject param__mainObj,
		bool param__includeInactive = true, 
		int param__childDeep = -1, 
		bool param__includeSelf = false,

		bool param__procsUnityMy_Redundancy = false,
		Type[] param__typesContain = null,
		bool param__typesContain_Any = true,
		bool param__typesContain_Components_ZeroIndex_CollectIs = false
	) {

		// Params
		mainObj = param__mainObj;
		// A null root leaves resultGameObjects null, so Length then logs an error and reports 0.
		if (!mainObj) {
			Debug.LogError ("FindFastClear. !mainObj. [FindFastClear. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
			return;
		}
		includeInactive = param__includeInactive;
		childDeep = param__childDeep;
		includeSelf = param__includeSelf;

		procsUnityMy_Redundancy = param__procsUnityMy_Redundancy;
		typesContain = param__typesContain;
		typesContain_Components_ZeroIndex_CollectIs = param__typesContain_Components_ZeroIndex_CollectIs;
		typesContain_Any = param__typesContain_Any;


		// All settings must be assigned before this call, because Reset reads them to build the
		// results.
		if (!Reset ()) {
			Debug.LogError ("FindFastClear. !Reset. mainObj = " + DebugMy.Hier (mainObj) + ". [FindFastClear. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
			return;
		}
	}


	public int Length {
		get {
			if (resultGameObjects == null) {
				Debug.LogError ("FindFastClear. Not intialized. mainObj = " + DebugMy.Hier (mainObj) + ". [FindFastClear. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
				return 0;
			}
			return resultGameObjects.Length;
		}
	}


	public bool Reset () {
		// Each call rebuilds the results from the current hierarchy. The order of trArr decides
		// which object the FindFast_ methods return first.
		Component[] trArr = ProcsUnityMy.GetComponentsInChildren_Dividers (mainObj, typeof(Transform), includeInactive, true, true, childDeep);

		if (trArr == null) {
			Debug.LogError ("FindFastClear. trArr null. mainObj = " + DebugMy.Hier (mainObj) + ". [FindFastClear. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
			return false;
		}

		// Cleared first, so an array kept by an earlier call does not survive a Reset that fails
		// or has redundancy turned off.
		procsUnityMy_TransformAsCompArr_FullDeep = null;
		if (procsUnityMy_Redundancy) {
			// The kept array must cover the whole hierarchy, inactive objects included. A depth
			// limit, or excluding inactive objects, makes Reset fail before any results are
			// rebuilt.
			if (childDeep != -1) {
				Debug.LogError ("FindFastClear. procsUnityMy_Redundancy but not full childDeep. mainObj = " + DebugMy.Hier (mainObj) + ". [FindFastClear. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
				return false;
			}
			if (!includeInactive) {
				Debug.LogError ("FindFastClear. procsUnityMy_Redundancy but not includeInactive. mainObj = " + DebugMy.Hier (mainObj) + ". [FindFastClear. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
				return false;
			}

			procsUnityMy_TransformAsCompArr_FullDeep = trArr;
		}

		ArrayList listSelected = new ArrayList();
		foreach (Transform trCur in trArr) {

			// Selection with typesContain:
			if (typesContain != null) {
				// Example with typesContain {A, B} and an object that has only B. In Any mode, B
				// matches, the count jumps to 2 and the object passes. In all-types mode, the
				// count ends at 1, not 2, so the object is skipped. An empty array gives 0 == 0
				// and admits every object.
				int typesFoundCnt = 0;
				foreach (Type typeCur in typesContain) {
					if (trCur.gameObject.GetComponent (typeCur)) {
						typesFoundCnt ++;
						if (typesContain_Any) {
							typesFoundCnt = typesContain.Length;
							break;
						}
					}
				}
				if (typesFoundCnt != typesContain.Length) { // Skip this Transform
					continue;
				}
			}

			// Else: 
			if ((!includeSelf) && (trCur == mainObj.transform)) {
				continue;
			}

			listSelected.Add (trCur);
		}
		
		
		// Do fill: resultGameObjects
		resultGameObjects = new GameObject[listSelected.Count];
		// resultGameObjects is replaced here, before the component checks below. A later false
		// return therefore still leaves the new object list in place.
		for (int i = 0; i < listSelected.Count; i ++) {
			resultGameObjects[i] = (listSelected[i] as Transform).gameObject;
			if (!resultGameObjects [i]) {
				Debug.LogError ("FindFastClear. Somehoe resultGameObjects[i] is null. (listSelected[i] as Transform) =  " + DebugMy.Hier(listSelected[i] as Transform) + ". mainObj = " + DebugMy.Hier (mainObj) + ". [FindFastClear. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
			}
		}
		
		
		// Do fill: resultComponents_ZeroIndex
		if (typesContain_Components_ZeroIndex_CollectIs) {
			if (typesContain == null) {
				Debug.LogError ("FindFastClear. typesContain_Components_ZeroIndex but no typesContain. mainObj = " + DebugMy.Hier (mainObj) + ". [FindFastClear. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
				return false;
			}
			if (typesContain.Length <= 0) {
				Debug.LogError ("FindFastClear. typesContain_Components_ZeroIndex but typesContain.Length <= 0. mainObj = " + DebugMy.Hier (mainObj) + ". [FindFastClear. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
				return false;
			}

			resultComponents_ZeroIndex = new Component [resultGameObjects.Length];
			for (int i = 0; i < resultGameObjects.Length; i++) {
				// In Any mode an object may have been admitted through a type other than
				// typesContain[0]. GetComponent then yields null, Reset returns false, and the
				// later entries stay null.
				resultComponents_ZeroIndex[i] = resultGameObjects[i].GetComponent(typesContain[0]);
				if (!resultComponents_ZeroIndex[i]) {
					Debug.LogError ("FindFastClear. typesContain_Components_ZeroIndex_CollectIs. Not found type in resultGameObjects[i] = " + DebugMy.Hier(resultGameObjects[i]) + " type = " + typesContain[0] + ". mainObj = " + DebugMy.Hier (mainObj) + ". [FindFastClear. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
					return false;
				}
			}
		}
		
		return true;
	}
	
	
	
	/// <summary>
	/// Uses exact string equality. When names repeat, only the first object in list order is
	/// returned.
	/// </summary>
	public GameObject FindFast_Name (string name, bool noErrorIfNot = false) {
		foreach (GameObject objCur in resultGameObjects) {
			if (objCur.name == name) {
				return objCur;
			}
		}
		if (!noErrorIfNot) {
			Debug.LogError ("FindFastClear. Cant find: " + name + ". mainObj = " + DebugMy.Hier (mainObj) + ". [FindFastClear. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
		}
		return null;
	}
			
	/// <summary>
	/// Same linear scan as FindFast_Name, but the match test is left to StrMy.Prefix_IsIn. Returns
	/// null when nothing matches.
	/// </summary>
	public GameObject FindFast_Prefix (string prefix, bool noErrorIfNot = false) {
		foreach (GameObject objCur in resultGameObjects) {
			if (StrMy.Prefix_IsIn (objCur.name, prefix, true)) {
				return objCur;
			}
		}
		if (!noErrorIfNot) {
			Debug.LogError ("FindFastClear. Cant find prefix: " + prefix + ". mainObj = " + DebugMy.Hier (mainObj) + ". [FindFastClear. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
		}
		return null;
	}
	/// <summary>
	/// The delimiters go straight to StrMy.Part_IsIn_Delimited, which decides how the name is
	/// split. The default is space, dot and comma.
	/// </summary>
	public GameObject FindFast_Part (string part, bool noErrorIfNot = false, string delimiters = " .,") {
		foreach (GameObject objCur in resultGameObjects) {
			if (StrMy.Part_IsIn_Delimited (objCur.name, part, true, delimiters)) {
				return objCur;
			}
		}
		if (!noErrorIfNot) {
			Debug.LogError ("FindFastClear. Cant find part: '" + part + "'. delimiters: '" + delimiters + "'. mainObj = " + DebugMy.Hier (mainObj) + ". [FindFastClear. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
		}
		return null;
	}
	/// <summary>
	/// The flag sends each listed object through ProcsUnityMy.ObjectAndChildren_Active_UseTweaks
	/// instead of a plain SetActive. Either way every listed object is visited, even one nested
	/// under another listed object.
	/// </summary>
	public bool SetActive_All (bool active, bool slow_By_ProcsUnityMy_Tweaks) {
		if (resultGameObjects == null) {
			Debug.LogError ("FindFastClear. No resultGameObjects. mainObj = " + DebugMy.Hier (mainObj) + ". [FindFastClear. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
			return false;
		}
		foreach (GameObject objCur in resultGameObjects) {
			if (slow_By_ProcsUnityMy_Tweaks) {
				ProcsUnityMy.ObjectAndChildren_Active_UseTweaks (objCur, active);
			} else {
				objCur.SetActive (active);
			}
		}
		return true;
	}


	/// <summary>
	/// Compares references over the snapshot. A result of -1 means the object is absent or the list
	/// was never built; only the second case is logged.
	/// </summary>
	public int IndexOf_GameObject (GameObject objToFind) {
		if (resultGameObjects == null) {
			Debug.LogError ("FindFastClear. No resultGameObjects. objToFind = " + DebugMy.Hier (objToFind) + ". mainObj = " + DebugMy.Hier (mainObj) + ". [FindFastClear. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
			return -1;
		}
		for (int j = 0; j < resultGameObjects.Length; j++) {
			if (resultGameObjects [j] == objToFind) {
				return j;
			}
		}
		return -1;
	}
	/// <summary>
	/// Because the two arrays are parallel, the returned index also addresses the owning object in
	/// resultGameObjects.
	/// </summary>
	public int IndexOf_component_ZeroIndex (Component comp) {
		if (resultComponents_ZeroIndex == null) {
			Debug.LogError ("FindFastClear. No resultComponents_ZeroIndex. comp = " + DebugMy.Hier (comp) + ". mainObj = " + DebugMy.Hier (mainObj) + ". [FindFastClear. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
			return -1;
		}
		for (int j = 0; j < resultComponents_ZeroIndex.Length; j++) {
			if (resultComponents_ZeroIndex [j] == comp) {
				return j;
			}
		}
		return -1;
	}







	/// <summary>
	/// Lets an instance stand in a condition such as if (finder), giving true exactly for a
	/// non-null reference. The class overloads no ==, so p == null compares references.
	/// </summary>
	public static bool operator true (FindFastClear p) {
		if (p == null) { // If FindFastClear NOT defined: scr = null, probably
			return false;
		}
		else {
			return true;
		}
	}
	public static bool operator false (FindFastClear p) {
		if (p == null) { // If FindFastClear NOT defined: scr = null, probably
			return false;
		}
		else {
			return true;
		}
	}
	/// <summary>
	/// Behind FindFast's !finder checks. Returns true only for a null reference.
	/// </summary>
	public static bool operator ! (FindFastClear p) {
		if (p != null) {
			return false;
		}
		else { // If FindFastClear NOT defined: scr = null, probably
			return true;
		}
	}

}
