using System.Collections;
using UnityEngine;
using System.Reflection;  // MethodInfo




namespace Math_NS
{
	// Note: only first 6 are Primitives
	public struct CollidersInfo
	{
		// We use Arrays, not ArrayList to easy convert to One Multi ArrayList

		public Component [] box_Comp;
		/// <summary>
		/// Being a struct, a default instance holds null arrays and colliders; copies share the
		/// same arrays.
		/// </summary>
		public BoxCollider boxColl;  // null is not here

		public Component [] sphere_Comp;
		public SphereCollider sphereColl;  // null is not here

		public Component [] capsule_Comp;
		public CapsuleCollider capsuleColl;  // null is not here

		/// <summary>
		/// CharacterController and WheelCollider also derive from Collider.
		/// </summary>
		public Component [] character_Comp;
		public CharacterController characterCont;

		public Component [] wheel_Comp;
		public WheelCollider wheelColl;

		public Component [] mesh_Comp;
		public MeshCollider meshColl;  // null is not here

		// We sum all Comps of Colliders, except Allground LittleBox - make it -1 somwhere (?) if must
		public int totalCount;
	}  // struct CollidersInfo
}  // NS
