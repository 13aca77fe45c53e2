/*
 * Axis-aligned box stored as a min and a max corner, built from a point, two corners, a
 * BoxCollider, a point cloud, or a centre and size. Any axis where min equals max can be given
 * thickness with Delta_0_Fix, and -1 means "leave this axis alone". Intersection works by clamping
 * a copy of the first box to the second. Containment is decided by intersecting and then checking
 * the result equals the original box. The remaining members derive centres, sizes, flipped edges,
 * sphere radii, scaled boxes and transformed boxes from the two corners.
 */
using UnityEngine;
using System.Reflection;

namespace Math_NS {
	public struct Box {
		/// <summary>
		/// All corners at the origin, so the box has zero size.
		/// </summary>
		public static Box zero = new Box();
		/// <summary>
		/// A unit cube centred at the origin. The constructor's default -1 delta leaves it
		/// unchanged.
		/// </summary>
		public static Box size1_Center0 = new Box(new Vector3(-0.5f, -0.5f, -0.5f), new Vector3(0.5f, 0.5f, 0.5f));
		public Vector3 min;
		public Vector3 max;
		
		public Box (Vector3 point) {
			min = point;
			max = point;
		}

		/// <summary>
		/// A z delta of -1 is the marker for "no fix", so -1 itself can never be applied as a
		/// thickness. Any other value gives a flat Z axis that thickness.
		/// </summary>
		public Box (Vector3 min_Prarm, Vector3 max_Param, float z_Delta_If0 = -1) {
			min = min_Prarm;
			max = max_Param;
			if (z_Delta_If0 != -1)
				Delta_0_Fix (-1, -1, z_Delta_If0);
		}
		/// <summary>
		/// Builds a box that is flat on Z at 0. Passing -1 logs an error and leaves the box
		/// zero-thick on Z.
		/// </summary>
		public Box (float min_X, float min_Y, float max_X, float max_Y,  float z_Delta) {
			min = new Vector3(min_X, min_Y, 0);
			max = new Vector3(max_X, max_Y, 0); 
			if (z_Delta == -1)
				Debug.LogError("Box. Make from X,Y. But z_Delta == -1. Not right! Keeping 0. . ["+"Box. "+MethodBase.GetCurrentMethod().Name+"]");
			else
				Delta_0_Fix (-1, -1, z_Delta);
		}

		/// <summary>
		/// Bounds are center ± size/2 in the collider's local space; no transform is applied.
		/// Center (0,1,0) with size (2,2,2) gives min (-1,0,-1) and max (1,2,1).
		/// </summary>
		public Box (BoxCollider boxColl) {
			min = new Vector3();
			max = new Vector3();
			if (!boxColl)
			{
				// A missing collider leaves both corners at the origin.
				Debug.LogError("Box. !boxColl. ["+"Box. "+MethodBase.GetCurrentMethod().Name+"]");
				return;
			}
			
			Vector3 boxColl_Box_Pos_Min = boxColl.center;
			boxColl_Box_Pos_Min.x -= boxColl.size.x/2f;
			boxColl_Box_Pos_Min.y -= boxColl.size.y/2f;
			boxColl_Box_Pos_Min.z -= boxColl.size.z/2f;
			
			Vector3 boxColl_Box_Pos_Max = boxColl.center;
			boxColl_Box_Pos_Max.x += boxColl.size.x/2f;
			boxColl_Box_Pos_Max.y += boxColl.size.y/2f;
			boxColl_Box_Pos_Max.z += boxColl.size.z/2f;
			
			min = boxColl_Box_Pos_Min;
			max = boxColl_Box_Pos_Max;
		}

