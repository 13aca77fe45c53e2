/*
 * Base component with an activeMono flag that subclasses check, for example to skip updates, and
 * with gameObject and transform accessors that hide the built-in ones. In the editor the accessors
 * return the base values each time; in a player build they cache the first value.
 */
using UnityEngine;
using System;

// Have:
//     activeMono
// Do:
//     transform
//     gameObject



public class BaseMono : MonoBehaviour
{
    /// <summary>
    /// Not serialized, so it starts true on every load.
    /// </summary>
    [NonSerialized] public bool activeMono = true;   // pub

    GameObject var_gameObject = null;
    public new GameObject gameObject         // pub
    {
        get
        {
            if (Application.isEditor)
            {
                return base.gameObject;
            }
            else
            {
                // Unity's object-to-bool test also treats a destroyed cached object as missing, so
                // the value is fetched again.
                if (var_gameObject == false)
                {
                    var_gameObject = base.gameObject;
                }
            }


            return var_gameObject;
        }
    }

    Transform var_transform = null;
    public new Transform transform            // pub
    {
        get
        {
            if (Application.isEditor)
            {
                return base.transform;
            }
            else
            {
                if (var_transform == false)
                {
                    var_transform = base.transform;
                }
            }


            return var_transform;
        }
    }
}
