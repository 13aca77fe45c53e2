/*
 * Computes a world-space radius from a local radius and the object's scale, and draws it as a wire
 * sphere gizmo when DrawGizmos is called.
 */
using System;
using UnityEngine;



[Serializable]
public class GizmoSize : MonoBehaviour
{
    public bool sphere_On = true;

    public float radius_Local = 1;
    

    /// <summary>
    /// Only the x component of lossyScale is used: radius_Local 1 with a world scale of (2, 3, 1)
    /// gives a radius of 2.
    /// </summary>
    public float Radius_World_Get()
    {
        Vector3 scaleWorld = gameObject.transform.lossyScale;

        float res = -1;

        if (sphere_On == true)
        {
            res = radius_Local * scaleWorld.x;
        }

        // -1 means no shape type is enabled; an error is logged and 1 is returned in its place.
        if (res == -1)
        {
            Debug.LogError("GizmoSize. Radius_World_Get. No types enabled. Returning 1. obj=" + gameObject.name);
            return 1;
        }

        return res;
    }

    public void DrawGizmos()
    {
        if (sphere_On == true)
        {
            float radiusWorld = Radius_World_Get();


            Gizmos.DrawWireSphere(transform.position, radiusWorld);
        }
    }
}