		public Box (Vector3[] vArr, float z_Delta_If0 = -1) {
			min = new Vector3();
			max = new Vector3();

			if (vArr == null)
			{
				Debug.LogError("Box. vArr is null.. ["+"Box. "+MethodBase.GetCurrentMethod().Name+"]");
				return;
			}
			
			// A single point is only logged; the box is still built and has zero size.
			if (vArr.Length < 2)
				Debug.LogError("Box. vArr length < 2.. ["+"Box. "+MethodBase.GetCurrentMethod().Name+"]");
			
			// Starting min at +Float_Huge and max at -Float_Huge lets the first point set both
			// corners. An empty array leaves min above max, which the checks below log.
			min = new Vector3 (MathMy.Float_Huge,MathMy.Float_Huge,MathMy.Float_Huge);
			max = new Vector3 (-MathMy.Float_Huge,-MathMy.Float_Huge,-MathMy.Float_Huge);
			foreach (Vector3 v in vArr)
			{
				if (min.x > v.x)
					min.x = v.x;
				if (min.y > v.y)
					min.y = v.y;
				if (min.z > v.z)
					min.z = v.z;
				if (max.x < v.x)
					max.x = v.x;
				if (max.y < v.y)
					max.y = v.y;
				if (max.z < v.z)
					max.z = v.z;
			}
			if (min.x > max.x)
				Debug.LogError("Box. Invalide box. min.x>max.x. ["+"Box. "+MethodBase.GetCurrentMethod().Name+"]");
			if (min.y > max.y)
				Debug.LogError("Box. Invalide box. min.x>max.x. ["+"Box. "+MethodBase.GetCurrentMethod().Name+"]");
			if (min.z > max.z)
				Debug.LogError("Box. Invalide box. min.x>max.x. ["+"Box. "+MethodBase.GetCurrentMethod().Name+"]");

			if (z_Delta_If0 != -1f)
				Delta_0_Fix (-1, -1, z_Delta_If0);
		}
		
		
		
		/// <summary>
		/// Centre (4,2) with size (2,6) gives min (3,-1,0) and max (5,5,0), after which z_Delta
		/// thickens Z unless it is -1.
		/// </summary>
		public static Box Make_CenterSize (float cent_X, float cent_Y, float size_X, float size_Y,  float z_Delta) {
			Box box = new Box();
			box.min = new Vector3(cent_X-size_X/2, cent_Y-size_Y/2, 0);
			box.max = new Vector3(cent_X+size_X/2, cent_Y+size_Y/2, 0); 
			
			if (z_Delta == -1)
				Debug.LogError("Box. Make from X,Y. But z_Delta == -1. Not right! Keeping 0. . ["+"Box. "+MethodBase.GetCurrentMethod().Name+"]");
			else
				box.Delta_0_Fix (-1, -1, z_Delta);
			return box;
		}

		
		/// <summary>
		/// A public static, non-readonly value, so any assignment changes it for every reader.
		/// </summary>
		public static float Delta_0_Fix_Collider_Std_Z = 0.1f;

