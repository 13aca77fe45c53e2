/*
 * Collects every Collider found through ProcsUnityMy on this object and records each collider's
 * layer at initialization. Each time the object is set active through SetUsedSetActiveTrue_Do,
 * those layers are put back. Initialize_Do must run first, since it fills collidersArr and
 * colliders_Layer_Initial_Arr as parallel arrays of equal length, and Reset_Do leaves them in
 * place. Static helpers find these components on an object or its children, and the center getters
 * derive a point from the first collider, first in local space and then in world space.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;


public class Behaviour_Colliders : OneGameBehaviour
{
    /// <summary>
    /// Filled once by Initialize_Do, and left as an empty array when the search finds nothing, so
    /// loops over it do nothing.
    /// </summary>
    [NonSerialized] public Collider[] collidersArr;
    /// <summary>
    /// Layer of the GameObject of collidersArr[i] at initialization, at the same index as in
    /// collidersArr.
    /// </summary>
    [NonSerialized] public int[] colliders_Layer_Initial_Arr;


    public override void SetUsedSetActiveTrue_Do()
    {
        // Super

        base.SetUsedSetActiveTrue_Do();


        // LocalData (Colliders)
        {
            // Undoes any layer changes made while the object was in use; it reads both arrays, so
            // Initialize_Do must have run.
            for (int i = 0; i < collidersArr.Length; i++)
            {
                collidersArr[i].gameObject.layer = colliders_Layer_Initial_Arr[i];
            }
        }
    }

    public override void Reset_Do()
    {
        // Super

        base.Reset_Do();


        // KEEP colliders_Layer_Initial_Arr as initial value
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


        // Colliders List
        
        // Search
        collidersArr = new Collider[0];
        // Empty arrays are set before the search so that the early returns below leave zero-length
        // arrays rather than null.
        colliders_Layer_Initial_Arr = new int[0];
        Component[] cols1Arr = ProcsUnityMy.Component_Get_Arr_Simple_Slower(this.gameObject, typeof(Collider), -1, -1);
        
        // Err
        if (cols1Arr == null)
        {
            Debug.LogWarning("EventZoneZone. collidersArr is null. obj = "
                + DebugMy.Hier(this.gameObject) + ". [EventZoneZone. " + MethodBase.GetCurrentMethod().Name + "]");
            return;
        }
        // Err
        if(cols1Arr.Length == 0)
        {
            Debug.LogWarning("EventZoneZone. collidersArr.Length == 0. obj = "
                + DebugMy.Hier(this.gameObject) + ". [EventZoneZone. " + MethodBase.GetCurrentMethod().Name + "]");
            return;
        }
        
        // Set Loc
        collidersArr = SystemProcs.ComponentArr_To_ComponentArr<Component, Collider>
            (cols1Arr, false, false);


        // Is, CachedData

        colliders_Layer_Initial_Arr = new int[collidersArr.Length];
        // Example: colliders on GameObjects with layers 0 and 8 give {0, 8}, which
        // SetUsedSetActiveTrue_Do writes back later.
        for (int i = 0; i < collidersArr.Length; i++)
        {
            colliders_Layer_Initial_Arr[i] = collidersArr[i].gameObject.layer;
        }
    }

    public static Behaviour_Colliders Get(GameObject obj, bool noError_If_NotFound = false)
    {
        // Takes the first matching component; a missing one returns null either way, and the error
        // is logged only when noError_If_NotFound is false.
        Behaviour_Colliders comp = obj.GetComponent(typeof(Behaviour_Colliders)) as Behaviour_Colliders;
        if (comp == null && noError_If_NotFound == false)
        {
            Debug.LogError("Behaviour_Colliders. No component in obj = " + DebugMy.Hier(obj)
                + ". [Behaviour_Colliders. " + MethodBase.GetCurrentMethod().Name + "]");
        }

        return comp;
    }
    public static Behaviour_Colliders[] GetAll_In_This(GameObject obj)
    {
        Component[] comps1_Arr = obj.GetComponents(typeof(Behaviour_Colliders));

        Behaviour_Colliders[] res_2_Arr = new Behaviour_Colliders[comps1_Arr.Length];
        for (int i = 0; i < comps1_Arr.Length; i++)
        {
            res_2_Arr[i] = comps1_Arr[i] as Behaviour_Colliders;
        }

        return res_2_Arr;
    }
    public static Behaviour_Colliders[] GetAll_In_Children(GameObject obj, bool includeInactive = true)
    {
        Component[] comps1_Arr = obj.GetComponentsInChildren(typeof(Behaviour_Colliders), includeInactive);

        Behaviour_Colliders[] res_2_Arr = new Behaviour_Colliders[comps1_Arr.Length];
        for (int i = 0; i < comps1_Arr.Length; i++)
        {
            res_2_Arr[i] = comps1_Arr[i] as Behaviour_Colliders;
        }

        return res_2_Arr;
    }


    public virtual bool Center_Local_Get(out Vector3 centerOut)
    {
        centerOut = Vector3.zero;
        // This base version logs the warning on every call, whether it succeeds or fails.
        Debug.LogWarning("EventZoneZone. Center_Local_Get must be overriden for good result. Returning approximate center of first collider. obj = "
                + DebugMy.Hier(this.gameObject) + ". [EventZoneZone. " + MethodBase.GetCurrentMethod().Name + "]");


        if (collidersArr.Length <= 0)
        {
            Debug.LogError("EventZoneZone. No colliders at all. obj = "
                + DebugMy.Hier(gameObject) + ". [EventZoneZone. " + MethodBase.GetCurrentMethod().Name + "]");
            return false;
        }


        Math_NS.Sphere sphere;
        // Only the first collider is used, so any other colliders do not change the result.
        if (Math_NS.Colliders.Collider_Inscribe_To_Sphere(out sphere, collidersArr[0], false) == false)
        {
            Debug.LogError("EventZoneZone. *. obj = "
                + DebugMy.Hier(gameObject) + ". [EventZoneZone. " + MethodBase.GetCurrentMethod().Name + "]");
            return false;
        }
        centerOut = sphere.center;

        return true;
    }

    public bool Center_World_Get(out Vector3 centerOut)
    {
        // Goes through the virtual local getter, so subclasses that override it also change this
        // result; on failure centerOut keeps whatever the local getter set.
        if (Center_Local_Get(out centerOut) == false)
        {
            Debug.LogError("EventZoneZone. *. obj = "
                + DebugMy.Hier(gameObject) + ". [EventZoneZone. " + MethodBase.GetCurrentMethod().Name + "]");
            return false;
        }

        // TransformPoint applies position, rotation and scale: local (0, 1, 0) on an unrotated,
        // unscaled object at (5, 0, 0) gives (5, 1, 0).
        centerOut = transform.TransformPoint(centerOut);

        return true;
    }
}
