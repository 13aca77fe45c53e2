/*
 * Static helpers for Unity objects: a random integer that can include its upper bound, the size,
 * center and height of an object's own collider before rotation and scale, a radius for one
 * collider that does include world scale, centred and sized screen rectangles, and in-place edits
 * of a Transform's position and scale. The collider helpers try the concrete collider types in a
 * fixed order and return the first match. They report unhandled cases through Debug.LogError and a
 * fallback value (zero vector or -1), so callers must check for that value.
 */
using UnityEngine;
using System.Reflection;
using Math_NS;

public class MathUnityMy {

    /// <summary>
    /// Rounds a float drawn from [min-0.5, max+0.5] so each integer gets a one-unit slice. For
    /// min=1, max=3 the float range is [0.5, 3.5]. Rounding can land one step outside at either
    /// end, for example 3.5 can round to 4, so the two clamps below pull such results back to min
    /// or max. If min equals max, the result is always min.
    /// </summary>
    public static int Random_Range_Integer_MaxIncludes (int min, int max ) {
        // An inverted range logs an error and returns min instead of swapping the bounds.
        if ( min>max ) {
            Debug.LogError("Random_Range_Integer_MaxIncludes. Min>Max. min="+min+". max="+max+". Returning min.");
            return min;
        }
        float params_min = (float)min - 0.5f;
        float params_max = (float)max + 0.5f;
        float randomInt = UnityEngine.Random.Range(params_min, params_max);
        int randomIntInt = Mathf.RoundToInt (randomInt);
        if (randomIntInt < min) {
            randomIntInt = min;
        }
        if (randomIntInt > max) {
            randomIntInt = max;
        }
        return randomIntInt;
    }

	/// <summary>
	/// Returns the collider's local extents with the transform's scale and rotation ignored. Abs
	/// only guards against negative stored radius, height or size values.
	/// </summary>
	public static Vector3 Collider_SizeAbs_NoRotationNoScale (GameObject obj) {
		if (!obj) return Vector3.zero;
		if (!obj.GetComponent<Collider>()){
			Debug.LogError("Collider_Size_NoRotationNoScale. No collider in Obj = " + obj.name);
			return Vector3.zero;
		}

		// CharacterController is itself a Collider, so it is tested first; if an object carries
		// several collider types, the first match in this order wins.
		CharacterController charCont = obj.GetComponent(typeof(CharacterController)) as CharacterController;
		if (charCont)
			return new Vector3 (Mathf.Abs(charCont.radius * 2), Mathf.Abs(charCont.height), Mathf.Abs(charCont.radius * 2) );

		BoxCollider box = obj.GetComponent(typeof(BoxCollider)) as BoxCollider;
		if (box)
			return new Vector3 ( Mathf.Abs(box.size.x), Mathf.Abs(box.size.y), Mathf.Abs(box.size.z) );

		SphereCollider sphere = obj.GetComponent(typeof(SphereCollider)) as SphereCollider;
		if (sphere)
			return new Vector3 (Mathf.Abs(sphere.radius * 2), Mathf.Abs(sphere.radius * 2), Mathf.Abs(sphere.radius * 2) );
		
		CapsuleCollider capsul = obj.GetComponent(typeof(CapsuleCollider)) as CapsuleCollider;
		// Capsules are detected but not measured; they fall through to the same zero result as
		// unknown types, only with a different log message.
		if (capsul)
		{
			Debug.LogError("Collider_Size_NoRotationNoScale. Not done for capsule. Obj = " + obj.name);
			return Vector3.zero;
		}
		
		// Если мы здесь, то не распознали тип коллайдера или еще не сообразили как сделать =)
		Debug.LogError("Collider_Size_NoRotationNoScale. Unnknown collider type. Obj = " + obj.name);
		return Vector3.zero;
	}


	/// <summary>
	/// Returns the collider's center in its own local space, with the same type order and zero
	/// fallback as Collider_SizeAbs_NoRotationNoScale.
	/// </summary>
	public static Vector3 Collider_Center_NoRotationNoScale (GameObject obj) {
		if (!obj) return Vector3.zero;
		if (!obj.GetComponent<Collider>()){
			Debug.LogError("Collider_Center_NoRotationNoScale. No collider in Obj = " + obj.name);
			return Vector3.zero;
		}
		
		CharacterController charCont = obj.GetComponent(typeof(CharacterController)) as CharacterController;
		if (charCont)
			return charCont.center;
		
		BoxCollider box = obj.GetComponent(typeof(BoxCollider)) as BoxCollider;
		if (box)
			return box.center;
		
		SphereCollider sphere = obj.GetComponent(typeof(SphereCollider)) as SphereCollider;
		if (sphere)
			return sphere.center;
		
		CapsuleCollider capsul = obj.GetComponent(typeof(CapsuleCollider)) as CapsuleCollider;
		if (capsul)
		{
			Debug.LogError("Collider_Center_NoRotationNoScale. Not done for capsule. Obj = " + obj.name);
			return Vector3.zero;
		}
		
		// Если мы здесь, то не распознали тип коллайдера или еще не сообразили как сделать =)
		Debug.LogError("Collider_Center_NoRotationNoScale. Unnknown collider type. Obj = " + obj.name);
		return Vector3.zero;
	}
	