		/// <summary>
		/// r1 arrives as a copy, so clamping it here never changes the caller's box. Each side is
		/// pulled in to r2's side when r2 is tighter; if a clamped min passes its max, the boxes do
		/// not overlap. Because the tests use &lt;= and &gt;=, touching boxes count as overlapping.
		/// For example, X ranges [0,1] and [1,2] give a result of [1,1]. On failure, dst stays a
		/// zero box.
		/// </summary>
		public static bool BoxIntersect_UseBorders (out Box dst, Box r1, Box r2, bool zNoCheck, bool zNoCheck_DstZ_FromR1) {
			dst = new Box();
			
			// separating axis checks etc
			if (r1.min.x <= r2.min.x) // Использую <=, чтобы включить крайние значения
			{ 
				r1.min.x = r2.min.x; //0912 Ранее ставилась не равной второй, а чуть больше. Это было в гугл-примере. 
					// Для коллиженов видать так и нужно было, чтобы анимации не длинились бесконечно. 
					// Но из-за этого: ошибка в геометрии в R1/R2 . Например, есть у фотографии края размером таким-то и позицией. 
					// А по факту размер выше требуемого (типа, оригинален).
					// Из-за этого мы не можем проверить пересекаются ли границы коллиженов вообще, когда xMin одной есть xMax другой!

				if (r1.min.x > r1.max.x)
					return false;
			}
			if (r1.max.x >= r2.max.x) // Использую >=, чтобы включить крайние значения
			{ 
				r1.max.x = r2.max.x;
				if (r1.max.x < r1.min.x)
					return false;
			} 
			if (r1.min.y <= r2.min.y)
			{ 
				r1.min.y = r2.min.y;
				if (r1.min.y > r1.max.y)
					return false;
			}
			if (r1.max.y >= r2.max.y)
			{ 
				r1.max.y = r2.max.y;
				if (r1.max.y < r1.min.y)
					return false;
			} 
			// With zNoCheck, Z never causes a miss. The result takes r2's Z range, or keeps r1's
			// when zNoCheck_DstZ_FromR1 is set.
			if (zNoCheck)
			{
				if (!zNoCheck_DstZ_FromR1)
				{
					r1.min.z = r2.min.z;
					r1.max.z = r2.max.z;
				}
			} 
			else
			{
				if (r1.min.z <= r2.min.z)
				{ 
					r1.min.z = r2.min.z;
					if (r1.min.z > r1.max.z)
						return false;
				}
				if (r1.max.z >= r2.max.z)
				{ 
					r1.max.z = r2.max.z;
					if (r1.max.z < r1.min.z)
						return false;
				} 
			}
			dst = r1;
			return true;
		}
		
		
		
		
		//0919 In boxChecked - ARE included the borders of both boxes!!
		public static bool Box_FullyInside_Other_Is (Box boxChecked, Box boxContainer, bool zNoCheck, bool error_If_Not) {
			Box res;
			// Clamping only moves sides that stick out of the container. A box that is fully
			// inside, borders included, therefore comes back unchanged, and the exact comparison
			// below (tolerance 0) detects that.
			bool partlyInsideOrFullyInside = BoxIntersect_UseBorders (out res, boxChecked, boxContainer, zNoCheck, false);
			if (!partlyInsideOrFullyInside)
			{
				if (error_If_Not)
				{
					Debug.LogError("Box. error_If_Not. Boxes not even intersected. ["+"Box. "+MethodBase.GetCurrentMethod().Name+"]");
					Debug.LogError("     zNoCheck = " + zNoCheck);
					Debug.LogError("        boxChecked = " + boxChecked.DebugStr());
					Debug.LogError("        boxContainer = " + boxContainer.DebugStr());
				}
				return false;
			}
			if (Equ (boxChecked, res, zNoCheck, 0)) //true: Equ, if fully inside
				return true;
			if (error_If_Not)
			{
				Debug.LogError("Box. error_If_Not. Boxes intersected partially. ["+"Box. "+MethodBase.GetCurrentMethod().Name+"]");
				Debug.LogError("     zNoCheck = " + zNoCheck);
				Debug.LogError("        boxChecked = " + boxChecked.DebugStr());
				Debug.LogError("        boxContainer = " + boxContainer.DebugStr());
				Debug.LogError("        intersection = " + res.DebugStr());
			}
			return false;
		}
		
		//0910 Returns delta_0_fix_count_Made.
		public int Delta_0_Fix (float x_Delta_If0, float y_Delta_If0, float z_Delta_If0) {
			int delta_0_fix_count_Made = 0;
			if(x_Delta_If0 != -1 && min.x == max.x)
			{ 
				max.x = min.x + Mathf.Abs(x_Delta_If0);
				delta_0_fix_count_Made++;
			}
			if(y_Delta_If0 != -1 && min.y == max.y)
			{ 
				max.y = min.y + Mathf.Abs(y_Delta_If0);
				delta_0_fix_count_Made++;
			}
			if(z_Delta_If0 != -1 && min.z == max.z)
			{ 
				max.z = min.z + Mathf.Abs(z_Delta_If0);
				delta_0_fix_count_Made++;
			}
			return delta_0_fix_count_Made;
		}

		public Vector3 Center() {
			Vector3 center;
			// Computes the midpoint as min plus half the span.
			center.x = min.x + (max.x - min.x)/2; 
			center.y = min.y + (max.y - min.y)/2;
			center.z = min.z + (max.z - min.z)/2;
			return center;
		}
		
		public Vector3 Center_Replace_Z (float newZ) {
			Vector3 vCenter = Center();
			vCenter.z = newZ;
			return vCenter;
		}
		
		public float Center_X () { return min.x + (max.x - min.x)/2; }
		
		public float Center_Y () { return min.y + (max.y - min.y)/2; }
		
		public float Center_Z () { return min.z + (max.z - min.z)/2; }

		/// <summary>
		/// The result is negative on any axis where min exceeds max.
		/// </summary>
		public Vector3 Size () {
			Vector3 size;
			size.x = max.x - min.x; 
			size.y = max.y - min.y; 
			size.z = max.z - min.z;
			return size;
		}
		
		public float Size_X () { return max.x - min.x; }

		public float Size_Y () { return max.y - min.y; }

		public float Size_Z () { return max.z - min.z; }
		
