using UnityEngine;
using System;

public static class ReflectionProcsMy {

	/// <summary>
	/// Class_s the is_ sam or sub of.
	/// Is class same of baseClass or his sub-class.
	/// </summary>
	/// <returns><c>true</c>, if class is same as or a subclass of baseClass, <c>false</c> otherwise.</returns>
	/// <param name="sameOrSubClass">Same or sub class.</param>
	/// <param name="baseClass">Base class.</param>
	public static bool Class_Is_SameOrSubOf (System.Type sameOrSubClass, System.Type baseClass)
	{
		if (baseClass == null) {
			Debug.LogError ("ReflectionMy. baseClass is null. [ReflectionMy. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
			return false;
		}
		
		if (sameOrSubClass == null) {
			Debug.LogError ("ReflectionMy. sameOrSubClass is null. [ReflectionMy. " + System.Reflection.MethodBase.GetCurrentMethod ().Name + "]");
			return false;
		}

		if(sameOrSubClass == baseClass) return true;
		
		return sameOrSubClass.IsSubclassOf (baseClass);
		
		
	}
	
	public static bool Class_Is_SameOrSubOf (Component comp, System.Type baseClass)
	{
		return ReflectionProcsMy.Class_Is_SameOrSubOf (comp.GetType (), baseClass);
	}
}
