/*
 * Forces an object's local position, rotation and scale to the values set in the inspector, once
 * at Awake. Each part that differs is logged, unless errors are suppressed, and then overwritten
 * with its custom value.
 */
using UnityEngine;



public class TransformLockCustom : MonoBehaviour
{
    public Vector3 customPosition = Vector3.zero;
    public Vector3 customRotation = Vector3.zero;
    public Vector3 customScale = Vector3.one;



    /// <summary>
    /// Returns true only if all three parts already matched; each mismatch is corrected and makes
    /// the result false. Unity's Vector3 != compares approximately, so tiny float differences do
    /// not count as a mismatch.
    /// </summary>
    public bool Transform_Custom_Is_CanSet(bool setToStd_Is, bool noError_If_Not)
    {
        bool res = true;


        if (transform.localPosition != customPosition)
        {
            if (noError_If_Not == false)
            {
                Debug.LogError("TransformLockStd Awake. transform.localPosition != customPosition. obj = "
                    + DebugMy.Hier(transform) + ". [TransformLockStd. " + "]");
            }

            transform.localPosition = customPosition;

            res = false;
        }

        if (transform.localEulerAngles != customRotation)
        {
            if (noError_If_Not == false)
            {
                Debug.LogError("TransformLockStd Awake. transform.localEulerAngles != customRotation. obj = "
                    + DebugMy.Hier(transform) + ". [TransformLockStd. " + "]");
            }

            transform.localEulerAngles = customRotation;

            res = false;
        }

        if (transform.localScale != customScale)
        {
            if (noError_If_Not == false)
            {
                Debug.LogError("TransformLockStd Awake. transform.localScale != customScale. obj = "
                    + DebugMy.Hier(transform) + ". [TransformLockStd. " + "]");
            }

            transform.localScale = customScale;

            res = false;
        }

        
        return res;
    }

    


    void Awake()
    {
        // Errors are enabled here, so any transform edited away from the custom values is reported
        // when the object loads.
        Transform_Custom_Is_CanSet(true, false);
    }

}
