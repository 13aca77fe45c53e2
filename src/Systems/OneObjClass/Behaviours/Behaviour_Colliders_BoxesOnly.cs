/*
 * Collider behaviour that accepts only box colliders: after the base initialization fills
 * collidersArr, each entry is checked and the first one that is not a BoxCollider is logged.
 */
using System.Reflection;
using UnityEngine;



public class Behaviour_Colliders_BoxesOnly : Behaviour_Colliders_SpheresBoxes
{
    public override void Initialize_Do(OneGameObj oneGameObj_Param)
    {
        // Once

        if (initialized == true)
        {
            return;
        }


        // Super

        base.Initialize_Do(oneGameObj_Param);

        
        // Err
        
        for (int i = 0; i < collidersArr.Length; i++)
        {
            // The as-cast gives null for other collider types, and Unity's object-to-bool
            // comparison then sends that entry to the error; checking stops at the first such
            // collider.
            BoxCollider asBox = collidersArr[i] as BoxCollider;
            if (asBox != false)
            {
                continue;
            }

            
            // Err

            Debug.LogError("Behaviour_Colliders_BoxesOnly. collider is not Box. coll ="
                + DebugMy.Hier(collidersArr[i]) + ". obj = " + DebugMy.Hier(gameObject)
                + ". [EventZoneBoxesOnly. " + MethodBase.GetCurrentMethod().Name + "]");
            return;
        }
    }
}