	/// <summary>
	/// Returns -1 as the failure value, which callers must test for because a real height is never
	/// negative.
	/// </summary>
	public static float Collider_Height_NoRotationNoScale (GameObject obj) {
		if (!obj) return -1;
		if (!obj.GetComponent<Collider>()){
			Debug.LogError("Collider_Height_NoRotationNoScale. No collider in Obj = " + obj.name);
			return -1;
		}
		
		CharacterController charCont = obj.GetComponent(typeof(CharacterController)) as CharacterController;
		if (charCont)
			return charCont.height;
		
		BoxCollider box = obj.GetComponent(typeof(BoxCollider)) as BoxCollider;
		if (box)
			return box.size.y;
		
		SphereCollider sphere = obj.GetComponent(typeof(SphereCollider)) as SphereCollider;
		if (sphere)
			return sphere.radius*2f;
		
		CapsuleCollider capsul = obj.GetComponent(typeof(CapsuleCollider)) as CapsuleCollider;
		if (capsul)
		{
			Debug.LogError("Collider_Height_NoRotationNoScale. Not done for capsule. Obj = " + obj.name);
			return -1;
		}
		
		// Если мы здесь, то не распознали тип коллайдера или еще не сообразили как сделать =)
		Debug.LogError("Collider_Height_NoRotationNoScale. Unnknown collider type. Obj = " + obj.name);
		return -1;
	}
	
	/// <summary>
	/// Unlike the helpers above, this one applies transform.lossyScale. It refuses objects with
	/// more than one collider, so the loop body runs at most once. With no collider, the loop is
	/// skipped and the final error and -1 are reached.
	/// </summary>
	public static float Collider_Radius_NoChildren (GameObject obj, bool noY) {
		if (!obj) return -1;
		Component[] colliders = obj.GetComponents(typeof(Collider));
		if (colliders.Length > 1)
		{
			Debug.LogError("Collider_Radius. More than 1 collider not supported.");
			return -1;
		}
		
		foreach (Collider col in colliders)
		{
			// Здесь уже только один коллайдер на объекте
			UnityEngine.Vector3 vNew = Vector3.zero;
			UnityEngine.Vector3 objScale = col.gameObject.transform.lossyScale;

			BoxCollider box = col.gameObject.GetComponent(typeof(BoxCollider)) as BoxCollider;
			if (box)
			{ 
				// For a box the radius is half of the scaled diagonal. Scaled size (2,2,2) gives
				// sqrt(1+1+1) ≈ 1.73, and with noY it gives sqrt(1+1) ≈ 1.41.
				vNew = MathMy.Vector3_MulByScale(box.size, objScale);
				if (noY)
					return Mathf.Sqrt((vNew.x*vNew.x/4) + (vNew.z*vNew.z/4));
				else
					return Mathf.Sqrt((vNew.x*vNew.x/4) + (vNew.y*vNew.y/4) + (vNew.z*vNew.z/4));
			}
			
			CapsuleCollider capsul = col.gameObject.GetComponent(typeof(CapsuleCollider)) as CapsuleCollider;
			if (capsul)
			{
				// Одно из значений capsul.height или capsul.radius (x2) - тут должно равняться capsul.direction
				// Остальные два равны
				switch (capsul.direction)
				{
				// Direction 0, 1 and 2 put the capsule's height on X, Y and Z respectively. Any
				// other value leaves vNew at zero, so the radius returned is 0.
				case 0: vNew = MathMy.Vector3_MulByScale(new Vector3(capsul.height, capsul.radius*2, capsul.radius*2), objScale); break;
				case 1: vNew = MathMy.Vector3_MulByScale(new Vector3(capsul.radius*2, capsul.height, capsul.radius*2), objScale); break;
				case 2: vNew = MathMy.Vector3_MulByScale(new Vector3(capsul.radius*2, capsul.radius*2, capsul.height), objScale); break;
				}
				// For capsules, controllers and spheres the radius is the largest half-extent, not
				// a diagonal.
				if (noY)
					return Mathf.Max (vNew.x/2, vNew.z/2);
				else
					return MathMy.Max3 (vNew.x/2, vNew.y/2, vNew.z/2);
			}
			
			CharacterController charCont = col.gameObject.GetComponent(typeof(CharacterController)) as CharacterController;
			if (charCont)
			{
				vNew = MathMy.Vector3_MulByScale(new Vector3(charCont.radius*2, charCont.height, charCont.radius*2), objScale);
				if (noY)
					return Mathf.Max (vNew.x/2, vNew.z/2);
				else
					return MathMy.Max3 (vNew.x/2, vNew.y/2, vNew.z/2);
			}
			
			SphereCollider sphere = col.gameObject.GetComponent(typeof(SphereCollider)) as SphereCollider;
			if (sphere)
			{ 
				vNew = MathMy.Vector3_MulByScale( new Vector3(sphere.radius*2, sphere.radius*2, sphere.radius*2), objScale);
				if (noY)
					return Mathf.Max (vNew.x/2, vNew.z/2);
				else
					return MathMy.Max3 (vNew.x/2, vNew.y/2, vNew.z/2);
			}
			
			// Если мы здесь, то не распознали тип коллайдера или еще не сообразили как сделать =)
			Debug.LogError ("Collider_Radius. No supported collides in " + col.gameObject.name);
			return -1;
		}
		Debug.LogError("Collider_Radius. No colliders in " + obj.name);
		return -1;
	}
	
