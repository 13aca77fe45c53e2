using UnityEngine;
using System.Reflection;

namespace Math_NS {
	public struct Sphere {
		public Vector3 center;
		public float radius;

		public Sphere (Vector3 center_Param, float radius_Param) {
			center = center_Param;
			radius = radius_Param;
		}

		/// <summary>
		/// Takes the collider's local center and radius with no scale applied. A null collider
		/// gives a zero sphere with an error.
		/// </summary>
		public Sphere (SphereCollider sphereColl) {
			if (!sphereColl)
			{
				Debug.LogError("Sphere. !sphereColl. ["+"Sphere. "+MethodBase.GetCurrentMethod().Name+"]");
				center = Vector3.zero;
				radius = 0f;
				return;
			}

			center = sphereColl.center;
			radius = sphereColl.radius;
		}

		// Radius is scaled by the lossy scale that scaleSelect chooses from X, Y, Z
		public Sphere LocalToWorld_KeepSelf (Transform tr, ProcsUnityMy.ScaleXYZ_Select scaleSelect) {
			return new Sphere (tr.TransformPoint(center), radius * ProcsUnityMy.ScaleXYZ_Select_LossyScalse(scaleSelect, tr));
		}
		/// <summary>
		/// This changes the struct itself. When called on a copy, such as a local holding an array
		/// element, the array is not updated.
		/// </summary>
		public void LocalToWorld_SelfConvert (Transform tr, ProcsUnityMy.ScaleXYZ_Select scaleSelect) {
			center = tr.TransformPoint(center);
			radius *= ProcsUnityMy.ScaleXYZ_Select_LossyScalse(scaleSelect, tr);
		}
	}
}
