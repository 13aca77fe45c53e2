using UnityEngine;
using System.Reflection;

namespace Math_NS {
	public static class Colliders {
		// Local sphere that holds the whole collider (box: its half diagonal, in XY only if xy_Only)
		public static bool Collider_Inscribe_To_Sphere (out Sphere sphere, Collider coll, bool xy_Only) {
			sphere = new Sphere();

			SphereCollider sphereColl = coll as SphereCollider;
			if (sphereColl)
			{
				sphere = new Sphere(sphereColl);
				return true;
			}

			BoxCollider boxColl = coll as BoxCollider;
			if (boxColl)
			{
				sphere = new Box(boxColl).Sphere_ThisBox_Fully_Inscribed(xy_Only);
				return true;
			}

			Debug.LogError("Colliders. Collider is not a sphere or a box. coll = "+DebugMy.Hier(coll)+". ["+"Colliders. "+MethodBase.GetCurrentMethod().Name+"]");
			return false;
		}
	}
}