	public static Rect Rect_Centre_In_Screen (int rW, int rH) {
		// If the game screen area is not ready, the error is logged but a rectangle is still
		// returned, centred on the full Screen.width by Screen.height area instead.
		if (!ScreenForGame.Screen_WidthHeight_Initialized)
		{
			Debug.LogError("MathUnityMy. !ScreenForGame.Screen_WidthHeight_Initialized. [MathUnityMy. "+MethodBase.GetCurrentMethod().Name+"]");
			return MathMy.Rect_CentreInRect(rW, rH, new Rect(0,0,Screen.width, Screen.height));
		}
		return MathMy.Rect_CentreInRect(rW, rH, new Rect(ScreenForGame.Screen_X_Min,ScreenForGame.Screen_Y_Min,ScreenForGame.Screen_Width, ScreenForGame.Screen_Height));
	}
	
	public static Rect Rect_FromPosAndSize (Vector2 pos, Vector2 sizeVector2) {	return new Rect (pos.x, pos.y, sizeVector2.x, sizeVector2.y); }

	public static Rect Rect_FromPosAndSize (float pos_X, float pos_Y, Vector2 sizeVector2) {	return new Rect (pos_X, pos_Y, sizeVector2.x, sizeVector2.y); }
	
	/// <summary>
	/// The texture's pixel width and height become the rectangle's size.
	/// </summary>
	public static Rect Rect_FromPosAndSize (float pos_X, float pos_Y, Texture texture) { return Rect_FromPosAndSize (pos_X, pos_Y, new Vector2 (texture.width, texture.height));	}
	
	public static Rect Rect_FromPosAndSize (Vector2 pos, Texture texture) {return Rect_FromPosAndSize(pos, new Vector2(texture.width, texture.height));}
	
	
	/// <summary>
	/// Transform.position returns a Vector3 copy, so changing a component requires reading the
	/// copy, editing it and assigning it back; editing the copy alone would not move the object.
	/// </summary>
	public static void Pos_X_Set (Transform tr, float x) { Vector3 pos = tr.position; pos.x = x; tr.position = pos; }
	public static void Pos_Y_Set (Transform tr, float y) { Vector3 pos = tr.position; pos.y = y; tr.position = pos; }
	public static void Pos_Z_Set (Transform tr, float z) { Vector3 pos = tr.position; pos.z = z; tr.position = pos; }

	public static void Pos_X_Add (Transform tr, float xAdd) { Vector3 pos = tr.position; pos.x += xAdd; tr.position = pos; }
	public static void Pos_Y_Add (Transform tr, float yAdd) { Vector3 pos = tr.position; pos.y += yAdd; tr.position = pos; }
	public static void Pos_Z_Add (Transform tr, float zAdd) { Vector3 pos = tr.position; pos.z += zAdd; tr.position = pos; }
	
	/// <summary>
	/// Multiplies the current local scale on X and Y only; Z is left unchanged.
	/// </summary>
	public static void Transf_LocalScale (Transform transf, float scaleX, float scaleY) { Vector3 newScaleV = transf.localScale; newScaleV.x *= scaleX; newScaleV.y *= scaleY; transf.localScale = newScaleV; }
}
