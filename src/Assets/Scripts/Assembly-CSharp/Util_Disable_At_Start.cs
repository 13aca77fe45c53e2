/*
 * Deactivates this object and all of its children in Start, which runs after Awake.
 */
using UnityEngine;





public class Util_Disable_At_Start : MonoBehaviour
{
    void Start()
    {
        ProcsUnityMy.ObjectAndChildren_Active(gameObject, false);
    }
}