		//0929 min and max, depending on flip_X (for sprites)
		public float Min_X_Flip (bool flip_X) {
			// When flipped, the min and max edges swap roles on that axis.
			if (flip_X)
				return max.x;
			else
				return min.x;
		}
		/// <summary>
		/// Any negative factor counts as flipped; zero and positive values do not. A factor of -1
		/// returns max.x.
		/// </summary>
		public float Min_X_Flip (float flip_X_Koeff) { if (flip_X_Koeff < 0) return Min_X_Flip (true); else return Min_X_Flip (false); }
		public float Min_Y_Flip (bool flip_Y) {
			if (flip_Y)
				return max.y;
			else
				return min.y;
		}
		public float Min_Y_Flip (float flip_Y_Koeff) { if (flip_Y_Koeff < 0) return Min_Y_Flip (true); else return Min_Y_Flip (false); }
		public float Max_X_Flip (bool flip_X) {
			if (flip_X)
				return min.x;
			else
				return max.x;
		}
		public float Max_X_Flip (float flip_X_Koeff) { if (flip_X_Koeff < 0) return Max_X_Flip (true); else return Max_X_Flip (false); }
		public float Max_Y_Flip (bool flip_Y) {
			if (flip_Y)
				return min.y;
			else
				return max.y;
		}
		public float Max_Y_Flip (float flip_Y_Koeff) { if (flip_Y_Koeff < 0) return Max_Y_Flip (true); else return Max_Y_Flip (false); }
		
		
		/// <summary>
		/// Returns the half-diagonal length, which is the distance from the centre to a corner.
		/// Size (2,2,2) gives √3 ≈ 1.73, and with xy_Only, √2 ≈ 1.41.
		/// </summary>
		public static float SphereRaduis_ThisSize_Fully_Inscribed (Vector3 sizeReady, bool xy_Only) {
			sizeReady.x /= 2;
			sizeReady.y /= 2;
			if (xy_Only)
				sizeReady.z = 0;
			else
				sizeReady.z /= 2;
			return sizeReady.magnitude;
		}
		
		/// <summary>
		/// Uses only sizeReady; this box's own corners are not read.
		/// </summary>
		public float SphereRaduis_ThisBox_Fully_Inscribed (Vector3 sizeReady, bool xy_Only) {
			return SphereRaduis_ThisSize_Fully_Inscribed (sizeReady, xy_Only);
		}
		
		public float SphereRaduis_ThisBox_Fully_Inscribed (bool xy_Only) {
			return SphereRaduis_ThisBox_Fully_Inscribed (Size (), xy_Only);
		}
		
		/// <summary>
		/// The sphere is placed at this box's centre but sized from sizeReady, which can differ
		/// from Size().
		/// </summary>
		public Sphere Sphere_ThisBox_Fully_Inscribed (Vector3 sizeReady, bool xy_Only) {
			float radius = SphereRaduis_ThisBox_Fully_Inscribed (sizeReady, xy_Only);
			return new Sphere(Center(), radius);
		}
		
		public Sphere Sphere_ThisBox_Fully_Inscribed (bool xy_Only) {
			return Sphere_ThisBox_Fully_Inscribed (Size(), xy_Only);
		}
		
		/// <summary>
		/// Half of the larger of the X and Y sides; Z is ignored. For equal sides the Y side is
		/// used, which gives the same value.
		/// </summary>
		public float SphereRaduis_AppropriateInside_ThisBox_By_SideXY_BIGGER (Vector3 sizeReady) {
			if (sizeReady.x>sizeReady.y)
				return sizeReady.x/2f;
			else
				return sizeReady.y/2f;
		}
		
		public float SphereRaduis_AppropriateInside_ThisBox_By_SideXY_BIGGER () {
			return SphereRaduis_AppropriateInside_ThisBox_By_SideXY_BIGGER (Size());
		}
		
		public Sphere Sphere_AppropriateInside_ThisBox_By_SideXY_BIGGER (Vector3 sizeReady) {
			float radius = SphereRaduis_AppropriateInside_ThisBox_By_SideXY_BIGGER (sizeReady);
			return new Sphere(Center(), radius);
		}
		
		public Sphere Sphere_AppropriateInside_ThisBox_By_SideXY_BIGGER () {
			return Sphere_AppropriateInside_ThisBox_By_SideXY_BIGGER(Size());
		}
		
