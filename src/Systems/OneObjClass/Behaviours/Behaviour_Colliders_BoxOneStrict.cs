/*
 * Collider behaviour that requires exactly one box collider and keeps it as a local-space box.
 * After Initialize_Do the box can be read in world space through Box_World_Get, which other
 * behaviours use for visibility and placement tests. The base classes run first, filling
 * collidersArr and reporting any collider that is not a box.
 */
using System.Reflection;
using UnityEngine;



public class Behaviour_Colliders_BoxOneStrict : Behaviour_Colliders_BoxesOnly
{
    /// <summary>
    /// Not serialized, so it holds nothing until Initialize_Do builds it from the collider.
    /// </summary>
    [System.NonSerialized] public Math_NS.Box box_Local;




    /// <summary>
    /// Maps box_Local through this object's current transform with LocalToWorld_KeepSelf; the
    /// pointer logic calls it every update, so the result follows the object as it moves.
    /// </summary>
    public Math_NS.Box Box_World_Get()
    {
        return box_Local.LocalToWorld_KeepSelf(transform);
    }
    


    /// <summary>
    /// Always succeeds, giving the center of the local box.
    /// </summary>
    public override bool Center_Local_Get(out Vector3 centerOut)
    {
        centerOut = box_Local.Center();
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
            Debug.LogError("Behaviour_Colliders_BoxOneStrict. Not only one box collider in centering zone. obj = "
                    + DebugMy.Hier(gameObject) + ". [Behaviour_Colliders_BoxOneStrict. " + MethodBase.GetCurrentMethod().Name + "]");
            return;
        }
        
        // Reached only with exactly one collider; the as-cast yields null if that collider is not
        // a box. box_Local is set before the rotation check, so it is kept even when that check
        // fails.
        box_Local = new Math_NS.Box(collidersArr[0] as BoxCollider);

        // A non-zero local rotation is reported as an error for sprite centering; it does not undo
        // the box stored above.
        if (ProcsUnityMy.Obj_LocalEuler_Zero_Is(gameObject, false, false) == false)
        {
            Debug.LogError("Behaviour_Colliders_BoxOneStrict. Initialize_Do_Once. !Obj_LocalEuler_Zero_Is for sprite centering. Obj hierarcy = "
                + DebugMy.Hier(gameObject));
            return;
        }
    }

    /// <summary>
    /// Component lookup that logs a missing component unless noError_If_NotFound is true.
    /// </summary>
    public static Behaviour_Colliders_BoxOneStrict Get(GameObject obj, bool noError_If_NotFound = false)
    {
        Behaviour_Colliders_BoxOneStrict comp = obj.GetComponent(typeof(Behaviour_Colliders_BoxOneStrict)) as Behaviour_Colliders_BoxOneStrict;
        if (comp == null && noError_If_NotFound == false)
        {
            Debug.LogError("Behaviour_Colliders_BoxOneStrict. No component in obj = " + DebugMy.Hier(obj)
                + ". [Behaviour_Colliders_BoxOneStrict. " + MethodBase.GetCurrentMethod().Name + "]");
        }

        return comp;
    }
}
