/*
 * Describes one named, weighted step of a loading sequence and offers static helpers over an
 * ArrayList of such steps. The helpers look steps up by index or name and sum the weight of all
 * steps before a given one or of the whole list. Lookups report problems through Unity's error log
 * and return null or -1 rather than throwing.
 */
using System.Reflection; //for Name method
using System.Collections;

public class LoadingProgress_Part {
	//string  
    public string   name; //to check ERROR. "" == Sys()

	//float  
	public float size; //"1" - это для обычного, такого как "Загружаю задание №" + levelIndexNumber.ToString() + ", ждите..." (но не идеально, ну или для теста)
	public float weight; // -- in units. 7 seconds, and if 5 seconds more be added, then will be 12 seconds... But 7, 12 etc numbers can be changed later. Right now units == sec

    //constructor
	public LoadingProgress_Part (string param_Name, float param_Weight, float param_Size = 1) {
		name = param_Name;
		
		weight = param_Weight;
		// Zero or negative weight or size is logged but still stored.
		if (weight <= 0) { UnityEngine.Debug.LogError("LoadingProgress_Part. weight <= 0. name = " + name + ". [" + "LoadingProgress_Part. " + MethodBase.GetCurrentMethod().Name + "]"); }

		size   = param_Size;
        if (size <= 0) { UnityEngine.Debug.LogError("LoadingProgress_Part. size <= 0. name = "   + name + ". [" + "LoadingProgress_Part. " + MethodBase.GetCurrentMethod().Name + "]"); }
	}
	/// <summary>
	/// Returns null with a logged error for an index out of range or an entry that is not a
	/// LoadingProgress_Part.
	/// </summary>
	public static LoadingProgress_Part Get(ArrayList list, int index) {
		if (index       < 0) { UnityEngine.Debug.LogError("LoadingProgress_Part. index < 0. ["                                                                                + "LoadingProgress_Part. " + MethodBase.GetCurrentMethod().Name + "]"); return null; }
		if (index >= list.Count) { UnityEngine.Debug.LogError("LoadingProgress_Part. index >= list.Count. ["                                                                           + "LoadingProgress_Part. " + MethodBase.GetCurrentMethod().Name + "]"); return null; }
		LoadingProgress_Part  part = list[index] as LoadingProgress_Part;
		if (part == null) { UnityEngine.Debug.LogError("LoadingProgress_Part. null at index = " + index + ". ["                                                                       + "LoadingProgress_Part. " + MethodBase.GetCurrentMethod().Name + "]"); return null; }
		return part;
	}
	
	public static LoadingProgress_Part Get(ArrayList list, string nameFind) {
		// An unknown name gives IndexOf's -1, so Get logs the bad index and this method logs the
		// name as well before returning null.
		LoadingProgress_Part  part = Get(list, IndexOf(list, nameFind));
		if (part == null) { UnityEngine.Debug.LogError("LoadingProgress_Part. null at name = " + nameFind + ". ["                                                                      + "LoadingProgress_Part. " + MethodBase.GetCurrentMethod().Name + "]"); return null; }
		return part;
	}
	
	/// <summary>
	/// Returns -1 when nothing matches; on a second match it logs the duplicate and returns the
	/// first match's index.
	/// </summary>
	public static int IndexOf(ArrayList list, string nameFind) {
		int   indexFind = -1;
		for (int i = 0; i < list.Count; i++) {       LoadingProgress_Part  part = list[i] as LoadingProgress_Part;
			if (part.name == nameFind) {
				if (indexFind >= 0) { UnityEngine.Debug.LogError("LoadingProgress_Part. IndexOf. Diblicated name: " + nameFind + ". ["                                               + "LoadingProgress_Part. " + MethodBase.GetCurrentMethod().Name + "]"); return indexFind; }
				indexFind = i;
			}
		}
		return indexFind;
	}
	
	/// <summary>
	/// Sums the weights of entries 0 to indexNotInclude - 1. For weights 7, 5 and 3, index 2 gives
	/// 12 and WeightTotal gives 15, while an index of 0 or -1 gives 0.
	/// </summary>
	public static float WeightBefore(ArrayList list, int indexNotInclude) {
		float  weight = 0;
		for (int i = 0; i < indexNotInclude; i++) {       LoadingProgress_Part  part = list[i] as LoadingProgress_Part;
			weight += part.weight;
		}
		return weight;
	}
	/// <summary>
	/// An unknown name yields index -1 and so a weight of 0.
	/// </summary>
	public static float WeightBefore (ArrayList list, string nameFind) {
        return WeightBefore(list, IndexOf(list, nameFind));
	}

	public static float WeightTotal (ArrayList list) {
        return WeightBefore(list, list.Count);
    }
	
	//methods
    public string Log() {
        string str = "LoadingProgress_Part: '" + name + "'; Weight = " + weight + "; Size = " + size + ".";
        return str;
    }

    /// <summary>
    /// Non-null parts are true. Operator false also returns true for them and false for null, and !
    /// is true only for null.
    /// </summary>
    public static bool operator true(LoadingProgress_Part p) {
        if (p == null) { return false; }
        return true; //always true, because if p != null it would be used
    }
    public static bool operator false(LoadingProgress_Part p) {
        if (p == null) { return false; }
        return true;
    }
    public static bool operator !(LoadingProgress_Part p) {
        if (p != null) { return false; }
        return true;
    }
}