		/// <summary>
		/// Half of the smaller of the X and Y sides. Size (4,2,...) gives 1.
		/// </summary>
		public float SphereRaduis_AppropriateInside_ThisBox_By_SideXY_Smaller (Vector3 sizeReady) {
			if (sizeReady.x < sizeReady.y)
				return sizeReady.x/2f;
			else
				return sizeReady.y/2f;
		}
		
		public float SphereRaduis_AppropriateInside_ThisBox_By_SideXY_Smaller () {
			return SphereRaduis_AppropriateInside_ThisBox_By_SideXY_Smaller (Size());
		}
		
		public Sphere Sphere_AppropriateInside_ThisBox_By_SideXY_Smaller (Vector3 sizeReady) {
			float radius = SphereRaduis_AppropriateInside_ThisBox_By_SideXY_Smaller (sizeReady);
			return new Sphere(Center(), radius);
		}
		
		public Sphere Sphere_AppropriateInside_ThisBox_By_SideXY_Smaller () {
			return Sphere_AppropriateInside_ThisBox_By_SideXY_Smaller(Size());
		}
		
		
		
		/// <summary>
		/// Scales about the centre. A factor of exactly 1 skips that axis, leaving its corners
		/// unchanged. For min.x 0, max.x 4 and sX 0.5, the centre is 2 and the new X range is
		/// [1,3]. A negative factor leaves min above max.
		/// </summary>
		public void Scale_Self (float sX, float sY, float sZ = 1f) {
			Vector3 center = Center();
			Vector3 size = Size();
			if (sX != 1f)
			{
				min.x = center.x - size.x*sX/2f;
				max.x = center.x + size.x*sX/2f;
			}
			if (sY != 1f)
			{
				min.y = center.y - size.y*sY/2f;
				max.y = center.y + size.y*sY/2f;
			}
			if (sZ != 1f)
			{
				min.z = center.z - size.z*sZ/2f;
				max.z = center.z + size.z*sZ/2f;
			}
		}

		public void Scale_Self (float scaleAll) {
			Scale_Self (scaleAll, scaleAll, scaleAll);
		}
		

		/// <summary>
		/// Compares the min corners and the max corners pairwise with the MathMy helpers; z_NoCheck
		/// switches to the XY-only comparison.
		/// </summary>
		public static bool Equ (Box b1, Box b2, bool z_NoCheck, float tolerance = 0) {
			if (z_NoCheck)
			{
				if (!MathMy.Equ_XY (b1.min, b2.min, tolerance)) 
					return false; 
				if (!MathMy.Equ_XY (b1.max, b2.max, tolerance)) 
					return false; 
			}
			else
			{
				if (!MathMy.Equ (b1.min, b2.min, tolerance)) 
					return false; 
				if (!MathMy.Equ (b1.max, b2.max, tolerance)) 
					return false; 
			}
			return true;			
		}
		
		//0913 World to local for a box!!
		public Box LocalToWorld_KeepSelf (Transform tr) {
			// Only the two corners are mapped, so with rotation or negative scale the result need
			// not keep min below max on each axis. The (Vector3, Vector3) constructor adds no Z
			// thickness.
			return new Box (tr.TransformPoint(min), tr.TransformPoint(max));
		}
		public Box WorldToLocal_KeepSelf (Transform tr) {
			return new Box (tr.InverseTransformPoint(min), tr.InverseTransformPoint(max));
		}
		/// <summary>
		/// Overwrites this box in place, unlike the _KeepSelf variants, which return a new box.
		/// </summary>
		public void LocalToWorld_SelfConvert (Transform tr) {
			min = tr.TransformPoint(min);
			max = tr.TransformPoint(max);
		}
		public void WorldToLocal_SelfConvert (Transform tr) {
			min = tr.InverseTransformPoint(min);
			max = tr.InverseTransformPoint(max);
		}
		
		/// <summary>
		/// Writes the corners, size and centre on one line for logging.
		/// </summary>
		public string DebugStr (bool miniFloat = false) {
			string str = "Box: ";
			str += "min = "+StrMy.Vector3_ToString(min);
			str += ", max = "+StrMy.Vector3_ToString(max);
			str += " (size is "+StrMy.Vector3_ToString(Size())+") ";
			str += " (center is "+StrMy.Vector3_ToString(Center())+") ";

			str += ";";
			return str;
		}
	}
}
