/*
 * Resets a transform to the identity local pose, with zero position, zero rotation and unit scale,
 * and reports each part that had to change. The static method works on any transform passed in;
 * Awake applies it to the object carrying this component.
 */
using UnityEngine;



public class TransformLockStd : MonoBehaviour
{
    // Static

    public static bool Transform_Std_Is_CanSet(
        Transform transform, bool setToStd_Is, bool noError_If_Not)
    {
        // The result starts true and turns false on any difference; for example a local scale of
        // (2, 1, 1) is logged, reset to (1, 1, 1) and makes the call return false.
        bool res = true;


        if (transform.localPosition != Vector3.zero)
        {
            if (noError_If_Not == false)
            {
                Debug.LogError("TransformLockStd Awake. transform.localPosition != Vector3.zero. obj = "
                    + DebugMy.Hier(transform) + ". [TransformLockStd. " + "]");
            }

            transform.localPosition = new Vector3(0, 0, 0);

            res = false;
        }

        if (transform.localEulerAngles != Vector3.zero)
        {
            if (noError_If_Not == false)
            {
                Debug.LogError("TransformLockStd Awake. transform.localEulerAngles != Vector3.zero. obj = "
                    + DebugMy.Hier(transform) + ". [TransformLockStd. " + "]");
            }

            transform.localEulerAngles = new Vector3(0, 0, 0);

            res = false;
        }

        if (transform.localScale != Vector3.one)
        {
            if (noError_If_Not == false)
            {
                Debug.LogError("TransformLockStd Awake. transform.localScale != Vector3.one. obj = "
                    + DebugMy.Hier(transform) + ". [TransformLockStd. " + "]");
            }

            transform.localScale = new Vector3(1, 1, 1);

            res = false;
        }


        return res;
    }

    


    void Awake()
    {
        // Errors are enabled, so a moved, rotated or scaled object is reported in the log when it
        // loads.
        Transform_Std_Is_CanSet(transform, true, false);
    }

}
