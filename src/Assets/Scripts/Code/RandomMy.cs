using UnityEngine;

public class RandomMy
{

	public enum RandomAlign
	{
		Center = 0,
		Min = -1,
		Max = 1,
		Error = 100
	}
	
	/// <summary>
	/// Возвращает рандомное значение привязывая его к align, при failsafe - рандом между [min,max]
	/// </summary>
	/// <returns>The range_ ext.</returns>
	/// <param name="min">Minimum.</param>
	/// <param name="max">Max.</param>
	/// <param name="size_Inside">Size_ inside.</param>
	/// <param name="size_Cant_Align">Size_ cant_ align.</param>
	public static float Range_Ext (float min, float max, float size_Inside, RandomAlign size_Cant_Align)
	{

		if (size_Inside <= 0) {
			return Random.Range (min, max);
		}
		
		// The span is too small, so the start comes from the align value. For example, with
		// Center, min 0, max 4 and size_Inside 6 give -1.
		if (size_Inside > (max - min)) {
			
			switch (size_Cant_Align) {
				
			case RandomAlign.Center:
				return min + (((max - min) - size_Inside) / 2f);
			case RandomAlign.Min:
				return min;
			case RandomAlign.Max:
				return max - size_Inside;
				
			default:
				Debug.LogError ("RandomMy. Random_Range_Ext. Unknown align. Use Center. Align = " + size_Cant_Align +
					". size_Inside = " + size_Inside + ". min = " + min + ". max = " + max);
				return min + (((max - min) - size_Inside) / 2f);
			}
		}
		
		// Returns a start point such that start + size_Inside stays within max. For example, min
		// 0, max 10 and size_Inside 3 give a start in [0, 7].
		return Random.Range (min, max - size_Inside);
		
	}
	
	/// <summary>
	/// Range to int, with include max!
	/// It's return rounded value of frandom(min-.5, max+.5)
	/// </summary>
	/// <returns>The range_ integer_ max includes.</returns>
	/// <param name="min">Minimum (int).</param>
	/// <param name="max">Max (int).</param>
	public static int Range_Integer_MaxIncludes (int min, int max)
	{
		if (min > max) {
			Debug.LogError ("Random_Range_Integer_MaxIncludes. Min>Max. min=" + min + ". max=" + max + ". Returning min.");
			return min;
		}
		
		float f_min = ((float)min) - .5f;
		float f_max = ((float)max) + .5f;
		
		float need = Random.Range (f_min, f_max);
		int rounded = Mathf.RoundToInt (need);
		
		// The float Random.Range can return either end, and RoundToInt rounds halves to even, so
		// the result can land one past min or max. The clamps pull it back.
		if (rounded < min) {
			rounded = min;
		}
		if (rounded > max) {
			rounded = max;
		}
		
		return rounded;
	}
	
	/// <summary>
	/// Range to int, skip max!
	/// </summary>
	/// <returns>The range_ integer_ skip max.</returns>
	/// <param name="min">Minimum.</param>
	/// <param name="max">Max.</param>
	public static int Range_Integer_SkipMax (int min, int max)
	{
		// The int Random.Range excludes max, and it returns min when min equals max.
		return Random.Range (min, max);
	}
	
	/// <summary>
	/// Range_s the vector normal_ from_ two vectors.
	/// Returns random vector, normalized, with x,y and z between those of v1 and v2
	/// </summary>
	/// <returns>The vector normal_ from_ two vectors.</returns>
	/// <param name="v1">V1.</param>
	/// <param name="v2">V2.</param>
	public static Vector3 Range_VectorNormal_From_TwoVectors (Vector3 v1, Vector3 v2)
	{
		Vector3 toReturn;
		toReturn.x = Random.Range (v1.x, v2.x);
		toReturn.y = Random.Range (v1.y, v2.y);
		toReturn.z = Random.Range (v1.z, v2.z);
		// A zero vector stays zero after Normalize.
		toReturn.Normalize ();
		return toReturn;
	}

	public static int ArrayIndex(int arrLength)
	{
		// An arrLength of 0 still returns 0, which is not a valid index.
		return Range_Integer_SkipMax (0, arrLength);
	}

	public static int ArrayIndex(Object[] arr)
	{
		if (arr == null) 
		{
			Debug.LogError("RandomMy. arr is null. Returning -1.. [RandomMy. " + System.Reflection.MethodBase.GetCurrentMethod().Name + "]");
			return -1;
		}

		return ArrayIndex(arr.Length);
	}

	public static int Element_From_Array (int[] arr, bool noErrorIfNotFound = false, int value_On_NoArray = 0)
	{
		if (arr == null) {
			if (!noErrorIfNotFound)
				Debug.LogError ("RandomMy. Element_From_Array. int[]. Array is null.");
			return value_On_NoArray;
		}
		
		if (arr.Length == 0) {
			if (!noErrorIfNotFound)
				Debug.LogError ("RandomMy. Element_From_Array. int[]. Array length is 0.");
			return value_On_NoArray;
		}
		
		return arr [RandomMy.Range_Integer_SkipMax (0, arr.Length)];
	}

	public static int Element_From_Array (int[] arr, int default_Value)
	{
		// Errors are never logged here, and default_Value is returned for a null or empty array.
		return RandomMy.Element_From_Array (arr, true, default_Value);
	}
}
