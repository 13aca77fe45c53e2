/*
 * Sphere counterpart of the single-box behaviour: it requires exactly one sphere collider, stores
 * it as a local sphere in Initialize_Do, and returns it in world space on request. The base
 * classes run first and supply collidersArr.
 */
using System;
using System.Reflection;
using UnityEngine;



public class Behaviour_Colliders_SphereOneStrict : Behaviour_Colliders_SpheresOnly
{
    /// <summary>
    /// Not serialized; empty until Initialize_Do builds it from the single SphereCollider.
    /// </summary>
    [NonSerialized] public Math_NS.Sphere sphere_Local;



    /// <summary>
    /// Converts the stored local sphere on each call, passing ScaleXYZ_Select.Equal_Only as the
    /// scale option for the mapping.
    /// </summary>
    public Math_NS.Sphere Sphere_World_Get()
    {
        return sphere_Local.LocalToWorld_KeepSelf(transform, ProcsUnityMy.ScaleXYZ_Select.Equal_Only);
    }


    /// <summary>
    /// Always succeeds, giving the center of the local sphere.
    /// </summary>
    public override bool Center_Local_Get(out Vector3 centerOut)
    {
        centerOut = sphere_Local.center;
        return true;
    }




    public override void Initialize_Do(OneGameObj oneGameObj_Param)
    {
        // Once
        
        if (initialized == true)
        {
            return;
        }
        
        
        // Super
        
        base.Initialize_Do(oneGameObj_Param);
        
        
        // Local data
        
        if (collidersArr.Length != 1)
        {
            Debug.LogError("EventZoneSphereOneStrict. Not only one sphere collider in centering zone. obj = "
                    + DebugMy.Hier(gameObject) + ". [EventZoneSphereOneStrict. " + MethodBase.GetCurrentMethod().Name + "]");
            return;
        }
        
        // Reached only with exactly one collider; the as-cast yields null when that collider is
        // not a sphere. The sphere is stored before the rotation check, so a rotated object keeps
        // it and only gets an error.
        sphere_Local = new Math_NS.Sphere(collidersArr[0] as SphereCollider);

        if (ProcsUnityMy.Obj_LocalEuler_Zero_Is(gameObject, false, false) == false)
        {
            Debug.LogError("EventZoneSphereOneStrict. Initialize_Do_Once. !Obj_LocalEuler_Zero_Is for sprite centering. Obj hierarcy = "
                + DebugMy.Hier(gameObject));
            return;
        }
    }

    /// <summary>
    /// Component lookup that logs a missing component unless noError_If_NotFound is true.
    /// </summary>
    public static Behaviour_Colliders_SphereOneStrict Get(GameObject obj, bool noError_If_NotFound = false)
    {
        Behaviour_Colliders_SphereOneStrict comp = obj.GetComponent(typeof(Behaviour_Colliders_SphereOneStrict)) as Behaviour_Colliders_SphereOneStrict;
        if (comp == null && noError_If_NotFound == false)
        {
            Debug.LogError("Behaviour_Colliders_SphereOneStrict. No component in obj = " + DebugMy.Hier(obj)
                + ". [Behaviour_Colliders_SphereOneStrict. " + MethodBase.GetCurrentMethod().Name + "]");
        }

        return comp;
    }
}
